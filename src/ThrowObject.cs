/*
 * Throws a copy of projectile from this object when Fire1 is pressed, playing the sound and
 * setting the parent animator's Fireball flag for that frame.
 */
using UnityEngine;

public class ThrowObject : MonoBehaviour {

	public GameObject projectile;
	Animator an;
	AudioSource source;
	float timeSinceThrow=0;
	float throwSpeed = 500;

	void Start () {
		source=GetComponent<AudioSource>();
		an=transform.parent.GetComponent<Animator>();
	}

	void Update () {

		// A throw needs more than 1 second since the last one.
		timeSinceThrow+=Time.deltaTime;

		if(Input.GetButtonDown("Fire1") && timeSinceThrow>1 && !GameObject.Find("Mario").GetComponent<TriggerControl>().getEscapeGUI()){
			timeSinceThrow=0;
			an.SetBool("Fireball", true);
			source.Play();
			GameObject tmpProjectile = Instantiate(projectile, transform.position, transform.rotation) as GameObject;
			// The force is relative to the new projectile's own rotation, so 500 along z sends it
			// the way the thrower faces.
			tmpProjectile.GetComponent<Rigidbody>().AddRelativeForce (new Vector3(0, 0, throwSpeed));
		} else {
			an.SetBool("Fireball", false);
		}
	}

}

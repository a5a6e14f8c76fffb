using UnityEngine;

public class ThrowObject : MonoBehaviour {

	public GameObject projectile;
	Animator an;
	AudioSource source;
	float fireable=0;
	float throwSpeed = 500;

	void Start () {
		source=GetComponent<AudioSource>();
		an=transform.parent.GetComponent<Animator>();
	}

	void Update () {

		// fireable counts seconds since the last throw. A throw needs more than 1 second.
		fireable+=Time.deltaTime;

		// Throwing is blocked while the escape GUI is shown.
		if(Input.GetButtonDown("Fire1") && fireable>1 && !GameObject.Find("Mario").GetComponent<TriggerControl>().getEscapeGUI()){
			fireable=0;
			an.SetBool("Fireball", true);
			source.Play();
			GameObject tmpProjectile = Instantiate(projectile, transform.position, transform.rotation) as GameObject;
			// The force acts along the spawn point's local Z, i.e. its forward direction, and is
			// applied once.
			tmpProjectile.GetComponent<Rigidbody>().AddRelativeForce (new Vector3(0, 0, throwSpeed));
		} else {
			// Any frame without a throw clears the flag, so Fireball stays true for a single
			// frame.
			an.SetBool("Fireball", false);
		}
	}

}

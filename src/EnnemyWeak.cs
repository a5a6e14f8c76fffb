/*
 * Counts player contacts with this trigger and bounces the player up on each one. On the third
 * contact it plays the kill sound, hides the parent and reports the kill.
 */
using UnityEngine;

public class EnnemyWeak : MonoBehaviour {

	public GameObject ennemyKilledSound;
	public bool fireImmune;
	private int jumpCount=0;

	void OnTriggerEnter(Collider other){
		if(other.gameObject.CompareTag("Player")){
			jumpCount++;

			other.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.up * 200);

			if(jumpCount==3){
				ennemyKilledSound.GetComponent<AudioSource>().Play();
				transform.parent.gameObject.SetActive(false);
				other.GetComponent<TriggerControl>().setEnnemyKilled();
			}
		}
	}

	public bool getFireImmune(){
		return fireImmune;
	}
}

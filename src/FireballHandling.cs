/*
 * Touching an enemy destroys the fireball. An enemy that is not fire immune is also hidden, and
 * its kill is reported to the object named Mario.
 */
using UnityEngine;

public class FireballHandling : MonoBehaviour {

	void OnTriggerEnter(Collider other){
		if(other.gameObject.CompareTag("Ennemy")){
			if(!other.gameObject.GetComponent<EnnemyWeak>().getFireImmune()){
				other.gameObject.SetActive(false);
				GameObject.Find("Mario").GetComponent<TriggerControl>().setEnnemyKilled();
				Destroy(gameObject);
			} else {
				Destroy (gameObject);
			}
		}
	}
}

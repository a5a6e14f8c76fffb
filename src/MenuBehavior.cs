/*
 * Keeps a menu object hopping: upward force is added every frame while it touches the object named
 * Ground, and stops once it leaves.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuBehavior : MonoBehaviour {

	Rigidbody rb;
	bool isGrounded = true;
	int jumpSpeed=100;

	void Start () {
		rb=GetComponent<Rigidbody>();
	}

	void Update () {
		if(isGrounded){
			rb.AddForce(Vector3.up * jumpSpeed);
		}
	}

	void OnCollisionEnter (Collision col){
		if(col.gameObject.name=="Ground"){
			isGrounded=true;
		}
	}

	void OnCollisionExit(Collision col){
		if(col.gameObject.name=="Ground"){
			isGrounded=false;
		}
	}

}

/*
 * Drives the player body from the arrow keys and space. Walking and turning are skipped while
 * TriggerControl reports the endpoint screen or zero life. Jumping still works whenever the body
 * touches the object named Ground.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

	public float speed;
	public float jumpSpeed=50;
	public GameObject jumpSound;
	bool isGrounded = true;
	Rigidbody rb;
	Animator an;

	GUIStyle title;
	Rect scoreWindow;

	void Start () {
		rb=GetComponent<Rigidbody>();
		an=GetComponent<Animator>();
	}

	void FixedUpdate () {
		if(!GetComponent<TriggerControl>().getEndpointGUI() && GetComponent<TriggerControl>().getLife()>0){
			if(Input.GetKey(KeyCode.UpArrow)){
				// Speed is fixed at 8 along the facing direction. Vertical velocity is kept, so
				// gravity and jumps still act.
				rb.velocity = new Vector3(transform.forward.x*8, rb.velocity.y, transform.forward.z*8);
			} else if (Input.GetKey(KeyCode.DownArrow)){
				rb.velocity = new Vector3(transform.forward.x*(-8), rb.velocity.y, transform.forward.z*(-8));
			}
			// With neither key held, horizontal motion and spin are cleared, so a bump leaves the
			// body neither drifting nor turning.
			if(!Input.GetKey(KeyCode.UpArrow) && !Input.GetKey(KeyCode.DownArrow)){
				rb.velocity = new Vector3(0, rb.velocity.y, 0);
				rb.angularVelocity = new Vector3(0,0,0);
			}

			if(Input.GetKey(KeyCode.LeftArrow) && !Input.GetKey(KeyCode.RightArrow)){
				transform.Rotate(new Vector3(0,-90,0) * Time.deltaTime);
			}

			if (Input.GetKey(KeyCode.RightArrow) && !Input.GetKey(KeyCode.LeftArrow)){
				transform.Rotate(new Vector3(0,90,0) * Time.deltaTime);
			}
		}
		if(isGrounded){
			if(Input.GetKey(KeyCode.Space)){
				rb.AddForce(Vector3.up * jumpSpeed);
				an.SetBool("Jump", true);
				jumpSound.GetComponent<AudioSource>().Play();
			}
		}
	}

	void OnCollisionEnter (Collision col){
		if(col.gameObject.name=="Ground"){
			isGrounded=true;
			an.SetBool("Jump", false);
		}
	}

	void OnCollisionExit(Collision col){
		if(col.gameObject.name=="Ground"){
			isGrounded=false;
		}
	}

	public void setPosition(float posX, float posY, float posZ){
		transform.position = new Vector3(posX, posY, posZ);
	}

	public float getJumpSpeed(){
		return jumpSpeed;
	}
}

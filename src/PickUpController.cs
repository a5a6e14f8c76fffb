/*
 * Spins the object about its y axis at rotation degrees per second.
 */
using UnityEngine;

public class PickUpController : MonoBehaviour {

	public float rotation;

	void Update () {
		transform.Rotate(new Vector3(0,rotation,0) * Time.deltaTime);
	}
}

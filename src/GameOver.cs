/*
 * While Return is held, loads the scene named Menu.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {

	void Start () {
		
	}
	

	void Update () {

		if(Input.GetKey(KeyCode.Return)){
			Application.LoadLevel ("Menu");
		}
	}
}

/*
 * Button handlers for the main menu, plus an OnGUI pass that draws the logo texture. NewGame shows
 * the name field and sets inputReady. After that, holding Return creates the save file with the
 * typed name and loads Level_1.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuGUI : MonoBehaviour {

	public Texture2D textureToDisplay;
	public GameObject inputName;
	public Text inputText;
	bool inputReady=false;

	bool newGamePressed=false;
	bool continuePressed=false;
	bool hallOfFamePressed=false;
	bool exitPressed=false;

	string partyName;

	public void NewGame(){
		newGamePressed=true;
		inputName.SetActive (true);
		inputReady=true;
	}

	public void Continue(){
		GetComponent<SaveLoad>().LoadFile();
	}

	public void HallOfFame(){
		hallOfFamePressed=true;
		// Acts as a toggle: a table already shown is hidden, and otherwise the scores are reread
		// before being shown.
		if(GetComponent<SaveLoad>().getHallOfFame()){
			GetComponent<SaveLoad>().setHallOfFame(false);
		} else {
			GetComponent<SaveLoad>().LoadScore();
			GetComponent<SaveLoad>().setHallOfFame(true);
		}
	}

	public void Exit(){
		Application.Quit();
	}

	void OnGUI(){

		GUI.Label (new Rect (30, 40, textureToDisplay.width, textureToDisplay.height), textureToDisplay);

		GUI.skin.label.fontSize = 20;

		if(Input.GetKey(KeyCode.Return) && inputReady==true){
			GetComponent<SaveLoad>().CreateFile(inputText.text);
			Application.LoadLevel("Level_1");
		}
	}
}

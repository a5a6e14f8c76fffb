/*
 * Keeps a comma-separated save file and score file in the application data folder. CreateFile
 * starts a save as name and level. SaveFile rewrites it with the next level and an added score.
 * LoadFile reads the level and position fields and loads that scene. SaveScore appends name and
 * score to the score file, and LoadScore ranks those entries into the three-row table that OnGUI
 * draws while hallOfFame is set.
 */
using UnityEngine;
using System.IO;

public class SaveLoad : MonoBehaviour {

	public int levelNumber;
	GameObject player;

	float posX;
	float posY;
	float posZ;

	string path;
	string scorePath;
	string data;
	string tmp;

	string currentPartyName;
	string currentLevel;
	int count=0;
	int currentScore;

	int[] scores;
	string[] players;

	bool hallOfFame=false;

	void Start () {
		player= GameObject.Find("Mario");
		path=Application.dataPath + "/Savefile.txt";
		scorePath=Application.dataPath + "/Scores.txt";
		hallOfFame=false;

		players = new string[3];
		players[0]="Player 1";
		players[1]="Player 2";
		players[2]="Player 3";

		scores= new int[3];
	}

	void Update () {
	}

	public void CreateFile(string partyName){
		File.WriteAllText(path, (partyName + ",Level_1,"));
	}

	public void SaveFile(int levelNumber, int levelScore){
		data=File.ReadAllText(path);
		count=0;
		// Characters gather in tmp, and each comma closes a field by position: the first is the
		// party name, the third the running score. A file from CreateFile has only two fields, so
		// currentScore keeps its earlier value.
		foreach(char c in data){
			if(c==','){
				count++;
				switch (count){
				case 1:
					currentPartyName=tmp;
					break;
				case 2:
					break;
				case 3:
					currentScore=int.Parse(tmp);
					break;
				}
				tmp=string.Empty;
			} else {
				tmp+=c;
			}
		}
		// Example: reading Ann,Level_1,120, and then calling SaveFile(2, 30) writes
		// Ann,Level_2,150,.
		File.WriteAllText(path,(currentPartyName + ",Level_" + levelNumber + "," + (currentScore+levelScore) + ","));
	}

	public void LoadFile(){
		// Without a save file nothing happens, and the current scene stays.
		if(!File.Exists(path)){
			return;
		}
		data=File.ReadAllText(path);
		count=0;
		foreach(char c in data){
			if(c==','){
				count++;
				// Here field 2 is the scene name, and fields 3 to 5 are x, y and z.
				switch(count){
				case 1:
					break;
				case 2:
					currentLevel=tmp;
					break;
				case 3:
					posX=float.Parse(tmp);
					break;
				case 4:
					posY=float.Parse(tmp);
					break;
				case 5:
					posZ=float.Parse(tmp);
					break;
				}
				tmp=string.Empty;
			} else {
				tmp+=c;
			}
		}
		Application.LoadLevel(currentLevel);
		player.GetComponent<PlayerController>().setPosition(posX, posY, posZ);
	}

	public void SaveScore(){
		data=File.ReadAllText(path);
		count=0;
		foreach(char c in data){
			if(c==','){
				count++;
				switch (count){
				case 1:
					currentPartyName=tmp;
					break;
				case 2:
					break;
				case 3:
					currentScore=int.Parse(tmp);
					break;
				}
				
				tmp=string.Empty;
			} else {
				tmp+=c;
			}
		}

		// Each call adds one pair, so the same party can appear several times in the table.
		if(File.Exists(scorePath)){
			File.AppendAllText(scorePath, (currentPartyName + "," + currentScore + ","));
		} else {
			File.WriteAllText(scorePath, (currentPartyName + "," + currentScore + ","));
		}
	}

	public void LoadScore(){
		data=File.Exists(scorePath) ? File.ReadAllText(scorePath) : string.Empty;
		count=0;
		// The table is reset on every call, so a reread starts again from zero scores.
		players = new string[]{"Player 1", "Player 2", "Player 3"};
		scores= new int[3];
		// Each pair takes its place among the three highest so far, and lower ones move down a row.
		foreach(char c in data){
			if(c==','){
				count++;
				// Odd comma counts close a name and even counts close a score, so entries pair up
				// as name then score.
				switch (count%2){
				case 1:
					currentPartyName=tmp;
					break;
				case 0:
					currentScore=int.Parse(tmp);
					// Example: rows 50, 30, 0 and a new 40. The 40 passes row 0, takes row 1, and
					// then the displaced 30 pushes out the 0. A tie does not displace, so the
					// earlier entry stays above.
					for(int i=0; i<scores.Length; i++){
						if(currentScore>scores[i]){
							int lowerScore=scores[i];
							string lowerName=players[i];
							scores[i]=currentScore;
							players[i]=currentPartyName;
							currentScore=lowerScore;
							currentPartyName=lowerName;
						}
					}
					break;
				}
				tmp=string.Empty;
			} else {
				tmp+=c;
			}
		}
		hallOfFame=true;
	}

	void OnGUI(){
		if(hallOfFame){
			GUIStyle title = new GUIStyle();
			title.fontSize=20;

			// Every rectangle is offset from the screen centre, so the table stays centred at any
			// resolution.
			GUI.Box(new Rect(((Screen.width/2)-275), ((Screen.height/2)-200), 550, 350), "");

			GUI.Label(new Rect(((Screen.width/2)-50), ((Screen.height/2)-190), 200,30), "Hall of fame !");

			GUI.skin.label.fontSize = 20;
			GUI.Label(new Rect(((Screen.width/2)-250), ((Screen.height/2)-120), 350, 30), players[0]);
			GUI.Label(new Rect(((Screen.width/2)+200), ((Screen.height/2)-120), 350, 30), scores[0].ToString());
			GUI.Label(new Rect(((Screen.width/2)-250), ((Screen.height/2)-20), 350, 30), players[1]);
			GUI.Label(new Rect(((Screen.width/2)+200), ((Screen.height/2)-20), 350, 30), scores[1].ToString());
			GUI.Label(new Rect(((Screen.width/2)-250), ((Screen.height/2)+80), 350, 30), players[2]);
			GUI.Label(new Rect(((Screen.width/2)+200), ((Screen.height/2)+80), 350, 30), scores[2].ToString());
		}
	}

	public int getLevelNumber(){
		return levelNumber;
	}

	public bool getHallOfFame(){
		return hallOfFame;
	}

	public void setHallOfFame(bool display){
		hallOfFame=display;
	}
}

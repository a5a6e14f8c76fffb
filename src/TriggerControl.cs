/*
 * Tracks a player's coins, lives, enemy kills and elapsed time, shows them in UI text, and reacts
 * to trigger contacts by tag. OnTriggerEnter changes the counters and flags. Update advances the
 * timer, hides the checkpoint label after three seconds, loads the GameOver scene five seconds
 * after death, and opens the escape menu. Reaching the end point freezes the timer, saves the
 * score through the end point's SaveLoad component, and makes OnGUI draw a results box. The score
 * is coins + lives×10 + kills×20, plus 1000 when the stage ends within 100 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class TriggerControl : MonoBehaviour {

	public Text CountText;
	public Text LifeText;
	public Text ScoreText;
	public Text Timer;
	public Text GameOver;
	public GameObject echapMenu;
	public GameObject checkpointLabel;

	public GameObject coinSound;
	public GameObject stageClearedSound;
	public GameObject backgroundSound;
	
	private GameObject endpoint;
	private int coin;
	private int life;
	private int timerScore;
	private bool endPointGUI;
	private bool escapeAble;
	private bool escapeGUI;
	private bool checkpointGUI;
    private bool dead;
	private Animator an;

    private float timer;
    private float checkpointTime;
	private float deathAnimationTime;

	/// <summary>
	/// Overwritten at each checkpoint; an enemy hit moves the player here while lives stay above
	/// zero.
	/// </summary>
	public Vector3 respawn;
	private int ennemyKilled;

	private AudioClip Sound;


	// Use this for initialization
	void Start () {
		an = GetComponent<Animator>();
        escapeAble = true;
        escapeGUI = false;
		checkpointGUI = false;
        dead = false;
		coin = 0;
		life = 5;
        timer = 0.0f;
		timerScore = 0;
		setCoinText ();
		setLifeText ();
	}

    void Update()
   	{
        // Once the end point is reached, the clock and HUD stop updating, so the time bonus uses
        // the final time.
        if (!endPointGUI) {
            timer += Time.deltaTime;
            setTimer();
			setScore();
        }
        
        if (checkpointGUI) {
			checkpointTime += Time.deltaTime;
            if (checkpointTime > 3.0f)
            {
				checkpointGUI = false;
                checkpointLabel.SetActive(false);
            }
        }

        if (dead) {
			deathAnimationTime += Time.deltaTime;
            // The scene loads only once more than five seconds have accumulated since dead was
            // set.
            if (deathAnimationTime > 5.0f)
            {
                Application.LoadLevel("GameOver");
            }
        }
        
        // GetKey is true on every frame while the key is held; clearing escapeAble at the end
        // point keeps the menu from opening over the results.
        if (Input.GetKey(KeyCode.Escape) && escapeAble)
        {
            echapMenu.SetActive(true);
            escapeGUI = true;
        }
   	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.CompareTag("Coin")) {
			coin += 1;
			setCoinText ();
			coinSound.GetComponent<AudioSource> ().Play ();
			other.gameObject.SetActive (false);
		} else if (other.gameObject.CompareTag("Life")) {
			other.gameObject.SetActive(false);
			life = life + 1;
            setLifeText();
		} else if (other.gameObject.CompareTag("Ennemy")) {
			// Example: with 3 lives a hit leaves 2 and the player goes to respawn; with 1 life it
			// leaves 0, setLifeText fires the Dead trigger, and dead starts the five-second
			// countdown.
			life = life - 1;
			setLifeText ();
            if (life > 0) {
				transform.position = respawn;
			} else {
				dead = true;
			}
		} else if (other.gameObject.CompareTag("Checkpoint")) {
			respawn = transform.position;
			// Resetting to zero restarts the three-second label window on every checkpoint
			// touched.
			checkpointTime = 0.0f;
			checkpointGUI = true;
			checkpointLabel.SetActive(true);
		} else if (other.gameObject.CompareTag("EndPoint")) {
            if (timer <= 100.0f)
            {
                timerScore = 1000;
            }
			endPointGUI = true;
            escapeAble = false;
			endpoint = other.gameObject;
			// Example: 12 coins, 3 lives and 2 kills in 80 seconds saves 12 + 30 + 40 + 1000 =
			// 1082.
			endpoint.GetComponent<SaveLoad>().SaveFile(endpoint.GetComponent<SaveLoad>().getLevelNumber(), (coin + (life * 10) + (ennemyKilled * 20) + timerScore));
			backgroundSound.GetComponent<AudioSource> ().Stop ();
			stageClearedSound.GetComponent<AudioSource> ().Play ();
		}
	}
	
	void setCoinText(){
		CountText.text = "Coin x " + coin.ToString();
	}

	void setLifeText(){
		if (life > 0) {
			LifeText.text = "Life x " + life.ToString();
		} else {
			// Clamped so the label and score never show negative lives after extra hits.
			life = 0;
			an.SetTrigger ("Dead");
			LifeText.text = "Life x " + life.ToString();
		}
	}

    void setTimer()
    {
        Timer.text = "Time : " + timer.ToString("0");

    }

    void setScore()
    {
        // The HUD total leaves out the time bonus, which appears only in the saved and end-screen
        // totals.
        ScoreText.text = "Score : " + (coin + (life*10) + (ennemyKilled * 20));
    }

	public void setEnnemyKilled(){
		ennemyKilled++;
	}

	public void Continue(){
		escapeGUI = false;
		// GameObject.Find locates only active objects, so this works while the menu is shown.
		GameObject.Find("EchapMenu").SetActive(false);
	}

	public void MainMenu(){
		Application.LoadLevel("Menu");
	}

	public void Exit(){
		Application.Quit ();
	}

	public bool getEndpointGUI(){
		return endPointGUI;
	}

	public int getLife(){
		return life;
	}

	public bool getEscapeGUI(){
		return escapeGUI;
	}
	
	//affichage
	void OnGUI() {
		if (endPointGUI) {
			GUIStyle myStyle = new GUIStyle ();
			myStyle.fontSize = 20;
			
			GUI.Box (new Rect (Screen.width / 2 - 275, Screen.height / 2 - 200, 550, 350), string.Empty);
			GUI.Label (new Rect (Screen.width / 2 - 90, Screen.height / 2 - 190, 200, 30), "Stage Complete !");
			
			GUI.skin.label.fontSize = 20;
			GUI.Label (new Rect (Screen.width / 2 - 250, Screen.height / 2 - 120, 350, 30), "Coins x " + coin + " = " + coin + "pts");
			GUI.Label (new Rect (Screen.width / 2 - 250, Screen.height / 2 - 70, 350, 30), "Ennemy x " + ennemyKilled + " = " + ennemyKilled * 20 + "pts");
			GUI.Label (new Rect (Screen.width / 2 - 250, Screen.height / 2 - 20, 350, 30), "Life x " + life + " = " + life * 10 + "pts");
			

			if(timer <= 100.0f){
				GUI.Label (new Rect (Screen.width / 2 - 250, Screen.height / 2 + 30, 350, 30), "Stage cleared < 100s = 1000pts");
				// Repeats the bonus already set in OnTriggerEnter, once per OnGUI call.
				timerScore = 1000;
			}

			GUI.Label (new Rect (Screen.width / 2 + 100, Screen.height / 2 - 70, 350, 30), "Total Score");
			GUI.Label (new Rect (Screen.width / 2 + 125, Screen.height / 2 - 20, 350, 30), "" +(coin + (life * 10) + (ennemyKilled * 20) + timerScore + ""));
			
			if (GUI.Button (new Rect ((Screen.width / 2 - 200), Screen.height / 2 + 90, 110, 30), "Continue")) {
				// The last level's end point holds 4, so the score total is saved and the game
				// returns to the menu.
				if(endpoint.GetComponent<SaveLoad>().getLevelNumber() == 4){
					endpoint.GetComponent<SaveLoad>().SaveScore();
					Application.LoadLevel("Menu");
				} else {
					// The reported number goes straight into the scene name, so 2 loads "Level_2".
					Application.LoadLevel("Level_" + endpoint.GetComponent<SaveLoad>().getLevelNumber());
				}
			}
			if (GUI.Button (new Rect ((Screen.width / 2 + 100), Screen.height / 2 + 90, 110, 30), "Main menu")) {
				Application.LoadLevel("Menu");
			}
		} 
	}
}

// The engine's other part: builds each scene of the game in code, with its Inspector values.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	/// <summary>
	/// A level name needs the Level_ prefix and a whole number from 1 up. For example, Level_3
	/// leaves 3 after Substring(6) and builds level 3, while Level_0, Level_x or any unknown name
	/// throws.
	/// </summary>
	public static void Build(string level) {
		if (level == "Menu")
			BuildMenu();
		else if (level == "GameOver")
			new GameObject("GameOver").AddComponent<GameOver>();
		else if (level.StartsWith("Level_") && int.TryParse(level.Substring(6), out int number) && number >= 1)
			BuildLevel(number);
		else
			throw new ArgumentException("Level '" + level + "' couldn't be loaded");
	}

	static void BuildMenu() {
		GameObject menu = new GameObject("Menu");
		MenuGUI gui = menu.AddComponent<MenuGUI>();
		menu.AddComponent<SaveLoad>();
		gui.textureToDisplay = new Texture2D(256, 128);
		// The name field starts hidden, so GameObject.Find and the host's type command can't reach
		// it until inputName is made active.
		gui.inputText = Label("InputName", "");
		gui.inputName = gui.inputText.gameObject;
		gui.inputName.SetActive(false);
		// Each button object is named after its label, which is what a click is matched against,
		// and it calls the method bound to this gui.
		Button("New Game", gui.NewGame, null);
		Button("Continue", gui.Continue, null);
		Button("Hall of Fame", gui.HallOfFame, null);
		Button("Exit", gui.Exit, null);
		Solid("Ground", "Untagged", false, 0, 0, 0);
		GameObject figure = Solid("Mario", "Untagged", false, 0, 1, 0);
		figure.AddComponent<Rigidbody>();
		figure.AddComponent<MenuBehavior>();
		// Disabled, so Engine.Frame runs neither its Start nor its Update on the menu.
		figure.AddComponent<PlayerController>().enabled = false;
	}

	static void BuildLevel(int number) {
		Solid("Ground", "Untagged", false, 0, 0, 0);
		GameObject player = Solid("Mario", "Player", false, 0, 1, 0);
		player.AddComponent<Rigidbody>();
		player.AddComponent<Animator>();
		player.AddComponent<PlayerController>().jumpSound = Sound("JumpSound");
		TriggerControl control = player.AddComponent<TriggerControl>();
		control.CountText = Label("CoinText", "");
		control.LifeText = Label("LifeText", "");
		control.ScoreText = Label("ScoreText", "");
		control.Timer = Label("TimerText", "");
		control.GameOver = Label("GameOverText", "");
		// The three buttons below are children of this object, so hiding it also takes them out of
		// clicks and frame updates.
		control.echapMenu = Make("EchapMenu", 0, 0, 0, null);
		Button("Continue", control.Continue, control.echapMenu.transform);
		Button("Main menu", control.MainMenu, control.echapMenu.transform);
		Button("Exit", control.Exit, control.echapMenu.transform);
		control.echapMenu.SetActive(false);
		control.checkpointLabel = Label("CheckpointLabel", "Checkpoint !").gameObject;
		control.checkpointLabel.SetActive(false);
		control.coinSound = Sound("CoinSound");
		control.stageClearedSound = Sound("StageClearedSound");
		control.backgroundSound = Sound("BackgroundSound");
		control.backgroundSound.GetComponent<AudioSource>().Play();
		// Taken after the player is placed, so the first respawn point is (0, 1, 0).
		control.respawn = player.transform.position;

		// As a child of the player, the spawn point keeps a local offset of one unit along z, and
		// it moves and turns with the player.
		GameObject spawn = Make("SpawnPoint", 0, 1, 1, player.transform);
		spawn.AddComponent<AudioSource>();
		GameObject fireball = Solid("Fireball", "Untagged", true, 0, 0, 0);
		fireball.AddComponent<Rigidbody>();
		fireball.AddComponent<FireballHandling>();
		// The fireball is only a template. Out of the scene list, it gets no frames and no name
		// lookups, while each copy made by Instantiate joins the list.
		Engine.objects.Remove(fireball);
		spawn.AddComponent<ThrowObject>().projectile = fireball;

		Solid("Coin1", "Coin", true, 0, 1, 4).AddComponent<PickUpController>().rotation = 90;
		Solid("Coin2", "Coin", true, 0, 1, 6).AddComponent<PickUpController>().rotation = 90;
		Solid("Life", "Life", true, 0, 1, 8).AddComponent<Rotator>().rotation = 90;
		Solid("Checkpoint", "Checkpoint", true, 0, 1, 12);
		Solid("EndPoint", "EndPoint", true, 0, 1, 30).AddComponent<SaveLoad>().levelNumber = number + 1;

		GameObject killedSound = Sound("EnnemyKilledSound");
		for (int i = 1; i <= 2; i++) {
			// Ennemy1 starts at x 20 and Ennemy2 at x -20. Each gets four waypoints on an 8 by 8
			// square around its start, from x-4 to x+4 and from z 16 to 24.
			float x = i == 1 ? 20 : -20;
			GameObject ennemy = Solid("Ennemy" + i, "Ennemy", true, x, 1, 20, Make("EnnemyGroup" + i, x, 0, 20, null).transform);
			EnnemyAI ai = ennemy.AddComponent<EnnemyAI>();
			ai.target = player.transform;
			ai.waypoint1 = Make("Ennemy" + i + "Waypoint1", x - 4, 1, 16, null).transform;
			ai.waypoint2 = Make("Ennemy" + i + "Waypoint2", x + 4, 1, 16, null).transform;
			ai.waypoint3 = Make("Ennemy" + i + "Waypoint3", x + 4, 1, 24, null).transform;
			ai.waypoint4 = Make("Ennemy" + i + "Waypoint4", x - 4, 1, 24, null).transform;
			EnnemyWeak weak = ennemy.AddComponent<EnnemyWeak>();
			weak.ennemyKilledSound = killedSound;
			// Ennemy2's body gets fireImmune true and Ennemy1's gets false; the EnnemyWeak on each
			// Head child is left at its default.
			weak.fireImmune = i == 2;
			Solid("Head" + i, "Untagged", true, x, 2, 20, ennemy.transform).AddComponent<EnnemyWeak>().ennemyKilledSound = killedSound;
		}
	}

	static GameObject Make(string name, float x, float y, float z, Transform parent) {
		GameObject obj = new GameObject(name);
		obj.transform.position = new Vector3(x, y, z);
		// The position is set while there is no parent, and the parent setter keeps the world
		// position. So x, y and z are world coordinates even for children.
		obj.transform.parent = parent;
		return obj;
	}

	static GameObject Solid(string name, string tag, bool isTrigger, float x, float y, float z, Transform parent = null) {
		GameObject obj = Make(name, x, y, z, parent);
		obj.tag = tag;
		obj.AddComponent<Collider>().isTrigger = isTrigger;
		return obj;
	}

	static Text Label(string name, string text) {
		Text label = Make(name, 0, 0, 0, null).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static void Button(string label, Action onClick, Transform parent) {
		GameObject button = Make(label, 0, 0, 0, parent);
		button.AddComponent<Button>().onClick = onClick;
		button.AddComponent<Text>().text = label;
	}

	static GameObject Sound(string name) {
		GameObject obj = Make(name, 0, 0, 0, null);
		obj.AddComponent<AudioSource>();
		return obj;
	}
}

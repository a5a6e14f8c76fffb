/*
 * Drives whole scenes frame by frame through Engine and checks menus, movement, pickups, ennemies,
 * saving and scores. Each test points Application.dataPath at a new temporary folder, which
 * Dispose deletes, and resets the quit flag and the scene builder. Load builds a scene and runs
 * one frame so each Start has run. Frames holds the named keys in each frame, Click marks one
 * label for a single frame, and Touch reports a contact by object name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : IDisposable {
	public GameTests() {
		Application.dataPath = Directory.CreateTempSubdirectory().FullName;
		Application.hasQuit = false;
		Engine.builder = Scenes.Build;
	}

	public void Dispose() => Directory.Delete(Application.dataPath, true);

	static string SavePath => Application.dataPath + "/Savefile.txt";
	static string ScorePath => Application.dataPath + "/Scores.txt";
	static GameObject Named(string name) => Engine.objects.Find(o => o.name == name);
	static string TextOf(string name) => Named(name).GetComponent<Text>().text;
	static Vector3 VelocityOf(string name) => Named(name).GetComponent<Rigidbody>().velocity;
	static void Touch(string a, string b) => Engine.Touch(Named(a), Named(b));

	static void Load(string level) {
		Engine.Load(level);
		Engine.Frame();
	}

	static void Frames(int count, params string[] keys) {
		for (int i = 0; i < count; i++)
			Engine.Frame(keys);
	}

	static void Click(string label) {
		Engine.click = label;
		Engine.Frame();
	}

	[Fact]
	public void NewGameSavesTheTypedNameAndOpensLevel1() {
		Load("Menu");
		// Return before New Game is clicked leaves the menu as it is. After the click, the name is
		// typed straight into the field's Text.
		Frames(1, "Return");
		Assert.Equal("Menu", Application.loadedLevelName);
		Click("New Game");
		Named("InputName").GetComponent<Text>().text = "Ann";
		Frames(1, "Return");
		Assert.Equal("Ann,Level_1,", File.ReadAllText(SavePath));
		Assert.Equal("Level_1", Application.loadedLevelName);
	}

	[Fact]
	public void ContinueOpensTheSavedLevel() {
		Load("Menu");
		Click("Continue");
		Assert.Equal("Menu", Application.loadedLevelName);
		File.WriteAllText(SavePath, "Ann,Level_2,150,");
		Click("Continue");
		Assert.Equal("Level_2", Application.loadedLevelName);
	}

	[Fact]
	public void HallOfFameShowsTheThreeHighestScoresAndHides() {
		Load("Menu");
		Click("Hall of Fame");
		// GetRange(1, 7) skips the first text OnGUI drew and takes the title plus three name and
		// score pairs. With no score file, all three show 0.
		Assert.Equal(new[] { "Hall of fame !", "Player 1", "0", "Player 2", "0", "Player 3", "0" }, GUI.texts.GetRange(1, 7));
		Click("Hall of Fame");
		Assert.DoesNotContain("Hall of fame !", GUI.texts);
		// The file is written while the list is hidden. Three more toggles leave the list shown
		// with the top three of the four scores, highest first.
		File.WriteAllText(ScorePath, "Ann,20,Bob,10,Cid,40,Dan,30,");
		Click("Hall of Fame");
		Click("Hall of Fame");
		Click("Hall of Fame");
		Assert.Equal(new[] { "Hall of fame !", "Cid", "40", "Dan", "30", "Ann", "20" }, GUI.texts.GetRange(1, 7));
	}

	[Fact]
	public void ExitEndsTheGameFromTheMenu() {
		Load("Menu");
		Click("Exit");
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void TitleFigureIsPushedUpOnlyWhileOnTheGround() {
		Load("Menu");
		float speed = VelocityOf("Mario").y;
		// Load already ran one frame, so one more frame on the ground must raise the upward speed.
		// After Leave, a frame keeps the speed as it is.
		Frames(1);
		Assert.True(VelocityOf("Mario").y > speed);
		Engine.Leave(Named("Mario"), Named("Ground"));
		speed = VelocityOf("Mario").y;
		Frames(1);
		Assert.Equal(speed, VelocityOf("Mario").y);
	}

	[Fact]
	public void ArrowsMoveAndTurnThePlayerUntilTheEndPoint() {
		File.WriteAllText(SavePath, "Ann,Level_1,");
		Load("Level_1");
		Frames(10, "UpArrow");
		// Ten frames at 8 units a second, 0.02 s each, move the player 10 × 0.16 = 1.6 along z.
		Assert.Equal("(0.0, 0.0, 8.0)", VelocityOf("Mario").ToString());
		Assert.Equal("(0.0, 1.0, 1.6)", Named("Mario").transform.position.ToString());
		Frames(1, "DownArrow");
		Assert.Equal("(0.0, 0.0, -8.0)", VelocityOf("Mario").ToString());
		Frames(1);
		Assert.Equal("(0.0, 0.0, 0.0)", VelocityOf("Mario").ToString());
		// Fifty frames turn the player 90 degrees, so forward goes from +z to -x. Both arrows held
		// together cancel out.
		Frames(50, "LeftArrow");
		Assert.Equal("(-1.0, 0.0, 0.0)", Named("Mario").transform.forward.ToString());
		Frames(50, "LeftArrow", "RightArrow");
		Assert.Equal("(-1.0, 0.0, 0.0)", Named("Mario").transform.forward.ToString());
		Touch("Mario", "EndPoint");
		Frames(10, "UpArrow", "LeftArrow");
		Assert.Equal("(0.0, 0.0, 0.0)", VelocityOf("Mario").ToString());
		Assert.Equal("(-1.0, 0.0, 0.0)", Named("Mario").transform.forward.ToString());
	}

	[Fact]
	public void SpaceJumpsOnlyFromTheGround() {
		Load("Level_1");
		Frames(1, "Space");
		// One frame of Space gives an upward speed of 1 to three decimals. Engine applies no
		// gravity, so the speed stays, and the same value after leaving the ground shows the
		// second Space did not jump.
		Assert.Equal(1, VelocityOf("Mario").y, 3);
		Assert.True(Named("Mario").GetComponent<Animator>().GetBool("Jump"));
		Assert.True(Named("JumpSound").GetComponent<AudioSource>().isPlaying);
		Engine.Leave(Named("Mario"), Named("Ground"));
		Frames(1, "Space");
		Assert.Equal(1, VelocityOf("Mario").y, 3);
		Touch("Mario", "Ground");
		Assert.False(Named("Mario").GetComponent<Animator>().GetBool("Jump"));
	}

	[Fact]
	public void CoinsAndLivesArePickedUp() {
		Load("Level_1");
		Touch("Mario", "Coin1");
		Assert.Equal("Coin x 1", TextOf("CoinText"));
		Assert.True(Named("CoinSound").GetComponent<AudioSource>().isPlaying);
		Assert.False(Named("Coin1").activeSelf);
		Touch("Mario", "Life");
		Assert.Equal("Life x 6", TextOf("LifeText"));
	}

	[Fact]
	public void EnnemyHitsRespawnThePlayerAndTheLastLeadsToGameOver() {
		Load("Level_1");
		Frames(10, "UpArrow");
		Frames(1);
		Touch("Mario", "Ennemy1");
		Assert.Equal("Life x 4", TextOf("LifeText"));
		Assert.Equal("(0.0, 1.0, 0.0)", Named("Mario").transform.position.ToString());
		foreach (string ennemy in new[] { "Ennemy1", "Ennemy2", "Ennemy2", "Ennemy2" })
			Touch("Mario", ennemy);
		Assert.Equal("Life x 0", TextOf("LifeText"));
		Frames(1, "UpArrow");
		Assert.Equal(0, VelocityOf("Mario").z);
		// The scene switches between 241 and 261 frames after the last hit, which is 4.82 to 5.22
		// seconds at 0.02 s a frame.
		Frames(240);
		Assert.Equal("Level_1", Application.loadedLevelName);
		Frames(20);
		Assert.Equal("GameOver", Application.loadedLevelName);
		Frames(1, "Return");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void CheckpointMovesTheRespawnAndShowsItsLabelFor3Seconds() {
		Load("Level_1");
		Frames(10, "UpArrow");
		// The checkpoint is touched at z 1.6, so the ennemy hit after it respawns the player there
		// instead of at the start.
		Touch("Mario", "Checkpoint");
		Assert.True(Named("CheckpointLabel").activeSelf);
		Touch("Mario", "Ennemy1");
		Assert.Equal("(0.0, 1.0, 1.6)", Named("Mario").transform.position.ToString());
		// 140 frames are 2.8 s and 160 are 3.2 s, so the label hides between them.
		Frames(140);
		Assert.True(Named("CheckpointLabel").activeSelf);
		Frames(20);
		Assert.False(Named("CheckpointLabel").activeSelf);
	}

	[Fact]
	public void HudCountsTimeAndScore() {
		Load("Level_1");
		Frames(100);
		Assert.Equal("Time : 2", TextOf("TimerText"));
		Touch("Mario", "Coin1");
		Touch("Mario", "Life");
		Frames(1);
		Assert.Equal("Score : 61", TextOf("ScoreText"));
	}

	[Fact]
	public void EndPointSavesTheStageScoreAndOpensTheNextLevel() {
		File.WriteAllText(SavePath, "Ann,Level_1,");
		Load("Level_1");
		Touch("Mario", "Coin1");
		Touch("Mario", "EndPoint");
		Assert.Equal("Ann,Level_2,1051,", File.ReadAllText(SavePath));
		Frames(100);
		Assert.Equal("Time : 0", TextOf("TimerText"));
		Assert.Contains("1051", GUI.texts);
		Click("Continue");
		Assert.Equal("Level_2", Application.loadedLevelName);
		Frames(5050);
		Touch("Mario", "EndPoint");
		Assert.Equal("Ann,Level_3,1101,", File.ReadAllText(SavePath));
		Click("Main menu");
		Assert.Equal("Menu", Application.loadedLevelName);
		// Level_3 is loaded straight away. Its end point followed by Continue writes the name and
		// a score to Scores.txt and goes back to the menu instead of opening Level_4.
		Load("Level_3");
		Touch("Mario", "EndPoint");
		Click("Continue");
		Assert.Equal("Ann,2151,", File.ReadAllText(ScorePath));
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeMenuPausesThrowingUntilTheEndPoint() {
		File.WriteAllText(SavePath, "Ann,Level_1,");
		Load("Level_1");
		Frames(60, "Escape");
		Assert.True(Named("EchapMenu").activeSelf);
		Frames(1, "Fire1");
		Assert.Null(Named("Fireball(Clone)"));
		Click("Continue");
		Assert.False(Named("EchapMenu").activeSelf);
		Frames(1, "Escape");
		Click("Exit");
		Assert.True(Application.hasQuit);
		Click("Main menu");
		Assert.Equal("Menu", Application.loadedLevelName);
		Load("Level_1");
		Touch("Mario", "EndPoint");
		Frames(1, "Escape");
		Assert.False(Named("EchapMenu").activeSelf);
	}

	[Fact]
	public void EnnemyChasesANearPlayerAndElsePatrolsTheWaypoints() {
		Load("Level_1");
		List<int> reached = new List<int>();
		// Each frame records a waypoint once Ennemy1 is within 1 unit of it on x and z, skipping a
		// repeat of the last entry. The loop stops at five entries or after 2000 frames.
		for (int i = 0; i < 2000 && reached.Count < 5; i++) {
			Frames(1);
			for (int w = 1; w <= 4; w++) {
				Vector3 offset = Named("Ennemy1Waypoint" + w).transform.position - Named("Ennemy1").transform.position;
				if (Mathf.Abs(offset.x) < 1 && Mathf.Abs(offset.z) < 1 && (reached.Count == 0 || reached[^1] != w))
					reached.Add(w);
			}
		}
		Assert.Equal(new[] { 1, 2, 3, 4, 1 }, reached);
		// Placing the player 4 units off on both x and z, about 5.7 units away, must make the
		// ennemy close in within 120 frames, which is 2.4 s.
		Named("Mario").transform.position = Named("Ennemy1").transform.position + new Vector3(4, 0, 4);
		Frames(120);
		Vector3 gap = Named("Mario").transform.position - Named("Ennemy1").transform.position;
		Assert.True(Mathf.Abs(gap.x) < 1 && Mathf.Abs(gap.z) < 1);
	}

	[Fact]
	public void ThirdStompKillsTheEnnemy() {
		Load("Level_1");
		Touch("Mario", "Head1");
		Touch("Mario", "Head1");
		Assert.Equal(8, VelocityOf("Mario").y, 3);
		Assert.True(Named("Ennemy1").activeSelf);
		Touch("Mario", "Head1");
		Assert.False(Named("Ennemy1").activeSelf);
		Assert.True(Named("EnnemyKilledSound").GetComponent<AudioSource>().isPlaying);
		Frames(1);
		Assert.Equal("Score : 70", TextOf("ScoreText"));
	}

	[Fact]
	public void FireballFliesAlongTheFacingAndBurnsOnlyThePlainEnnemy() {
		Load("Level_1");
		Frames(50, "LeftArrow");
		// After a left quarter turn, a press, a release and a second press leave a single copy,
		// flying at 10 a second along -x.
		Frames(1, "Fire1");
		Frames(1);
		Frames(1, "Fire1");
		Assert.Single(Engine.objects, o => o.name == "Fireball(Clone)");
		Assert.Equal("(-10.0, 0.0, 0.0)", VelocityOf("Fireball(Clone)").ToString());
		Touch("Fireball(Clone)", "Ennemy1");
		Frames(60);
		Assert.False(Named("Ennemy1").activeSelf);
		Assert.Null(Named("Fireball(Clone)"));
		Assert.Equal("Score : 70", TextOf("ScoreText"));
		// Ennemy2 is fire immune, so the same hit leaves it active while the fireball still
		// disappears.
		Frames(1, "Fire1");
		Touch("Fireball(Clone)", "Ennemy2");
		Frames(1);
		Assert.True(Named("Ennemy2").activeSelf);
		Assert.Null(Named("Fireball(Clone)"));
	}
}

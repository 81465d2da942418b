/*
 * Game tests that drive the scenes through Play's Run with text commands such as tap, click, key,
 * wait, swipe, hold, gui and prefs, then check what the game left behind: the scene name,
 * PlayerPrefs values, sprites, colliders, animators, velocities and the log text that Run returns.
 * Some tests set PlayerPrefs or Manager fields by hand to reach a state quickly, such as a locked
 * level, 700 coins or 5 health. They do this after a first Run, once the game has written the
 * first-run defaults that the first test checks. Press and Release hold and lift a touch over
 * several frames, and one test sets the mouse fields of Input directly.
 */
using System.IO;
using UnityEngine;
using Xunit;

// One test a job of shared/jobs.md, played as a user would.
public class Jobs : Play
{
	[Fact]
	public void StartWritesTheFirstRunDefaults()
	{
		// Run returns the text that its commands logged, so the prefs listing must show the
		// default health of 80.
		Assert.Contains("HealthIndicator = 80", Run("prefs"));
		Assert.Equal("Start_Menu", Scene);
		foreach (string power in new[] { "double", "magnet", "destroy" }) Assert.Equal(1, PlayerPrefs.GetInt(power));
		for (int badge = 1; badge <= 5; badge++) Assert.Equal("BadgeEmpty", PlayerPrefs.GetString("Badge" + badge));
		for (int level = 1; level <= 30; level++)
		{
			// The -1 default makes a missing score key fail here instead of passing as 0.
			Assert.Equal(0, PlayerPrefs.GetInt("HLevel_" + level, -1));
			Assert.Equal(1, PlayerPrefs.GetInt("HLevel_" + level + "_Unlocked"));
		}
	}

	[Fact]
	public void StartMenuLeadsToEachScreenAndQuits()
	{
		// Each pair is a start-menu button and the scene it opens, and Escape from each scene must
		// lead back to Start_Menu.
		foreach (var screen in new[] { new[] { "options", "Options" }, new[] { "store", "Store" }, new[] { "play", "Level_Menu" } })
		{
			Run("tap " + screen[0]);
			Assert.Equal(screen[1], Scene);
			Run("key Escape");
			Assert.Equal("Start_Menu", Scene);
		}
		// Escape on the start menu does not quit at once. The camera slides to x 40.6, where the
		// yes/no question is, and "no" sends it back to (0.6, 0.7, -10).
		Run("key Escape");
		Assert.Equal(40.6f, Camera.main.transform.position.x);
		Assert.True(Find("yes").GetComponent<Animator>().enabled);
		Run("wait 0.4");
		Assert.False(Find("no").GetComponent<Animator>().enabled);
		Run("tap no");
		Assert.Equal(new Vector3(0.6f, 0.7f, -10), Camera.main.transform.position);

		// Answering yes ends the game, and the prefs file on disk then holds Time and a health of
		// 80, so quitting writes PlayerPrefs out.
		Run("key Escape", "tap yes");
		Assert.True(game.Ended);
		string prefs = File.ReadAllText(Path.Combine(Folder, "prefs.json"));
		Assert.Contains("\"Time\"", prefs);
		Assert.Contains("\"HealthIndicator\": 80", prefs);
	}

	[Fact]
	public void FacebookAnswersFromTheStandIn()
	{
		// With no login, the Facebook button logs an error, and after level 1 is finished the Post
		// button logs a completed dialog.
		Assert.Contains("Error logging in: ", Run("tap Facebook"));
		FinishLevel(1);
		Assert.Contains("dialog completed with url: ", Run("tap Post"));
	}

	[Fact]
	public void LevelMapMovesStartsLevelsAndAwardsBadges()
	{
		Run();
		// Level 5 is locked after start-up, so its map button turns beige and tapping it logs a
		// store link while the map stays open.
		PlayerPrefs.SetInt("HLevel_5_Unlocked", 0);
		Run("tap play");
		Assert.Equal(Beige, Find("5").renderer.material.color);
		Assert.Contains("OpenURL http://www.windowsphone.com/en-us/store/app/puppy-in-bubble/YOUR_APP_ID", Run("tap 5"));
		Assert.Equal("Level_Menu", Scene);

		// Expected camera x after each button in turn: next goes to 16.6, qm to 33.2, back returns
		// to 16.6 and close to 0. Each is compared after rounding to three decimals.
		float[] cameraAfter = { 16.6f, 33.2f, 16.6f, 0 };
		string[] buttons = { "next", "qm", "back", "close" };
		for (int i = 0; i < 4; i++)
		{
			Run("tap " + buttons[i]);
			Assert.Equal(cameraAfter[i], Camera.main.transform.position.x, 3);
		}
		Assert.Contains("OpenURL https://www.facebook.com/YOUR_PAGE_ID", Run("tap facebook"));
		Run("tap store");
		Assert.Equal("Store", Scene);

		Run("key Escape", "tap play", "tap 4");
		Assert.Equal("HLevel_4", Scene);
		// The launch and 11.5 seconds finish level 4, and Escape with 0.6 seconds more returns to
		// the map. There, level 4 shows sprite s_3_3, and the first badge reads bronz both on
		// screen and in PlayerPrefs.
		Run("tap Pref_PIBLauncher", "wait 11.5", "key Escape", "wait 0.6");
		Assert.Equal("Level_Menu", Scene);
		Assert.Equal("s_3_3", Sprite("4").sprite.name);
		Assert.Equal("bronz", Sprite("Badge1").sprite.name);
		Assert.Equal("bronz", PlayerPrefs.GetString("Badge1"));
	}

	[Fact]
	public void PlayingALevelToTheEnd()
	{
		Run("tap play");
		// Level 2 is locked first, so the later check shows that finishing level 1 is what unlocks
		// it.
		PlayerPrefs.SetInt("HLevel_2_Unlocked", 0);
		Run("tap 1");
		Assert.Equal(3, Count("emptyBone(Clone)"));

		// The second tap on the launcher must not release a second bubble.
		Run("tap Pref_PIBLauncher", "tap Pref_PIBLauncher");
		Assert.Equal(1, Count("PIB(Clone)"));
		Run("wait 10");
		Assert.Equal(3, Count("collectedBone(Clone)"));
		Assert.Equal(0, Count("emptyBone(Clone)"));
		Assert.NotNull(Find("Celebrate(Clone)"));
		Assert.False(Sprite("Boy").enabled);

		// A level costs 5 health: 80 becomes 75 here, and in the last test 5 becomes 0. Level 1
		// also stores a score of 3 and unlocks level 2.
		Run("wait 1.5");
		Assert.Equal("Transition_Menu", Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("HLevel_2_Unlocked"));
		Assert.Equal(3, PlayerPrefs.GetInt("HLevel_1"));
		Assert.Equal(75, Manager.HealthIndicator);

		PlayerPrefs.SetInt("HLevel_27_Unlocked", 0);
		// From the transition menu, LevelsMenu leads back to the map, and finishing level 26 must
		// unlock level 27.
		Run("tap LevelsMenu", "tap 26", "tap Pref_PIBLauncher", "wait 11.5");
		Assert.Equal(1, PlayerPrefs.GetInt("HLevel_27_Unlocked"));
	}

	[Fact]
	public void ResultsCountUpAndLeadOn()
	{
		FinishLevel(1);
		// The results screen adds its bones over time: 1 at once and 3 after 5 seconds.
		Assert.Equal(1, Count("bone(Clone)"));
		Run("wait 5");
		Assert.Equal(3, Count("bone(Clone)"));
		// Points are 3000 plus 15000 over the level time, and coins are 10 plus (points - 1) /
		// 100. For a 12.5-second level that gives 3000 + 1200 = 4200 points and 10 + 4199 / 100 =
		// 51 coins.
		int score = 3000 + (int)(15000 / Manager.LevelTime);
		Assert.Equal("" + score, Text("GUI Points"));
		Assert.Equal("" + (10 + (score - 1) / 100), Text("coinsTotal"));

		// Each results button is checked in turn: replay reloads the same level, next loads the
		// following one, LevelsMenu opens the map and store opens the shop.
		Run("tap replay");
		Assert.Equal("HLevel_1", Scene);
		Run("tap Pref_PIBLauncher", "wait 11.5", "tap next");
		Assert.Equal("HLevel_2", Scene);
		Run("tap Pref_PIBLauncher", "wait 11.5", "tap LevelsMenu");
		Assert.Equal("Level_Menu", Scene);
		Run("tap 3", "tap Pref_PIBLauncher", "wait 11.5", "tap store");
		Assert.Equal("Store", Scene);
	}

	[Fact]
	public void FallenPuppyReplaysTheLevel()
	{
		// Level 2 is left alone for 34 seconds until the puppy falls. The sad sprite shows, and
		// 1.35 seconds later it gives way to a fading flash. After 0.3 seconds more the level
		// reloads with a new Puppy.
		Run("tap play", "tap 2", "wait 34");
		Assert.True(Sprite("AdamSad").enabled);
		Assert.False(Sprite("Spout_sad").enabled);
		Run("wait 1.35");
		Assert.False(Sprite("AdamSad").enabled);
		Assert.True(Sprite("flash").enabled);
		Assert.True(Sprite("flash").color.a < 1);
		Assert.Contains("[scene] HLevel_2", Run("wait 0.3"));
		Assert.NotNull(Find("Puppy"));
	}

	[Fact]
	public void PauseStopsTimeUntilResumed()
	{
		// Pausing sets timeScale to 0, switches the pause sprite and brings the menu to the
		// camera's height. A second of waiting must then leave the puppy where it was.
		Run("tap play", "tap 1", "tap pause");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("pauseOn", Sprite("pause").sprite.name);
		Assert.Equal(Camera1.y, Find("pauseMenu").transform.position.y);
		Vector3 puppy = Find("Puppy").transform.position;
		Run("wait 1");
		// Vector3 equality allows a tiny tolerance (squared distance under 1e-10), so this checks
		// that the puppy did not move, not that the floats are bit-identical.
		Assert.Equal(puppy, Find("Puppy").transform.position);

		// Play resumes: the menu goes back up to y 50 and the puppy moves again. Escape then
		// toggles the pause on and off.
		Run("tap play", "wait 1");
		Assert.Equal(50, Find("pauseMenu").transform.position.y);
		Assert.NotEqual(puppy, Find("Puppy").transform.position);
		Run("key Escape");
		Assert.Equal(0, Time.timeScale);
		Run("key Escape");
		Assert.Equal(1, Time.timeScale);

		Run("tap replay");
		Assert.True(Sprite("flash").enabled);
		Assert.Contains("[scene] HLevel_1", Run("wait 0.3"));
		// Leaving a paused level for the map must put timeScale back to 1.
		Run("tap pause", "tap LevelsMenu");
		Assert.Equal("Level_Menu", Scene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PowerUpsSpendStockAndAct()
	{
		// The first run stocks one of each power-up, so each use must bring its stock to 0.
		Run("tap play", "tap 1", "tap double");
		Assert.Equal(0, PlayerPrefs.GetInt("double"));
		Assert.Equal("goldenBone", Sprite("bone3").sprite.name);

		Run("tap Pref_PIBLauncher", "tap magnet");
		Assert.Equal(0, PlayerPrefs.GetInt("magnet"));
		Assert.True(Find("magnetRange").GetComponent<CircleCollider2D>().enabled);
		Assert.True(Sprite("magnetRange").enabled);
		// The magnet must pull bone1 to between x 3 and 5.9 within 0.8 seconds and switch itself
		// off by 3.3 seconds.
		Run("wait 0.8");
		Assert.InRange(Find("bone1").transform.position.x, 3, 5.9f);
		Run("wait 2.5");
		Assert.False(Sprite("magnetRange").enabled);

		Run("tap destroy");
		Assert.Equal(0, PlayerPrefs.GetInt("destroy"));
		Assert.True(Sprite("destroyRange").enabled);
		Run("tap cat");
		Assert.Null(Find("cat"));
	}

	[Fact]
	public void AirToolsPushABubbleOnceWhileHeld()
	{
		Run("tap play", "tap 1");
		string[] tools = { "fan", "hood", "vacuum" };
		// The velocity each tool gives the bubble. Vector2 has no equality of its own, so these
		// compare exactly, field by field.
		Vector2[] pushed = { new Vector2(3, 3), new Vector2(5, 0), new Vector2(2, 0) };
		for (int i = 0; i < 3; i++)
		{
			Run("tap Pref_PIBLauncher");
			Press(tools[i]);
			Run("wait 0.2");
			Assert.True(Find(tools[i] + "Range").GetComponent<BoxCollider2D>().enabled);
			Assert.True(Find(tools[i]).GetComponents<AudioSource>()[0].isPlaying);
			Assert.Equal(pushed[i], Find("PIB(Clone)").rigidbody2D.velocity);
			// Once the touch lifts, the range collider and the first sound must already be off.
			// Replay and 0.3 seconds then reset the level for the next tool.
			Release();
			Assert.False(Find(tools[i] + "Range").GetComponent<BoxCollider2D>().enabled);
			Assert.False(Find(tools[i]).GetComponents<AudioSource>()[0].isPlaying);
			Run("tap replay", "wait 0.3");
		}
		Assert.Equal("Off", Sprite("vacuum").sprite.name);
		Assert.False(Sprite("hoodEffect").enabled);

		// A touch that the system cancels lets go of the tool as a lifted one does.
		foreach (string tool in new[] { "fan", "hood", "vacuum", "Bubble Generator" })
		{
			Press(tool);
			Release(TouchPhase.Canceled);
			Run("wait 0.1");
			Assert.False(Find(tool).GetComponents<AudioSource>()[0].isPlaying);
		}
	}

	[Fact]
	public void SoapToolsMakeBubblesBlobsAndSteam()
	{
		Run("tap play", "tap 1");
		Press("Bubble Generator");
		// Pressing makes one bubble at once, and a one-second hold makes four in all. Tapping one
		// pops it, and the rest are gone within 5 seconds.
		Assert.Equal(1, Count("SoapBubble(Clone)"));
		Run("wait 1");
		Release();
		Assert.Equal(4, Count("SoapBubble(Clone)"));
		Run("tap SoapBubble(Clone)");
		Assert.Equal(3, Count("SoapBubble(Clone)"));
		Run("wait 5");
		Assert.Equal(0, Count("SoapBubble(Clone)"));

		Press("sponge");
		Run("wait 1");
		Release();
		Assert.True(Sprite("spongeSoap").enabled);
		// A one-second rub leaves soap scaled to about 2 (rounded to one decimal). It fades after
		// 4.3 seconds, and another hold brings it back to full alpha.
		Assert.Equal(2, Find("spongeSoap").transform.localScale.x, 1);
		Run("wait 4.3");
		Assert.True(Sprite("spongeSoap").color.a < 1);
		Run("hold sponge 1");
		Assert.True(Sprite("spongeSoap").enabled);
		Assert.Equal(1, Sprite("spongeSoap").color.a);
		Run("wait 5");
		Assert.False(Sprite("spongeSoap").enabled);
		Assert.False(Find("spongeSoap").GetComponent<BoxCollider2D>().enabled);
		// Five seconds after the last rub the soap is gone: hidden, its collider off and its scale
		// back to 1.
		Assert.Equal(1, Find("spongeSoap").transform.localScale.x);

		// The cooker is driven by the mouse. mouseDown must be true for a single frame, so it is
		// cleared after one Engine.Step while mouseHeld stays on. mouseUp likewise lasts one short
		// wait, and Input.Clear leaves no mouse state for later frames.
		Input.mousePresent = true;
		Input.mousePosition = Camera.main.WorldToScreenPoint(Find("cooker").transform.position);
		Input.mouseDown = Input.mouseHeld = true;
		Engine.Step();
		Input.mouseDown = false;
		Run("wait 0.2");
		Assert.True(Sprite("cookerSteam").enabled);
		Input.mouseHeld = false;
		Input.mouseUp = true;
		Run("wait 0.02");
		Input.Clear();
		Assert.False(Find("cookerSteam").GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void TimedToolsRunByThemselves()
	{
		// These tools act without input. After 1 second the flame burns, the cat has walked to x
		// 13.7–14 and the pogo animates. At 2.2 seconds the flame is out, the cat has turned round
		// and a rocket climbs at 5.
		Run("tap play", "tap 1", "tap Pref_PIBLauncher", "wait 1");
		Assert.True(Find("Flame").GetComponent<BoxCollider2D>().enabled);
		Assert.InRange(Find("cat").transform.position.x, 13.7f, 14);
		Assert.True(Find("pogo").GetComponent<Animator>().enabled);
		Run("wait 1.2");
		Assert.False(Sprite("Flame").enabled);
		Assert.Equal(-1, Find("cat").transform.localScale.x);
		Assert.Equal(new Vector2(0, 5), Find("rocket(Clone)").rigidbody2D.velocity);
		Assert.True(Find("pogo").rigidbody2D.velocity.y > 0);
		// By 3.9 seconds an explosion has thrown the cat at (2, 5) with its jumping sprite, and by
		// 8.4 seconds TimedBone is gone.
		Run("wait 1.7");
		Assert.NotNull(Find("explosion(Clone)"));
		Assert.Equal(new Vector2(2, 5), Find("cat").rigidbody2D.velocity);
		Assert.Equal("jumping", Sprite("cat").sprite.name);
		Run("wait 4.5");
		Assert.Null(Find("TimedBone"));
	}

	[Fact]
	public void BubblesHintAndCamera()
	{
		Run("tap play", "tap 1", "swipe 5 25");
		Assert.InRange(Camera1.x, 0, 9);
		// The second swipe must leave the camera at exactly x 10.
		Run("swipe 25 -20");
		Assert.Equal(10, Camera1.x);

		// ExtraBubble releases an empty bubble rising at 4. Twelve seconds later Puppy is gone, a
		// bubble-tagged PIB remains and the camera has moved past x 10.
		Run("tap ExtraBubble");
		Assert.Equal(new Vector2(0, 4), Find("EmptyBubble(Clone)").rigidbody2D.velocity);
		Run("wait 12");
		Assert.Null(Find("Puppy"));
		Assert.Equal("Bubble", Find("PIB(Clone)").tag);
		Assert.True(Camera1.x > 10);

		// On replay, Hint1 is gone and Hint2, the fan silhouette and the hand at (-5.5, -2.3, 1)
		// guide the player.
		Run("tap replay", "wait 0.3", "tap Pref_PIBLauncher", "wait 1.5");
		Assert.Null(Find("Hint1"));
		Assert.True(Find("Hint2").GetComponent<Animator>().enabled);
		Assert.True(Find("Fan Silhoutte").GetComponent<Animator>().enabled);
		Assert.Equal(new Vector3(-5.5f, -2.3f, 1), Find("hand").transform.position);
	}

	[Fact]
	public void OptionsSetSoundHandRecordingAndReset()
	{
		// Sound toggles both the sprite and the camera's AudioListener. Hand stores 1 in PrefHand
		// and shows the right-hand sprite.
		Run("tap options", "click sound");
		Assert.Equal("soundOff", Sprite("sound").sprite.name);
		Assert.False(Camera.main.GetComponent<AudioListener>().enabled);
		Run("click sound");
		Assert.Equal("soundOn", Sprite("sound").sprite.name);
		Assert.True(Camera.main.GetComponent<AudioListener>().enabled);
		Run("click hand");
		Assert.Equal(1, PlayerPrefs.GetInt("PrefHand"));
		Assert.Equal("right", Sprite("handDir").sprite.name);

		// Recording for 3.5 seconds writes the wav file and turns the mic green and the play
		// button white. After 3 more seconds the recording plays and can be muted.
		Run("tap mic", "wait 3.5");
		Assert.True(File.Exists(Path.Combine(Folder, "UserCelebration.wav")));
		Assert.Equal("greenMic", Sprite("mic").sprite.name);
		Assert.Equal(White, Find("playRec").renderer.material.color);
		Run("wait 3", "tap playRec");
		Assert.True(Manager.Celebration.isPlaying);
		Run("tap MuteRec");
		Assert.True(Manager.Celebration.mute);

		// "no" keeps level 4 unlocked. "yes" locks level 4 while level 3 stays unlocked, and sets
		// the coins to 10.
		Run("tap Reset", "tap no");
		Assert.Equal(1, PlayerPrefs.GetInt("HLevel_4_Unlocked"));
		Run("tap Reset", "tap yes");
		Assert.Equal(0, PlayerPrefs.GetInt("HLevel_4_Unlocked"));
		Assert.Equal(1, PlayerPrefs.GetInt("HLevel_3_Unlocked"));
		Assert.Equal(10, PlayerPrefs.GetInt("Coins"));

		// The back button on Credits returns to Options only after a delay, so the scene is still
		// Credits at first.
		Run("tap credits", "click back");
		Assert.Equal("Credits", Scene);
		Run("wait 0.5");
		Assert.Equal("Options", Scene);
		Assert.Contains("OpenURL https://www.facebook.com/ExampleStudioPage", Run("click page"));
		Run("click back", "tap play", "tap 1");
		// Inside level 1 the main camera is the one named Main Camera2.
		Assert.Equal("Main Camera2", Camera.main.name);

		// The recording outlasts Restart: its clip is 3 seconds long (rounded to three decimals),
		// and it plays again.
		Restart();
		Run("tap options");
		Assert.Equal(3, Manager.Celebration.clip.length, 3);
		Run("tap playRec");
		Assert.True(Manager.Celebration.isPlaying);
	}

	[Fact]
	public void StoreSellsWhatTheCoinsPayFor()
	{
		Run();
		PlayerPrefs.SetInt("Coins", 700);
		Manager.HealthIndicator = 40;
		Run("tap store");
		Assert.Equal("700", Text("totalCoins"));
		Assert.Equal(White, Find("double").renderer.material.color);
		// These four buys cost exactly the 700 coins. Destroy and magnet stock rise to 2, the
		// double count reads 2 and the sausage lifts health from 40 to 65.
		Run("click Disappear", "click magnet", "click double", "click sausage");
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(2, PlayerPrefs.GetInt("destroy"));
		Assert.Equal(2, PlayerPrefs.GetInt("magnet"));
		Assert.Equal("2", Text("numOfdouble"));
		Assert.Equal(65, Manager.HealthIndicator);
		// With no coins left the magnet button turns beige, and buying the can must leave health
		// at 65.
		Assert.Equal(Beige, Find("magnet").renderer.material.color);
		Run("click can");
		Assert.Equal(65, Manager.HealthIndicator);
		Run("tap mainMenue");
		Assert.Equal("Start_Menu", Scene);
	}

	[Fact]
	public void HealthIsSpentByLevelsAndBlocksAtZero()
	{
		Run("tap play", "tap 1");
		// The gui command returns the GUI.Box texts, which at level start show 80 health and 0
		// boredom.
		string gui = Run("gui");
		Assert.Contains("Health 80", gui);
		Assert.Contains("Boring 0", gui);
		Manager.HealthIndicator = 5;
		// Finishing a level with 5 health leaves 0. The map then shows an empty health bone, and
		// level 2 will not open.
		Run("tap Pref_PIBLauncher", "wait 11.5");
		Assert.Equal(0, Manager.HealthIndicator);
		Run("tap LevelsMenu", "wait 0.1");
		Assert.Equal("empty", Sprite("healthBone").sprite.name);
		Run("tap 2");
		Assert.Equal("Level_Menu", Scene);
	}
}

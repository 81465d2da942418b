/*
 * Tests of the game's rules on scoring and coins, level badges, the next-level button, health, the
 * store, first-run defaults, power-ups and the saved WAV recording. Each test starts a game
 * through the Play base, often with a bare Run() that only creates the game, so the level manager
 * and PlayerPrefs exist before the test sets them. Tests then change the manager's fields or saved
 * values directly and run commands or frames so that the game's own scripts react. Results fakes
 * the end of a level by setting the manager's state and loading the transition scene.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using Xunit;

// The rules the jobs rest on.
public class Rules : Play
{
	// The results screen after a level that the level manager says was played so.
	void Results(string level, int bones, float seconds, bool doubled)
	{
		// The level is set from inside a frame's Update, and the short wait lets the frame after
		// it run.
		InFrame(() => Manager.ActiveLevel = level);
		Run("wait 0.1");
		Find("Level Manager").transform.parent = null;
		Manager.CurrBones = bones;
		Manager.LevelTime = seconds;
		Manager.DoubleActivated = doubled;
		// Loading the transition scene by hand skips playing the level; the wait of six seconds
		// lets the results screen fill in.
		Application.LoadLevel("Transition_Menu");
		Run("wait 6");
	}

	[Fact]
	public void ScoreDoublesLosesTheBonusPastAMinuteAndPaysOnlyForANewBest()
	{
		Run();
		// Two bones in 75 seconds, doubled, shows 4000 points and no time bonus and pays 49 coins;
		// the same result again pays nothing, and a lower 3750 pays nothing either.
		Results("HLevel_3", 2, 75, true);
		Assert.Equal("4000", Text("GUI Points"));
		Assert.Equal("+0", Text("GUI Bonus"));
		Assert.Equal(49, PlayerPrefs.GetInt("Coins"));
		Results("HLevel_3", 2, 75, true);
		Assert.Equal(49, PlayerPrefs.GetInt("Coins"));
		Results("HLevel_3", 3, 20, false);
		Assert.Equal("3750", Text("GUI Points"));
		Assert.Equal(49, PlayerPrefs.GetInt("Coins"));
		// A new best of 8000 raises the coins from 49 to 89.
		Results("HLevel_3", 3, 7.5f, true);
		Assert.Equal("8000", Text("GUI Points"));
		Assert.Equal(89, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void BadgeFollowsTheShareOfBonesInTheGroup()
	{
		Run("tap play");
		var menu = Camera.main.GetComponent<Btn_LevelsMenu>();
		int[] bones = { 22, 21, 10, 9 };
		string[] badges = { "golden", "silver", "silver", "bronz" };
		for (int i = 0; i < bones.Length; i++)
		{
			// Spreads bones[i] over levels 1 to 8: for 22, 22 / 8 is 2 and 22 % 8 is 6, so levels
			// 1 to 6 get 3 and levels 7 and 8 get 2, giving 18 + 4 = 22.
			for (int level = 1; level <= 8; level++) PlayerPrefs.SetInt("HLevel_" + level, level <= bones[i] % 8 ? bones[i] / 8 + 1 : bones[i] / 8);
			menu.ChangeBadge(1);
			Assert.Equal(badges[i], Sprite("Badge1").sprite.name);
			Assert.Equal(badges[i], PlayerPrefs.GetString("Badge1"));
		}
		// Group 2 holds only level 9 at 3 bones, and choosing it moves the camera one group step
		// of 16.6 to the right.
		PlayerPrefs.SetInt("HLevel_9", 3);
		menu.ChangeBadge(2);
		Assert.Equal("bronz", Sprite("Badge2").sprite.name);
		Assert.Equal(16.6f, Camera.main.transform.position.x, 3);
	}

	[Fact]
	public void NextLevelStopsAtTheEndOfEachGroup()
	{
		Run();
		// The last level of each group leads back to the level menu, with the camera placed on
		// that group.
		int[] ends = { 8, 20, 30 };
		float[] camera = { 0, 16.6f, 33.2f };
		for (int i = 0; i < ends.Length; i++)
		{
			Results("HLevel_" + ends[i], 3, 20, false);
			Run("tap next", "wait 0.6");
			Assert.Equal("Level_Menu", Scene);
			Assert.Equal(camera[i], Camera.main.transform.position.x, 3);
		}
		// Level 9 is not the end of a group, so next loads level 10.
		Results("HLevel_9", 3, 20, false);
		Run("tap next");
		Assert.Equal("HLevel_10", Scene);
	}

	[Fact]
	public void HealthIsClampedCostsFiveAndShowsInBands()
	{
		Run();
		// Health is kept between 0 and 80.
		Manager.HealthIndicator = 100;
		Assert.Equal(80, Manager.HealthIndicator);
		Manager.HealthIndicator = -3;
		Assert.Equal(0, Manager.HealthIndicator);
		// With 3 health, below the cost of five, the finished level leaves the health at 3.
		Manager.HealthIndicator = 3;
		FinishLevel(1);
		Assert.Equal(3, Manager.HealthIndicator);

		Run("tap LevelsMenu");
		// The pairs 60/59 and 20/19 test the edges of the bands; the store animation runs only at
		// zero health.
		int[] health = { 60, 59, 20, 19, 0 };
		string[] sprites = { "full", "seventy", "fifty", "twenty", "empty" };
		for (int i = 0; i < health.Length; i++)
		{
			Manager.HealthIndicator = health[i];
			Run("wait 0.02");
			Assert.Equal(sprites[i], Sprite("healthBone").sprite.name);
			Assert.Equal(health[i] == 0, Find("store").GetComponent<Animator>().enabled);
		}
	}

	[Fact]
	public void ZeroHealthBlocksResultsButtonsAndRaisesCoinsInTheStore()
	{
		Run();
		// Five health drops to zero after the level, so next and replay turn beige and tapping
		// them keeps the results scene.
		Manager.HealthIndicator = 5;
		FinishLevel(1);
		Assert.Equal(Beige, Sprite("next").color);
		Assert.Equal(Beige, Sprite("replay").color);
		Run("tap next", "tap replay");
		Assert.Equal("Transition_Menu", Scene);

		PlayerPrefs.SetInt("Coins", 20);
		Run("tap store", "wait 0.05");
		Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void StoreRefusesWhatTheBalanceOrTheHealthCapForbids()
	{
		Run();
		// With 56 health the can is refused even though 350 coins could pay for it.
		PlayerPrefs.SetInt("Coins", 350);
		Manager.HealthIndicator = 56;
		Run("tap store", "click sausage", "click can");
		Assert.Equal(350, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(56, Manager.HealthIndicator);
		Assert.Equal(White, Find("can").renderer.material.color);

		// At 30 health the can fills up to the cap of 80 and costs 300.
		Manager.HealthIndicator = 30;
		Run("click can");
		Assert.Equal(80, Manager.HealthIndicator);
		Assert.Equal(50, PlayerPrefs.GetInt("Coins"));
		// After a frame, the items that 50 coins cannot buy turn beige.
		Run("wait 0.05");
		Assert.Equal(Beige, Find("can").renderer.material.color);
		Assert.Equal(Beige, Find("Disappear").renderer.material.color);

		Run("click Disappear", "click magnet", "click double");
		Assert.Equal(50, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("destroy"));
	}

	[Fact]
	public void FirstRunDefaultsLeaveAnExistingSaveAlone()
	{
		Directory.CreateDirectory(Folder);
		// The save already exists before the game starts, so the first-run defaults must not
		// overwrite it.
		File.WriteAllText(Path.Combine(Folder, "prefs.json"),
			"{\"double\": 4, \"HealthIndicator\": 30, \"Badge1\": \"golden\", \"HLevel_1\": 2, \"HLevel_1_Unlocked\": 1, \"HLevel_5_Unlocked\": 0}");
		Run("tap play");
		Assert.Equal(4, PlayerPrefs.GetInt("double"));
		Assert.False(PlayerPrefs.HasKey("magnet"));
		Assert.Equal(30, Manager.HealthIndicator);
		Assert.Equal("golden", Sprite("Badge1").sprite.name);
		Assert.False(PlayerPrefs.HasKey("Badge2"));
		Assert.False(PlayerPrefs.HasKey("HLevel_2"));
		Assert.Equal("s_3_2", Sprite("1").sprite.name);
		Assert.Equal(Beige, Find("5").renderer.material.color);
	}

	[Fact]
	public void PowerUpsSpendOnlyWhenInStockAndNeeded()
	{
		Run();
		foreach (string power in new[] { "double", "magnet", "destroy" }) PlayerPrefs.SetInt(power, 2);
		// Each second tap of double and destroy spends nothing more.
		Run("tap play", "tap 1", "tap double", "tap double", "tap magnet", "tap destroy", "tap destroy");
		Assert.Equal(1, PlayerPrefs.GetInt("double"));
		Assert.Equal(2, PlayerPrefs.GetInt("magnet"));
		Assert.False(Manager.MagnetActivated);
		Assert.Equal(1, PlayerPrefs.GetInt("destroy"));

		Run("tap replay", "wait 0.3");
		// With the cat gone, destroy has nothing to remove, and double has no stock left.
		Object.Destroy(Find("cat"));
		PlayerPrefs.SetInt("double", 0);
		Run("tap double", "tap destroy");
		Assert.False(Manager.DoubleActivated);
		Assert.Equal("bone", Sprite("bone1").sprite.name);
		Assert.Equal(1, PlayerPrefs.GetInt("destroy"));
		Assert.Equal(Beige, Find("destroy").renderer.material.color);
	}

	[Fact]
	public void RecordingIsWrittenAsWavAndReadBack()
	{
		Run();
		// Eight interleaved values make four frames of two channels.
		float[] samples = { 0, 0.5f, -0.5f, 1, -1, 0.25f, 0.1f, -0.1f };
		AudioClip clip = AudioClip.Create("take", 4, 2, 8000, false, false);
		clip.SetData(samples, 0);
		GC_SavWav.Save("UserCelebration", clip);

		byte[] file = File.ReadAllBytes(Path.Combine(Folder, "UserCelebration.wav"));
		Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(file, 0, 4));
		Assert.Equal("WAVEfmt ", System.Text.Encoding.ASCII.GetString(file, 8, 8));
		Assert.Equal(2, System.BitConverter.ToInt16(file, 22));
		Assert.Equal(8000, System.BitConverter.ToInt32(file, 24));
		Assert.Equal(16, System.BitConverter.ToInt16(file, 34));
		Assert.Equal(16, System.BitConverter.ToInt32(file, 40));
		// A 44-byte header plus 8 samples of 2 bytes each.
		Assert.Equal(44 + 16, file.Length);

		IEnumerator load = GC_SavWav.LoadAudio();
		// Runs the load coroutine to its end without frames.
		while (load.MoveNext()) { }
		AudioClip loaded = Manager.Celebration.clip;
		Assert.Equal(4, loaded.samples);
		Assert.Equal(2, loaded.channels);
		Assert.Equal(8000, loaded.frequency);
		var back = new float[8];
		loaded.GetData(back, 0);
		// Three decimal places allow for rounding to 16 bits.
		for (int i = 0; i < 8; i++) Assert.Equal(samples[i], back[i], 3);
	}
}

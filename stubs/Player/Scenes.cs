// Stand-in for the game's Unity scene files, which are not in the repository: each scene built in
// code with the objects, tags, components and field values that the scripts look up (see
// shared/scenes.md). Sprites are blank and named after the fields that hold them; prefabs are
// kept out of the scene.
using System;
using UnityEngine;

static class Scenes
{
	public static Action Builder(string name)
	{
		switch (name)
		{
			case "Start_Menu": return StartMenu;
			case "Level_Menu": return LevelMenu;
			case "Options": return Options;
			case "Credits": return Credits;
			case "Store": return Store;
			case "Transition_Menu": return TransitionMenu;
		}
		int level;
		if (name.StartsWith("HLevel_") && int.TryParse(name.Substring(7), out level) && level >= 1 && level <= 30) return Level;
		return null;
	}

	static Sprite S(string name) { return new Sprite(name); }

	static GameObject Obj(string name, float x, float y, float z = 0, string tag = null, Transform parent = null, bool prefab = false)
	{
		var go = new GameObject(name, prefab);
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.SetParent(parent);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	// A sprite with a box collider: something to tap or click.
	static GameObject Button(string name, float x, float y, Transform parent = null, float z = 0, float size = 1.5f)
	{
		GameObject go = Obj(name, x, y, z, null, parent);
		go.AddComponent<SpriteRenderer>().sprite = S(name);
		Box(go, size, size, true);
		return go;
	}

	static BoxCollider2D Box(GameObject go, float w, float h, bool trigger, bool enabled = true)
	{
		var box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(w, h);
		box.isTrigger = trigger;
		box.enabled = enabled;
		return box;
	}

	static CircleCollider2D Circle(GameObject go, float radius, bool trigger, bool enabled = true)
	{
		var circle = go.AddComponent<CircleCollider2D>();
		circle.radius = radius;
		circle.isTrigger = trigger;
		circle.enabled = enabled;
		return circle;
	}

	static SpriteRenderer Draw(GameObject go, string sprite, bool enabled = true)
	{
		var r = go.AddComponent<SpriteRenderer>();
		r.sprite = S(sprite);
		r.enabled = enabled;
		return r;
	}

	static Animator Animated(GameObject go, bool enabled = false)
	{
		var a = go.AddComponent<Animator>();
		a.enabled = enabled;
		return a;
	}

	static GUIText Text(string name, string text = "")
	{
		var t = Obj(name, 0, 0).AddComponent<GUIText>();
		t.text = text;
		return t;
	}

	static GameObject MainCamera(string name = "Main Camera", float x = 0, float y = 0, float size = 5)
	{
		GameObject go = Obj(name, x, y, -10, "MainCamera");
		go.AddComponent<Camera>().orthographicSize = size;
		go.AddComponent<AudioListener>();
		return go;
	}

	static void StartMenu()
	{
		GameObject manager = Obj("Level Manager", 0, 0);
		manager.AddComponent<GC_LevelManager>().greenMic = S("greenMic");
		for (int i = 0; i < 4; i++) manager.AddComponent<AudioSource>().loop = i == 0 || i == 3;

		MainCamera("Main Camera", 0.6f, 0.7f).AddComponent<Btn_StartMenu>();
		Button("play", 0.6f, 1.7f);
		Button("options", -3, -1.5f);
		Button("store", 4, -1.5f);
		Button("Facebook", 6, 3.5f);
		Animated(Button("yes", 39.6f, 0.7f));
		Animated(Button("no", 41.6f, 0.7f));
	}

	static void LevelMenu()
	{
		GameObject cam = MainCamera();
		var menu = cam.AddComponent<Btn_LevelsMenu>();
		menu.s_3_0 = S("s_3_0"); menu.s_3_1 = S("s_3_1"); menu.s_3_2 = S("s_3_2"); menu.s_3_3 = S("s_3_3");
		menu.silver = S("silver"); menu.golden = S("golden"); menu.bronz = S("bronz"); menu.empty = S("empty");
		Button("next", 7.5f, -4, cam.transform, 9);
		Button("back", -7.5f, -4, cam.transform, 9);
		Button("qm", 7.5f, 4, cam.transform, 9);
		Button("close", -7.5f, 4, cam.transform, 9);
		Button("facebook", 5.5f, 4, cam.transform, 9);
		Animated(Button("store", -5.5f, 4, cam.transform, 9));

		GameObject health = Obj("healthBone", 0, 4, 9, null, cam.transform);
		var bone = health.AddComponent<healthBone>();
		bone.full = S("full"); bone.ninty = S("ninty"); bone.seventy = S("seventy");
		bone.fifty = S("fifty"); bone.twenty = S("twenty"); bone.empty = S("empty");
		Draw(health, "full");
		Animated(health);

		int[] firstOfGroup = { 1, 9, 21, 31 };
		for (int g = 0; g < 5; g++)
		{
			float x = g * 16.6f;
			Draw(Obj("bg" + (g + 1), x, 0, 1), "bg" + (g + 1));
			GameObject badge = Obj("Badge" + (g + 1), x, 2.8f);
			Draw(badge, "empty");
			Animated(badge);
			for (int level = g < 3 ? firstOfGroup[g] : 31; level < (g < 3 ? firstOfGroup[g + 1] : 31); level++)
			{
				int k = level - firstOfGroup[g];
				Button("" + level, x - 5 + (k % 6) * 2, 0.5f - (k / 6) * 2.5f);
			}
		}
	}

	static void Options()
	{
		GameObject cam = MainCamera();
		cam.AddComponent<Btn_Options>().greenMic = S("greenMic");
		Animated(Button("mic", -4, 2));
		Button("playRec", -2, 2);
		Button("MuteRec", 0, 2);
		Text("GUI Rec1", "Record your own celebration");
		Text("GUI Rec2", "with the microphone");
		Button("Reset", 2, -2);
		Button("credits", 4, -2);
		GameObject window = Obj("resetWindow", 20, 0);
		Button("yes", -1, -1, window.transform);
		Button("no", 1, -1, window.transform);

		var sound = Button("sound", -4, -2).AddComponent<SoundOnOff>();
		sound.soundOn = S("soundOn");
		sound.soundOff = S("soundOff");
		sound.GetComponent<SpriteRenderer>().sprite = sound.soundOn;
		var hand = Button("hand", -2, -2).AddComponent<prefarred_Hand>();
		hand.left = S("left");
		hand.right = S("right");
		Draw(Obj("handDir", -2, -3.5f), "left");
		Button("back", -7, 4).AddComponent<GoBack>();
		Button("page", 7, 4).AddComponent<facbookButtonScript>();
	}

	static void Credits()
	{
		MainCamera();
		Button("back", -7, 4).AddComponent<GoBack>();
	}

	static void Store()
	{
		MainCamera().AddComponent<global::Store>();
		Text("totalCoins");
		Text("numOfDes");
		Text("numOfdouble");
		Text("numOfmag");
		Button("mainMenue", -7, 4);
		Button("Disappear", -6, 0).AddComponent<storeDis>();
		Button("magnet", -3, 0).AddComponent<storeMag>();
		Button("double", 0, 0).AddComponent<storeDouble>();
		Button("sausage", 3, 0).AddComponent<storeSusage>();
		Button("can", 6, 0).AddComponent<storeCan>();
	}

	static void TransitionMenu()
	{
		var menu = MainCamera().AddComponent<GC_TransitionMenu>();
		menu.greenMic = S("greenMic");
		menu.bonePrefab = Obj("bone", 0, 0, 0, null, null, true);
		Draw(menu.bonePrefab, "bone");
		Button("next", 6, -3.5f);
		Button("replay", 3, -3.5f);
		Button("LevelsMenu", 0, -3.5f);
		Button("store", -3, -3.5f);
		Button("Post", -6, -3.5f);
		Animated(Button("mic", 6, 2));
		Button("playRec", 6, 0.5f);
		Draw(Obj("puppyHand", 4.5f, 2), "puppyHand");
		Text("GUI Level Name", "Level ");
		Text("GUI Points");
		Text("GUI Score");
		Text("GUI TimeFactor");
		Text("GUI Bonus");
		Text("coinsTotal");
		Text("GUI Rec1", "Record your own celebration");
		Text("GUI Rec2", "with the microphone");
	}

	static GameObject Prefab(string name, string tag = null)
	{
		GameObject go = Obj(name, 0, 0, 0, tag, null, true);
		Draw(go, name);
		return go;
	}

	// One layout serves every level: the run from the launcher through three bones to the boy
	// takes about ten seconds; the puppy lands on the ground after about half a minute.
	static void Level()
	{
		GameObject cam1 = MainCamera("Main Camera1", 10, 0, 8);
		cam1.AddComponent<Cam>();
		GameObject cam2 = MainCamera("Main Camera2", 10, 0, 8);
		cam2.GetComponent<Camera>().enabled = false;
		cam2.GetComponent<AudioListener>().enabled = false;

		GameObject ui = Obj("UISystem", 0, 0, 10, null, cam1.transform);
		var buttons = ui.AddComponent<Btn_Gameplay>();
		buttons.pauseOn = S("pauseOn"); buttons.replayOn = S("replayOn"); buttons.goldenBone = S("goldenBone");
		var hud = ui.AddComponent<HUD>();
		hud.bonePrefab = Prefab("emptyBone");
		hud.collectedbonePrefab = Prefab("collectedBone");
		ui.AddComponent<destroyPowerup>();
		ui.AddComponent<SpoutIndactors>();
		Button("pause", -12, 7, ui.transform, -1);
		Button("replay", -10.5f, 7, ui.transform, -1);
		Button("double", -12, -7, ui.transform, -1);
		Button("magnet", -10.5f, -7, ui.transform, -1);
		Button("destroy", -9, -7, ui.transform, -1);
		Text("numDes"); Text("numDouble"); Text("numMag");

		GameObject pauseMenu = Obj("pauseMenu", 10, 50, -2);
		Button("play", -1.5f, 0, pauseMenu.transform);
		Button("LevelsMenu", 1.5f, 0, pauseMenu.transform);

		Draw(Obj("flash", 10, 0, -3), "flash", false).gameObject.AddComponent<fadingOut>();
		Draw(Obj("AdamSad", 10, 0, -2), "AdamSad", false);
		Draw(Obj("Spout_sad", 10, 0, -2), "Spout_sad", false);

		GameObject pib = Prefab("PIB", "Bubble");
		pib.AddComponent<Rigidbody2D>();
		Circle(pib, 0.5f, false);
		GameObject range = Obj("magnetRange", 0, 0, 0, null, pib.transform, true);
		range.AddComponent<magnetRange>();
		Circle(range, 4, true, false);
		Draw(range, "magnetRange", false);

		var launcher = Button("Pref_PIBLauncher", 0, 0).AddComponent<PIB_BubGenrator>();
		launcher.pibPrefab = pib;
		launcher.initHorizontalVel = 3;

		for (int i = 1; i <= 3; i++)
		{
			GameObject bone = Obj("bone" + i, 6 * i, 0, 0, "bone");
			bone.AddComponent<EatBone>();
			Draw(bone, "bone");
			Circle(bone, 0.5f, true);
		}

		GameObject boy = Button("Boy", 30, 0);
		boy.GetComponent<BoxCollider2D>().size = new Vector2(1.5f, 3);
		boy.AddComponent<BoyCollider>().Celebrate = Prefab("Celebrate");

		GameObject puppy = Obj("Puppy", 36, 60, 0, "Puppy");
		puppy.AddComponent<Puppy>();
		Draw(puppy, "Puppy");
		puppy.AddComponent<Rigidbody2D>().velocity = new Vector2(0, -2);
		Circle(puppy, 0.5f, false);
		Box(Obj("ground", 15, -9, 0, "ground"), 100, 2, true);

		GameObject empty = Prefab("EmptyBubble");
		empty.AddComponent<EmptyBubbleCollision>().pibPrefab = pib;
		empty.AddComponent<Rigidbody2D>();
		Circle(empty, 0.5f, true);
		var extra = Button("ExtraBubble", 35, -6).AddComponent<ExtraBubble>();
		extra.EmptyBubblePrefab = empty;
		extra.initVerticalVel = 4;

		Tool("fan", 1, -3).AddComponent<Nav_FanTouch>();
		Range("fanRange", 0, 3, 1);
		Draw(Obj("fanAnim", 1, -3, -0.5f), "fanAnim");

		var hood = Tool("hood", -3, -3).AddComponent<Nav_Hood>();
		hood.On = S("On"); hood.Off = hood.GetComponent<SpriteRenderer>().sprite = S("Off");
		hood.gameObject.AddComponent<AudioSource>();
		Range("hoodRange", 2, 0, 1);
		Animated(Draw(Obj("hoodEffect", -3, -2), "hoodEffect", false).gameObject);
		Draw(Obj("hoodWings", -3, -3, -0.5f), "hoodWings");

		var vac = Tool("vacuum", 4, -3).AddComponent<Nav_VacTouch>();
		vac.On = S("On"); vac.Off = vac.GetComponent<SpriteRenderer>().sprite = S("Off");
		vac.gameObject.AddComponent<AudioSource>();
		Range("vacuumRange", 1, 0, -1);
		Animated(Draw(Obj("vacuumEffect", 4, -2), "vacuumEffect", false).gameObject);

		GameObject soap = Prefab("SoapBubble");
		soap.AddComponent<Nav_BubblesTrigger>();
		soap.AddComponent<Rigidbody2D>();
		Circle(soap, 0.4f, true);
		var gun = Tool("Bubble Generator", -3, 3).AddComponent<Nav_SoapGun>();
		gun.bubblePrefab = soap;
		gun.rndXMax = gun.rndYMax = 0.5f;

		var sponge = Button("sponge", -6, -3).AddComponent<Nav_Sponge>();
		sponge.limit = 2;
		GameObject blob = Obj("spongeSoap", -6, -1.5f);
		var push = blob.AddComponent<Nav_SoapMove>();
		push.vUp = 0.05f;
		push.Direction = 1;
		Box(blob, 1, 1, false, false);
		Draw(blob, "spongeSoap", false);

		Button("cooker", -6, 3).AddComponent<Nav_CookerSteam>();
		GameObject steam = Obj("cookerSteam", -6, 4.5f);
		Box(steam, 1, 1, true, false);
		Animated(Draw(steam, "cookerSteam", false).gameObject);

		var flame = Button("Flame", 24, 5).AddComponent<Flame>();
		flame.onTimer = flame.offTimer = 2;

		GameObject rocket = Prefab("rocket");
		rocket.AddComponent<rocketExplode>().explodeEffect = Prefab("explosion");
		rocket.AddComponent<Rigidbody2D>();
		Box(rocket, 0.4f, 1, false);
		var rockets = Draw(Obj("RocketLauncher", 25, -6), "RocketLauncher").gameObject.AddComponent<RocketLauncher>();
		rockets.bullet = rocket;
		rockets.initVerVelocity = 5;
		rockets.destructionTime = 3;
		rockets.launchingTime = 4;
		Box(Obj("ceiling", 24, 3, 0, "HObject"), 3, 1, false);

		GameObject enemy = Button("cat", 12, 0, null, -1);
		enemy.tag = "enemy";
		enemy.GetComponent<BoxCollider2D>().size = new Vector2(1.5f, 1);
		var walker = enemy.AddComponent<cat>();
		walker.vUp = 5;
		walker.vRight = 2;
		walker.jumping = S("jumping");
		enemy.AddComponent<Rigidbody2D>();
		Animated(enemy, true);
		Draw(Obj("destroyRange", 0, 1.2f, 0, "destroyRange", enemy.transform), "destroyRange", false);

		GameObject pogo = Obj("pogo", 27, -3);
		var jump = pogo.AddComponent<pogoJump>();
		jump.speed = 0.3f;
		jump.jumpDuration = 0.3f;
		pogo.AddComponent<Rigidbody2D>().velocity = new Vector2(0, -1);
		Box(pogo, 1, 1, false);
		Draw(pogo, "pogo");
		Animated(pogo);
		Box(Obj("pogoFloor", 27, -5, 0, "HObject"), 3, 1, false);

		GameObject timed = Obj("TimedBone", 8, 7.5f);
		timed.AddComponent<TimedBone>().timeInterval = 8;
		Draw(timed, "TimedBone");
		Circle(timed, 0.5f, true);

		Draw(Obj("hand", -1, -1.5f, -0.5f), "hand").gameObject.AddComponent<HandTip>();
		Draw(Obj("Hint1", 0, 2), "Hint1");
		foreach (string hint in new[] { "Hint2", "Bubble Silhoutte", "Fan Silhoutte", "Blades Silhouette" })
			Animated(Draw(Obj(hint, -5, 3), hint).gameObject);
	}

	// A tool's button with a sound.
	static GameObject Tool(string name, float x, float y)
	{
		GameObject go = Button(name, x, y);
		go.AddComponent<AudioSource>();
		return go;
	}

	// A range that pushes a bubble, over the launcher, off until its tool is held.
	static void Range(string name, float vRight, float vUp, float direction)
	{
		GameObject go = Obj(name, 1, 0);
		var air = go.AddComponent<Nav_AirRange>();
		air.vRight = vRight;
		air.vUp = vUp;
		air.Direction = direction;
		Box(go, 3, 3, true, false);
		Draw(go, name, false);
		Animated(go);
	}
}

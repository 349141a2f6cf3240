// The engine's part for the example and the tests: builds the menu (level 0) and the missions
// (level 1 and up) in code, as the engine's scenes would hold them; blank objects stand in for art.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class Scenes {
	/// <summary>
	/// These three arrays are indexed by level minus one, so missions run from level 1 to level 5,
	/// and the same arrays are handed to AllMissionInfo in every mission.
	/// </summary>
	public static readonly string[] MissionName = { "Outpost", "Harbour", "Depot", "Bridge", "Citadel" };
	public static readonly string[] MissionTask = { "Kill every enemy at the outpost", "Clear the harbour", "Defuse the bomb and clear the depot", "Hold the bridge", "Take the citadel" };
	public static readonly int[] TotalKillInMission = { 3, 4, 4, 5, 6 };

	// Objects that the scenes hold turned off until the game shows them.
	static readonly string[] Hidden = { "Pause", "Gamecompleted", "GameOver", "Zoomimage", "ADSui", "GlowArmor", "ArmorAds", "healthanimation", "HeadShot", "MinesNearby", "HealthFull", "MagzineFull", "ArmorPick", "EnjoyingWindow", "TxtTargetTask", "Level_One_info", "other_level_info", "FlyingCamera", "Pointer2", "Completed", "GOOD", "Claim" };

	/// <summary>Starts as on a phone: Android, online, at level 0.</summary>
	public static void Boot() {
		// Marks the run as an online Android device before any scene exists, so scripts that check
		// the platform or the network in Awake or Start see these values.
		Application.platform = RuntimePlatform.Android;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Time.timeScale = 1;
		// The loader must be set before the first LoadLevel call, because Engine.LoadLevel
		// destroys every object and then calls SceneLoader to rebuild the level.
		Engine.SceneLoader = Build;
		Application.LoadLevel(0);
	}

	/// <summary>What the level select does: the mission's number, task, name and enemy total, then its scene.</summary>
	public static void SelectLevel(int level) {
		// Level 0, the menu, leaves the mission values as they were; IsComeFromMenu is set for the
		// menu and for missions alike.
		if (level >= 1) {
			// These values must be in place before LoadLevel, because Mission reads
			// PlayerPref.TotalEnemy while it builds Target's area counts.
			PlayerPref.LevelNo = PlayerPref.MissionNo = level;
			PlayerPref.MissionTask = MissionTask[level - 1];
			PlayerPref.MissionName = MissionName[level - 1];
			PlayerPref.TotalEnemy = TotalKillInMission[level - 1];
		}
		PlayerPref.IsComeFromMenu = true;
		Application.LoadLevel(level);
	}

	static void Build(int level) {
		if (level == 0)
			Menu();
		else
			Mission(level);
		// Ads are rebuilt for every level because LoadLevel destroys every object, including the
		// previous scene's Ads object.
		Ads();
		// Hiding runs last, after Make and Fill have created everything, so every object whose
		// name is listed starts inactive. That includes the Completed, GOOD and Claim objects in
		// each of the ten quest cards, and Pointer2. Awake has already run on all of them by this
		// point.
		foreach (GameObject go in Engine.Objects.Where(o => Hidden.Contains(o.name)))
			go.SetActive(false);
	}

	static GameObject Make(string name, Transform parent = null) {
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent);
		return go;
	}

	static T Make<T>(string name, Transform parent = null) where T : Component, new() {
		return Make(name, parent).AddComponent<T>();
	}

	// Gives each empty UI field of a script or of its inspector sections an object named after the field.
	static void Fill(object section, Transform parent) {
		// Only public instance fields are visited, and a field that already holds a value is kept.
		// A field set before Fill, such as GP_GameComplete's Gamecompleted, therefore keeps its
		// own object.
		foreach (FieldInfo f in section.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			Type type = f.FieldType;
			object value = f.GetValue(section);
			// A nested class declared inside a MonoBehaviour subclass, such as
			// GP_manager.GP_GamePause, is treated as an inspector section. It is created if null
			// and filled with the same parent.
			if (type.IsNested && type.DeclaringType.IsSubclassOf(typeof(MonoBehaviour))) {
				if (value == null)
					f.SetValue(section, value = Activator.CreateInstance(type));
				Fill(value, parent);
			} else if (value == null && type == typeof(GameObject)) {
				// A bare GameObject field gets an object carrying an Image, so the show command
				// can report its fill.
				f.SetValue(section, Make<Image>(f.Name, parent).gameObject);
			} else if (value == null && (type == typeof(Text) || type == typeof(Image) || type == typeof(Slider) || type == typeof(Camera) || type == typeof(AudioSource))) {
				f.SetValue(section, Make(f.Name, parent).AddComponent(type));
			}
		}
	}

	static void Ads() {
		GameObject ads = Make("Ads");
		ads.AddComponent<Android_Unity_Ads>();
		ads.AddComponent<GoogleAdsController>();
	}

	static void Menu() {
		Quest quest = Make<Quest>("QuestBoard");
		// Integer division groups the quests in tens: quests 0 to 9 need 10, quests 10 to 19 need
		// 20, and so on up to 100 for quests 90 to 99. The medal array likewise gives 5, 10 and so
		// on up to 50.
		quest.Target = Enumerable.Range(0, 100).Select(i => 10 * (i / 10 + 1)).ToArray();
		quest.medal = Enumerable.Range(0, 100).Select(i => 5 * (i / 10 + 1)).ToArray();
		quest.TextTotalQuest = Make<Text>("TextTotalQuest");
		// Builds ten cards, named "quest1 (1)" to "quest1 (10)", and every card has the same child
		// names. Lookups by name in the host find the first card's children first.
		for (int card = 1; card <= 10; card++) {
			Transform t = Make("quest1 (" + card + ")", quest.transform).transform;
			Make<Slider>("slider_percentage", t);
			Make<Text>("Txt_percent", t);
			Make<Text>("Text_medal", t);
			Make<Text>("Task", t);
			Make("Completed", t);
			Make("GOOD", t);
			Transform claim = Make("Claim", t).transform;
			Make<Slider>("No", claim);
			Make<Slider>("Price", claim);
		}

		BuyProdectIAP shop = Make<BuyProdectIAP>("Shop");
		Fill(shop, shop.transform);
		Make<HuiTui>("HuiTui");
		MenuInstantiate menu = Make<MenuInstantiate>("MenuSpawner");
		menu.Menu = Make("Menu", menu.transform);
		// The spawner's Menu object starts inactive.
		menu.Menu.SetActive(false);
		Make<SortedItems>("Items");
	}

	static void Mission(int level) {
		GameObject player = Make("FPS Player");
		FPSPlayer fps = player.AddComponent<FPSPlayer>();
		fps.WeaponEffectsComponent = player.AddComponent<WeaponEffects>();
		player.AddComponent<HP>();
		GameObject gun = Make("Rifle", player.transform);
		// The gun and its scope are both put on layer 8, and the gun is also stored in
		// PlayerPref.CurrentGun.
		gun.layer = 8;
		Make("Scope", gun.transform).layer = 8;
		PlayerPref.CurrentGun = gun;

		GameObject cam = Make("Main Camera");
		// The tag lets Camera.main find this camera, and the colour correction effect starts
		// switched off.
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<CameraControl>().playerObj = player;
		cam.AddComponent<ColorCorrectionCurves>().enabled = false;

		GameObject manager = Make("GP_Manager");
		Transform ui = Make("Canvas").transform;
		GP_manager gp = manager.AddComponent<GP_manager>();
		gp.is_apply_change = true;
		GameObject pause = Make("Pause", ui);
		Transform panel = Make("Panel", pause.transform).transform;
		Make("BOTTOM", panel);
		Make("BOTTOM_withoutnet", panel);
		GameObject powerbar = Make("powerbar", ui);
		Make<Image>("bar_simple", powerbar.transform);
		Make<Image>("bar_glow", powerbar.transform);
		// GPMain and GPGamePause share one Pause object, so hiding or showing it through either
		// section affects both.
		gp.GPMain = new GP_manager.GP_MainC { Pause = pause, powerbar = powerbar };
		gp.GPGamePause = new GP_manager.GP_GamePause { Pause = pause };
		gp.GPGameCompleted = new GP_manager.GP_GameComplete { Gamecompleted = Make("Gamecompleted", ui) };
		gp.GPGameOver = new GP_manager.GP_GameOver { GameOver = Make("GameOver", ui) };
		// The sections are filled under their own panels before gp itself is filled, so their
		// missing fields become children of Pause, Gamecompleted and GameOver. Only gp's own
		// fields land under Canvas.
		Fill(gp.GPGamePause, pause.transform);
		Fill(gp.GPGameCompleted, gp.GPGameCompleted.Gamecompleted.transform);
		Fill(gp.GPGameOver, gp.GPGameOver.GameOver.transform);
		// Only level 3 has an extra item, with a time of 2 and a pick count of 1; every other
		// level gets false and zeros.
		gp.GPMissionInfo = new GP_manager.GP_MissionInfo { IsExtraItemPick = level == 3, TotalExtraItemTime = level == 3 ? 2 : 0, TotalExtraItemPick = level == 3 ? 1 : 0 };
		// ADSui and obj are one object, and its name puts it on the Hidden list.
		gp.ADSui = gp.obj = Make("ADSui", ui);
		gp.hints = new[] { "Aim for the head", "Armor soaks up damage for 15 seconds", "Grenades clear corners" };
		Fill(gp, ui);
		Fill(manager.AddComponent<ExtraItemADs>(), ui);
		Fill(manager.AddComponent<GP_animation>(), ui);

		Target target = manager.AddComponent<Target>();
		// Area 0 clears at 2 kills and area 1 at the mission's total; level 1, for example, gives
		// {2, 3}.
		target.AreaKills = new[] { 2, PlayerPref.TotalEnemy };
		// Pointer2 is hidden by Build, and Target shows it once area 0 clears.
		target.AreaPointer = new[] { Make<MovePointout>("Pointer1").gameObject, Make<MovePointout>("Pointer2").gameObject };
		target.AreaPointer[0].transform.position = new Vector3(0, 10, 30);
		target.AreaPointer[1].transform.position = new Vector3(30, 10, 30);

		StartLevel_info intro = manager.AddComponent<StartLevel_info>();
		// Naming the panel Level_One_info hides it at start, and Fill gives its Text fields child
		// objects.
		Info info = Make<Info>("Level_One_info", ui);
		Fill(info, info.transform);
		intro.Level_One_info = info.gameObject;
		// StartLevel_info is filled after Level_One_info is assigned, so the panel made above is
		// kept.
		Fill(intro, ui);

		AllMissionInfo missions = Make<AllMissionInfo>("AllMissionInfo");
		missions.MissionName = MissionName;
		missions.MissionTask = MissionTask;
		missions.TotalKillInMission = TotalKillInMission;
		gp.info = missions;

		GameObject hostage = Make("Hostage");
		hostage.transform.position = new Vector3(5, 0, 0);
		hostage.AddComponent<Animator>();
		// Once a destination is set, the agent walks 4 units a second. The 20 units from the
		// hostage's start to SafePoint therefore take 5 seconds, or 150 frames.
		hostage.AddComponent<NavMeshAgent>().speed = 4;
		Hostage h = hostage.AddComponent<Hostage>();
		h.Player = player.transform;
		h.Target = Make("SafePoint").transform;
		h.Target.position = new Vector3(5, 0, 20);

		GameObject mine = Make("Mine");
		mine.transform.position = new Vector3(20, 0, 0);
		// The Renderer gives MineLight a material whose _InnerColorPower value the show command
		// prints as glow.
		mine.AddComponent<Renderer>();
		mine.AddComponent<MineLight>();

		Make<RotateGameobject>("Pickup").transform.position = new Vector3(-10, 1, 0);
		GameObject soldier = Make("Soldier");
		soldier.AddComponent<Animator>();
		soldier.AddComponent<StartAnimaton>().AnimationNamme = "Salute";
		GameObject guard = Make("Guard");
		guard.AddComponent<Animator>();
		StartAnimaiotn patrol = guard.AddComponent<StartAnimaiotn>();
		patrol.anim_name = "Patrol";
		patrol.Gun = Make("Guard Gun", guard.transform);
	}
}

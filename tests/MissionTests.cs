/*
 * Selects a mission through Game.Load(n) and drives the mission scene's GP_manager. Time advances
 * through Engine.Run and Engine.Frame, and the tests check HUD text, saved totals, Time.timeScale
 * and ad or URL lines in the captured console. Mission 1 has three enemies and a timer that counts
 * up. Mission 3 has a countdown and an extra task. Some tests call Load twice, and each call
 * starts again from cleared settings and an empty log.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;
using static Game;

// Jobs 1-17 of shared/JOBS.md: the mission scene's GP_manager.
public class MissionTests {
	[Fact]
	public void StartFillsTheHudFromSavedTotals() {
		// Totals saved before the first frame appear on the HUD. Grenade and armor counts read
		// "00" when none are owned, and start logs interstitial 1002 and shows ArmorAds. Reset
		// reads PlayerPref.TotalDoller again, so the HUD then shows 60.
		Load(1, () => { PlayerPrefs.SetInt("TotalDoller", 50); PlayerPrefs.SetInt("TotalMedal", 7); });
		Assert.Equal("50", Text("Canvas/TxtCash"));
		Assert.Equal("7", Text("Canvas/TxtMedal"));
		Assert.Equal("0/3", Text("TxtKill"));
		Assert.Equal("00", Text("TxtGarnade"));
		Assert.Equal("00", Text("TxtArmor"));
		Assert.Equal(3, Saved("Total Enemy In Mission 1"));
		Assert.True(Active("ArmorAds"));
		Assert.Contains("ad: interstitial 1002", Log.ToString());
		PlayerPref.TotalDoller = 60;
		Manager.Reset();
		Assert.Equal("60", Text("Canvas/TxtCash"));
	}

	[Fact]
	public void IntroFromTheMenuFillsTheMissionInfo() {
		// Mission 2 shows Level_One_info at once and fills in its name and task after 0.1 s. The
		// task comes from index 1, which is the mission number minus one.
		Load(2);
		Assert.True(Active("Level_One_info"));
		Engine.Run(0.1f);
		Assert.Equal("Harbour", Text("TxtMissionName"));
		Assert.Equal(Scenes.MissionTask[1], Text("TxtMissionTask"));
	}

	[Fact]
	public void TimerCountsUpAndTheBombCountsDownToGameOver() {
		// Mission 1 counts up, so 65 s reads "1:05". Mission 3 reads "1:30" after 30 s, so it
		// counts down from 120 s. At 108 s (12 s left) the text is white, at 111 s (9 s left) it
		// is red, and at 120 s it reads "0:00" and an explosion is logged. About a second later
		// GameOver shows and the player has 50 hit points.
		Load(1);
		Engine.Run(65);
		Assert.Equal("1:05", Text("TxtTime"));
		Load(3);
		Engine.Run(30);
		Assert.Equal("1:30", Text("TxtTime"));
		Engine.Run(78);
		Assert.Equal(Color.white, Get<Text>("TxtTime").color);
		Engine.Run(3);
		Assert.Equal(Color.red, Get<Text>("TxtTime").color);
		Engine.Run(9);
		Assert.Equal("0:00", Text("TxtTime"));
		Assert.Contains("explosion at", Log.ToString());
		Engine.Run(1.1f);
		Assert.True(Active("GameOver"));
		Assert.Equal(50, Get<FPSPlayer>("FPS Player").hitPoints);
	}

	[Fact]
	public void HealthFillsBothBarsAndShowsTheGlowWhenLow() {
		Load(1);
		// Health 35 is below 40, so the glow bar and the animation show. Both bars fill to 35/100
		// = 0.35.
		Manager.Health(35);
		Assert.True(Active("bar_glow"));
		Assert.False(Active("bar_simple"));
		Assert.True(Active("healthanimation"));
		Assert.Equal(0.35f, Get<Image>("bar_glow").fillAmount, 3);
		Assert.Equal(0.35f, Get<Image>("bar_simple").fillAmount, 3);
	}

	[Fact]
	public void HealthBarSwitchesAtForty() {
		// Health 39 still shows the glow bar, while 40 switches to the simple bar. The low-health
		// state is therefore strictly below 40.
		Load(1);
		Manager.Health(39);
		Assert.True(Active("bar_glow"));
		Manager.Health(40);
		Assert.True(Active("bar_simple"));
		Assert.False(Active("bar_glow"));
		Assert.False(Active("healthanimation"));
	}

	[Fact]
	public void LowHitPointsOfferHealthAndSetTimeGoesOn() {
		Load(1);
		// After 95 damage and one frame, time stops and ADSui opens. SetTime sets time back to 1,
		// hides ADSui and disables the player's HP component.
		Get<FPSPlayer>("FPS Player").ApplyDamage(95, null, false);
		Engine.Frame(Frame);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Active("ADSui"));
		Manager.SetTime();
		Assert.Equal(1, Time.timeScale);
		Assert.False(Active("ADSui"));
		Assert.False(Get<HP>("FPS Player").enabled);
	}

	[Fact]
	public void GrenadeUseTakesOneAndNeverGoesBelowZero() {
		// One grenade is owned and two are used. After the first use the text reads "0". The
		// second use leaves the saved count at 0 instead of going below it.
		Load(1, () => PlayerPrefs.SetInt("TotalGarnade", 1));
		Manager.usegarnade();
		Assert.Equal("0", Text("TxtGarnade"));
		Manager.usegarnade();
		Assert.Equal(0, Saved("TotalGarnade"));
		Assert.Equal("0", Text("TxtGarnade"));
	}

	[Fact]
	public void ArmorDrainsOverFifteenSecondsThenIsOfferedAgain() {
		// Using armor takes one from the saved count and starts a 15 s drain. At 7.5 s the image
		// is about half full. By 15.5 s it is empty, the glow is hidden, IsPickArmor is false and
		// ArmorAds is offered again.
		Load(1, () => PlayerPrefs.SetInt("TotalArmor", 1));
		Manager.usearmor();
		Assert.Equal(0, Saved("TotalArmor"));
		Assert.Equal("00", Text("TxtArmor"));
		Assert.True(Active("GlowArmor"));
		Assert.True(Active("ArmorPick"));
		Assert.True(PlayerPref.IsStartArmor);
		Engine.Run(7.5f);
		Assert.Equal(0.5f, Get<Image>("ImgArmor").fillAmount, 1);
		Engine.Run(8);
		Assert.Equal(0, Get<Image>("ImgArmor").fillAmount);
		Assert.False(Active("GlowArmor"));
		Assert.False(PlayerPref.IsPickArmor);
		Assert.True(Active("ArmorAds"));
	}

	[Fact]
	public void ArmorIsRefusedWithNoneOwnedOrWhileActive() {
		// With none owned, nothing starts. With 2 owned, two calls in a row take only one, because
		// the second call comes while armor is still active.
		Load(1);
		Manager.usearmor();
		Assert.False(Active("GlowArmor"));
		PlayerPrefs.SetInt("TotalArmor", 2);
		Manager.usearmor();
		Manager.usearmor();
		Assert.Equal(1, Saved("TotalArmor"));
	}

	[Fact]
	public void AmmoTextsShowLeftOverTotal() {
		Load(1);
		PlayerPref.BulletLeft = 12;
		PlayerPref.Ammo = 30;
		Manager.Ammo();
		Assert.Equal("12/30", Text("TxtAmmo"));
		PlayerPref.Ammo = 40;
		Manager.Ammo();
		Assert.Equal("12/30", Text("TxtAmmo"));
		// Amo takes the total first and the bullets left second, and TxtBulletLeft shows them as
		// left/total.
		Manager.Amo(30, 11);
		Assert.Equal("11/30", Text("TxtBulletLeft"));
	}

	/// <summary>
	/// Sets the kill count to an absolute value, not an increment, and then reports it to the
	/// manager the way a death would.
	/// </summary>
	static void Kill(int kills) {
		PlayerPref.KillEnemy = kills;
		Game.Manager.KillEnemy();
	}

	[Fact]
	public void LastKillSavesTotalsUnlocksAndShowsResults() {
		// The second kill moves the marker from Pointer1 to Pointer2. The third kill completes
		// mission 1: it saves 3 for the mission, for all missions and for the sniper, and unlocks
		// level 2. About 2 s later the results show "+18" and time stops, and 0.7 s after that the
		// rating window opens.
		Load(1);
		Kill(1);
		Kill(2);
		Assert.False(Active("Pointer1"));
		Assert.True(Active("Pointer2"));
		Kill(3);
		Assert.Equal("3/3", Text("TxtKill"));
		Assert.Equal(3, Saved("Total Enemies Kill In Mission1"));
		Assert.Equal(3, Saved("Total Enemies Kills In All Missions"));
		Assert.Equal(3, Saved("Total Enemies Kills By Weapon Sniper"));
		Assert.Equal(2, Saved("Total_unlock_levels"));
		Engine.Run(2.1f);
		Assert.True(Active("Gamecompleted"));
		Assert.Equal("+18", Text("Gamecompleted/TxtCash"));
		Assert.Equal(18, Saved("TotalDoller"));
		Assert.Equal(0, Time.timeScale);
		Engine.Run(0.7f);
		Assert.True(Active("EnjoyingWindow"));
	}

	[Fact]
	public void CompletionWaitsForTheExtraTask() {
		// Mission 3's kills alone are not enough and the task at index 2 stays on screen. Once
		// ExtraTask_achivement is 1, reporting again completes the mission and hides
		// ExtraTaskPanel.
		Load(3);
		Kill(4);
		Engine.Run(2.1f);
		Assert.False(Active("Gamecompleted"));
		Assert.Equal(Scenes.MissionTask[2], Text("TxtTargetTask"));
		PlayerPref.ExtraTask_achivement = 1;
		Manager.KillEnemy();
		Engine.Run(2.1f);
		Assert.True(Active("Gamecompleted"));
		Assert.False(Active("ExtraTaskPanel"));
	}

	[Fact]
	public void UnlockIsNeverLoweredAndStopsAtFive() {
		// With 4 already unlocked, completing mission 2 and moving on both keep 4. Completing
		// mission 5 raises it to 5, the top.
		Load(2, () => PlayerPrefs.SetInt("Total_unlock_levels", 4));
		Kill(4);
		Assert.Equal(4, Saved("Total_unlock_levels"));
		Manager.NextMission();
		Assert.Equal(4, Saved("Total_unlock_levels"));
		Load(5);
		Kill(6);
		Assert.Equal(5, Saved("Total_unlock_levels"));
	}

	[Fact]
	public void BestKillsOfAMissionAreKept() {
		// The mission's best of 3 is kept against one kill, while the total for all missions still
		// adds that kill.
		Load(1, () => PlayerPrefs.SetInt("Total Enemies Kill In Mission1", 3));
		Kill(1);
		Assert.Equal(3, Saved("Total Enemies Kill In Mission1"));
		Assert.Equal(1, Saved("Total Enemies Kills In All Missions"));
	}

	[Fact]
	public void HeadShotsAreCountedAndAnnounced() {
		// The saved key is "Total " followed by the argument. Only "HeadShot" shows the notice,
		// which hides again after about 2 s.
		Load(1);
		Manager.SaveTotalHeadShoot("HeadShot");
		Assert.Equal(1, Saved("Total HeadShot"));
		Assert.True(Active("HeadShot"));
		Engine.Run(2.1f);
		Assert.False(Active("HeadShot"));
		Manager.SaveTotalHeadShoot("BodyShot");
		Assert.Equal(1, Saved("Total BodyShot"));
		Assert.False(Active("HeadShot"));
	}

	[Fact]
	public void ZoomSwitchesTheGunLayerAndScope() {
		Load(1);
		// The scope image and layer 22 appear only after about 0.3 s. Zoom_out takes one frame to
		// restore layer 8, a weapon field of view of 90 and the movement input.
		Manager.Zoom_in1();
		Assert.False(Active("MainMenu"));
		Assert.Equal(25, PlayerPref.Fov);
		Assert.False(Active("Zoomimage"));
		Engine.Run(0.3f);
		Assert.Equal(22, Find("Rifle/Scope").layer);
		Assert.True(Active("Zoomimage"));
		// The zoom slider writes its value straight into PlayerPref.Fov.
		Get<Slider>("ZoomSlider").value = 40;
		Assert.Equal(40, PlayerPref.Fov);
		Manager.Zoom_out();
		Engine.Frame(Frame);
		Assert.Equal(8, Find("Rifle").layer);
		Assert.Equal(90, Get<Camera>("WeaponCamera").fieldOfView);
		Assert.True(Active("MoveInput"));
		Assert.False(Active("Zoomimage"));
	}

	[Fact]
	public void CrossHairColoursShowsAndHides() {
		Load(1);
		Manager.CrossHairShow();
		Manager.CrossHairColer_red();
		Assert.Equal(Color.red, Get<Image>("crossHair1").color);
		Manager.CrossHairColer_white();
		Assert.Equal(Color.white, Get<Image>("crossHair1").color);
		Assert.True(Active("crossHair1"));
		Manager.CrossHairHide();
		Assert.False(Active("crossHair1"));
	}

	[Fact]
	public void PauseResumeBackKeyAndSettings() {
		// Music is switched on before start so that Pause can be seen stopping it and Resume
		// restarting it. Pause also fills the hint text and shows the online bottom panel.
		// Releasing Escape opens Pause on the next frame. While setting is open time stays at 0,
		// and closing it sets time back to 1.
		Load(1, () => PlayerPrefs.SetInt("music", 1));
		Manager.Pause();
		Assert.Equal(0, Time.timeScale);
		Assert.True(PlayerPref.IsGamePause);
		Assert.False(Get<AudioSource>("music").isPlaying);
		Assert.NotEqual("", Text("hint"));
		Assert.True(Find("Panel/BOTTOM").activeSelf);
		Assert.False(Find("Panel/BOTTOM_withoutnet").activeSelf);
		Manager.Resume();
		Assert.Equal(1, Time.timeScale);
		Assert.False(PlayerPref.IsGamePause);
		Assert.True(Get<AudioSource>("music").isPlaying);
		Engine.KeyUp(KeyCode.Escape);
		Engine.Frame(Frame);
		Assert.True(Active("Pause"));
		Manager.unsetting();
		Manager.setting();
		Assert.Equal(0, Time.timeScale);
		Manager.unsetting();
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void SettingShowsAnAdEveryOtherCall() {
		Load(1);
		// Clears the log so that the interstitial logged at start is not counted. Three calls to
		// setting log the ad twice, which fits the first and third calls.
		Log.GetStringBuilder().Clear();
		Manager.setting();
		Manager.setting();
		Manager.setting();
		Assert.Equal(2, Log.ToString().Split("ad: interstitial 1000").Length - 1);
	}

	[Fact]
	public void ReplayNextMissionAndHome() {
		// Replay reloads scene 1 with a new manager. NextMission loads scene 2, sets its number,
		// name, task (index 1) and 4 enemies, and unlocks 2. Home after 1 s loads scene 0 and adds
		// at least 1 s to the time played.
		Load(1);
		GP_manager first = Manager;
		Manager.Replay();
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotSame(first, Manager);
		Manager.NextMission();
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(2, PlayerPref.MissionNo);
		Assert.Equal(Scenes.MissionName[1], PlayerPref.MissionName);
		Assert.Equal(Scenes.MissionTask[1], PlayerPref.MissionTask);
		Assert.Equal(4, PlayerPref.TotalEnemy);
		Assert.Equal(2, Saved("Total_unlock_levels"));
		Engine.Run(1);
		Manager.Home();
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(PlayerPrefs.GetFloat("Total Time Played") >= 1);
	}

	[Fact]
	public void GameOverShowsResultsAndPaysForKills() {
		// With 2 kills, game over pays 16 and shows "+16" and a quest count of "0". It also
		// enables colour correction on the main camera, stops time and sets IsGameOver.
		Load(1);
		PlayerPref.KillEnemy = 2;
		Manager.GameOver();
		Assert.True(Active("GameOver"));
		Assert.Equal("+16", Text("GameOver/Cash"));
		Assert.Equal(16, Saved("TotalDoller"));
		Assert.Equal("0", Text("GameOver/Quest"));
		Assert.True(Get<ColorCorrectionCurves>("Main Camera").enabled);
		Assert.Equal(0, Time.timeScale);
		Assert.True(PlayerPref.IsGameOver);
	}

	[Fact]
	public void PickupNoticesShowForTwoSeconds() {
		Load(1);
		Manager.healthTextanimate();
		Manager.magzinefullanimation();
		Assert.True(Active("HealthFull"));
		Assert.True(Active("MagzineFull"));
		// Both notices are expected to be gone once 2 s have passed.
		Engine.Run(2.1f);
		Assert.False(Active("HealthFull"));
		Assert.False(Active("MagzineFull"));
	}

	[Fact]
	public void RateUsOpensTheUrlAndHidesTheWindow() {
		// Closing the window only hides it. RateUs also saves IsRate as 1 and logs OpenURL with
		// the link it was given.
		Load(1);
		Find("EnjoyingWindow").SetActive(true);
		Manager.EnjoyingWindow_out();
		Assert.False(Active("EnjoyingWindow"));
		Find("EnjoyingWindow").SetActive(true);
		Manager.RateUs("https://rate.test/game");
		Assert.Equal(1, Saved("IsRate"));
		Assert.Contains("OpenURL https://rate.test/game", Log.ToString());
		Assert.False(Active("EnjoyingWindow"));
	}
}

/*
 * Runs the in-game HUD and match flow of a shooter mission. When a level starts it resets the
 * shared PlayerPref statics, then ticks the mission clock in Update and redraws health, ammo,
 * grenade, armor and kill counters when other scripts call in. Kill reports go through KillEnemy
 * into saved statistics and the completion check, which schedules GameCompleted; Timeover and the
 * hostage's death lead to GameOver instead. Both end screens pay out cash, freeze time and trigger
 * ads through coroutines that wait in real time. Menu methods set Time.timeScale before loading
 * scenes, since that value outlives a scene load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class GP_manager : MonoBehaviour {
	public bool is_apply_change=false;
	public static GP_manager _inst=null;   //instance of GP_manager
	
	/// <summary>
	/// Groups of scene references set in the Inspector; the Serializable attribute lets Unity show
	/// and save these nested classes as fields.
	/// </summary>
	[System.Serializable]
	public class GP_MainC{
		
		public Text TxtCash;
		public Text TxtMedal;
		public Text TxtHealth;
		public Text TxtBulletLeft;
		public Text TxtTime;
		public Text TxtKill;
		public Text TxtAmmo;
		public Text TxtGarnade;
		public Text TxtArmor;
		public Image ImgArmor;
		public Image PowerBar;
		public GameObject crossHair1;
		public GameObject crossCentre;
		public GameObject Menu;
		public GameObject Pause;
		public GameObject Minimap;
		public GameObject FPSMenu;
		public GameObject GlowArmor;
		public GameObject powerbar;
		public GameObject ArmorAds;
		public GameObject healthanimation;
		
		
	}

	[System.Serializable]
	public class Zoom{
		public GameObject Zoomimage;
		
		public GameObject MainMenu;
		public GameObject Jump;
		public GameObject garnade;
		public GameObject Gun;
		public GameObject MoveInput;
		public Slider ZoomSlider;
		public Camera WeaponCamera;
		
	}

	[System.Serializable] 
	public class GP_GameComplete{
		public Text TxtCash;
		public Text TxtQuest;
		public Text Hint;
		public GameObject Gamecompleted;
	}
	
	[System.Serializable]
	public class GP_GamePause{
		public Text hint;
		public GameObject Pause;
		public AudioSource music;
		
	}
	
	[System.Serializable]
	public class GP_GameOver{
		public GameObject GameOver;
		public Text Cash;
		public Text Quest;
		public Text Hint;
		
	}
	
	/// <summary>
	/// Per-mission settings that Resetvalues copies into PlayerPref. Update reads
	/// TotalExtraItemTime as minutes for the countdown, and TotalExtraItemPick is how many extra
	/// items must be picked before the mission can complete.
	/// </summary>
	[System.Serializable]
	public class GP_MissionInfo{
		public int TotalExtraItemTime;
		public bool IsExtraItemPick;
		public int TotalExtraItemPick;
		
	}


	public GP_MainC GPMain;
	public Zoom GPZoom;
	public GP_GameComplete GPGameCompleted;
	public GP_GamePause GPGamePause;
	public GP_GameOver GPGameOver;
	public GP_MissionInfo GPMissionInfo;
	WeaponEffects WeaponEffectsComponent;
	/// <summary>
	/// Start value of the armor fill tween; StartArmor sets it back to 1 each time.
	/// </summary>
	private float armortime=1;

	public static GP_manager instance;
	
	/// <summary>
	/// Keeps the first GP_manager as instance and destroys the whole GameObject of any later one,
	/// so only one manager survives in the scene.
	/// </summary>
	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
		else if (instance != this)
		{
			Destroy(gameObject);
		}
		
	}
	public int isnoset=0;
	public GameObject ADSui;
	private float minutes;
	private float seconds;
	private float timeLeft;
	void Start () {
		// Asks the ad plugin to show with id 1002; the id goes through a static field, so it is
		// set just before each ChaPingShow call.
		Android_Unity_Ads.chaPing_id = 1002;
		Android_Unity_Ads.m_Android_Unity_Ads.ChaPingShow();
		Debug.Log("1002");

		
		
		AudioListener.volume=1;
		// Caches the player's WeaponEffects through the main camera's CameraControl; Timeover
		// needs it for the explosion, so the main camera must carry CameraControl with playerObj
		// set.
		WeaponEffectsComponent=Camera.main.GetComponent<CameraControl>().playerObj.GetComponent<FPSPlayer>().WeaponEffectsComponent;
		
		// Resetvalues reloads per-mission state first; the totals below come from PlayerPrefs,
		// where a missing key reads as 0.
		Resetvalues();
		PlayerPref.TotalDoller=PlayerPrefs.GetInt("TotalDoller");
		PlayerPref.TotalMedal=PlayerPrefs.GetInt("TotalMedal");

		PlayerPref.is_apply_chang=is_apply_change;
		// Every slider change, including the value set in Zoom_in1, goes through ValueChangeCheck.
		GPZoom.ZoomSlider.onValueChanged.AddListener((float a) => {ValueChangeCheck();});
		GPMain.TxtKill.text=PlayerPref.KillEnemy+"/"+PlayerPref.TotalEnemy;
		// Seeding the cache one above the real count makes the first Ammo call see a difference
		// and write the text; for example BulletLeft 30 gives a cache of 31.
		bulletLeft=PlayerPref.BulletLeft+1;
		GPMain.TxtCash.text=PlayerPref.TotalDoller.ToString();
		GPMain.TxtMedal.text=PlayerPref.TotalMedal.ToString();
		CrossHairHide();
		// Records the mission's enemy count under a key that includes the mission number, so
		// mission 3 uses "Total Enemy In Mission 3".
		PlayerPrefs.SetInt("Total Enemy In Mission " +PlayerPref.MissionNo,PlayerPref.TotalEnemy);		
		
		
		PlayerPref.TotalGrenade=PlayerPrefs.GetInt("TotalGarnade");
		PlayerPref.TotalArmor=PlayerPrefs.GetInt("TotalArmor");
		GPMain.TxtGarnade.text=PlayerPref.TotalGrenade.ToString("00");
		GPMain.TxtArmor.text=PlayerPref.TotalArmor.ToString("00");
		ArmorAdsShow ();
		
	}
	/// <summary>
	/// Copies mission settings into the shared PlayerPref statics and resets per-run values: health
	/// 70, FOV 15, no kills, not paused and not over. It also zeroes the static timer, which
	/// otherwise keeps its value across scene loads.
	/// </summary>
	public void Resetvalues()
	{
		timer=0;
		PlayerPref.DefuseBombTime=GPMissionInfo.TotalExtraItemTime;
		PlayerPref.isExtraItemPick=GPMissionInfo.IsExtraItemPick;
		PlayerPref.ExtraTask_achivement=0;
		PlayerPref.TotalExtraTask=GPMissionInfo.TotalExtraItemPick;		

		PlayerPref.Fov=15;
		PlayerPref.Health=70;
		PlayerPref.KillEnemy=0;
		PlayerPref.IsGameOver=false;
		PlayerPref.IsGamePause=false;
		PlayerPref.isMinesTextShow=false;
		PlayerPref.isGarnadeThrough=false;
	}
	/// <summary>
	/// Truncates the slider value into Fov, so 25.8 becomes 25. It also clears the pause and
	/// game-over flags, which lets Update run its clock again.
	/// </summary>
	public void ValueChangeCheck()
	{
		PlayerPref.Fov=(int)GPZoom.ZoomSlider.value;
		PlayerPref.IsGameOver=false;
		PlayerPref.IsGamePause=false;
	}
	
	/// <summary>
	/// Seconds of scaled play time since Resetvalues or the last saveTotalTime. Being static, it is
	/// shared and survives scene loads until cleared.
	/// </summary>
	public static float timer;
	void Update () {
		// While the game is over or paused, the clock and its display stop.
		if(PlayerPref.IsGameOver || PlayerPref.IsGamePause)
			return;
		timer = timer + Time.deltaTime;
		if(PlayerPref.isExtraItemPick)
		{
			// Counts down in seconds from the mission's minute budget. For example, DefuseBombTime
			// 2 and timer 75.4 give 44.6, shown as 0:45 after the {1:00} format rounds the
			// seconds.
			timeLeft=60*PlayerPref.DefuseBombTime - timer;
			// Clamping at 0 keeps the display from going negative once time runs out. Timeover marks
			// the game over, so it runs once.
			timeLeft=Mathf.Clamp(timeLeft,0,timeLeft);
			minutes = Mathf.Floor(timeLeft / 60);
			seconds = timeLeft % 60;
			
			if(timeLeft <= 10)
				GPMain.TxtTime.color=Color.red;
			if(timeLeft <= 0)
				Timeover(Camera.main.transform.position);
		}
		else
		{
			// Without an extra item task the clock counts up instead; a timer of 125 shows 2:05.
			minutes = Mathf.Floor(timer / 60);
			seconds = timer % 60;
		}
		GPMain.TxtTime.text=string.Format("{0:0}:{1:00}",minutes,seconds);
		// The Android back key opens the pause panel and freezes time but does not set
		// IsGamePause. The timer still stops because deltaTime is 0 while timeScale is 0.
		if(Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
		{
			GPMain.Pause.SetActive(true);
			Time.timeScale=0;
		}
		
		
		
		
	}

	/// <summary>
	/// Freezes time and shows the ads panel; SetTime restores the time scale.
	/// </summary>
	public void SetUI(){
		Time.timeScale = 0;
		ADSui.SetActive(true);
	}
	public GameObject obj;
	private GameObject ui;
	/// <summary>
	/// Resumes time, hides obj and disables the HP component on the object named "FPS Player",
	/// which must exist in the scene.
	/// </summary>
	public void SetTime(){
		Time.timeScale = 1;
		obj.SetActive (false);
		GameObject.Find ("FPS Player").GetComponent<HP>().enabled=false;
	}
	/// <summary>
	/// Ends a timed mission: it deals 50 damage to the player, empties the health bar, plays an
	/// explosion at point and opens the game over screen one second later through Invoke.
	/// </summary>
	public void Timeover(Vector3 point)
	{
		PlayerPref.IsGameOver=true;
		GameObject.Find ("FPS Player").GetComponent<FPSPlayer>().ApplyDamage (50, null, false);
		Health (0);
		WeaponEffectsComponent.ExplosionEffect(point);
		Invoke("GameOver",1.0f);
	}	
	/// <summary>
	/// Stores health as an int clamped to 0..100 and fills both bar images to that fraction. Below
	/// 40 the glowing bar and the warning animation replace the plain bar. The threshold uses the
	/// rounded value while the stored one is truncated, so 39.6 stores 39 and fills 0.39 but keeps
	/// the plain bar.
	/// </summary>
	public void Health(float health) {
		
		PlayerPref.Health=(int)Mathf.Clamp(health,0,100);
		
		if(Mathf.Clamp(Mathf.Round(health), 0, 100)>=40)
		{
			GPMain.powerbar.transform.Find("bar_simple").gameObject.SetActive(true);
			GPMain.powerbar.transform.Find("bar_glow").gameObject.SetActive(false);
			GPMain.healthanimation.SetActive(false);
		}
		else
		{
			GPMain.healthanimation.SetActive(true);
			GPMain.powerbar.transform.Find("bar_simple").gameObject.SetActive(false);
			GPMain.powerbar.transform.Find("bar_glow").gameObject.SetActive(true);
		}		
		GPMain.powerbar.transform.Find("bar_simple").GetComponent<Image>().fillAmount=PlayerPref.Health*0.01f;
		GPMain.powerbar.transform.Find("bar_glow").GetComponent<Image>().fillAmount=PlayerPref.Health*0.01f;
		
	}
	
	/// <summary>
	/// Reloads the saved count first so the decrement applies to the persisted value, then clamps
	/// at 0: with 0 grenades the result stays 0 and is saved back.
	/// </summary>
	public void usegarnade()
	{
		PlayerPref.TotalGrenade = PlayerPrefs.GetInt("TotalGarnade");
		PlayerPref.TotalGrenade--;
		PlayerPref.TotalGrenade=Mathf.Clamp(PlayerPref.TotalGrenade,0,PlayerPref.TotalGrenade);
		PlayerPrefs.SetInt("TotalGarnade",PlayerPref.TotalGrenade);
		GPMain.TxtGarnade.text=Mathf.Clamp(PlayerPref.TotalGrenade,0,PlayerPref.TotalGrenade)+string.Empty;
		
	}
	/// <summary>
	/// Activates armor only when none is active and at least one is owned. It then decrements and
	/// saves the count, fills the meter, shows the glow, and lets ExtraItemADs play its pick
	/// animation.
	/// </summary>
	public void usearmor()
	{
		PlayerPref.TotalArmor = PlayerPrefs.GetInt("TotalArmor");
		if (PlayerPref.IsPickArmor == false && PlayerPref.TotalArmor >= 1) {
			PlayerPref.TotalArmor--;
			PlayerPref.TotalArmor = Mathf.Clamp (PlayerPref.TotalArmor, 0, PlayerPref.TotalArmor);
			PlayerPrefs.SetInt ("TotalArmor", PlayerPref.TotalArmor);
			GPMain.TxtArmor.text = PlayerPref.TotalArmor.ToString ("00");

			GPMain.ImgArmor.fillAmount = 1;
			PlayerPref.IsPickArmor = true;
			GPMain.GlowArmor.SetActive (true);
			this.gameObject.GetComponent<ExtraItemADs>().armorPick_in();
		}
	}
	/// <summary>
	/// Clears the armor flags and shows the armor ad button only when no armor is left.
	/// </summary>
	public void ArmorAdsShow(){
		PlayerPref.IsPickArmor = false;
		PlayerPref.IsStartArmor = false;
		if (PlayerPref.TotalArmor <= 0) {
			GPMain.ArmorAds.SetActive (true);
		} else {
			GPMain.ArmorAds.SetActive(false);
		}
	}
	/// <summary>
	/// Drains the armor meter from 1 to 0 with iTween, which calls UpdateArmor on each step and
	/// armorend at the end, both by name. The duration is the saved upgradearmor level times 5;
	/// because the level is written as 3 just before, it is always 15 seconds.
	/// </summary>
	public void StartArmor(){
		
		PlayerPrefs.SetInt("upgradearmor",3);
		float time = PlayerPrefs.GetInt("upgradearmor") * 5;
		armortime = 1;
		iTween.ValueTo(this.gameObject,iTween.Hash("from",armortime,"to",0f,"time",time,"onupdate","UpdateArmor","oncomplete","armorend"));

	}
	
	void UpdateArmor(float newvalue){
		GPMain.ImgArmor.fillAmount = newvalue;	
	}
	
	/// <summary>
	/// When armor expires, clears the flags, hides the glow and re-evaluates the ad button.
	/// </summary>
	void armorend(){
		PlayerPref.IsPickArmor = false;
		PlayerPref.IsStartArmor = false;
		GPMain.GlowArmor.SetActive (false);
		ArmorAdsShow();
	}
	
	int bulletLeft=0;
	/// <summary>
	/// Writes the ammo text only when BulletLeft differs from the cached value, so repeated calls
	/// without a change do no UI work.
	/// </summary>
	public void Ammo()
	{
		if(bulletLeft!=PlayerPref.BulletLeft)
		{
			bulletLeft=PlayerPref.BulletLeft;
			GPMain.TxtAmmo.text=PlayerPref.BulletLeft+"/"+PlayerPref.Ammo;
		}
	}
	
	/// <summary>
	/// Reads PlayerPref.KillEnemy as already updated. It refreshes the counter, saves the
	/// statistics and checks for completion, then lets an optional Target component check its area.
	/// </summary>
	public void KillEnemy()
	{
		GPMain.TxtKill.text=PlayerPref.KillEnemy+"/"+PlayerPref.TotalEnemy;
		saveTotalEnemiesInMission ();
		SaveTotalEnemiesKillInAllMission ();
		SaveTotalEnemiesKillByWeapon ();
		CheckMissionCompleteCondition ();//条件判断
		if (this.gameObject.GetComponent<Target> ()) {

			this.gameObject.GetComponent<Target> ().checkClearArea();
		}
	}

	/// <summary>
	/// Completes once kills reach the total. With an extra task, completion also needs
	/// ExtraTask_achivement to reach TotalExtraItemPick, and while none has been picked the target
	/// text is shown. If TotalExtraItemPick is 0, both inner branches run on the same call.
	/// GameCompleted follows after 2 seconds and TimeControll after 3.
	/// </summary>
	public void CheckMissionCompleteCondition()
	{
		if(PlayerPref.KillEnemy >= PlayerPref.TotalEnemy)//杀死了所有敌人
		{
			if(GPMissionInfo.IsExtraItemPick)//判断是否有extra task
			{
				if(PlayerPref.ExtraTask_achivement >= GPMissionInfo.TotalExtraItemPick)//额外任务
				{
					if(GameObject.Find ("GP_Manager").GetComponent<GP_animation>())
					{
						GameObject.Find ("GP_Manager").GetComponent<GP_animation>().ExtraTaskCompleteHide();
					}
					ratesusandlevelcompletesave();

					Invoke ("GameCompleted",2);
					Debug.Log("(allkill = "+ PlayerPref.KillEnemy );
					Invoke("TimeControll",3);
				}
				if(PlayerPref.ExtraTask_achivement==0)
				{
					if(GameObject.Find ("GP_Manager").GetComponent<GP_animation>())
					{
						GameObject.Find ("GP_Manager").GetComponent<GP_animation>().TargetTaskTextShow();
					}
				}
			}
			else
			{
				ratesusandlevelcompletesave();
				Invoke ("GameCompleted",2);
				Invoke("TimeControll",3);
			}
		}
	}
	/// <summary>
	/// Starts the rate window only when a network is reachable and IsRate is still 0. It then
	/// raises the unlock count to one past this mission: mission 3 with 2 stored saves 4. Mission 5
	/// always stores 5 instead.
	/// </summary>
	private void ratesusandlevelcompletesave()
	{
		Debug.Log("RAte us window enter");
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			
		}
		else
		{
			Debug.Log("Net Available");
			
			if(PlayerPrefs.GetInt("IsRate") == 0)
			{
				Debug.Log("Rateus Available");
				
				StartCoroutine(EnjoyingWindow_in());
			}
		}
		
		int totalunlocklevel = PlayerPrefs.GetInt("Total_unlock_levels");
		
		if(totalunlocklevel <= PlayerPref.MissionNo)
		{
			PlayerPrefs.SetInt("Total_unlock_levels",(PlayerPref.MissionNo+1));
		}
		if(PlayerPref.MissionNo == 5)
		{
			PlayerPrefs.SetInt("Total_unlock_levels",5);
		}
	}
	void TimeControll(){
		Time.timeScale = 0;
	}
	/// <summary>
	/// Keeps the highest kill count reached in this mission; a run with fewer kills leaves it
	/// unchanged.
	/// </summary>
	public void saveTotalEnemiesInMission()
	{
		if (PlayerPref.KillEnemy > PlayerPrefs.GetInt ("Total Enemies Kill In Mission" + PlayerPref.MissionNo)) {
			PlayerPrefs.SetInt ("Total Enemies Kill In Mission" + PlayerPref.MissionNo, PlayerPref.KillEnemy);
		}
	}
	/// <summary>
	/// Adds one kill to the lifetime total under a fixed key.
	/// </summary>
	public void SaveTotalEnemiesKillInAllMission()
	{
		int TotalEnemiesKillInGame = PlayerPrefs.GetInt ("Total Enemies Kills In All Missions");
		TotalEnemiesKillInGame ++;
		PlayerPrefs.SetInt ("Total Enemies Kills In All Missions", TotalEnemiesKillInGame);
	}
	/// <summary>
	/// Adds one kill under a key ending in the current weapon name, so each weapon has its own
	/// counter.
	/// </summary>
	public void SaveTotalEnemiesKillByWeapon()
	{
		int TotalEnemiesKillByWeapon = PlayerPrefs.GetInt ("Total Enemies Kills By Weapon " + PlayerPref.CurrentWeaponName);
		TotalEnemiesKillByWeapon ++;
		PlayerPrefs.SetInt ("Total Enemies Kills By Weapon " + PlayerPref.CurrentWeaponName, TotalEnemiesKillByWeapon);
	}
	/// <summary>
	/// Counts shots per type under "Total " plus shottype; only "HeadShot" also plays the
	/// ExtraItemADs animation.
	/// </summary>
	public void SaveTotalHeadShoot(string shottype)
	{
		int TotalHeadShoot = PlayerPrefs.GetInt ("Total " + shottype);
		TotalHeadShoot ++;
		if (shottype == "HeadShot") {
			this.gameObject.GetComponent<ExtraItemADs>().headshoot_in();
		}
		PlayerPrefs.SetInt ("Total " + shottype, TotalHeadShoot);
	}
	public void saveTotalTime()
	{
		PlayerPref.TotalTimePlayed=PlayerPrefs.GetFloat("Total Time Played");
		// Adds this session's timer to the saved total. Called on completion and on Home, so both
		// paths record the session; the timer is then cleared so that Home after completion adds none.
		PlayerPref.TotalTimePlayed+=timer;
		PlayerPrefs.SetFloat("Total Time Played", PlayerPref.TotalTimePlayed);
		timer=0;
	}
	/// <summary>
	/// Shows the completion screen and pays 12 cash plus 2 per kill, so 5 kills add 22. The ads
	/// wait in real time, so they still fire after timeScale is set to 0 here. The hints array
	/// needs at least one entry.
	/// </summary>
	public void GameCompleted()
	{
		Android_Unity_Ads.chaPing_id = 1000;
		Android_Unity_Ads.m_Android_Unity_Ads.ChaPingShow();
		Debug.Log("1000");
		StartCoroutine (showGameoverADs ());
		GoogleAdsController.instance.ShowBanner (true);
		AudioListener.volume=0;
		GPGamePause.music.Pause();
		PlayerPref.IsGameOver=true;
		saveTotalTime();
		GPGameCompleted.Gamecompleted.SetActive(true);
		GPMain.Menu.SetActive(false);
		GPMain.Minimap.SetActive(false);
		GPMain.FPSMenu.SetActive(false);
		GPGameCompleted.Hint.text = hints [Random.Range (0, hints.Length)];
		GPGameCompleted.TxtQuest.text=PlayerPref.TotalQuest.ToString();		
		PlayerPref.TotalDoller=PlayerPref.TotalDoller+12+(PlayerPref.KillEnemy*2);
		GPGameCompleted.TxtCash.text="+"+(12+(PlayerPref.KillEnemy*2));
		PlayerPrefs.SetInt("TotalDoller",PlayerPref.TotalDoller);
		Time.timeScale=0;
	}
	public void ShowADS()
	{
		GoogleAdsController.instance.ShowInterstitial ();
	}
	/// <summary>
	/// Redraws the cash, medal, grenade and armor texts from the PlayerPref statics.
	/// </summary>
	public void Reset()
	{
		GPMain.TxtCash.text=PlayerPref.TotalDoller.ToString();
		GPMain.TxtMedal.text=PlayerPref.TotalMedal.ToString();
		GPMain.TxtGarnade.text=PlayerPref.TotalGrenade.ToString("00");
		GPMain.TxtArmor.text=PlayerPref.TotalArmor.ToString("00");
	}
	
	
	public void CrossHairColer_red()
	{
		
		if(GPMain.crossHair1.GetComponent<Image>().color!=Color.red)
			GPMain.crossHair1.GetComponent<Image>().color=Color.red;

		
		GPMain.crossHair1.GetComponent<Image>().color=Color.red;
	}
	
	public void CrossHairColer_white()
	{
		
		GPMain.crossHair1.GetComponent<Image>().color=Color.white;
		

		if(GPMain.crossHair1.GetComponent<Image>().color!=Color.white)
			GPMain.crossHair1.GetComponent<Image>().color=Color.white;
		
	}
	
	public void CrossHairHide()
	{
		GPMain.crossHair1.SetActive(false);
	}
	public void CrossHairShow()
	{
		GPMain.crossHair1.SetActive(true);			
	}
	
	
	
	/// <summary>
	/// Enters scope view: hides the touch controls and sets the slider to 25, which also fires
	/// ValueChangeCheck. After 0.25 seconds it moves the gun to layer 22 and shows the scope image.
	/// </summary>
	public void Zoom_in1()
	{
		GPZoom.MainMenu.SetActive(false);
		GPZoom.Jump.SetActive(false);
		GPZoom.garnade.SetActive(false);
		GPZoom.Gun.SetActive(false);
		GPZoom.MoveInput.SetActive(false);
		
		StartCoroutine(SetLayerOnAll(22,0.25f));	
		
		GPZoom.ZoomSlider.value=25;
		PlayerPref.Fov=(int)GPZoom.ZoomSlider.value;
		GPMain.crossHair1.GetComponent<Image>().enabled=false;
		GPMain.crossCentre.GetComponent<Image>().enabled=false;
		CrossHairHide();
		PlayerPref.IsZoom=true;
		
	}
	
	/// <summary>
	/// Undoes Zoom_in1: restores the controls, sets the weapon camera to 90 degrees and returns the
	/// gun to layer 8. The crosshair images are re-enabled, but their object stays hidden.
	/// </summary>
	public void Zoom_out()
	{
		PlayerPref.IsZoom=false;
		GPZoom.Zoomimage.SetActive(false);
		GPZoom.MainMenu.SetActive(true);
		GPZoom.Jump.SetActive(true);
		GPZoom.garnade.SetActive(true);
		GPZoom.Gun.SetActive(true);
		GPZoom.MoveInput.SetActive(true);
		
		StartCoroutine(SetLayerOnAll(8,0));
		
		GPZoom.WeaponCamera.fieldOfView=90f;
		GPMain.crossHair1.GetComponent<Image>().enabled=true;
		GPMain.crossCentre.GetComponent<Image>().enabled=true;
		
		CrossHairHide();
		
	}
	
	/// <summary>
	/// Waits delay in scaled seconds, then sets layer on PlayerPref.CurrentGun and every
	/// descendant. The true argument includes inactive children, and the result also contains the
	/// gun itself.
	/// </summary>
	IEnumerator SetLayerOnAll(int layer,float delay)
	{
		yield return new WaitForSeconds(delay);
		
		GameObject obj=PlayerPref.CurrentGun; 
		
		CrossHairHide();
		obj.layer=layer;	
		
		foreach(Transform tr in obj.GetComponentsInChildren<Transform>(true))	
			tr.gameObject.layer=layer;			
		
		if(layer==22)
		{
			GPZoom.Zoomimage.SetActive(true);
		}
		
	}
	
	public void Amo(int amo, int bulletleft)
	{
		
		GPMain.TxtBulletLeft.text=bulletleft+"/"+amo;
	}
	
	/// <summary>
	/// Time.timeScale persists across scene loads, so it is reset to 1 before reloading the current
	/// level.
	/// </summary>
	public void Replay()
	{
		GoogleAdsController.instance.HideBanner ();
		Time.timeScale=1;
		Application.LoadLevel(Application.loadedLevelName);
	}
	
	public void Resume()
	{
		AudioListener.volume = 1;
		musiconnoff ();
		Time.timeScale=1;
		PlayerPref.IsGamePause=false;
		GoogleAdsController.instance.HideBanner ();
	}
	
	public AllMissionInfo info;
	/// <summary>
	/// Moves to the next mission. i is the next mission number; it serves as a 1-based index into
	/// AllMissionInfo's arrays and as the build index of the scene to load. For example, mission 2
	/// reads index 2 and loads scene 3.
	/// </summary>
	public void NextMission()
	{
		GoogleAdsController.instance.HideBanner ();
		int i=PlayerPref.MissionNo+1;
		if(PlayerPrefs.GetInt("Total_unlock_levels") <= PlayerPref.MissionNo)
			PlayerPrefs.SetInt("Total_unlock_levels", PlayerPref.MissionNo+1);//保存存档
		PlayerPref.IsComeFromMenu=true;

		info = GameObject.Find("AllMissionInfo").GetComponent<AllMissionInfo>();//关卡具体信息
		
		PlayerPref.LevelNo=i;//全局关卡编号
		PlayerPref.MissionNo=i;
		PlayerPref.MissionTask=info.MissionTask[i-1];//关卡任务
		PlayerPref.MissionName=info.MissionName[i-1];//关卡名
		PlayerPref.TotalEnemy=info.TotalKillInMission[i-1];//关卡一共打死多少敌人
		print("Totalkillenmies==  "+PlayerPref.TotalEnemy);

		Application.LoadLevel(i);//跳转到新的关卡

		PlayerPref.IsComeFromMenu=true;
		
	}
	
	/// <summary>
	/// Restores time, adds the session time to the saved total and loads scene 0.
	/// </summary>
	public void Home()
	{
		GoogleAdsController.instance.HideBanner ();
		Time.timeScale=1;
		saveTotalTime();
		Application.LoadLevel(0);
	}

	/// <summary>
	/// Opens the pause screen: sets IsGamePause so Update stops the clock, mutes audio, picks a
	/// hint and shows the BOTTOM panel after hiding both bottom variants, then freezes time. The
	/// interstitial waits 0.5 real seconds, so it still appears while time is frozen.
	/// </summary>
	public void Pause()
	{
		Android_Unity_Ads.chaPing_id = 1000;
		Android_Unity_Ads.m_Android_Unity_Ads.ChaPingShow();
		Debug.Log(1000);
		StartCoroutine (showPauseAds ());
		GoogleAdsController.instance.ShowBanner (true);
		AudioListener.volume = 0;
		GPGamePause.music.Pause ();
		GPGamePause.hint.text = hints [Random.Range (0, hints.Length)];
		PlayerPref.IsGamePause = true;


		GameObject panel=GPGamePause.Pause.transform.Find ("Panel").gameObject;
		panel.transform.Find ("BOTTOM").gameObject.SetActive (false);
		panel.transform.Find ("BOTTOM_withoutnet").gameObject.SetActive (false);
		panel.transform.Find ("BOTTOM").gameObject.SetActive (true);
		Time.timeScale=0;
	}
	IEnumerator showGameoverADs()
	{
		yield return new WaitForSecondsRealtime (1.0f);
		ShowADS ();
	}
	IEnumerator GameoverAds()
	{
		yield return new WaitForSecondsRealtime (1.0f);
		GoogleAdsController.instance.ShowInterstitial ();
	}
	IEnumerator showPauseAds()
	{
		yield return new WaitForSecondsRealtime (0.5f);
		GoogleAdsController.instance.ShowInterstitial ();
	}
	/// <summary>
	/// Freezes time and shows the ad only on calls where isnoset is 0. The counter flips between 0
	/// and 1, so the ad shows on the first, third, fifth call and so on.
	/// </summary>
	public void setting()
	{
		Time.timeScale = 0;
		if(isnoset==0)
		{
		Android_Unity_Ads.chaPing_id = 1000;
		Android_Unity_Ads.m_Android_Unity_Ads.ChaPingShow();
		Debug.Log("1000");
		}
		isnoset=isnoset+1;
		if(isnoset>1)
		{
			isnoset=0;
		}
	}
	public void unsetting()
	{
		Time.timeScale = 1;
	}
	/// <summary>
	/// Game over screen, reached from Timeover and from Hostage.ShowWindowGameover. It pays the
	/// same 12 plus 2 per kill as GameCompleted, enables colour correction on the main camera and
	/// freezes time; the interstitial waits 1 real second.
	/// </summary>
	public void GameOver()
	{
		GoogleAdsController.instance.ShowBanner (true);
		AudioListener.volume=0;
		Camera.main.transform.GetComponent<ColorCorrectionCurves>().enabled=true;
		GPGamePause.music.Pause();
		PlayerPref.IsGameOver=true;
		GPMain.Menu.SetActive(false);
		GPMain.Minimap.SetActive(false);
		GPMain.FPSMenu.SetActive(false);
		GPGameOver.GameOver.SetActive(true);
		GPGameOver.Hint.text = hints [Random.Range (0, hints.Length)];
		GPGameOver.Quest.text=PlayerPref.TotalQuest.ToString();		
		PlayerPref.TotalDoller=PlayerPref.TotalDoller+12+(PlayerPref.KillEnemy*2);
		GPGameOver.Cash.text="+"+(12+(PlayerPref.KillEnemy*2));
		PlayerPrefs.SetInt("TotalDoller",PlayerPref.TotalDoller);
		StartCoroutine (GameoverAds());
		Time.timeScale=0;
		Android_Unity_Ads.chaPing_id = 1000;
		Android_Unity_Ads.m_Android_Unity_Ads.ChaPingShow();
		Debug.Log("1000");
	}
	public void healthTextanimate()
	{
		this.gameObject.GetComponent<ExtraItemADs>().healthfull_in();
	}
	public void magzinefullanimation()
	{
		this.gameObject.GetComponent<ExtraItemADs>().Resetmagzine();
	}
	/// <summary>
	/// When the music setting is 1, Play restarts the track from the start; otherwise UnPause
	/// continues where Pause stopped it.
	/// </summary>
	public void musiconnoff(){
		if (PlayerPrefs.GetInt ("music") == 1) {
			GPGamePause.music.Play ();
		} else {
			GPGamePause.music.UnPause ();
		}
	}
	/// <summary>
	/// Hint texts chosen at random for the pause and end screens; the array must not be empty.
	/// </summary>
	public string[] hints;

	
	/// <summary>
	/// Waits 2.7 real seconds, so the rate window can open while time is frozen on the completion
	/// screen.
	/// </summary>
	IEnumerator EnjoyingWindow_in()
	{
		yield return new WaitForSecondsRealtime(2.7f);
		this.gameObject.GetComponent<ExtraItemADs>().EnjoyingWindwoAnimate_in();
	}
	
	public void EnjoyingWindow_out()
	{
		this.gameObject.GetComponent<ExtraItemADs>().EnjoyingWindwoAnimate_out();
	}
	
	/// <summary>
	/// Sets IsRate to 1 so ratesusandlevelcompletesave no longer starts the rate window, then opens
	/// url.
	/// </summary>
	public void RateUs(string url)
	{
		PlayerPrefs.SetInt("IsRate",1);
		Application.OpenURL(url);
		this.gameObject.GetComponent<ExtraItemADs>().RateusAnimate_out();
	}
	
}

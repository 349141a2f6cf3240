using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Static fields only live for the running process; nothing here is written to disk, so values
/// reset to these initial values on each launch.
/// </summary>
public sealed class PlayerPref {
	
	// The Class PlayerPref is set up in a way that it can be accesible
	// from any other class without really attaching itself to any gameobject
	// This allows other classes to can Store and retrieve Player specific
	// values that need to be persistent in the game without the necessity
	// of using playerpref.setint / floats .
	
	public static int Fov = 1;
	/// <summary>
	/// MissionNo starts at 1 and TotalEnemy at 10; the other ints start at 0.
	/// </summary>
	public static int Score,Health,Remaining_Bullet,KillEnemy,BulletLeft,Ammo ,LevelNo, MissionNo = 1,TotalEnemy = 10, TotalDoller, TotalMedal,TotalGrenade ,TotalArmor , TotalEnemyKills, primarygun = 0, secondarygun = 2 ,HeadShoot,TotalHeadShoot, CurrentGunIndex, TotalQuest;
	public static int RewardedBonus,Range_AutoFire=500, DefuseBombTime,ExtraTask_achivement=0, TotalExtraTask;
	public static float TotalTimePlayed ,Sensitivity ;
	/// <summary>
	/// is_apply_chang decides whether MineLight looks up GP_Manager; isMinesTextShow, once true,
	/// stops every mine from raising the notice again.
	/// </summary>
	public static bool IsSoundOn = true,IsMusicOn = true, IsGameOver, IsGamePause ,IsZoom,IsPickArmor,IsStartArmor=false, isGarnadeThrough=false,is_apply_chang = true, isMinesTextShow = false;
	public static bool Use_AutoFire = true, AutoFire = true, isExtraItemPick = false;
	public static Slider Menu_Loading;
	public static GameObject CurrentGun;
	public static bool IsQualityLow = true, IsComeFromMenu = true;
	public static string CurrentWeaponName = "Sniper",RewardedBonusType = "现金",MissionTask = "在第一次任务中消灭所有敌人", MissionName= "辅助";

}

/*
 * Builds and shows a quest list from stored player statistics. Start fills a 100-slot description
 * table from Target, computes a progress percentage for each task not yet flagged in PlayerPrefs
 * as completed, and saves it under "Temp_percentage =" plus the task index. It then pairs each
 * child row named "quest1 (n)" with a QuestItem, sorts the items by descending percentage and lets
 * LogItems draw items[i] onto row i. resetQuest rebuilds the list from the saved percentages only,
 * so it depends on Start having run first.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
public class QuestItem{
	/// <summary>
	/// Task index 0-99, the same index used for QuestTask, medal and the PlayerPrefs keys.
	/// </summary>
	public int No{ get; set;}
	public int Percentage{ get; set;}
	public int Original_Percentage{ get; set;}
	public int medal{ get; set;}
	public string Task{ get; set;}
}

public class Quest : MonoBehaviour {

	/// <summary>
	/// One entry per matched child row; after sorting, an entry's position no longer equals its No.
	/// </summary>
	public List<QuestItem> items = new List<QuestItem>();
	/// <summary>
	/// Rows in hierarchy order; they are never sorted, so the item with the highest percentage is
	/// drawn on the first row.
	/// </summary>
	public List<GameObject> quest = new List<GameObject>();
	public List<Text> TxtTarget = new List<Text>();
	List<int> percentage_acievement = new List<int> ();
	public bool isRestData = true;

	/// <summary>
	/// medal is indexed by task number and needs an entry for every matched row.
	/// </summary>
	public int[] Percentage_accievemetn,medal;
	public string [] QuestTask;
	/// <summary>
	/// Start reads every index from 0 to 99, so Target must hold at least 100 values.
	/// </summary>
	public int[] Target;

	/// <summary>
	/// Counts matched rows and doubles as the task index of the row being matched.
	/// </summary>
	int totalquest;

	public Text TextTotalQuest;
	// Use this for initialization
	void Start () {
		// The last digit of an index picks the category and i/10 the tier: slot 23 is a headshot
		// task with goal Target[23], slot 91 a minutes-played task with goal Target[91].
		QuestTask = new string[100];
		
		//killing
		QuestTask [0] = "消灭 "+Target[0]+" 个敌人";
		QuestTask [10] = "消灭 "+Target[10]+" 个敌人";
		QuestTask [20] = "消灭 "+Target[20]+" 个敌人";
		QuestTask [30] = "消灭 "+Target[30]+" 个敌人";
		QuestTask [40] = "消灭 "+Target[40]+" 个敌人";
		QuestTask [50] = "消灭 "+Target[50]+" 个敌人";
		QuestTask [60] = "消灭 "+Target[60]+" 个敌人";
		QuestTask [70] = "消灭 "+Target[70]+" 个敌人";
		QuestTask [80] = "消灭 "+Target[80]+" 个敌人";
		QuestTask [90] = "消灭 "+Target[90]+" 个敌人";
		
		//Time
		QuestTask [1] = "忠诚奖金  "+Target[1] +"(分钟)";
		QuestTask [11] = "忠诚奖金  "+Target[11] +"(分钟)";
		QuestTask [21] = "忠诚奖金  "+Target[21] +"(分钟)";
		QuestTask [31] = "忠诚奖金  "+Target[31] +"(分钟)";
		QuestTask [41] = "忠诚奖金  "+Target[41] +"(分钟)";
		QuestTask [51] = "忠诚奖金  "+Target[51] +"(分钟)";
		QuestTask [61] = "忠诚奖金  "+Target[61] +"(分钟)";
		QuestTask [71] = "忠诚奖金  "+Target[71] +"(分钟)";
		QuestTask [81] = "忠诚奖金  "+Target[81] +"(分钟)";
		QuestTask [91] = "忠诚奖金  "+Target[91] +"(分钟)";
		
		//mission complete
		QuestTask [2] = "完成任务  1";
		// Slots 2, 12 … 92 stand for missions 1-10, matching the i/10+1 mapping in the progress
		// loop.
		QuestTask [12] = "完成任务  2";
		QuestTask [22] = "完成任务  3";
		QuestTask [32] = "完成任务  4";
		QuestTask [42] = "完成任务  5";
		QuestTask [52] = "完成任务  6";
		QuestTask [62] = "完成任务  7";
		QuestTask [72] = "完成任务  8";
		QuestTask [82] = "完成任务  9";
		QuestTask [92] = "完成任务  10";
		
		//Head shot
		QuestTask [3] = Target[3] +" 爆头";
		QuestTask [13] = Target[13] +" 爆头";
		QuestTask [23] = Target[23] +" 爆头";
		QuestTask [33] = Target[33] +" 爆头";
		QuestTask [43] = Target[43] +" 爆头";
		QuestTask [53] = Target[53] +" 爆头";
		QuestTask [63] = Target[63] +" 爆头";
		QuestTask [73] = Target[73] +" 爆头";
		QuestTask [83] = Target[83] +" 爆头";
		QuestTask [93] = Target[93] +" 爆头";
		
		//狙击手 mission
		QuestTask [4] = "狙击手 ["+Target[4]+"] 灭敌数";
		QuestTask [14] = "狙击手 ["+Target[14]+"] 灭敌数";
		QuestTask [24] = "狙击手 ["+Target[24]+"] 灭敌数";
		QuestTask [34] = "狙击手 ["+Target[34]+"] 灭敌数";
		QuestTask [44] = "狙击手 ["+Target[44]+"] 灭敌数";
		QuestTask [54] = "狙击手 ["+Target[54]+"] 灭敌数";
		QuestTask [64] = "狙击手 ["+Target[64]+"] 灭敌数";
		QuestTask [74] = "狙击手 ["+Target[74]+"] 灭敌数";
		QuestTask [84] = "狙击手 ["+Target[84]+"] 灭敌数";
		QuestTask [94] = "狙击手 ["+Target[94]+"] 灭敌数";
		
		//猎枪
		QuestTask [5] = "猎枪 ["+Target[5]+"] 灭敌数";
		QuestTask [15] = "猎枪 ["+Target[15]+"] 灭敌数";
		QuestTask [25] = "猎枪 ["+Target[25]+"] 灭敌数";
		QuestTask [35] = "猎枪 ["+Target[35]+"] 灭敌数";
		QuestTask [45] = "猎枪 ["+Target[45]+"] 灭敌数";
		
		//突击M4
		QuestTask [55] = "M4 ["+Target[55]+"] 灭敌数";
		// Shotgun, AK-47 and MP5 use slots 5-47, while M4, M9 and FNP-90 use 55-97; the progress
		// loop below uses the same split.
		QuestTask [65] = "M4 ["+Target[65]+"] 灭敌数";
		QuestTask [75] = "M4 ["+Target[75]+"] 灭敌数";
		QuestTask [85] = "M4 ["+Target[85]+"] 灭敌数";
		QuestTask [95] = "M4 ["+Target[95]+"] 灭敌数";
		
		
		//突击 AK47
		
		QuestTask [6] = "AK-47 ["+Target[6]+"] 灭敌数";
		QuestTask [16] = "AK-47 ["+Target[16]+"] 灭敌数";
		QuestTask [26] = "AK-47 ["+Target[26]+"] 灭敌数";
		QuestTask [36] = "AK-47 ["+Target[36]+"] 灭敌数";
		QuestTask [46] = "AK-47 ["+Target[46]+"] 灭敌数";
		
		//M1911
		
		QuestTask [56] = "M9 ["+Target[56]+"] 灭敌数";
		QuestTask [66] = "M9 ["+Target[66]+"] 灭敌数";
		QuestTask [76] = "M9 ["+Target[76]+"] 灭敌数";
		QuestTask [86] = "M9 ["+Target[86]+"] 灭敌数";
		QuestTask [96] = "M9 ["+Target[96]+"] 灭敌数";
		
		//MP5
		QuestTask [7] = "MP5 ["+Target[7]+"] 灭敌数";
		QuestTask [17] = "MP5 ["+Target[17]+"] 灭敌数";
		QuestTask [27] = "MP5 ["+Target[27]+"] 灭敌数";
		QuestTask [37] = "MP5 ["+Target[37]+"] 灭敌数";
		QuestTask [47] = "MP5 ["+Target[47]+"] 灭敌数";
		
		//FNP 90
		QuestTask [57] = "FNP-90 ["+Target[57]+"] 灭敌数";
		QuestTask [67] = "FNP-90 ["+Target[67]+"] 灭敌数";
		QuestTask [77] = "FNP-90 ["+Target[77]+"] 灭敌数";
		QuestTask [87] = "FNP-90 ["+Target[87]+"] 灭敌数";
		QuestTask [97] = "FNP-90 ["+Target[97]+"] 灭敌数";
		
		//Sniper Mission
		QuestTask [8] = "完成任务  11";
		// Slots 8, 18 … 98 stand for missions 11-20, matching the i/10+11 mapping in the progress
		// loop.
		QuestTask [18] = "完成任务  12";
		QuestTask [28] = "完成任务  13";
		QuestTask [38] = "完成任务  14";
		QuestTask [48] = "完成任务  15";
		QuestTask [58] = "完成任务  16";
		QuestTask [68] = "完成任务  17";
		QuestTask [78] = "完成任务  18";
		QuestTask [88] = "完成任务  19";
		QuestTask [98] = "完成任务  20";
		
		//minim kilometre
		QuestTask [9] = "射击距离 "+ Target[9]+"(米)";
		QuestTask [19] = "射击距离 "+ Target[19]+"(米)";
		QuestTask [29] = "射击距离 "+ Target[29]+"(米)";
		QuestTask [39] = "射击距离 "+ Target[39]+"(米)";
		QuestTask [49] = "射击距离 "+ Target[49]+"(米)";
		QuestTask [59] = "射击距离 "+ Target[59]+"(米)";
		QuestTask [69] = "射击距离 "+ Target[69]+"(米)";
		QuestTask [79] = "射击距离 "+ Target[79]+"(米)";
		QuestTask [89] = "射击距离 "+ Target[89]+"(米)";
		QuestTask [99] = "射击距离 "+ Target[99]+"(米)";

		// Lifetime statistics; a key that was never written reads as 0, so a fresh player starts
		// every task at 0%.
		int totalEnemyKilled = PlayerPrefs.GetInt("Total Enemies Kills In All Missions");
		int TotalHead = PlayerPrefs.GetInt ("Total HeadShot");
		float totalTimePlayed = PlayerPrefs.GetFloat ("Total Time Played");
		int TotalKillBy_sniper = PlayerPrefs.GetInt ("Total Enemies Kills By Weapon Sniper");
		int TotalKillBy_M4 = PlayerPrefs.GetInt ("Total Enemies Kills By Weapon M4");
		int TotalKillBy_AK47 = PlayerPrefs.GetInt ("Total Enemies Kills By Weapon AK47");
		int TotalKillBy_Shotgun = PlayerPrefs.GetInt ("Total Enemies Kills By Weapon Shotgun");
		int TotalKillBy_M1911 = PlayerPrefs.GetInt ("Total Enemies Kills By Weapon M1911");
		int TotalKillBy_MP5 = PlayerPrefs.GetInt ("Total Enemies Kills By Weapon MP5");
		int TotalKillBy_FNP = PlayerPrefs.GetInt ("Total Enemies Kills By Weapon FNP");
		int TotalDistance_shot = PlayerPrefs.GetInt ("Total Distance Shot");

		// Seconds are floored to whole minutes: 150 s gives 2.
		float TotalTimePlayed_in_minutes = Mathf.Floor(totalTimePlayed/60);

		int percentage;
		// Each branch handles one category. Only tasks whose TaskCompleted flag is 0 get a new
		// value, so a completed task keeps its last saved percentage.
		for(int i=0;i<QuestTask.Length;i++){
				if(i==0 || i==10 || i==20 || i==30 || i==40 || i==50 || i==60 || i==70 || i==80 || i==90){
				if(PlayerPrefs.GetInt("TaskCompleted"+i) ==0){
					if(Target[i]!=0){
						// Integer division truncates and is not capped: 37 kills against a goal of
						// 50 gives 74, while 120 kills gives 240. A zero goal gives 0 instead of
						// dividing by zero.
						percentage = totalEnemyKilled*100/Target[i];
					}else{
						percentage = 0;
					}
					PlayerPrefs.SetInt("Temp_percentage ="+i,percentage);
				}
				}
				
				if(i==1 || i==11 || i==21 || i==31 || i==41 || i==51 || i==61 || i==71 || i==81 || i==91){
					if(PlayerPrefs.GetInt("TaskCompleted"+i) ==0){
						if(Target[i]!=0){
							// Against a goal of 30 minutes, 45 minutes played gives 150.
							percentage = (int)((TotalTimePlayed_in_minutes*100)/Target[i]);
						}else{
							percentage = 0;
						}
						PlayerPrefs.SetInt("Temp_percentage ="+i,percentage);
					}
				}
				if(i==2 || i==12 || i==22 || i==32 || i==42 || i==52 || i==62 || i==72 || i==82 || i==92){
					if(PlayerPrefs.GetInt("TaskCompleted"+i) ==0){
					// i/10+1 turns slot 32 into mission 4.
					int killInMission = PlayerPrefs.GetInt("Total Enemies Kill In Mission"+((i/10)+1));
					int killtotal  = PlayerPrefs.GetInt("Total Enemy In Mission "+((i/10)+1));
					// When the mission's enemy total is 0 nothing is written, so the previously
					// saved value stays, or 0 if none was ever saved. The clamp keeps the result
					// between -10 and 100: 12 kills out of 10 gives 120, which becomes 100.
					if(killtotal!=0){
						percentage =killInMission*100/killtotal;
						percentage = Mathf.Clamp (percentage, -10, 100);
						PlayerPrefs.SetInt("Temp_percentage ="+i,percentage);
					}
				}
				}
				if(i==8 || i==18 || i==28 || i==38 || i==48 || i==58 || i==68 || i==78 || i==88 || i==98){
					if(PlayerPrefs.GetInt("TaskCompleted"+i) ==0){
						// The extra +10 turns slot 8 into mission 11 and slot 98 into mission 20.
						int killInMission = PlayerPrefs.GetInt("Total Enemies Kill In Mission"+((i/10)+1+10));
						int killtotal  = PlayerPrefs.GetInt("Total Enemy In Mission "+((i/10)+1+10));
						if(killtotal!=0){
							percentage =killInMission*100/killtotal;
							percentage = Mathf.Clamp (percentage, -10, 100);
							PlayerPrefs.SetInt("Temp_percentage ="+i,percentage);
						}
					}
				}
				if(i==3  || i==13 || i==23 || i==33 || i==43 || i==53 || i==63 || i==73 || i==83 || i==93){
					if(PlayerPrefs.GetInt("TaskCompleted"+i) ==0){
					if(Target[i]!=0){
						percentage = TotalHead*100/Target[i];
					}else{
						percentage = 0;
					}
					PlayerPrefs.SetInt("Temp_percentage ="+i,percentage);
				}
				}
				if(i==4 || i==14 || i==24 || i==34 || i==44 || i==54 || i==64 || i==74 || i==84 || i==94){
					if(PlayerPrefs.GetInt("TaskCompleted"+i) ==0){
					if(Target[i]!=0){
						percentage = TotalKillBy_sniper*100/Target[i];
					}else{
						percentage = 0;
					}
					PlayerPrefs.SetInt("Temp_percentage ="+i,percentage);
				}
				}
				// The slot lists in this and the following branches must match the description
				// slots above, or a row would show one weapon's text with another weapon's
				// progress.
				if(i==5 || i==15 || i==25 || i==35 || i==45){
					if(PlayerPrefs.GetInt("TaskCompleted"+i) ==0){
					if(Target[i]!=0){
						percentage = TotalKillBy_Shotgun*100/Target[i];
					}else{
						percentage = 0;
					}
					PlayerPrefs.SetInt("Temp_percentage ="+i,percentage);
				}
				}
				if(i==55 || i==65 || i==75 || i==85 || i==95){
					if(PlayerPrefs.GetInt("TaskCompleted"+i) ==0){
					if(Target[i]!=0){
						percentage = TotalKillBy_M4*100/Target[i];
					}else{
						percentage = 0;
					}
					PlayerPrefs.SetInt("Temp_percentage ="+i,percentage);
				}
				}
				if(i==6 || i==16 || i==26 || i==36 || i==46){
					if(PlayerPrefs.GetInt("TaskCompleted"+i) ==0){
					if(Target[i]!=0){
						percentage = TotalKillBy_AK47*100/Target[i];
					}else{
						percentage = 0;
					}
					PlayerPrefs.SetInt("Temp_percentage ="+i,percentage);
				}
				}
				if(i==56 || i==66 || i==76 || i==86 || i==96){
					if(PlayerPrefs.GetInt("TaskCompleted"+i) ==0){
					if(Target[i]!=0){
						percentage = TotalKillBy_M1911*100/Target[i];
					}else{
						percentage = 0;
					}
					PlayerPrefs.SetInt("Temp_percentage ="+i,percentage);
				}
				}
				if(i==7 || i==17 || i==27 || i==37 || i==47){
					if(PlayerPrefs.GetInt("TaskCompleted"+i) ==0){
					if(Target[i]!=0){
						percentage = TotalKillBy_MP5*100/Target[i];
					}else{
						percentage = 0;
					}
					PlayerPrefs.SetInt("Temp_percentage ="+i,percentage);
				}
				}
				if(i==57 || i==67 || i==77 || i==87 || i==97){
					if(PlayerPrefs.GetInt("TaskCompleted"+i) ==0){
					if(Target[i]!=0){
						percentage = TotalKillBy_FNP*100/Target[i];
					}else{
						percentage = 0;
					}
					PlayerPrefs.SetInt("Temp_percentage ="+i,percentage);
				}
				}
				if(i==9 || i==19 || i==29 || i==39 || i==49 || i==59 || i==69 || i==79 || i==89 || i==99){
					if(PlayerPrefs.GetInt("TaskCompleted"+i) ==0){
					if(Target[i]!=0){
						percentage = TotalDistance_shot*100/Target[i];
					}else{
						percentage = 0;
					}
					PlayerPrefs.SetInt("Temp_percentage ="+i,percentage);
				}
				}
		}

		// remove all items from the List
		items.RemoveRange (0, items.Count);
		// Cleared together with items so that the rows and entries added below stay paired one to
		// one.
		quest.Clear ();
		totalquest = 0;
		// Recounted from zero: the total counts tasks not yet flagged as completed whose
		// percentage has reached 100.
		PlayerPref.TotalQuest = 0;
		// A child matches only when its name is "quest1 (n)" with n one more than the rows matched
		// so far. Rows must therefore appear in hierarchy order; if "quest1 (2)" sits before
		// "quest1 (1)", it is skipped and no later row can match.
		foreach (Transform Task in transform) {
			if(Task.name=="quest1 (" + (totalquest + 1) + ")"){
				// Row n gets task index n-1, so "quest1 (1)" shows task 0.
				if(PlayerPrefs.GetInt("TaskCompleted"+totalquest)==0){
					percentage = PlayerPrefs.GetInt("Temp_percentage ="+totalquest);
					if(percentage >= 100){
						PlayerPref.TotalQuest++;
					}
				}else{
					// A completed task reuses its saved percentage but does not add to TotalQuest.
					percentage=PlayerPrefs.GetInt("Temp_percentage ="+totalquest);
				}
				quest.Add(Task.gameObject);
				// More than 100 matched rows would run past QuestTask, and more rows than medal
				// entries would run past medal.
				items.Add (new QuestItem () {No = totalquest,Percentage = percentage,Task = QuestTask[totalquest],medal = medal[totalquest]});
				
				totalquest++;
				
			}
		}
		
		// LINQ ordering is stable, so tasks with equal percentages keep their row order.
		items = items.OrderByDescending (w => w.Percentage).ToList ();
		LogItems("Sorted");
		// The "00" format pads to two digits: 7 is shown as "07".
		TextTotalQuest.text = PlayerPref.TotalQuest.ToString("00");
	}

	/// <summary>
	/// Rebuilds the list without recomputing progress; completed tasks get -10, which sorts them
	/// last and makes LogItems show them as done. TotalQuest is shown again but not recounted.
	/// </summary>
	public void resetQuest(){
		items.RemoveRange (0, items.Count);
		quest.Clear ();
		totalquest = 0;
		int percentage;
		foreach (Transform Task in transform) {
			if (Task.name == "quest1 (" + (totalquest + 1) + ")") {
				if (PlayerPrefs.GetInt ("TaskCompleted" + totalquest) == 0) {
					percentage = PlayerPrefs.GetInt ("Temp_percentage ="+totalquest);
				} else {
					percentage = -10;
				}

				quest.Add(Task.gameObject);
				items.Add (new QuestItem () {No = totalquest,Percentage = percentage,Task = QuestTask[totalquest],medal = medal[totalquest]});

				totalquest++;

			}
		}
		items = items.OrderByDescending (w => w.Percentage).ToList ();
		LogItems("Sorted");
		TextTotalQuest.text = PlayerPref.TotalQuest.ToString("00");
	}
	
	/// <summary>
	/// Puts every row back to its default visibility, fills in its texts and sliders, and then
	/// switches it into one of three states based on the percentage. Every row needs children named
	/// slider_percentage, Txt_percent, Completed, GOOD, Text_medal, Claim and Task.
	/// </summary>
	void LogItems(string title) {
		
		for (int i = 0; i < items.Count; i++) {
			quest [i].gameObject.transform.Find("slider_percentage").gameObject.SetActive(true);
			quest [i].gameObject.transform.Find("Txt_percent").gameObject.SetActive(true);
			quest [i].gameObject.transform.Find("Completed").gameObject.SetActive(false);
			quest [i].gameObject.transform.Find("GOOD").gameObject.SetActive(false);
			quest [i].gameObject.transform.Find("Text_medal").gameObject.SetActive(true);
			quest [i].gameObject.transform.Find("Claim").gameObject.SetActive(false);
			quest[i].gameObject.transform.Find ("Txt_percent").GetComponent<Text>().text = items [i].Percentage+"%";
			quest[i].gameObject.transform.Find ("Text_medal").GetComponent<Text>().text = "+"+items [i].medal;

			//number
			GameObject claim = quest[i].gameObject.transform.Find("Claim").gameObject;
			// Sorting separates the row position from the task, so the Claim child's No slider
			// holds the task number and its Price slider holds the medal count.
			claim.transform.Find ("No").GetComponent<Slider>().value = items [i].No;
			//number
			claim.transform.Find ("Price").GetComponent<Slider>().value = items [i].medal;

			quest[i].gameObject.transform.Find ("slider_percentage").GetComponent<Slider>().value = items [i].Percentage;
			quest[i].gameObject.transform.Find ("Task").GetComponent<Text>().text = items [i].Task;

			// At 100 or above the row shows the claim button instead of progress; from 0 to 99 it
			// shows the bar and percent; below 0, such as the -10 that resetQuest gives completed
			// tasks, it shows the completed marks without the medal text.
			if(items[i].Percentage >= 100){

				quest [i].gameObject.transform.Find("slider_percentage").gameObject.SetActive(false);
				quest [i].gameObject.transform.Find("Txt_percent").gameObject.SetActive(false);
				quest [i].gameObject.transform.Find("Claim").gameObject.SetActive(true);	
			}else if(items[i].Percentage >= 0){
				quest [i].gameObject.transform.Find("Completed").gameObject.SetActive(false);
				quest [i].gameObject.transform.Find("slider_percentage").gameObject.SetActive(true);
				quest [i].gameObject.transform.Find("Txt_percent").gameObject.SetActive(true);
			}else{
				quest [i].gameObject.transform.Find("slider_percentage").gameObject.SetActive(false);
				quest [i].gameObject.transform.Find("Txt_percent").gameObject.SetActive(false);
				quest [i].gameObject.transform.Find("Completed").gameObject.SetActive(true);
				quest [i].gameObject.transform.Find("GOOD").gameObject.SetActive(true);
				quest [i].gameObject.transform.Find("Text_medal").gameObject.SetActive(false);
				
			}
		}
	}
}

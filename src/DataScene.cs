/*
 * Shows a scrollable tuning screen where the balance values for each zombie and each cannon can be
 * edited as text, saves those values, and copies them into GameConstants. Every number is kept as
 * a string in a UnityScript Array so that GUI.TextField can edit it in place. init gathers these
 * arrays into the row tables that OnGUI and saveData walk by index. On Awake the component opens
 * an RWFile under the persistent data path, lays any saved records and PlayerPrefs times over the
 * defaults, and then writes everything back. saveData writes 12 Zombie records and then 7 Bullet
 * records to one file, and loadData reads them in the same order, so the two must keep the same
 * counts and sequence.
 */
using UnityEngine;
using UnityScript.Lang;
using System.Collections;

[System.Serializable]
public class DataScene : MonoBehaviour {
public GUISkin skin;
/// <summary>
/// Column i of each of these six static zombie tables belongs to the zombie titled m_TitleName[i],
/// so every table needs twelve entries.
/// </summary>
static public Array zombieHP = new Array(new object[] {"10", "20", "30", "40", "50", "60", "70", "80", "90", "100", "110", "120"});  
static public Array zombieCatchRate = new Array(new object[] {"3", "2", "2", "2", "2", "2", "1", "1", "0.5", "0.5", "0.5", "0.5"});
static public Array zombiePurifyRate = new Array(new object[] {"50", "40", "30", "25", "20", "15", "10", "5", "3", "2", "1", "0"});
static public Array zombiePurifyRateAdd = new Array(new object[] {"3", "1", "1", "1", "1", "1", "1", "0.5", "0.04", "0.03", "0.02", "0.01"});
static public Array zombieScore = new Array(new object[] {"1", "2", "4", "7", "10", "20", "30", "40", "50", "70", "100", "300"});
static public Array zombieGold = new Array(new object[] {"1", "2", "4", "7", "10", "20", "30", "40", "50", "70", "100", "300"});
public Array m_LabelName = new Array(new object[] {"血量:","捕获概率:","净化概率:", "减血加概率:", "分值:", "金币:"}); 
/// <summary>
/// init fills this with the six zombie tables in the order of m_LabelName, so text row j of each
/// box edits m_FieldValue[j]; saveData uses the same order to choose the Zombie field.
/// </summary>
public Array m_FieldValue = new Array();   
public Array m_TitleName = new Array(new object[] {"幽灵", "南瓜", "独脚怪", "丧尸", "木乃伊", "跳跳僵尸", "吸血男爵", "狼人", "科学怪人", "雪男", "死神", "红恶鬼"});
public Array m_StoneName = new Array(new object[] {"能量石", "琉磺石:", "神圣石:", "冰晶石:", "英雄石:"});
/// <summary>
/// init fills this with m_Zombie1 to m_Zombie12, one five-value row per zombie, lined up with
/// m_StoneName.
/// </summary>
public Array m_ZombieStoneValue = new Array();
public Vector2 scrollViewVector = Vector2.zero;
public string m_MaxEnergyValue = "300";
public string m_CurrentEnergyValue = "0";
public Array m_LevelValue = new Array(new object[] {"400","500","600","700","800","900","1000","1200","1400","1700","2000","2300","2600","2900","3200"}); 
public Array m_LevelName = new Array(new object[] {"猎人:","传教士：","牧师：","驱魔人：","驱魔师：","猎灵士：", "猎灵大师：", "巫枪手：", "巫灵士：","巫魂长：", "圣徒：","大圣僧：","圣灵王：","圣灵判官：","圣灵之神：" });  
public string m_LevelBulletCount = "10"; 
public string m_CurrentLevel = "";
public string m_CurrentLevelValue = "0";

public string m_Props1_AddValue = "150";  
public string m_Props2_BulletCount = "10"; 
public string m_Props3_StopTime = "5";  
public string m_Props4_ExpandValue = "1.5"; 
public string m_Props4_KeepTime = "5";  
public Array m_TaskIndex = new Array(new object[] {"0", "1", "2"});
public Array m_TaskValue = new Array(new object[] {"", "", ""});
public Array m_Harm = new Array(new object[] {"1", "2", "3", "4", "5", "6", "7"});
public Array m_BulletBase = new Array(new object[] {"1.0", "1.1", "1.2", "1.3", "1.4", "1.5", "1.6"});
public Array m_CatchRange = new Array(new object[] {"120", "130", "140", "150", "160", "175", "190"});
public Array m_LevelBulletProbability = new Array(new object[] {"0", "0", "0", "0", "0", "0", "0"});
public Array m_Props2_BulletProbability = new Array(new object[] {"0", "0", "0", "0", "0", "0", "0"});
public Array m_BulletTile = new Array(new object[] {"炮台1", "炮台2", "炮台3", "炮台4", "炮台5", "炮台6", "炮台7"});
/// <summary>
/// init fills this with five cannon tables; OnGUI shows only as many rows as m_BulletLabel has
/// labels, while saveData and loadData cover all five.
/// </summary>
public Array m_BulletField = new Array();
public Array m_BulletLabel = new Array(new object[] {"每个炮的伤害:", "每个炮的范围:", "捕获基数"}); 
/// <summary>
/// These are the default stone production times; loadData replaces them with the PlayerPrefs values
/// when those keys exist.
/// </summary>
static public float produceTimeMax = 30;
static public float produceTimeMin = 20;

/// <summary>
/// Each row holds one value per m_StoneName entry for a zombie, but the Zombie record stores only
/// the first four.
/// </summary>
static public Array m_Zombie1 = new Array(new object[] {"50", "0", "0", "25", "25"});
static public Array m_Zombie2 = new Array(new object[] {"50", "0", "0", "25", "25"});
static public Array m_Zombie3 = new Array(new object[] {"50", "5", "0", "25", "20"});
static public Array m_Zombie4 = new Array(new object[] {"50", "5", "0", "25", "20"});
static public Array m_Zombie5 = new Array(new object[] {"50", "5", "0", "25", "20"});
static public Array m_Zombie6 = new Array(new object[] {"50", "10", "0", "20", "20"});
static public Array m_Zombie7 = new Array(new object[] {"45", "10", "0", "20", "25"});
static public Array m_Zombie8 = new Array(new object[] {"40", "10", "0", "20", "30"});
static public Array m_Zombie9 = new Array(new object[] {"35", "10", "0", "20", "35"});
static public Array m_Zombie10 = new Array(new object[] {"30", "10", "5", "15", "40"});
static public Array m_Zombie11 = new Array(new object[] {"25", "10", "5", "15", "45"});
static public Array m_Zombie12 = new Array(new object[] {"20", "15", "5", "10", "50"});
static public string m_BackChangeTime = "150";

/// <summary>
/// Awake creates this before loadData or saveData run; both read or write their records one after
/// another against filename.
/// </summary>
public RWFile file;
public string filename = "TestData.bin";  
public string testData;

/// <summary>
/// These are the text copies of produceTimeMax and produceTimeMin that the GUI edits and Save
/// parses.
/// </summary>
public string timeMax;
public string timeMin;

/// <summary>
/// The file handle must exist before loadData and saveData use it. init binds the tables before
/// loadData overwrites their contents, and saveData then writes a full set of 12 zombie and 7
/// cannon records, even on a first run.
/// </summary>
public void Awake () {
GameGlobal.loadData();
file = new RWFile(Application.persistentDataPath);
init();
loadData();
saveData();
}

/// <summary>
/// Stores references to the tables, so an edit made through m_FieldValue changes the static table
/// itself; OnGUI runs this every frame, which just binds the same arrays again.
/// </summary>
public void init () {
	    m_FieldValue[0] = zombieHP;
	    m_FieldValue[1] = zombieCatchRate;
		m_FieldValue[2] = zombiePurifyRate;
	    m_FieldValue[3] = zombiePurifyRateAdd;
	    m_FieldValue[4] = zombieScore;
	    m_FieldValue[5] = zombieGold;
		m_ZombieStoneValue[0] = m_Zombie1;
		m_ZombieStoneValue[1] = m_Zombie2;
		m_ZombieStoneValue[2] = m_Zombie3;
		m_ZombieStoneValue[3] = m_Zombie4;
		m_ZombieStoneValue[4] = m_Zombie5;
		m_ZombieStoneValue[5] = m_Zombie6;
		m_ZombieStoneValue[6] = m_Zombie7;
		m_ZombieStoneValue[7] = m_Zombie8;
		m_ZombieStoneValue[8] = m_Zombie9;
		m_ZombieStoneValue[9] = m_Zombie10;
		m_ZombieStoneValue[10] = m_Zombie11;
		m_ZombieStoneValue[11] = m_Zombie12;
		m_BulletField[0] = m_Harm;
		m_BulletField[1] = m_CatchRange;
		m_BulletField[2] = m_BulletBase;
	    m_BulletField[3] = m_LevelBulletProbability;
	    m_BulletField[4] = m_Props2_BulletProbability;
	

}


public void OnGUI () {
GUI.skin = skin;
	 scrollViewVector = GUI.BeginScrollView (new Rect (0, 0, Screen.width, Screen.height), scrollViewVector, new Rect (0, 0, 960, 1100)); 
	
	init();
	// Twelve 240 by 230 boxes are laid out in rows of four: index 9 goes in the third row at x =
	// (9-8)*240 = 240, y = 460.
	for(int i = 0; i < m_TitleName.Count; ++i)
		{
			if(i >= 8)
				GUI.BeginGroup (new Rect (0+(i-8)*240, 460, 240, 230)); 
			else if(i >= 4)
				GUI.BeginGroup (new Rect (0+(i-4)*240, 230, 240, 230)); 
			else
				GUI.BeginGroup (new Rect (0+i*240, 0, 240, 230));
			testData = (string)m_TitleName[i];
			GUI.Box (new Rect (0,0,240, 230), testData);
			for(int j = 0; j < m_LabelName.Count; ++j)
				{
					testData = (string)m_LabelName[j];
					GUI.Label (new Rect(10, 30*(j+1), 190, 30), testData);
					var field = m_FieldValue[j] as Array;
					testData = (string)field[i];
					// Writing the returned string back is what keeps an edit; saveData and Save
					// parse it later.
					field[i] = GUI.TextField (new Rect(160, 30*(j+1), 50, 30), testData); 
				}
			   GUI.EndGroup ();
		}
	
  	// Seven cannon boxes, four per row, start at y 690: index 5 lands at x = (5-4)*240 = 240, y =
  	// 820.
  	for(int i = 0; i < m_BulletTile.Count; ++i)
		{
			if(i >= 4)
				GUI.BeginGroup (new Rect (0+(i-4)*240, 820, 240, 130)); 
			else
				GUI.BeginGroup (new Rect (0+i*240, 690, 240, 130));
			testData = (string)m_BulletTile[i];
			GUI.Box (new Rect (0,0,240, 130), testData);
			// Only the first three cannon tables are shown for editing here; the two probability
			// tables are neither displayed nor editable.
			for(int j = 0; j < m_BulletLabel.Count; ++j)
				{
					testData = (string)m_BulletLabel[j];
					GUI.Label (new Rect(10, 30*(j+1), 190, 30), testData);
					var field = m_BulletField[j] as Array;
					testData = (string)field[i];
					field[i] = GUI.TextField (new Rect(160, 30*(j+1), 50, 30), testData); 
				}
			   GUI.EndGroup ();
		}
	
	
	// Saving before the scene load starts means values typed on this screen reach the file and
	// GameConstants first.
	if (GUI.Button (new Rect (400, 950, 100, 50), "启动界面")) {
			saveData();
			StartCoroutine(loadScreen(GameConstants.KScreenCover));
	}
	if (GUI.Button (new Rect (510, 950, 100, 50), "坟场")) {
			saveData();
			StartCoroutine(loadScreen(GameConstants.KScreenGraveyard));
	}
	GUI.Label (new Rect(10, 950, 190, 30), "产出石头的最大时间:");
	// Only the text changes here; it becomes produceTimeMax or produceTimeMin on the next Save.
	timeMax = GUI.TextField (new Rect(200, 950, 50, 30), timeMax); 
    GUI.Label (new Rect(10, 1000, 190, 30), "产出石头的最小时间:");
	timeMin = GUI.TextField (new Rect(200, 1000, 50, 30), timeMin); 
		 

	 GUI.EndScrollView (); 
	
}

/// <summary>
/// Starts an asynchronous load of the given scene index and yields until it completes.
/// </summary>
public IEnumerator loadScreen(int scr) {
	var async = Application.LoadLevelAsync (scr);
	yield return async;
} 

public void saveData() {
	
	// Fresh records are built on every save, so nothing left over from an earlier save or load is
	// written out.
	var arrZombie = new Array();
	for(var p = 0; p < 12; ++p)
		{
			arrZombie[p] = new Zombie();
		}
	var arrBullet = new Array();
	for(var p = 0; p < 7; ++p)
		{
			arrBullet[p] = new Bullet();
		}

	for(int i = 0; i < m_FieldValue.Count; ++i)
		{
			// Row i picks the Zombie field and column j picks the record: zombieHP[2] ends up as
			// arrZombie[2].m_Blood.
			var field = m_FieldValue[i] as Array;
			for(var j = 0; j < field.Count; ++j)
				{
					var valData = field[j] as string;
					var d = arrZombie[j] as Zombie;
					switch(i)
					{
						case  0 :  d.m_Blood = UnityBuiltins.parseInt(valData);  break;
						case  1 : d.m_Catch = UnityBuiltins.parseFloat(valData);  break;
						case  2 :  d.m_Killed = UnityBuiltins.parseFloat(valData);  break;
						case  3 :  d.m_AddKilled = UnityBuiltins.parseFloat(valData);  break;
						// zombieScore goes into m_Coins and zombieGold into m_ScoreLevel; loadData
						// reverses exactly this pairing, so changing one side alone would swap the
						// two columns after a reload.
						case  4 :  d.m_Coins = UnityBuiltins.parseInt(valData);  break;
						case  5 :  d.m_ScoreLevel = UnityBuiltins.parseInt(valData);  break;
						case  6 :  d.m_ScoreEnergy = UnityBuiltins.parseInt(valData);  break;
						case  7 :  d.m_MaxJobTime = (int)UnityBuiltins.parseFloat(valData);  break;
						case  8 :  d.m_Speed = UnityBuiltins.parseInt(valData);  break;
						case  9 :  d.m_ExploitTime = UnityBuiltins.parseInt(valData);  break;
						case  10 :  d.m_ExploitNum = UnityBuiltins.parseInt(valData);  break;
					}
				}
			
		}
		for(var g = 0; g < 12; ++g)
		{
			var d = arrZombie[g] as Zombie;
			var field = m_ZombieStoneValue[g] as Array;
			string data = null;
			// The loop covers all five stone names, but only k from 0 to 3 has a target, so the
			// fifth value of each m_ZombieN row is not written to the record.
			for(var k = 0; k < m_StoneName.Count; ++k)
				{
					data = field[k] as string;
					switch(k)
					{
						case  0 : 	d.m_Stone1 = UnityBuiltins.parseFloat(data);  break;
						case  1 : 	d.m_Stone2 = UnityBuiltins.parseFloat(data);  break;
						case  2 :   d.m_Stone3 = UnityBuiltins.parseFloat(data);  break;
						case  3 :   d.m_Stone4 = UnityBuiltins.parseFloat(data);  break;
					}
				}
		}
	

	// Cannons follow the same pattern: row i picks the Bullet field and column j the cannon, so
	// m_CatchRange[3] becomes arrBullet[3].m_CatchRange.
	for(int i = 0; i < m_BulletField.Count; ++i)
	{
			var field = m_BulletField[i] as Array;
			for(var j = 0; j < field.Count; ++j)
				{
					var valData = field[j] as string;
					var b = arrBullet[j] as Bullet;
					switch(i)
					{
						case  0 : b.m_Harm = UnityBuiltins.parseInt(valData);  break;
						case  1 : b.m_CatchRange = UnityBuiltins.parseInt(valData);  break;
						case  2 : b.m_BulletBase = UnityBuiltins.parseFloat(valData);  break;
						case  3 : b.m_LevelBulletProbability = UnityBuiltins.parseFloat(valData);  break;
						case  4 : b.m_Props2_BulletProbability = UnityBuiltins.parseFloat(valData);  break;
					}
				}
		}
		

		

	
		// All zombies are written before all cannons, because loadData reads 12 Zombie records and
		// then 7 Bullet records from the same file in that order.
		for(var m = 0; m < arrZombie.Count; ++m)
		 {
		  file.Save(arrZombie[m], filename); 	 // 存储
		 }
		for(var n = 0; n < arrBullet.Count; ++n)
		 {
		  file.Save(arrBullet[n], filename); 	 // 存储
		 }	
		// closeSave finishes the write pass, and Save then refreshes the runtime constants from
		// the same string tables.
		file.closeSave();  
		Save();
}

/// <summary>
/// Parses each table into the GameConstants array at the same index; this runs after every load and
/// save, so GameConstants matches what the screen shows.
/// </summary>
public void Save() {
	var i = 0;
	 string val = null;
	 for( i = 0; i < zombieHP.length; ++i)
		{
			val = zombieHP[i] as string;
			GameConstants.ZombieHP[i] = UnityBuiltins.parseFloat(val);
		}
	 for( i = 0; i < zombieCatchRate.length; ++i)
		{
			val = zombieCatchRate[i] as string;
			// Catch rate and both purify tables are entered as percentages and divided by 100, so
			// the default catch rate "3" becomes 0.03 and purify rate "50" becomes 0.5.
			GameConstants.CatchRate[i] = UnityBuiltins.parseFloat(val)/100;
		}
	 for( i = 0; i < zombiePurifyRate.length; ++i)
		{
		   val = zombiePurifyRate[i] as string;
		   GameConstants.PurifyRate[i] = UnityBuiltins.parseFloat(val)/100;
		 }
	 for( i = 0; i < zombiePurifyRateAdd.length; ++i)
		{
			val = zombiePurifyRateAdd[i] as string;
		  GameConstants.PurifyRateAdd[i] = UnityBuiltins.parseFloat(val)/100;
		 }
	 for( i = 0; i < zombieScore.length; ++i)
		{
			val = zombieScore[i] as string;
		GameConstants.HitScore[i] = UnityBuiltins.parseInt(val);
		}
	for( i = 0; i < zombieGold.length; ++i)
		{
		  val = zombieGold[i] as string;
		  GameConstants.ZombieCoins[i] = UnityBuiltins.parseInt(val);
		}
	for( i = 0; i < m_Harm.length; ++i)
		{
		  val = m_Harm[i] as string;
		  GameConstants.HitHP[i] = UnityBuiltins.parseFloat(val);
		}
	for( i = 0; i < m_CatchRange.length; ++i)
		{
		  val = m_CatchRange[i] as string;
		  GameConstants.HitRange[i] = UnityBuiltins.parseInt(val);
		}
	for( i = 0; i < m_BulletBase.length; ++i)
		{
		  val = m_BulletBase[i] as string;
		  GameConstants.CatchRateMuti[i] = UnityBuiltins.parseFloat(val);
		}
	// timeMax and timeMin must already hold text, which loadData sets first and the GUI keeps up
	// to date; the parsed numbers go into PlayerPrefs so loadData can restore them on the next
	// run.
	produceTimeMax = UnityBuiltins.parseFloat(timeMax);
	produceTimeMin = UnityBuiltins.parseFloat(timeMin);
	PlayerPrefs.SetFloat("timeMax",produceTimeMax);
		PlayerPrefs.SetFloat("timeMin",produceTimeMin);
	GameConstants.ProduceMaxTime = produceTimeMax;
	GameConstants.ProduceMinTime = produceTimeMin;
	}
	
/// <summary>
/// Restores the times from PlayerPrefs first, then lays the file records over the string tables in
/// the order saveData wrote them.
/// </summary>
public void loadData() {
	
	if(PlayerPrefs.HasKey("timeMax"))
	{
		produceTimeMax = PlayerPrefs.GetFloat("timeMax");
	}
	
	if(PlayerPrefs.HasKey("timeMin"))
	{
		produceTimeMin = PlayerPrefs.GetFloat("timeMin");
	}
	// Turns the times back into text for the GUI, so 30 becomes "30"; this happens before the file
	// read, so an early return below still leaves both fields set.
	timeMax = produceTimeMax + "";
    timeMin = produceTimeMin + "";
	
	for(var i = 0; i < 12; ++i)
		{
			var d = file.Load(new Zombie(), filename) as Zombie;
			// A null record stops loading entirely: the remaining zombies keep their current
			// strings, no Bullet record is read, and neither closeLoad nor Save runs here, though
			// Awake's following saveData still writes and applies the tables.
			if(d == null)return;
			zombieHP[i] = d.m_Blood + "";
			zombieCatchRate[i] = d.m_Catch + "";
			zombiePurifyRate[i] = d.m_Killed + "";
			zombiePurifyRateAdd[i] = d.m_AddKilled + "";
			// m_Coins fills zombieScore and m_ScoreLevel fills zombieGold, the same pairing
			// saveData uses.
			zombieScore[i] = d.m_Coins + "";
			zombieGold[i] = d.m_ScoreLevel + "";
			
			var field = m_ZombieStoneValue[i] as Array;
			// Only the first four of the five stone entries are restored; the fifth keeps the
			// string it already had.
			for(var j = 0; j < field.Count; ++j)
				{
					switch(j)
					{
						case  0 : field[j] = d.m_Stone1 + "";  break;
						case  1 : field[j] = d.m_Stone2 + "";  break;
						case  2 : field[j] = d.m_Stone3 + "";  break;
						case  3 : field[j] = d.m_Stone4 + "";  break;
					}
				}
			
		}
		
		
		// Cannon records are read after the twelve zombie records, matching the order saveData
		// writes them.
		for(var k = 0; k < 7; ++k)
		{
			var s = file.Load(new Bullet(), filename) as Bullet;
			m_Harm[k] = s.m_Harm + "";
			m_BulletBase[k] = s.m_BulletBase + "";
			m_CatchRange[k] = s.m_CatchRange + "";
			m_LevelBulletProbability[k] = s.m_LevelBulletProbability + "";
			m_Props2_BulletProbability[k] = s.m_Props2_BulletProbability + "";
	
		}	
		// Closing the load pass and calling Save copies the loaded tables into GameConstants.
		file.closeLoad ();  
		Save();
		
}
}


/// <summary>
/// Serializable record for one zombie type, written and read through RWFile; saveData and loadData
/// move the tuning table columns into and out of it.
/// </summary>
[System.Serializable]
public class Zombie{
	public int m_Blood;// 血量
	public float m_Catch; // 成功捕获率
	public float m_Killed;	// 净化几率
	public float m_AddKilled; //减血加概率
	public int m_Coins;  // 捕获分值
	public int m_ScoreLevel; //捕获的金币数
	public int m_ScoreEnergy; // 石头换能量
	public int m_MaxJobTime; //被捕获等待脱功时间
	public int m_Speed; //移动速度
	public int m_ExploitTime; // 召唤时间
	public int m_ExploitNum; // 召唤怪物个数
	
	public float m_Stone1; // 出现几率
	public float m_Stone2;
	public float m_Stone3;
	public float m_Stone4;
}
/// <summary>
/// Serializable record for one cannon, holding the five cannon table values in the order saveData
/// and loadData map them.
/// </summary>
[System.Serializable]
public class Bullet{
	public int m_Harm;	// 伤害
	public float m_BulletBase; // 研究捕获系数
	public int m_CatchRange; // 范围大小
	public float m_LevelBulletProbability; // (等级)回退子弹概率
	public float m_Props2_BulletProbability; // (道具2)回退子弹概率
}

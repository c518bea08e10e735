/*
 * Runs the mine: one shared MineScene holds the zombie records, which are loaded from and saved to
 * an XML file under the persistent data path, and static counters track which of 20 fixed mine
 * slots are taken. LoadMineZombies must run first, because it sets the scene, rebuilds slot use
 * from the records outside the cage and fills the stone table that getRandomStone reads. A caught
 * zombie enters the cage through AddMineZombie, moves to a random slot with PlaceZombieInMine, and
 * goes back with PutZombieIntoCage or leaves through RemoveZombieFromMine. mineUpdate advances
 * work time and rolls a stone when a shift ends, and ZombieGetStone adds that stone to the
 * statistics.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;
using Array = UnityScript.Lang.Array;
using Random = UnityEngine.Random;

public class MineManager : MonoBehaviour
{
	//Mine
	public static MineScene g_mineScene;
	/// <summary>
	/// Indexed by zombie type 0-11; initData sets each entry to that type's row of five stone
	/// percentages.
	/// </summary>
	public static Array m_stones;
	//DataInit
	public static bool m_isDataInit=false;
	
	public static int MINE_MAX_RANK = 4;
	
	/// <summary>
	/// The index in this list is the slot number used by zombieLocs, remainPos and positionType:
	/// 0-4 are big slots, 5-9 middle and 10-19 small.
	/// </summary>
	public static Array zombieFixLocs = new Array(new object[]{
			new Vector3(-7.2f,5.2f,-1.7f),
			new Vector3(-4.2f,4.3f,-1.8f),
			new Vector3(-0.34f,5f,-1.9f),
			new Vector3(3.3f,4.2f,-1.85f),
			new Vector3(7.7f,5.04f,-1.95f),
			
			new Vector3(-7.9f,2.3f,-1.7f),
			new Vector3(-4.9f,2.4f,-1.8f),
			new Vector3(-1.11f,2.06f,-1.9f),
			new Vector3(2.4f,1.8f,-1.85f),
			new Vector3(7.3f,2.01f,-1.95f),
			
			new Vector3(-10.4f,0.3f,-1.7f),
			new Vector3(-6.9f,0.7f,-1.8f),
			new Vector3(-5.18f,-0.89f,-1.9f),
			new Vector3(-3.0f,0.34f,-1.85f),
			new Vector3(4.7f,0.18f,-1.95f),
			
			new Vector3(-11.3f,-3f,-1.95f),
			new Vector3(-8.3f,-2.4f,-1.95f),
			new Vector3(0.8f,-2.9f,-1.95f),
			new Vector3(3.4f,-2.5f,-1.95f),
			new Vector3(6.5f,-2.7f,-1.95f)
		});
	public static int zombiePositionsCount=20;
	/// <summary>
	/// Free slots overall; allocating a slot lowers it and freeing one raises it.
	/// </summary>
	public static int zombieRemain = zombiePositionsCount;
	/// <summary>
	/// Free slots per size add up to the 20 slots; the random allocator draws against these counts,
	/// so each must match the real number of free slots in its range.
	/// </summary>
	public static int zombieRemainBig = 5;
	public static int zombieRemainMiddle = 5;
	public static int zombieRemainSmall = 10;
	public static MineZombieLoc[] zombieLocs = new MineZombieLoc[zombiePositionsCount];
	
	public static int ZOMBIE_TYPE_COUNT = 12;
	public static int STONE_TYPE_COUNT = 5;
	/// <summary>
	/// Read by getWakeUpRate with a zombie type 0-11.
	/// </summary>
	public static int[] m_wakeUpRate = new int[]{
		80,75,70,65,60,55,50,45,40,35,30,25       
	};
	public static Array m_wakeUpPower = new Array(new object[]{
		1,2,3,4,5,6,7,8,9,10,11,12       
	});
	/// <summary>
	/// Stone chances in percent for stones 0 to 4; every row sums to 100, and getRandomStone parses
	/// the strings and adds them up on each roll.
	/// </summary>
	public static Array m_Zombie1=new Array(new object[]{
			"50","25","25","0","0"
		});
	public static Array m_Zombie2=new Array(new object[]{
			"50","25","25","0","0"
		});
	public static Array m_Zombie3=new Array(new object[]{
			"50","20","25","5","0"
		});
	public static Array m_Zombie4=new Array(new object[]{
			"50","20","25","5","0"
		});
	public static Array m_Zombie5=new Array(new object[]{
			"50","20","25","5","0"
		});
	public static Array m_Zombie6=new Array(new object[]{
			"50","20","20","10","0"
		});
	public static Array m_Zombie7=new Array(new object[]{
			"45","25","20","10","0"
		});
	public static Array m_Zombie8=new Array(new object[]{
			"40","30","20","10","0"
		});
	public static Array m_Zombie9=new Array(new object[]{
			"35","35","20","10","0"
		});
	public static Array m_Zombie10=new Array(new object[]{
			"30","40","15","10","5"
		});
	public static Array m_Zombie11=new Array(new object[]{
			"25","45","15","10","5"
		});
	public static Array m_Zombie12=new Array(new object[]{
			"20","50","10","15","5"			
		});
	
	public static String MineZombiesFileName="MineZombies.xml";	
	
	/// <summary>
	/// Resets every slot to free, then each record outside the cage marks its positionType slot
	/// taken and lowers the counters; the counters are only lowered here, so they must still hold
	/// their starting values.
	/// </summary>
	public static void InitZombieLocs(){
		int i=0;
		for(i=0;i<zombiePositionsCount;i++)
		{
			zombieLocs[i] = new MineZombieLoc();
			zombieLocs[i].position = (Vector3)zombieFixLocs[i];
			zombieLocs[i].isUse = false;
		}

		if(g_mineScene!=null)
		{
			for(i=0;i<g_mineScene.zombieCount;i++)
			{
				if(g_mineScene.records[i].isInCage == 0)
				{
					zombieLocs[g_mineScene.records[i].positionType].isUse = true;
					zombieRemain--;
					remainPos(g_mineScene.records[i].positionType,true);
				}
			}
		}

	}
	
	/// <summary>
	/// num is a slot: 10-19 are small, 5-9 middle, 0-4 big; isPlus true takes a slot of that size,
	/// false gives one back. Other numbers change nothing.
	/// </summary>
	public static void remainPos(int num ,bool isPlus)
	{
		// freeMineZombieLocByNum and allocMineZombieLocByNum change only zombieRemain, so callers
		// pair them with this to keep the per-size counts in step.
		if(isPlus)
		{
			if(num>=10&&num<=19)
			{
				zombieRemainSmall--;
			}else if(num>=5&&num<=9)
			{
				zombieRemainMiddle--;
			}else if(num>=0&&num<=4)
			{
				zombieRemainBig--;	
			}
		}else{
			if(num>=10&&num<=19)
			{
				zombieRemainSmall++;
			}else if(num>=5&&num<=9)
			{
				zombieRemainMiddle++;
			}else if(num>=0&&num<=4)
			{
				zombieRemainBig++;	
			}	
		}
	}
	
	/// <summary>
	/// The isInCage test matters because AddMineZombie also gives caged zombies the mining status.
	/// </summary>
	public static bool isMining()
	{
		if(g_mineScene==null) return false;
		
		int i=0;
		for(i=0;i<g_mineScene.zombieCount;i++)
		{
			MineZombie zombie = g_mineScene.records[i];
			if(zombie.isInCage==0&&zombie.zombieStatus==(int)ZombieActionStatus.zombie_action_mining)
			{
				return true;
			}
		}
		return false;
	}
   
	public static void initMine(){
		LoadMineZombies();
	}
	   
	/// <summary>
	/// For each mining zombie outside the cage, totalWorkTime grows by deltaTime/60 (0.5 for a
	/// deltaTime of 30), while workTime grows by whole clock minutes.
	/// </summary>
	public static void mineUpdate(float deltaTime)
	{
		int i=0;
		MineZombie zombie = null;
		if(g_mineScene!=null)
		{
			for(i=0;i<g_mineScene.zombieCount;i++)
			{
				zombie = g_mineScene.records[i];
				if(zombie.isInCage!=1&&zombie.zombieStatus==(int)ZombieActionStatus.zombie_action_mining)
				{
					zombie.totalWorkTime+=deltaTime/60;
					// lastTime is reset on every call, so workTime gains 1 only on a call that
					// crosses a minute boundary, e.g. 10:14:59 then 10:15:00; seconds are never
					// carried over.
					zombie.workTime+=deltaMins(zombie.lastTime,DateTime.Now);
					zombie.lastTime = System.DateTime.Now;
					// Reaching produceTime ends the shift: a stone is rolled and the lamp switches
					// to the mine status.
					if(zombie.workTime>=zombie.produceTime)
					{
						ZombieGotoSleep(zombie);
						GameConstants.gLampStatus = GameConstants.LAMP_STATUS_MINE;
					}
				
				}
			}
		}
	}
	
	/// <summary>
	/// lastTime is set to now so that time before the new shift is not counted.
	/// </summary>
	public static void  ZombieGotoWork(MineZombie zombie)
	{
		zombie.zombieStatus = (int)ZombieActionStatus.zombie_action_mining;
		zombie.produceTime = (int)getProduceTime();
		zombie.workTime=0;
		zombie.lastTime = System.DateTime.Now;
	}
	
	/// <summary>
	/// Leaving the mining status stops mineUpdate from advancing this zombie until ZombieGotoWork
	/// is called; lastTime is not touched.
	/// </summary>
	public static void  ZombieGotoSleep(MineZombie zombie)
	{
		zombie.isProduce = 1;
		zombie.Product = getRandomStone(zombie.zombieType);
		zombie.zombieStatus = (int)ZombieActionStatus.zombie_goldbrick;
		zombie.workTime = 0;
	}
	
	/// <summary>
	/// The tool count at the stone's index rises by one, and stone 0 also adds the type's power
	/// value; Product must hold the index set by ZombieGotoSleep, and it is cleared to -1
	/// afterwards.
	/// </summary>
	public static void  ZombieGetStone(MineZombie zombie)
	{
		GameGlobal.g_statistics.m_ToolCount[zombie.Product]=System.Convert.ToInt32(GameGlobal.g_statistics.m_ToolCount[zombie.Product])+1;
		if(zombie.Product==0)
		{
			GameGlobal.g_statistics.m_PowerValue+= GameConstants.PowerStoneValue[zombie.zombieType];
		}
		zombie.isProduce = 0;
		zombie.Product = -1;
	}
	
	
	/// <summary>
	/// Returns the slot position boxed as a Vector3, or null when the number is outside 0-19 or the
	/// slot is taken.
	/// </summary>
	public static object allocMineZombieLocByNum(int num)
	{
		if(num<0||num>=zombiePositionsCount||zombieLocs[num].isUse==true)
		{
			return null;
		}
		zombieLocs[num].isUse = true;
		zombieRemain--;
		return zombieLocs[num].position;
	}
	
	/// <summary>
	/// Numbers outside 0-19 are ignored; isUse is not checked, so every call raises zombieRemain.
	/// </summary>
	public static void freeMineZombieLocByNum(int num)
	{
		if(num<0||num>=zombiePositionsCount) return;
		zombieRemain++;
		zombieLocs[num].isUse = false;
	}
		
	/// <summary>
	/// Order of sizes by type: 0-3 try small, middle, big; 4-7 middle, big, small; 8-11 big,
	/// middle, small. Within a range it draws a number below the free count and walks the free
	/// slots to that position, e.g. small free at 12, 15 and 18 with a draw of 1 gives 15.
	/// </summary>
	public static int  allocMineZombieLocByRandom(int num)
	{
		int i=0;
		int j=0;
		int rdm=0;
		if(num>=0&&num<=3)
		{	
			rdm=Random.Range(0,zombieRemainSmall);
			j=0;
			//小僵尸
			for(i=10;i<20;i++)
			{	
				if(zombieLocs[i].isUse==false)
				{
					if(j==rdm)
					{
						zombieLocs[i].isUse = true;
						zombieRemain--;
						zombieRemainSmall--;
						return i;
					}else{
						j++;
					}
					
				}
			}
			
			//普通z僵尸
			rdm=Random.Range(0,zombieRemainMiddle);
			j=0;
			for(i=5;i<10;i++)
			{	
				if(zombieLocs[i].isUse==false)
				{
					if(j==rdm)
					{
						zombieLocs[i].isUse = true;
						zombieRemain--;
						zombieRemainMiddle--;
						return i;
					}else{
						j++;
					}
					
				}
			}
			
			//大僵尸
			rdm=Random.Range(0,zombieRemainBig);
			j=0;
			for(i=0;i<5;i++)
			{	
				if(zombieLocs[i].isUse==false)
				{
					if(j==rdm)
					{
						zombieLocs[i].isUse = true;
						zombieRemain--;
						zombieRemainBig--;
						return i;
					}else{
						j++;
					}
					
				}
			}
			// Reached when no range yields a slot, and likewise for types outside 0-11: 0 is
			// returned without marking slot 0 taken.
			return 0;
		}else if(num>=4&&num<=7)
		{
				//普通僵尸
			rdm=Random.Range(0,zombieRemainMiddle);
			j=0;
			for(i=5;i<10;i++)
			{	
				if(zombieLocs[i].isUse==false)
				{
					if(j==rdm)
					{
						zombieLocs[i].isUse = true;
						zombieRemain--;
						zombieRemainMiddle--;
						return i;
					}else{
						j++;
					}
					
				}
			}
			
			//大僵尸
			rdm=Random.Range(0,zombieRemainBig);
			j=0;
			for(i=0;i<5;i++)
			{	
				if(zombieLocs[i].isUse==false)
				{
					if(j==rdm)
					{
						zombieLocs[i].isUse = true;
						zombieRemain--;
						zombieRemainBig--;
						return i;
					}else{
						j++;
					}
					
				}
			}
			
			//小僵尸
			rdm=Random.Range(0,zombieRemainSmall);
			j=0;
			for(i=10;i<20;i++)
			{	
				if(zombieLocs[i].isUse==false)
				{
					if(j==rdm)
					{
						zombieLocs[i].isUse = true;
						zombieRemain--;
						zombieRemainSmall--;
						return i;
					}else{
						j++;
					}
					
				}
			}
			return 0;
			
		}else if(num>=8&&num<=11)
		{
				//大僵尸
			rdm=Random.Range(0,zombieRemainBig);
			j=0;
			for(i=0;i<5;i++)
			{	
				if(zombieLocs[i].isUse==false)
				{
					if(j==rdm)
					{
						zombieLocs[i].isUse = true;
						zombieRemain--;
						zombieRemainBig--;
						return i;
					}else{
						j++;
					}
					
				}
			}
			
			//普通僵尸
			rdm=Random.Range(0,zombieRemainMiddle);
			j=0;
			for(i=5;i<10;i++)
			{	
				if(zombieLocs[i].isUse==false)
				{
					if(j==rdm)
					{
						zombieLocs[i].isUse = true;
						zombieRemain--;
						zombieRemainMiddle--;
						return i;
					}else{
						j++;
					}
					
				}
			}
			
			rdm=Random.Range(0,zombieRemainSmall);
			j=0;
			for(i=10;i<20;i++)
			{	
				if(zombieLocs[i].isUse==false)
				{
					if(j==rdm)
					{
						zombieLocs[i].isUse = true;
						zombieRemain--;
						zombieRemainSmall--;
						return i;
					}else{
						j++;
					}
					
				}
			}
			return 0;
			
		}else
		{
			return 0;
		}
	}	
	
	
	
	/// <summary>
	/// The new record is appended with num equal to its index; false is returned when the total
	/// already reaches zombieMax or the cage is full.
	/// </summary>
	public static bool AddMineZombie(int type)
	{
		if(g_mineScene==null)
		{
			LoadMineZombies();
		}
		

		if(g_mineScene.zombieMax<=g_mineScene.zombieCount)
		{
			return false;
		}

		
		// The catch count is raised before the cage check, so it also rises when the cage-full
		// branch returns false.
		int tempCount = System.Convert.ToInt32(GameGlobal.g_statistics.m_CatchCount[type]);
		tempCount++;
		GameGlobal.g_statistics.m_CatchCount[type] = tempCount;
		
		MineZombie record = new MineZombie();
		if(isCageFull())
		{
			return false;
		}
		record.isInCage = 1;
		
		record.zombieType = type;
		record.isProduce = 0;  //is it producted
		record.num = g_mineScene.zombieCount;
		record.zombieStatus = (int)ZombieActionStatus.zombie_action_mining;
		g_mineScene.records[g_mineScene.zombieCount] = record;
		
		g_mineScene.zombieCageCount++;
		g_mineScene.zombieCount++;
		GameConstants.gLampStatus = GameConstants.LAMP_STATUS_CATCH;
		// Called again only to refresh GameConstants.isCageFull after the count grows.
		isCageFull();
		
		return true;
	}
	
	/// <summary>
	/// Stores the result in GameConstants.isCageFull as 1 or 0, so callers also call it just to
	/// refresh that flag.
	/// </summary>
	public static bool isCageFull()
	{
		if(g_mineScene.zombieCageMax<=g_mineScene.zombieCageCount)
		{
			GameConstants.isCageFull = 1;	
			return true;
		}
		
		GameConstants.isCageFull = 0;
		return false;
	}
	
  	/// <summary>
  	/// Moves one zombie from the mine count to the cage count and returns its slot to both the
  	/// overall and the per-size counters.
  	/// </summary>
  	public static bool PutZombieIntoCage(MineZombie zombie)
	{

		if(isCageFull())
		{
			return false;
		}

		zombie.isInCage = 1;
		g_mineScene.zombieCageCount++;
		g_mineScene.zombieMineCount--;
		
		freeMineZombieLocByNum(zombie.positionType);
		remainPos(zombie.positionType,false);
		
		isCageFull();
		
		return true;
		
	}
	
	public static bool isMineFull()
	{
		if(g_mineScene.zombieMineCount<g_mineScene.zombieMineMax)
		{
			return false;	
		}
		return true;
	}
	
  	/// <summary>
  	/// Does not check the mine limit itself and always returns true.
  	/// </summary>
  	public static bool PlaceZombieInMine(MineZombie zombie)
	{
		zombie.isInCage = 0;
		
		//alloc random position
		zombie.positionType = allocMineZombieLocByRandom(zombie.zombieType);
		// A lastTime still at DateTime.MinValue means the zombie was never placed, so it is set up
		// only then; a zombie coming back from the cage keeps its progress.
		if(zombie.lastTime==DateTime.MinValue)
		{
			zombie.isFlip = Random.Range(0,2);
			zombie.lastTime = System.DateTime.Now;
			zombie.isProduce=0;
			zombie.produceTime = (int)getProduceTime();
			zombie.workTime = 0;
			zombie.totalWorkTime = 0;
		}
		g_mineScene.zombieCageCount--;
		g_mineScene.zombieMineCount++;
		GameGlobal.g_statistics.m_MinerCount++;
		isCageFull();
		return true;
	}
	
	/// <summary>
	/// Later records move down one place and are renumbered, so zombie.num must equal its index; a
	/// mine zombie also updates the counter on /mine and frees its slot.
	/// </summary>
	public static void RemoveZombieFromMine(MineZombie zombie)
	{
		
		if(zombie.num<g_mineScene.zombieCount-1)
		{
			for(int i=zombie.num+1;i<g_mineScene.zombieCount;i++)
			{
				g_mineScene.records[i-1] = g_mineScene.records[i];
				g_mineScene.records[i-1].num = i-1;	
			}
		}
		g_mineScene.zombieCount--;
		if(zombie.isInCage==0)
		{				
			g_mineScene.zombieMineCount--;
			GameObject mineObject = null;
			mineObject = GameObject.Find("/mine");
			mine mine = mineObject.GetComponent(typeof(mine)) as mine;
			mine.setMineZombieCount(g_mineScene.zombieMineCount,g_mineScene.zombieMineMax);
			freeMineZombieLocByNum(zombie.positionType);
			remainPos(zombie.positionType,false);
		}else{
			g_mineScene.zombieCageCount--;
			
		}
	}
//------------MineStone-------

	public static void  initData()
	{
		// Later calls return here, so the table is built only once.
		if(m_isDataInit) return ;
		
		m_stones = new Array(ZOMBIE_TYPE_COUNT);
		int i=0;
		
		m_stones[0] = m_Zombie1;
		m_stones[1] = m_Zombie2;
		m_stones[2] = m_Zombie3;
		m_stones[3] = m_Zombie4;
		m_stones[4] = m_Zombie5;
		m_stones[5] = m_Zombie6;
		m_stones[6] = m_Zombie7;
		m_stones[7] = m_Zombie8;
		m_stones[8] = m_Zombie9;
		m_stones[9] = m_Zombie10;
		m_stones[10] = m_Zombie11;
		m_stones[11] = m_Zombie12;
		
		m_isDataInit=true;
	}


	/// <summary>
	/// Draws 0-99 and adds percentages in stone order until the sum passes the draw: with row
	/// 50,25,25,0,0, a draw of 0-49 gives stone 0, 50-74 stone 1 and 75-99 stone 2. If the sum
	/// never passes the draw, the last stone is returned.
	/// </summary>
	public static int  getRandomStone(int zombieType)
	{
		int i=0;
		int rdm = Random.Range(0,100);
		int percent=0;
		for(i=0;i<STONE_TYPE_COUNT;i++)
		{
			Array arraystones = m_stones[zombieType] as Array;
			string str = arraystones[i] as String;
			percent+=UnityScript.Lang.UnityBuiltins.parseInt(str);
			
			if(rdm<percent)
			{
				return i;	
			}
			
			
			if((i+1)==STONE_TYPE_COUNT)
			{
				return i;
			}

		}
		
		return 0;
	}
	
	public static float  getWorkTime(int zombieType)
	{
		string str= "10";
		return UnityScript.Lang.UnityBuiltins.parseFloat(str);
	}
		
	public static float  getPruducePowerValue(int zombieType)
	{
		string str= "10";
		return UnityScript.Lang.UnityBuiltins.parseFloat(str);
	}
	
	public static object  getWakeUpPowerValue(int zombieType)
	{
		return m_wakeUpPower[zombieType];
	}
	
	public static int  getWakeUpRate(int zombieType)
	{
		return m_wakeUpRate[zombieType];
	}
	

	/// <summary>
	/// Callers cast the result to int.
	/// </summary>
	public static float getProduceTime()
	{
		return Random.Range(GameConstants.ProduceMinTime,GameConstants.ProduceMaxTime);
	}

	public static void  mineZombieUpdate()
	{
	}
	
	/// <summary>
	/// Returns the longest remaining work, produceTime minus workTime, among mining zombies in the
	/// mine (remainders 3 and 7 give 7); negative remainders never replace the starting 0.
	/// </summary>
	public static float   GetAllSleepTime()
	{
		if(g_mineScene==null||g_mineScene.zombieMineCount==0) return 0;
		
		int i=0;
		float time = 0;
		for(i=0;i<g_mineScene.zombieCount;i++)
		{
			if(g_mineScene.records[i].isInCage ==0&&g_mineScene.records[i].zombieStatus==(int)ZombieActionStatus.zombie_action_mining)
			{
				float tempTime = g_mineScene.records[i].produceTime-g_mineScene.records[i].workTime;
				if(tempTime<=time) continue;
				time = tempTime;
			}
		}
		return time;
		
	}
	
	/// <summary>
	/// When the file is missing, empty or unreadable, a rank 1 scene is built with cage and mine
	/// limits of rank*5, which gives 5, 5 and a total of 10.
	/// </summary>
	public static void LoadMineZombies()
	{
		string xmlString = null;
		MineScene g_mineSceneTemp = null;
		if(g_mineScene!=null) return ;
		xmlString = LoadXML(Application.persistentDataPath+"/"+MineZombiesFileName);
		
		if(xmlString!=null&&xmlString.ToString()!=string.Empty)
		{
			MineScene data=null;
			try
			{
				g_mineSceneTemp = DeserializeObject(xmlString,data) as MineScene;
			}
			catch(InvalidOperationException)
			{
				// A file cut short or malformed is read as no scene, so a new mine is made below.
			}
		}
		
		if(g_mineSceneTemp!=null)
		{
			g_mineScene=g_mineSceneTemp;
		}else{
			g_mineSceneTemp = new MineScene();
			g_mineScene=g_mineSceneTemp;
			g_mineSceneTemp.zombieCount=0;
			
			g_mineSceneTemp.rank=1;
			g_mineSceneTemp.zombieCageMax=g_mineSceneTemp.rank*5;
			g_mineSceneTemp.zombieMineMax=g_mineSceneTemp.rank*5;
			g_mineSceneTemp.zombieMax=g_mineSceneTemp.zombieCageMax+g_mineSceneTemp.zombieMineMax;
		}
		
		
		// These steps must follow the scene assignment: the cage flag and slot use both read the
		// scene, and getRandomStone needs the table built by initData.
		isCageFull();
		
		InitZombieLocs();
		
		initData();
		
	}
	/// <summary>
	/// Overwrites the same file that LoadMineZombies reads, and does nothing before a scene exists.
	/// </summary>
	public static void SaveMineZombies()
	{
		if(g_mineScene ==null) return ;
		string xmlString = SerializeObject(g_mineScene);
		CreateXML(Application.persistentDataPath+"/"+MineZombiesFileName,xmlString);
	}

	public static String UTF8ByteArrayToString(byte[] characters)
	{
		
		UTF8Encoding encoding = new UTF8Encoding();
		String constructedString = encoding.GetString(characters);
		return (constructedString);
	}
     
    public static byte[] StringToUTF8ByteArray(String pXmlString)
	{
		
		UTF8Encoding encoding = new UTF8Encoding();
		byte[] byteArray = encoding.GetBytes(pXmlString);
		
		return byteArray;
	}
	
     // Serialize an object into an XML string         
    public static String SerializeObject(object pObject)
	{
		String XmlizedString = null;
		MemoryStream memoryStream = new MemoryStream();
		// Builds the serializer for the object's runtime type, writes UTF-8 bytes to memory and
		// decodes them back into a string.
		XmlSerializer xs = new XmlSerializer(pObject.GetType());
		XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
		xs.Serialize(xmlTextWriter, pObject);
		memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
		XmlizedString = UTF8ByteArrayToString(memoryStream.ToArray());
		return XmlizedString;
	}

     /// <summary>
     /// Always reads a MineScene whatever pObject is; with XmlResolver null no external resources
     /// are fetched, and malformed input throws the InvalidOperationException that LoadMineZombies
     /// catches.
     /// </summary>
     public static object DeserializeObject(String pXmlizedString,object pObject)
	{
		XmlSerializer xs = new XmlSerializer(typeof(MineScene));
		MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
		XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
		XmlReaderSettings readerSettings = new XmlReaderSettings();
		readerSettings.XmlResolver = null;
		XmlReader xmlReader = XmlReader.Create(memoryStream, readerSettings);
		return xs.Deserialize(xmlReader);
	}
	
	
	public static void CreateXML(String filePath,String data){
		StreamWriter swWriter=null;
		FileInfo fileinfo = new FileInfo(filePath);
		if(fileinfo.Exists){
				swWriter = fileinfo.CreateText();
		}else{
				swWriter = fileinfo.CreateText();
		}
		swWriter.Write(data);

		swWriter.Close();
	}
	
	/// <summary>
	/// Returns null when the file does not exist.
	/// </summary>
	public static String LoadXML(String filePath)
	{
		FileInfo fileinfo = new  FileInfo(filePath);
 		if (fileinfo.Exists == false) { return null;}
 		
 		StreamReader r = File.OpenText(filePath);
    	String info = r.ReadToEnd();
    	r.Close();
    	return (info);
	}
	
	
	/// <summary>
	/// Uses only day of year, hour and minute: day 60 at 23:50 to day 61 at 00:10 gives 1440 - 1380
	/// - 40 = 20. An earlier day of year on t2, as across a new year, or a negative total gives 0.
	/// </summary>
	public static int deltaMins(System.DateTime t1,System.DateTime t2)
	{
	
		int deltaDay = t2.DayOfYear - t1.DayOfYear;
		if(deltaDay<0) return 0;
 
		int deltaHour = t2.Hour - t1.Hour;
		int deltaMin = t2.Minute - t1.Minute;

		int deltaMins = deltaDay * 24 * 60 + deltaHour * 60 + deltaMin;
		return ((deltaMins < 0) ? 0 : deltaMins);
	}
	
}

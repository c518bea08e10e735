using System;
using UnityEngine;

[Serializable]public class MineZombie {

	//位置类型
	//0	采矿区
	//1 回收区
	public int positionType;
	//僵尸信息类型
	//1002 ; 1 大力士
	//1000 ; 2 火粉僵尸
	//1000 ; 3 僵尸矿工
	//1000 ; 4 化石僵尸
	//NULL ; 5 僵尸
	//NULL ; 6 科学家
	//1002 ; 7 僵尸战士
	//1005 ; 8 僵尸战舰
	//1006 ; 9 大麻矿工
	//1007 ; 10 火炬木矿工
	//1007 ; 11 泰坦维京人
	public int zombieType;
	//0 空闲
	//1 工作中
	public int zombieStatus;
	//僵尸工作总时间
	public float totalWorkTime;
	//当前工作时间
	public float workTime;
	public int isFlip;
	public int isProduce;
	public int Product;
	public int produceTime;
	public System.DateTime lastTime;
	public int isInCage;
	public int num;
	public MineZombie(){
		isProduce = 0;
		isFlip = 0;
		workTime = 0;
		totalWorkTime = 0;
		// MinValue marks a zombie that has no recorded time yet.
		lastTime = DateTime.MinValue;
	}
}

[Serializable]public class MineScene {
	
	public int zombieCount;
	public int zombieMineCount;
	public int zombieCageCount;
	public int zombieMax;
	public int zombieCageMax;
	public int zombieMineMax;
	public int rank;

	public System.DateTime offlineTime = System.DateTime.MinValue;
	/// <summary>
	/// True until the rating dialog clears it, by Yes or No.
	/// </summary>
	public bool pushIntroView = true;
	
	public float playTime = 0;
	
	/// <summary>
	/// Fixed 50 slots. Entries stay null until a MineZombie is stored.
	/// </summary>
	public MineZombie[] records = new MineZombie[50];
}

[Serializable]public class MineZombieLoc {
	public Vector3 position;
	//0 为空闲
	//1 为占有
	public bool isUse;
}

/*
 * Handles the app lifecycle through static state shared by every instance. The first launch
 * cancels local notifications, loads game data, records launchTime and may show a rating prompt.
 * Pausing stores the offline time, schedules notifications when they are switched on, adds the
 * session's minutes to playTime and saves. Resuming cancels notifications, credits coins for the
 * offline time up to a cap and restarts launchTime. The rating callbacks take a string they do not
 * use.
 */
using UnityEngine;
using System;
[System.Serializable]
public class AppController : MonoBehaviour {

    [NonSerialized]
    public static bool isLaunch ;
    [NonSerialized]
    public static DateTime launchTime;
    [NonSerialized]
    public static bool IntroViewPopup;	//判断一次游戏是否弹出过评星界面

    public virtual void OnLaunching(string s)
    {
        // isLaunch makes the setup run once per process, whichever of Start or a resume calls it
        // first.
        if (!isLaunch)
        {
            NotificationManager.CancelAllLocalNotification();
            LoadAllGameData();
            isLaunch = true;
            launchTime = DateTime.Now;
            checkPopIntroView();
        }
    }

    public void Start()
    {
        OnLaunching(String.Empty);
    }
	
	public virtual void OnApplicationPause (bool b)
    {
        if(!isLaunch)
            OnLaunching(string.Empty);
        if (b) 
        {
            MineManager.g_mineScene.offlineTime = DateTime.Now;
            if (GameGlobal.g_statistics.m_NotifyOn == 1)
            {
                // With 150 gold this gives (59/10)*15*60 = 4500 seconds.
                int t = GetReciveGoidCoinTime();
                if (t > 0)
                {
                    NotificationManager.CreateNotification(t, 0);
                }
                NotificationManager.CreateNotification(259200, 1); //3天
                float deltatime = MineManager.GetAllSleepTime();
                if (deltatime > 0)
                {
                    // Sleep time is in minutes, turned into seconds plus one extra minute. For
                    // example, 2.5 gives 210.
                    NotificationManager.CreateNotification((int)((deltatime + 1) * 60), 2); 
                }
            }
            int deltaTime = deltaSeconds(launchTime, DateTime.Now);
            Debug.Log("deltaSeconds  =" + deltaTime + "launchTime="+ launchTime  + "   Now= " + DateTime.Now);
			if (deltaTime > 0)
            MineManager.g_mineScene.playTime += deltaTime / 60.0f;
            SaveAllGameData();
        }
        else
        {

            NotificationManager.CancelAllLocalNotification();
            int deltaTime;
            // MinValue means no pause has been recorded yet, so no offline time is counted.
            if (MineManager.g_mineScene.offlineTime == DateTime.MinValue)
                deltaTime = 0;
            else
                deltaTime = deltaSeconds(MineManager.g_mineScene.offlineTime, DateTime.Now);
			int consumeIncome = GameGlobal.g_statistics.m_Income - GameGlobal.g_statistics.m_Consume;
			if (deltaTime > 0 && consumeIncome < TZGlobal.MaxProduceCoinCount) 
			{
				// Integer division counts only whole production periods. If the time were 5 and
				// the count 10, then 1000 seconds gives 1000/300 = 3 periods, or 30 coins.
				int income = deltaTime / ( TZGlobal.DefaultProduceCoinTime * 60) * TZGlobal.DefaultProduceCoinCount;
				Debug.Log("income = " + income);
				// The cap keeps Income minus Consume at no more than MaxProduceCoinCount.
				if(income > TZGlobal.MaxProduceCoinCount - consumeIncome )
					GameGlobal.g_statistics.m_Income = GameGlobal.g_statistics.m_Consume + TZGlobal.MaxProduceCoinCount;
				else 
					GameGlobal.g_statistics.m_Income += income;
				if(GameGlobal.g_statistics.m_Income - GameGlobal.g_statistics.m_Consume > TZGlobal.MaxProduceCoinCount )
				{
					GameGlobal.g_statistics.m_Income = GameGlobal.g_statistics.m_Consume + TZGlobal.MaxProduceCoinCount;
				}
			}
			launchTime = DateTime.Now;
            checkPopIntroView();
        }
	}

	public virtual void OnApplicationFocus(bool b)
	{
    }
	
	public virtual void OnApplicationQuit()
	{

	}
	
	public virtual int GetReciveGoidCoinTime()
	{
		// At exactly 200 gold the result is 9/10 = 0, so no gold notification is made.
		if (GameGlobal.g_statistics.m_GoldCount <= 200 )
			return (209 - GameGlobal.g_statistics.m_GoldCount) / 10 * 15 * 60;
			else
			return 0;
	}
	
	public static void LoadAllGameData()
	{
		MineManager.LoadMineZombies();
		GameGlobal.loadData();
	}
	
	public static void SaveAllGameData()
	{
		GameGlobal.SaveData();
		MineManager.SaveMineZombies();
	}
	

    //计算两个时间点之间的时间差 单位秒
    public static int  deltaSeconds(DateTime t1, DateTime t2)
    {
        // Only day-of-year, hour, minute and second are compared. For example, 23:59:50 on day 10
        // to 00:00:10 on day 11 gives 86400-82800-3540-40 = 20 seconds.
        int dy = t2.DayOfYear - t1.DayOfYear;
        if (dy < 0)  //9.2 fix 如果跨年了 直接返回0
            return 0;
        int dh = t2.Hour - t1.Hour;
        int dm = t2.Minute - t1.Minute;
        int ds = t2.Second - t1.Second;
        int deltaTime = dy * 24 * 60 * 60 + dh * 60 * 60 + dm * 60 + ds;
        return deltaTime;
    }

    //判断是否弹出评论界面
    public  virtual void checkPopIntroView()
    {
        // playTime is in minutes, so the prompt needs more than 30 minutes played and at most one
        // showing per process.
        if (!IntroViewPopup && MineManager.g_mineScene.pushIntroView && MineManager.g_mineScene.playTime > 30)
        {
            if(Application.platform == RuntimePlatform.IPhonePlayer)
                IntroRate.IntroRateView();
            else if (Application.platform == RuntimePlatform.Android && !IntroView.CreateIntroView())
                return;
            IntroViewPopup = true;
            Statistical.UmengBuyProperty("rate_click", "评星页面弹出的次数");
        }
    }
    
    public virtual void RateCancle(string s)
    {
        MineManager.g_mineScene.pushIntroView = false;
    }
    public virtual void Rated(string s)
    {
		MineManager.g_mineScene.pushIntroView = false;
		// Rating adds 100 coins to Income.
		GameGlobal.g_statistics.m_Income += 100;
        Statistical.UmengBuyProperty("rate_click", "用户点击评星的次数");
    }
    public virtual void RateLater(string s)
    {
        Statistical.UmengBuyProperty("rate_click", "用户点击“不用，下次提醒”的次数");
    }
}

/*
 * Runs the main play screen. Awake loads the digit and button textures, looks up HUD objects by
 * path under /Main, and registers this object's OnClick with integer tags for the recharge, fort
 * add, fort subtract and four stone buttons. It then builds the task panel and the graveyard. Each
 * frame, Update redraws gold, stone counts and the power gauge, and runs a 60-second countdown
 * that adds 20 income while gold is below 200. It also animates the recharge icon, slides the task
 * or achievement panel in and out, and ends timed stone effects after 5 seconds. CreateMine and
 * LoadScene leave the graveyard after saving state that is shared through static members of
 * GameGlobal, MineManager, ZombieMainList and FortHandle.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable()]
public class Main : MonoBehaviour
{
    /// <summary>
    /// Taken from this object's own CCLayer in Awake.
    /// </summary>
    private CCLayer m_DownLayer;
    /// <summary>
    /// The live graveyard instance. While it is non-null, the graveyard view is up: Update runs the
    /// background timer and ChangeAllButtonState also toggles the graveyard's own buttons.
    /// CreateMine destroys it, after which Unity's null comparison treats it as null.
    /// </summary>
    private GameObject m_Graveyard;
    private CCLayer m_GraveyardUpLayer;
    private Graveyard m_GraveyardJS;
    /// <summary>
    /// The instantiated taskinfo prefab. SetTaskInfo reads its TaskInfo component.
    /// </summary>
    private GameObject m_Task;
    public CCLayer m_TaskLayer;
    public TaskInfo m_TaskJS;
    private GameObject m_Mine;
    /// <summary>
    /// Six gold digit sprites from /Main/gold1..gold6. Index 0 holds the ones digit, index 1 the
    /// tens, and so on.
    /// </summary>
    private CCPlaneSprite[] m_Golds;
    /// <summary>
    /// Ten textures indexed by the digit they show, so m_GoldTextures[7] draws a 7. The number and
    /// countdown texture arrays follow the same rule.
    /// </summary>
    private Texture[] m_GoldTextures;
    private Texture[] m_NumberTextures;
    private string m_GoldNumPath;
    private string m_ScoreNumPath;
    private string m_CountDownPath;
    /// <summary>
    /// Two countdown sprites: index 0 is the ones digit and index 1 the tens digit.
    /// </summary>
    private CCPlaneSprite[] m_CountDowns;
    private Texture[] m_CountDownTextures;
    /// <summary>
    /// Eight count sprites. Entries 0-3 hold the ones digit of stones 1-4, and entries 4-7 hold the
    /// matching tens digit.
    /// </summary>
    private CCPlaneSprite[] m_PropCounts;
    /// <summary>
    /// Per-feature timers in seconds, each advanced by Time.deltaTime in Update and reset when its
    /// period ends.
    /// </summary>
    private float goldElapse;
    private float taskElapse;
    private float iceElapse;
    private float heroElapse;
    private float rechargeElapse;
    private float bgElapse;
    /// <summary>
    /// Seconds left on the gold countdown. It starts at 60 and is set back to 60 each time the
    /// reward is paid.
    /// </summary>
    private int m_Time;
    /// <summary>
    /// Tags passed to OnClick by the recharge and fort buttons. The stone buttons use 21 to 24
    /// instead.
    /// </summary>
    private int m_RechargeTag;
    private int m_FortAddTag;
    private int m_FortReduceTag;
    private FortHandle m_FortHandle;
    private GameObject m_Blood;
    private GameObject m_Needle;
    private GameObject m_Recharge;
    /// <summary>
    /// Entries 0 and 1 are the two frames of the recharge icon animation. Entry 2 is its pressed
    /// texture.
    /// </summary>
    private Texture[] m_RechargeTexture;
    /// <summary>
    /// Next animation frame to show. It cycles 0, 1, 0, 1.
    /// </summary>
    private int m_RechargeIndex;
    [System.NonSerialized()]
    public static int[] m_AddStoneNum = new int[5];
    /// <summary>
    /// The four effect flags each block a second use of their stone while the effect is running.
    /// </summary>
    private bool m_PlayIceEffect;
    private bool m_HeroEffect;
    public bool m_SulfurgemEffect;
    public bool m_SdEffect;
    private bool m_AchievementDone;
    /// <summary>
    /// Buttons /Main/stone1..stone4. Element i carries OnClick tag 21 + i.
    /// </summary>
    private GameObject[] m_StoneGameObjects;
    private GameObject[] m_StoneNumGameObjects;
    /// <summary>
    /// When set and ZombieMainList.IsClear() reports true, Update clears the flag and loads the
    /// cover scene once.
    /// </summary>
    public bool m_ToCover;
    public AudioSource m_Audio;
    public AudioSource m_BGAudio;
    public GUISkin m_TaskSkin;
    public GUISkin m_MainSkin;
    private GameObject m_mine;
    private CCPlaneClick m_AddBullet;
    private CCPlaneClick m_ReduceBullet;
    private CCPlaneClick m_RechargePlane;
    private GameObject m_AddNum;
    public Shop m_ShopJS;
    private GameObject m_Shop;
    private GameObject clone;
    private GameObject stone;
    private StoneBurst stoneBurst;
    private float[] m_ZombieSpeed;
    private GameObject m_IceStone;
    private StoneBurst m_IceStoneBurst;
    private GameObject m_HeroStone;
    private StoneBurst m_HeroStoneBurst;
    private GameObject m_Loading;
    /// <summary>
    /// Scene to load, stored by LoadScene and read later by LoadingEndCallBack.
    /// </summary>
    private int m_SceneIndex;
    /// <summary>
    /// These two flags sequence the task panel: an old, completed task slides out first, then a new
    /// one is requested from CheckTask.
    /// </summary>
    private bool m_ShowNewTask;
    private bool m_ShowOldTask;
    /// <summary>
    /// Slide phase shared by the achievement and task panels. True means sliding in or holding;
    /// false means sliding out.
    /// </summary>
    private bool m_IsDown = true;
    /// <summary>
    /// Seconds between graveyard background transitions.
    /// </summary>
    private float m_gameTime = 360.0F;
    /// <summary>
    /// True while the gold countdown is running.
    /// </summary>
    private bool m_GetGoldTime;

    /// <summary>
    /// Sizes the arrays before Awake runs. Each size must match its find loop: six gold sprites,
    /// two countdown digits, eight count sprites and four stones. The texture paths are built from
    /// GameGlobal.g_GraveyardPath as it stands when the component is constructed.
    /// </summary>
    public Main()
    {
        this.m_Golds = new CCPlaneSprite[6];
        this.m_GoldTextures = new Texture[10];
        this.m_NumberTextures = new Texture[10];
        this.m_GoldNumPath = GameGlobal.g_GraveyardPath + "/digit_effect/number_digit/";
        this.m_ScoreNumPath = GameGlobal.g_GraveyardPath + "/number_fraction/";
        this.m_CountDownPath = GameGlobal.g_GraveyardPath + "/number_time/";
        this.m_CountDowns = new CCPlaneSprite[2];
        this.m_CountDownTextures = new Texture[10];
        this.m_PropCounts = new CCPlaneSprite[8];
        this.m_Time = 60;
        this.m_RechargeTag = 15;
        this.m_FortAddTag = 16;
        this.m_FortReduceTag = 17;
        this.m_RechargeTexture = new Texture[3];
        this.m_StoneGameObjects = new GameObject[4];
        this.m_StoneNumGameObjects = new GameObject[8];
    }
    
    /// <summary>
    /// The order of calls matters here. LoadRes must fill the texture arrays before any SetTexture
    /// call or the recharge setup uses them. The buttons must be found before CreateGravyard calls
    /// ChangeAllButtonState. CreateStoneCount must fill m_StoneNumGameObjects before StoneVisible
    /// walks it. CreateTaskInfo must run before Update reads m_TaskJS and m_TaskLayer.
    /// </summary>
    public virtual void  Awake()
    {
        // These are static flags. Static fields keep their values across scene loads, so they are
        // reset on every entry to this scene.
        DataGlobal.g_ShowOther = false;
        ZombieMainList.isPause = false;
        GameGlobal.g_isTimeUp = false;
        MainZombie.m_isQueue = false;
        // This is the clip OnClick plays when sound is on.
        m_Audio.clip = Resources.Load("Music/ogg格式/4系统/系统/选择/按钮") as AudioClip;
        LoadRes();
        // Mine zombie data is loaded only while MineManager.g_mineScene is still null, so
        // re-entering the scene does not reload it.
        if( MineManager.g_mineScene == null )   {
            MineManager.LoadMineZombies();
        }
        GameGlobal.loadData();
        int i = 0;
        GameObject go = null;
        CCPlaneSprite sprite = null;
        CCPlaneClick btnJS = null;
        m_DownLayer = GetComponent( typeof(CCLayer) ) as CCLayer;
        FortHandle.m_fortBullet = GameObject.Find( "/Main/slingshot/slingshot_bullet" );
        // The chained assignment stores the object both in the static FortHandle field and in the
        // local go for the component lookup.
        FortHandle.m_fortAdd = go  = GameObject.Find( "/Main/add_bullet" );
        m_AddBullet = go.GetComponent( typeof(CCPlaneClick) ) as CCPlaneClick;
        m_AddBullet.AddListenerMethod(this.gameObject, "OnClick", m_FortAddTag);
        FortHandle.m_fortReduce = go = GameObject.Find( "/Main/subtract_bullet" );
        m_ReduceBullet = go.GetComponent( typeof(CCPlaneClick) ) as CCPlaneClick;
        m_ReduceBullet.AddListenerMethod( this.gameObject, "OnClick", m_FortReduceTag );
        FortHandle.m_fortDown = go = GameObject.Find( "/Main/slingshot/slingshot_down" );
        sprite = go.GetComponent( typeof(CCPlaneSprite) ) as CCPlaneSprite;
        FortHandle.m_fortUp = go = GameObject.Find( "/Main/slingshot/slingshot_up" );
        sprite = go.GetComponent( typeof(CCPlaneSprite) ) as CCPlaneSprite;
        go = GameObject.Find( "/Main/down_bg" );
        // Stretches down_bg horizontally to the screen width divided by Utils.GetScaleDiv(),
        // keeping z. For example, a 960-pixel screen with a divisor of 8 gives an x scale of 120.
        go.transform.localScale = new Vector3( Screen.width / Utils.GetScaleDiv(), 1, go.transform.localScale.z );
        go = GameObject.Find( "/Main/battery_bg" );
        sprite = go.GetComponent( typeof(CCPlaneSprite) ) as CCPlaneSprite;
        m_Blood = GameObject.Find( "/Main/blood" );
        m_Needle = GameObject.Find( "/Main/needle" );
        m_Recharge = GameObject.Find( "/Main/enter_recharge" );
        m_Recharge.renderer.material.mainTexture = m_RechargeTexture[ 0 ];
        m_RechargePlane = m_Recharge.GetComponent( typeof(CCPlaneClick) ) as CCPlaneClick;
        // Registers the normal texture (entry 0) and the pressed texture (entry 2). Update later
        // replaces the normal one with each animation frame.
        m_RechargePlane.SetTextureOrPosition( m_RechargeTexture[ 0 ], m_RechargeTexture[ 2 ] );
        m_RechargePlane.AddListenerMethod( this.gameObject, "OnClick", m_RechargeTag );
        i = 0;
        
        // Stone buttons 1-4 get tags 21-24, which OnClick maps to StoneType ONE to FOUR.
        while( i < 4 ) {
            go = GameObject.Find( "/Main/stone" + (i + 1) );
            btnJS = go.GetComponent( typeof(CCPlaneClick) ) as CCPlaneClick;
            btnJS.AddListenerMethod( this.gameObject, "OnClick", 20 + (i + 1) );
            btnJS.SetTouchRect( new Rect( 0, 0, 10, 10 ) );
            m_StoneGameObjects[ i ] = go; 
            i = i + 1;
        }
        
        GameGlobal.g_statistics.m_EnterCount = GameGlobal.g_statistics.m_EnterCount + 1;
        CreateGold();
        CreateCountDown();
        SetTime( m_Time );
        CreateStoneCount();
        MineManager.initMine();
        CreateTaskInfo();
        CreateGravyard();
        // With isChange false, this call only positions the gauge; reaching the maximum cannot
        // trigger a laser switch from here.
        SetBlood( GameGlobal.g_statistics.m_PowerValue, false );
    }
    
    /// <summary>
    /// Does nothing while a laser object already exists. Otherwise it hides the normal fort, spawns
    /// LaserChange under /Main, and records BT_LASER as the current fort. That stops Update from
    /// calling SetBlood until the fort changes again.
    /// </summary>
    public virtual void  changeToLaser()
    {
        if( FortHandle.lasercurrent == null ) {
            FortHandle.showNormalFort( false ); 
            FortHandle.lasercurrent = GameObject.Instantiate( Resources.Load( "Prefabs/LaserChange", typeof(GameObject) ) as GameObject ) as GameObject;
			FortHandle.lasercurrent.transform.parent = GameObject.Find( "/Main" ).transform;
			FortHandle.lasercurrent.transform.localRotation = Quaternion.identity;
            laserChange change = FortHandle.lasercurrent.GetComponent( typeof(laserChange) ) as laserChange;
            change.setData( true, this );
            
            GameGlobal.g_statistics.m_CurFort = ZombieMainList.BT_LASER;
        }
    }
    
    /// <summary>
    /// The panel starts hidden. SetTaskInfo and ShowAchievementDone make it visible, and Update's
    /// slide logic moves it.
    /// </summary>
    public virtual void  CreateTaskInfo()
    {
        this.m_Task = Resources.Load("Prefabs/taskinfo", typeof(GameObject)) as GameObject;
        this.m_Task = Instantiate(this.m_Task, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        this.m_Task.name = "taskinfo";
        this.m_TaskJS = this.m_Task.GetComponent(typeof(TaskInfo)) as TaskInfo;
        this.m_TaskLayer = this.m_Task.GetComponent(typeof(CCLayer)) as CCLayer;
        this.m_TaskLayer.SetVisible(false);
    }
    
    /// <summary>
    /// Resets both dials, then rotates them about y: the gauge starts at 29 degrees and the needle
    /// at 299, and both sweep up to 123 more in proportion to blood over g_MaxEnergyValue. For
    /// example, half energy gives 61.5 extra degrees, so 90.5 and 360.5. The float casts keep the
    /// ratio from becoming integer division. At full energy with isChange true, it switches to the
    /// laser through the graveyard's FortHandle when /graveyard exists, otherwise through
    /// changeToLaser here. Update calls it every frame with isChange true.
    /// </summary>
    public virtual void  SetBlood( int blood, bool isChange )
    {
        float percent = (float)blood / (float)DataGlobal.g_MaxEnergyValue;
        this.m_Blood.transform.localEulerAngles = Vector3.zero;
        this.m_Needle.transform.localEulerAngles = Vector3.zero;
        this.m_Blood.transform.Rotate(0, 29, 0);
        this.m_Needle.transform.Rotate(0, 299, 0);
        this.m_Blood.transform.Rotate(0, percent * 123, 0);
        this.m_Needle.transform.Rotate(0, percent * 123, 0);
        if( blood == DataGlobal.g_MaxEnergyValue )   {
            if( isChange ) {
                GameObject graveyard = GameObject.Find( "/graveyard" );
                if( graveyard != null ) {
                    this.m_FortHandle = graveyard.GetComponent( typeof(FortHandle) ) as FortHandle;
                    this.m_FortHandle.changeToLaser();
                }
                else {
                    changeToLaser(); 
                }
            }
        }
    }
    
    /// <summary>
    /// Uses the same 90/180/0 rotation as the other prefabs created here. After building the
    /// graveyard, it shows the stones, passes false to SetNoRespone on every button, shows pending
    /// stone gains, and saves. Background music starts only when g_statistics.m_MusicOn is 1.
    /// </summary>
    public virtual void  CreateGravyard()
    {
        this.m_Graveyard = Resources.Load("Prefabs/Graveyard", typeof(GameObject)) as GameObject;
        this.m_Graveyard = Instantiate(this.m_Graveyard, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        this.m_Graveyard.transform.Rotate(new Vector3(90, 180, 0));
        this.m_Graveyard.name = "graveyard";
        this.m_GraveyardUpLayer = this.m_Graveyard.GetComponent(typeof(CCLayer)) as CCLayer;
        this.m_GraveyardJS = this.m_Graveyard.GetComponent(typeof(Graveyard)) as Graveyard;
        StoneVisible( true );
        ChangeAllButtonState( false );
        ShowAddNum();
        SaveMainData();
        MineManager.SaveMineZombies();
        if( GameGlobal.g_statistics.m_MusicOn == 1 ) {
            this.m_BGAudio.clip = Resources.Load("Music/ogg格式/1音乐/游戏音乐") as AudioClip;
            this.m_BGAudio.Play();
        }
        ChangeIcon();
    }
    
    public virtual void  ChangeIcon()
    {
        // Switches on the renderers of the three property backgrounds.
        GameObject go = GameObject.Find("/Main/propertiesBG2");
        GameObject go1 = GameObject.Find("/Main/propertiesBG3");
        GameObject go2 = GameObject.Find("/Main/propertiesBG4");
        go.renderer.enabled = true;
        go1.renderer.enabled = true;
        go2.renderer.enabled = true;
        
    }
    
    /// <summary>
    /// Walks stones 1 to 4; stone i uses button i - 1. For each pending gain, it spawns an AddNum
    /// at that button's x and y with z -9. For example, m_AddStoneNum[2] = 3 creates AddNum2 over
    /// stone2 with value 3. The entry is then zeroed so the gain is shown only once.
    /// </summary>
    private void  ShowAddNum()
    {
        GameObject go = null;
        Vector3 realPos = new Vector3();
        AddNum jsAddNum = null;
        for( int i = 1; i < m_AddStoneNum.Length; i++ ) {
            if( m_AddStoneNum[ i ] > 0 ) {
                go = m_StoneGameObjects[ i - 1 ];
                realPos = go.transform.position;
                this.m_AddNum = Resources.Load("Prefabs/AddNum", typeof(GameObject)) as GameObject;
                this.m_AddNum = Instantiate(this.m_AddNum, new Vector3(realPos.x, realPos.y, -9), Quaternion.identity) as GameObject;
                jsAddNum = this.m_AddNum.GetComponent(typeof(AddNum)) as AddNum;
                this.m_AddNum.transform.Rotate(new Vector3(90, 180, 0));
                this.m_AddNum.name = "AddNum" + i;
                jsAddNum.m_Index = i;
                jsAddNum.m_MaxY = -7;
                jsAddNum.m_Value = m_AddStoneNum[ i ];
                m_AddStoneNum[ i ] = 0;
            }
        }
    }
    
    /// <summary>
    /// Shows or hides all four stone buttons and all eight count sprites. Both arrays must already
    /// be filled by Awake.
    /// </summary>
    public virtual void  StoneVisible( bool flag )
    {
        int i = 0;
        GameObject go = null;
        i = 0;
        
        while( i < m_StoneGameObjects.Length ) {
            go = m_StoneGameObjects[ i ];
            go.SetActiveRecursively( flag );
            i = i + 1;
        }
        
        i = 0;
        while( i < m_StoneNumGameObjects.Length ) {
            go = m_StoneNumGameObjects[ i ];
            go.SetActiveRecursively( flag );
            i = i + 1;
        }
    }
    
    /// <summary>
    /// Assumes /graveyard exists, since the Find result is used without a check. The fort is
    /// cleaned and the zombie list saved before the graveyard is destroyed, so the list is stored
    /// while its objects still exist.
    /// </summary>
    public virtual void  CreateMine()
    {
        this.m_FortHandle = GameObject.Find( "/graveyard" ).GetComponent( typeof(FortHandle) ) as FortHandle;
        this.m_FortHandle.Clean();
        
        ZombieMainList.SaveZombieList();
        
        Destroy(this.m_Graveyard);
        Destroy(this.m_GraveyardUpLayer);
        this.m_Mine = Resources.Load("Prefabs/Mine", typeof(GameObject)) as GameObject;
        this.m_Mine = Instantiate(this.m_Mine, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        this.m_Mine.transform.Rotate(new Vector3(90, 180, 0));
        this.m_Mine.name = "mine";
        this.SaveMainData();
        MineManager.SaveMineZombies();

        // Ends a running ice effect at once and unfreezes zombies. Without this,
        // ZombieMainList.isStop would stay true in the mine view.
        if( this.m_IceStoneBurst != null ) {
            this.m_IceStoneBurst.DestroyAllObject();
            this.m_PlayIceEffect = false;
            ZombieMainList.isStop = false;
            this.iceElapse = 0;
        }

        if( m_SdEffect ) {
            SacredstoneEffect.DisposeRes();
        }

        if( m_SulfurgemEffect ) {
            BrimstoneEffect.DisposeRes();
        }

        StoneVisible( false );
        if( GameGlobal.g_statistics.m_MusicOn == 1 ) {
            this.m_BGAudio.clip = Resources.Load("Music/ogg格式/1音乐/标题、矿场") as AudioClip;
            this.m_BGAudio.Play();
        }
    }
    
    /// <summary>
    /// Only valid after CreateMine has set m_Mine.
    /// </summary>
    public virtual mine GetMineJS()
    {
        return this.m_Mine.GetComponent(typeof(mine)) as mine;
    }
    
    /// <summary>
    /// Every gold digit starts at the 0 texture until SetGold runs.
    /// </summary>
    public virtual void  CreateGold()
    {
        int i = 0;
        GameObject go = null;
        CCPlaneSprite sprite = null;
        i = 0;
        
        while( i < this.m_Golds.Length ) {
            go = GameObject.Find( "/Main/gold" + (i + 1) );
            sprite = go.GetComponent( typeof(CCPlaneSprite) ) as CCPlaneSprite;
            sprite.SetTexture( this.m_GoldTextures[0] );
            this.m_Golds[ i ] = sprite;            
            i = i + 1;
        }
    }
    
    /// <summary>
    /// Also writes the value into g_statistics.m_GoldCount. Digit i is floor(gold / 10^i) mod 10,
    /// so 1234 shows 4, 3, 2, 1, 0, 0 from sprite 0 upward. Values above 999999 show only their
    /// lowest six digits.
    /// </summary>
    public virtual void  SetGold( int gold )
    {
        GameGlobal.g_statistics.m_GoldCount = gold;
        for( int i = 0; i < this.m_Golds.Length; i++ ) {
            int num = 0;
            if( i == 0 ) {
                num = gold % 10;
            }
            else {
                num = (int)(gold / System.Math.Pow( 10, i ) % 10); 
            }
            
            CCPlaneSprite sprite = this.m_Golds[ i ];
            sprite.SetTexture( this.m_GoldTextures[ num ] );            
        }
    }
    
    /// <summary>
    /// Also records each count object in m_StoneNumGameObjects for StoneVisible.
    /// </summary>
    public virtual void  CreateStoneCount()
    {
        int i = 0;
        GameObject go = null;
        CCPlaneSprite sprite = null;
        i = 0;
        
        while( i < m_PropCounts.Length ) {
            go = GameObject.Find( "/Main/propcount" + (i + 1) );
            m_StoneNumGameObjects[ i ] = go;
            sprite = go.GetComponent( typeof(CCPlaneSprite) ) as CCPlaneSprite;
            sprite.SetTexture( this.m_NumberTextures[ 0 ] );
            m_PropCounts[ i ] = sprite;
            i = i + 1;
        }
    }
    
    /// <summary>
    /// For stones 1 to 4, the remaining count is given + bought - used, clamped to 0..99. Since the
    /// clamp keeps num below 100, one of the two branches always runs. For example, 37 sets sprite
    /// i to 7 and sprite i + 4 to 3, while 5 sets them to 5 and 0.
    /// </summary>
    public virtual void  SetPropCount()
    {
        int num = 0;
        UnityScript.Lang.Array allTools = GameGlobal.g_statistics.m_ToolCount;
        UnityScript.Lang.Array buyTools = GameGlobal.g_statistics.m_BuyTool1Count;
        UnityScript.Lang.Array usedTools = GameGlobal.g_statistics.m_UseTool1Count;
        int toolCount = 0;
        int buyCount = 0;
        int usedCount = 0;
        for( int i = 0; i < 4; i++ ) {
            toolCount = System.Convert.ToInt32( allTools[ i + 1 ] );
            buyCount = System.Convert.ToInt32( buyTools[ i + 1 ] );
            usedCount = System.Convert.ToInt32( usedTools[ i + 1 ] );
            num = toolCount + buyCount - usedCount;
            if( num >= 99 )    {
                num = 99; 
            }
            
            if( num <= 0 ) {
                num = 0;
            }
            
            if( num < 10 ) {
                m_PropCounts[ i ].SetTexture( m_NumberTextures[ num ] );
                m_PropCounts[ i + 4 ].SetTexture( m_NumberTextures[ 0 ] );
            }
            else if( num < 100 ) {
                m_PropCounts[ i ].SetTexture( m_NumberTextures[ num % 10 ] );
                m_PropCounts[ i + 4 ].SetTexture( m_NumberTextures[ num / 10 ] );
            }
            
        }
    }
    
    /// <summary>
    /// Same digit rule as SetGold for two places. For example, 60 shows 0 in the ones sprite and 6
    /// in the tens sprite.
    /// </summary>
    public virtual void  SetTime( int time )
    {
        for( int i = 0; i < this.m_CountDowns.Length; i++ ) {
            int num = 0;
            if( i == 0 ) {
                num = time % 10;
            }
            else {
                num = (int)(time / System.Math.Pow( 10, i ) % 10);
            }
            
            this.m_CountDowns[ i ].SetTexture( this.m_CountDownTextures[ num ] );
        }
    }
    
    public virtual void  CreateCountDown()
    {
        int i = 0;
        GameObject go = null;
        CCPlaneSprite sprite = null;
        i = 0;
        
        while( i < this.m_CountDowns.Length ) {
            go = GameObject.Find( "/Main/countdown" + (i + 1) );
            sprite = go.GetComponent( typeof(CCPlaneSprite) ) as CCPlaneSprite;
            sprite.SetTexture( this.m_CountDownTextures[0] );
            this.m_CountDowns[ i ] = sprite;            
            i = i + 1;
        }
    }
    
    /// <summary>
    /// For each digit set, index 0 loads the file ending 0010, and indices 1 to 9 load the file
    /// ending 000 plus the digit. This keeps each array index equal to the digit it draws.
    /// </summary>
    public virtual void  LoadRes()
    {
        int i = 0;
        string path = string.Empty;
        i = 0;
        while( i < this.m_GoldTextures.Length ) {
            if( i == 0 ) {
                path = m_GoldNumPath + "number_digit_0010";
            }
            else {
                path = m_GoldNumPath + "number_digit_000" + i;
            }
            
            this.m_GoldTextures[ i ] = Resources.Load( path ) as Texture;
            i = i + 1;
        }
        
        i = 0;
        while( i < this.m_NumberTextures.Length ) {
            if( i == 0 ) {
                path = m_ScoreNumPath + "number_fraction_0010";
            }
            else {
                path = m_ScoreNumPath + "number_fraction_000" + i;
            }
            
            this.m_NumberTextures[ i ] = Resources.Load( path ) as Texture;
            i = i + 1;
        }
        
        i = 0;
        while( i < this.m_CountDownTextures.Length ) {
            if( i == 0 ) {
                path = m_CountDownPath + "number_time_0010";
            }
            else {
                path = m_CountDownPath + "number_time_000" + i;
            }
            
            this.m_CountDownTextures[ i ] = Resources.Load( path ) as Texture;
            i = i + 1;
        }
        
        // Chooses the cn subfolder for the recharge textures when the language is E_LanguageCN.
        if( GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN ) {
            m_RechargeTexture[ 0 ] = Resources.Load( GameGlobal.g_GraveyardPath + "/cn/icon_recharge_up_0001" ) as Texture;
            m_RechargeTexture[ 1 ] = Resources.Load( GameGlobal.g_GraveyardPath + "/cn/icon_recharge_up_0002" ) as Texture;
            m_RechargeTexture[ 2 ] = Resources.Load( GameGlobal.g_GraveyardPath + "/cn/icon_recharge_down_0001" ) as Texture;
        }
        else {
            m_RechargeTexture[ 0 ] = Resources.Load( GameGlobal.g_GraveyardPath + "/icon_recharge_up_0001" ) as Texture;
            m_RechargeTexture[ 1 ] = Resources.Load( GameGlobal.g_GraveyardPath + "/icon_recharge_up_0002" ) as Texture;
            m_RechargeTexture[ 2 ] = Resources.Load( GameGlobal.g_GraveyardPath + "/icon_recharge_down_0001" ) as Texture;
        }
        
        // Small screens use a different task GUI skin.
        if (Utils.IsSmallScreen())
            m_TaskSkin = Resources.Load("skin/TaskSkin1") as GUISkin;
        else
            m_TaskSkin = Resources.Load("skin/TaskSkin") as GUISkin;
    }

    /// <summary>
    /// Passes flag to SetNoRespone on the recharge, fort and stone buttons. While the graveyard
    /// exists, it also does so for the graveyard's pause, enter_mine and screenshot buttons.
    /// CreateShop passes true when the shop opens; CreateGravyard passes false.
    /// </summary>
    public virtual void  ChangeAllButtonState( bool flag )
    {
        this.m_RechargePlane.SetNoRespone( flag );
               
        this.m_ReduceBullet.SetNoRespone( flag );
        this.m_AddBullet.SetNoRespone( flag );
        int i = 0;
        GameObject go = null;
        CCPlaneClick jsBtn = null;
        i = 0;
        
        while( i < m_StoneGameObjects.Length ) {
            go = m_StoneGameObjects[ i ];
            jsBtn = go.GetComponent( typeof(CCPlaneClick) ) as CCPlaneClick;
            jsBtn.SetNoRespone( flag );
            i = i + 1;
        }
        
        
        if( m_Graveyard != null ) {
            go = GameObject.Find( "/graveyard/pause" );
            jsBtn = go.GetComponent( typeof(CCPlaneClick) ) as CCPlaneClick;
            jsBtn.SetNoRespone( flag );
            go = GameObject.Find( "/graveyard/enter_mine" );
            jsBtn = go.GetComponent( typeof(CCPlaneClick) ) as CCPlaneClick;
            jsBtn.SetNoRespone( flag );
            go = GameObject.Find( "/graveyard/screenshot" );
            jsBtn = go.GetComponent( typeof(CCPlaneClick) ) as CCPlaneClick; 
            jsBtn.SetNoRespone( flag );
        }
        
    }
    
    /// <summary>
    /// Does nothing if a shop is already open. Opening one pauses zombies and sets g_ShowOther.
    /// </summary>
    public virtual void  CreateShop()
    {
        if( m_ShopJS == null ) {
            m_Shop = Resources.Load( "Prefabs/shop", typeof(GameObject) ) as GameObject;
            m_Shop = Instantiate( m_Shop, new Vector3( 0, 0, -6 ), Quaternion.identity ) as GameObject;
            m_Shop.transform.Rotate( new Vector3( 90, 180, 0 ) );
            m_ShopJS = m_Shop.GetComponent( typeof(Shop) ) as Shop;
            m_Shop.name = "shop";
            m_ShopJS.SetOnlyShowRecharge();
            ZombieMainList.isPause = true;
            DataGlobal.g_ShowOther = true;
            ChangeAllButtonState( true );
        }
    }
    
    
    /// <summary>
    /// Dispatches on the tag given when each button registered. The click sound plays first, for
    /// every tag, when sound is on.
    /// </summary>
    public virtual void  OnClick( int tag )
    {
        int num = 0;
        UnityScript.Lang.Array allTools = GameGlobal.g_statistics.m_ToolCount;
        UnityScript.Lang.Array buyTools = GameGlobal.g_statistics.m_BuyTool1Count ;
        UnityScript.Lang.Array usedTools = GameGlobal.g_statistics.m_UseTool1Count;
        int toolCount = 0;
        int buyCount = 0;
        int usedCount = 0;
        if( GameGlobal.g_statistics.m_SoundOn == 1 ) {
            m_Audio.Play();
        }
        // Acts as a toggle. With no shop it opens one like CreateShop; otherwise it destroys it.
        // After Destroy, Unity treats m_ShopJS as null, so the next click opens a shop again.
        if( tag == m_RechargeTag ) {
            GameObject go = null;
            mine mineJs = null;
            
            if( m_ShopJS == null ) {
                m_Shop = Resources.Load( "Prefabs/shop", typeof(GameObject) ) as GameObject;
                m_Shop = Instantiate( m_Shop, new Vector3( 0, 0, -6 ), Quaternion.identity ) as GameObject;
                m_Shop.transform.Rotate( new Vector3( 90, 180, 0 ) );
                m_ShopJS = m_Shop.GetComponent( typeof(Shop) ) as Shop;
                m_Shop.name = "shop";
                m_ShopJS.SetOnlyShowRecharge();
                ZombieMainList.isPause = true;
                DataGlobal.g_ShowOther = true;
                ChangeAllButtonState( true );
                // In the mine view, the recharge button is turned back on so the same button can
                // close the shop, and the mine's icons are disabled meanwhile.
                if( m_Graveyard == null ) {
                    m_RechargePlane.SetNoRespone( false );
                    go = GameObject.Find( "/mine" );
                    if( go != null ) {
                        mineJs = go.GetComponent( typeof(mine) ) as mine;
                        mineJs.EnableIcons( false );
                    }
                }
            }
            else {
                Destroy( m_Shop );
                ZombieMainList.isPause = false;
                DataGlobal.g_ShowOther = false;
                go = GameObject.Find( "/mine" );
                if( go != null ) {
                    mineJs = go.GetComponent( typeof(mine) ) as mine;
                    mineJs.EnableIcons( true );
                }
            }
        }
        else if( tag == m_FortAddTag ) {
            GameObject graveyard = GameObject.Find( "/graveyard" );
            m_FortHandle = graveyard != null ? graveyard.GetComponent( typeof(FortHandle) ) as FortHandle : null;
             
            // Acts only in the graveyard view, with the add button rendered and no fort change in
            // progress.
            if( m_FortHandle != null && FortHandle.m_fortAdd.renderer.enabled ) {
                if( !m_FortHandle.m_isChange ) {
                    // Steps to the next fort and wraps to 0 once the index passes m_GoldCount - 1
                    // or lands on BT_LASER. For example, with m_GoldCount 3 and fort 2, the index
                    // becomes 3, which is above 2, so it wraps to 0.
                    GameGlobal.g_statistics.m_CurFort++;
                    if( GameGlobal.g_statistics.m_CurFort <= GameGlobal.g_statistics.m_GoldCount - 1 ) {
                        if( GameGlobal.g_statistics.m_CurFort == ZombieMainList.BT_LASER ) {
                            GameGlobal.g_statistics.m_CurFort = 0;
                        }
                    }
                    else {
                        GameGlobal.g_statistics.m_CurFort = 0;
                    }
                    
                    FortHandle.m_curFort = GameGlobal.g_statistics.m_CurFort;
                    // Setting m_isChange blocks both fort buttons until it is cleared again.
                    m_FortHandle.m_isChange = true;
                    m_FortHandle.ChangFort();
                }
            }
        }
        else if( tag == m_FortReduceTag ) {
            GameObject graveyard = GameObject.Find( "/graveyard" );
            this.m_FortHandle = graveyard != null ? graveyard.GetComponent( typeof(FortHandle) ) as FortHandle : null;
            if( this.m_FortHandle != null ) {
                if( !this.m_FortHandle.m_isChange && FortHandle.m_fortReduce.renderer.enabled ) {
                    // Stepping below 0 wraps to the highest index, min(6, m_GoldCount - 1). For
                    // example, m_GoldCount 4 gives 3 and m_GoldCount 10 gives 6. With m_GoldCount
                    // 1 or less, the index goes back to 0.
                    GameGlobal.g_statistics.m_CurFort--;
                    if( GameGlobal.g_statistics.m_CurFort == -1 ) {
                        if( GameGlobal.g_statistics.m_GoldCount > 1 ) {
                            if( 7 <= GameGlobal.g_statistics.m_GoldCount ) {
                                GameGlobal.g_statistics.m_CurFort = 6;
                            }
                            else {
                                GameGlobal.g_statistics.m_CurFort = GameGlobal.g_statistics.m_GoldCount - 1;
                            }

                        }
                        else {
                            GameGlobal.g_statistics.m_CurFort++;
                        }
                        
                    }
                    FortHandle.m_curFort = GameGlobal.g_statistics.m_CurFort;
                    
                    m_FortHandle.m_isChange = true;
                    m_FortHandle.ChangFort();
                }
            }
        }
        else if( tag == 21 ) {

            // Remaining stone count uses the same formula as SetPropCount.
            toolCount = System.Convert.ToInt32(allTools[1]);
            buyCount = System.Convert.ToInt32(buyTools[1]);
            usedCount = System.Convert.ToInt32(usedTools[1]);
            num = toolCount + buyCount - usedCount;
            
            // Needs at least one stone and no hero effect already running.
            if (num > 0 && !m_HeroEffect )
            {   
                clone = Resources.Load("Prefabs/stoneburst",typeof(GameObject)) as GameObject;
                stone = Instantiate(clone,new Vector3(0,0,0),Quaternion.identity) as GameObject;
                stoneBurst = stone.GetComponent(typeof(StoneBurst)) as StoneBurst;
                
                // The follow-up for this stone type is handled in StoneBurstEnd.
                stoneBurst.StartCoroutine_Auto(stoneBurst.LoadDifferenceStone(StoneType.E_STONE_ONE));
                // Raises the used count by the excess over 99 before spending one, matching the 99
                // cap in the display. For example, 120 given, 0 bought and 0 used gives usedCount
                // 21, stored as 22, leaving 98.
                if (num >= 99)
                    usedCount = usedCount + num - 99;
                GameGlobal.g_statistics.m_UseTool1Count[1] = usedCount + 1;
                m_HeroEffect = true;
            }
        }
        else if( tag == 22 ) {

            toolCount = System.Convert.ToInt32(allTools[2]);
            buyCount = System.Convert.ToInt32(buyTools[2]);
            usedCount = System.Convert.ToInt32(usedTools[2]);
            num = toolCount + buyCount - usedCount;
            
            // Same spend rule as tag 21, for the ice stone; the active-effect flag is
            // m_PlayIceEffect.
            if (num > 0 && !m_PlayIceEffect )
            {   
                clone = Resources.Load("Prefabs/stoneburst",typeof(GameObject)) as GameObject;
                stone = Instantiate(clone,new Vector3(0,0,0),Quaternion.identity) as GameObject;
                stoneBurst = stone.GetComponent(typeof(StoneBurst)) as StoneBurst;
                
                stoneBurst.StartCoroutine_Auto(stoneBurst.LoadDifferenceStone(StoneType.E_STONE_TWO));
                if (num >= 99)
                    usedCount = usedCount + num - 99;
                GameGlobal.g_statistics.m_UseTool1Count[2] = usedCount + 1;
                m_PlayIceEffect = true;
            }
        }
        else if( tag == 23 ) {
            // Same spend rule for the third stone, guarded by m_SulfurgemEffect.
            if( !m_SulfurgemEffect ) {
                toolCount = System.Convert.ToInt32(allTools[3]);
                buyCount = System.Convert.ToInt32(buyTools[3]);
                usedCount = System.Convert.ToInt32(usedTools[3]);
                num = toolCount + buyCount - usedCount;
                if (num > 0 )
                {   
                    clone = Resources.Load("Prefabs/stoneburst",typeof(GameObject)) as GameObject;
                    stone = Instantiate(clone,new Vector3(0,0,0),Quaternion.identity) as GameObject;
                    stoneBurst = stone.GetComponent(typeof(StoneBurst)) as StoneBurst;
                    
                    stoneBurst.StartCoroutine_Auto(stoneBurst.LoadDifferenceStone(StoneType.E_STONE_THREE));
                    if (num >= 99)
                        usedCount = usedCount + num - 99;
                    GameGlobal.g_statistics.m_UseTool1Count[3] = usedCount + 1;
                    m_SulfurgemEffect = true;
                }
            }
        }
        else if( tag == 24 ) {
            // The fourth stone skips the stoneburst prefab and creates the Sacredstone effect on
            // /graveyard directly.
            if( !m_SdEffect ) {

                toolCount = System.Convert.ToInt32(allTools[4]);
                buyCount = System.Convert.ToInt32(buyTools[4]);
                usedCount = System.Convert.ToInt32(usedTools[4]);
                num = toolCount + buyCount - usedCount;
                if (num > 0 )
                {
                    if (num >= 99)
                        usedCount = usedCount + num - 99;
                    SacredstoneEffect.CreateSacredstoneEffect( GameObject.Find( "/graveyard" ) );
                    GameGlobal.g_statistics.m_UseTool1Count[4] = usedCount + 1;
                    m_SdEffect = true;
                }
            }
        }
       
    }
    
    /// <summary>
    /// Starts the lasting effect for each stone type. Type ONE spawns a protective effect and
    /// raises GameConstants.HitRangeMuti to 1.5; Update restores 1 after 5 seconds. Type TWO spawns
    /// an ice overlay at z 1, scaled to the screen width, and sets isStop to freeze zombies until
    /// Update clears it after 5 seconds. Type THREE adds the Brimstone effect to /graveyard. Type
    /// FOUR does nothing here.
    /// </summary>
    public virtual void  StoneBurstEnd( StoneType type )
    {
        if( type == StoneType.E_STONE_ONE ) {	
            
            clone = Resources.Load("Prefabs/stoneburst",typeof(GameObject)) as GameObject;
            m_HeroStone = Instantiate(clone,new Vector3(0,0,0),Quaternion.identity) as GameObject;
            m_HeroStoneBurst = m_HeroStone.GetComponent(typeof(StoneBurst)) as StoneBurst;
            m_HeroStoneBurst.StartCoroutine_Auto(m_HeroStoneBurst.LoadStoneProtective());
            GameConstants.HitRangeMuti = 1.5f;
        }
        else if( type == StoneType.E_STONE_TWO ) {	
            
            clone = Resources.Load("Prefabs/stoneburst",typeof(GameObject)) as GameObject;
            m_IceStone = Instantiate(clone,new Vector3(0,0,1),Quaternion.identity) as GameObject;
            m_IceStone.transform.Rotate(new Vector3(90, 180, 0));
            m_IceStone.transform.localScale = new Vector3(Screen.width / Utils.GetScaleDiv(),0,2);
            m_IceStoneBurst = m_IceStone.GetComponent(typeof(StoneBurst)) as StoneBurst;
            m_IceStoneBurst.StartCoroutine_Auto(m_IceStoneBurst.LoadIceEffect());
            ZombieMainList.isStop = true;
        }
        else if( type == StoneType.E_STONE_THREE ) {											
            BrimstoneEffect.CreateBrimstoneEffect( GameObject.Find( "/graveyard" ) );
        }
        else if( type == StoneType.E_STONE_FOUR ) {
            
        }
    }
    
    /// <summary>
    /// Applies the task skin, then draws the graveyard's pause layer when one exists, the task
    /// panel when visible, and the shop while it exists.
    /// </summary>
    public virtual void  OnGUI()
    {
        GUI.skin = this.m_TaskSkin;
        
        if( null != m_GraveyardUpLayer && m_GraveyardJS.GetPauseLayer() != null ) {
            m_GraveyardJS.GetPauseLayer().OnDraw();
        }
        if( null != m_TaskLayer && m_TaskLayer.GetVisible() ) {
            m_TaskLayer.OnDraw();      
        }
        if (null != m_ShopJS)
            m_ShopJS.OnDraw();
    }
    
    /// <summary>
    /// Parents a Loading object under /Main and registers LoadingEndCallBack as its listener.
    /// SetInner receives the flag.
    /// </summary>
    public virtual void  ShowLoading( bool flag )
    {
        this.m_Loading = Resources.Load("Prefabs/Loading", typeof(GameObject)) as GameObject;
        this.m_Loading = Instantiate(this.m_Loading, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        this.m_Loading.transform.Rotate(new Vector3(90, 180, 0));
        this.m_Loading.name = "Loading";
        this.m_Loading.transform.parent = this.gameObject.transform;
        Loading jsLoading = this.m_Loading.GetComponent(typeof(Loading)) as Loading;
        jsLoading.AddListener( this.gameObject, "LoadingEndCallBack" );
        jsLoading.parentName = "/Main";
        jsLoading.SetInner( flag );
    }
    
    
    /// <summary>
    /// Type 1 saves the zombie list and main data, then loads m_SceneIndex asynchronously; the
    /// method is a coroutine so it can yield on that operation. Any other type just removes the
    /// loading object.
    /// </summary>
    public virtual IEnumerator LoadingEndCallBack( int type )
    {
        if( type == 1 ) {
            ZombieMainList.SaveZombieList();
            SaveMainData();
            AsyncOperation async = Application.LoadLevelAsync(this.m_SceneIndex);
            yield return async;
        }
        else {
            Destroy( this.m_Loading );
        }
    }
    
    /// <summary>
    /// The scene does not load here. It loads when the loading object calls back with type 1.
    /// </summary>
    public virtual void  LoadScene( int sceneIndex )
    {
        this.m_SceneIndex = sceneIndex;
        this.ShowLoading( true );
    }

    /// <summary>
    /// Needs a CheckTask component on this object. Saves global data and task progress, then
    /// submits the current score.
    /// </summary>
    public virtual void  SaveMainData()
    {
        GameGlobal.SaveData();        
        CheckTask jsCheckTask = this.gameObject.GetComponent(typeof(CheckTask)) as CheckTask;
        jsCheckTask.SaveTaskDone();   
        LeaderBoard.SubmitScore( GameGlobal.g_statistics.m_Score );
    }

    public virtual void  StartLoading()
    {
        Destroy( m_Graveyard );
    }

    /// <summary>
    /// Places the panel one panel-height above its rest position, with y = -height, so Update
    /// slides it down. A done task sets m_ShowOldTask, which chains to a new-task request after the
    /// panel leaves.
    /// </summary>
    public virtual void  SetTaskInfo( string des, int type, bool done )
    {
        TaskInfo infoJs = m_Task.GetComponent(typeof(TaskInfo)) as TaskInfo;
        infoJs.SetTaskInfo(des, type, done);
        Rect taskRect = m_TaskJS.GetRect();
        m_TaskLayer.SetPosition(new Vector3(0, -taskRect.height,0));
        m_TaskLayer.SetVisible(true);
        if (done)
            m_ShowOldTask = true;
        taskElapse = 0;
    }
	
	/// <summary>
	/// While m_AchievementDone is set, Update runs the achievement slide instead of any task slide.
	/// </summary>
	public virtual void ShowAchievementDone( int index )
    {
		m_AchievementDone = true;
		m_TaskLayer.SetVisible(true);
		m_TaskJS.SetAchievementDoneInfo( index );
		taskElapse = 0;
	}
	public virtual void Update()
	{
        // The flag is cleared before LoadScene so the cover scene is requested only once.
        if (m_ToCover && ZombieMainList.IsClear())
        {
            m_ToCover = false;
            LoadScene(GameConstants.KScreenCover);
        }

        // Gold shown is income minus consume, recomputed every frame. SetGold also copies it into
        // m_GoldCount.
        SetGold(GameGlobal.g_statistics.m_Income - GameGlobal.g_statistics.m_Consume);

        SetPropCount();
        
        if( GameGlobal.g_statistics.m_CurFort != ZombieMainList.BT_LASER ) {
            SetBlood( GameGlobal.g_statistics.m_PowerValue, true );
        }
        
        // The countdown starts only when gold drops below 200 and no countdown is already running.
        if( GameGlobal.g_statistics.m_GoldCount < 200 && !m_GetGoldTime) {
            m_GetGoldTime = true;
            goldElapse = 0;
        }
        
        if( m_GetGoldTime ) {
            goldElapse = goldElapse + Time.deltaTime;
            
            // One tick per full second. At 0, income grows by 20, the timer resets to 60 and the
            // countdown stops. It restarts on the next frame if gold is still below 200; for
            // example, 150 gold becomes 170 after 60 seconds.
            if( goldElapse >= 1 ) {
                m_Time--;
                goldElapse = 0;
                if( m_Time <= 0 ) {
                    m_Time = 60;
                    m_GetGoldTime = false;
    
                    GameGlobal.g_statistics.m_Income += 20;
                    GameGlobal.g_statistics.m_GoldCount = GameGlobal.g_statistics.m_Income - GameGlobal.g_statistics.m_Consume;
                }
                SetTime( m_Time );
            }
        }
        
        rechargeElapse = rechargeElapse + Time.deltaTime;
        CCPlaneClick btnJS; 
        // Every 0.5 seconds the icon alternates frames 0 and 1. The last array entry stays the
        // pressed texture.
        if( rechargeElapse >= 0.5f ) {
            if( m_RechargeIndex >= 2 )  {
                m_RechargeIndex = 0;
            }
            
            btnJS = m_Recharge.GetComponent( typeof(CCPlaneClick) ) as CCPlaneClick;
            btnJS.SetTextures( m_RechargeTexture[ m_RechargeIndex ], m_RechargeTexture[ m_RechargeTexture.Length - 1 ]);
            m_RechargeIndex++;
            rechargeElapse = 0;
        }
        
        MineManager.mineUpdate( Time.deltaTime );
        
        Rect taskRect = m_TaskJS.GetRect();
        Rect layerRect = m_TaskLayer.GetRect();
        CheckTask jsCheckTask = this.gameObject.GetComponent(typeof(CheckTask)) as CheckTask;
        // Achievement pop-up: slides down 4 units per frame until its top passes 0, holds, then
        // slides up until fully hidden. taskElapse is also added in the outer branch, so the hold
        // lasts about 1 second of play rather than 2.
        if (m_AchievementDone)
        {
            taskElapse += Time.deltaTime;
            if (m_IsDown)
            {
                if (layerRect.y <= 0)
                {
                    m_TaskLayer.TransformPosition(new Vector3(0, 4, 0));
                }
                else
                {
                    taskElapse += Time.deltaTime;
                    
				    if(taskElapse >= 2)
				    {
				        taskElapse = 0;
                        m_IsDown = false;
				    }
                }
            }
            else
            {
                // Slides up 4 units per frame until the layer is above -height, then hides it and
                // resets m_IsDown for the next panel.
                if (layerRect.y >= -taskRect.height)
                {
                    m_TaskLayer.TransformPosition(new Vector3(0, -4, 0));
                }
                else
                {
                    m_TaskLayer.SetVisible(false);
                    m_AchievementDone = false;
                    m_IsDown = true;
                }
            }
        }
        else
        {
            // A plain task shown by SetTaskInfo with done false. It slides in, holds and slides
            // out like the achievement panel, including adding taskElapse in both the outer and
            // the hold branch, then clears CheckTask.m_Playing.
            if (!m_ShowNewTask && !m_ShowOldTask && m_TaskLayer.GetVisible())
            {
                taskElapse += Time.deltaTime;
                if (m_IsDown)
                {
                    if (layerRect.y <= 0)
                    {
                        m_TaskLayer.TransformPosition(new Vector3(0, 4, 0));
                    }
                    else
                    {
                       
                        taskElapse += Time.deltaTime;
                        
                        if(taskElapse >= 2)
                        {
                            taskElapse = 0;
                            m_IsDown = false;
                        }
                    }
                }
                else
                {
                    if (layerRect.y >= -taskRect.height)
                    {
                        m_TaskLayer.TransformPosition(new Vector3(0, -4, 0));
                    }
                    else
                    {
                        m_TaskLayer.SetVisible(false);
                        m_IsDown = true;
                        jsCheckTask.m_Playing = false;
                    }
                }
            }
            else if (m_ShowOldTask)
            {
                // A completed task. CheckTask.m_Playing is set while it is shown, and the hold
                // lasts 2 seconds because taskElapse grows once per frame here. After sliding out,
                // the panel stays visible and m_ShowNewTask hands over to the new-task step.
                if (m_IsDown)
                {
                    jsCheckTask.m_Playing = true;
                    if (layerRect.y <= 0)
                    {
                        m_TaskLayer.TransformPosition(new Vector3(0, 4, 0));
                    }
                    else
                    {
                        taskElapse += Time.deltaTime;
                        if( taskElapse >= 2 ) {
                            taskElapse = 0;
                            m_IsDown = false;
                        }
                    }
                }
                else
                {
                    if (layerRect.y >= -taskRect.height)
                    {
                        m_TaskLayer.TransformPosition(new Vector3(0, -4, 0));
                    }
                    else
                    {
                        m_IsDown = true;
                        m_ShowOldTask = false;
                        m_ShowNewTask = true;
                    }
                }
            }
            else if (m_ShowNewTask)
            {
                // When CheckTask supplies a new task, the graveyard's new-task flag is shown and
                // the still-visible panel is left for the plain-task branch on later frames.
                // Otherwise the panel is hidden and m_Playing cleared.
                if (jsCheckTask.SetNewTask())
                {
                    m_GraveyardJS.SetNewTaskFlagVisible(true);
                    m_ShowNewTask = false;
                }
                else
                {
                    m_ShowNewTask = false;
                    m_TaskLayer.SetVisible(false);
                    jsCheckTask.m_Playing = false;
                }
            }
        }
        
        // After 5 seconds the ice effect ends: zombies move again and its objects are destroyed.
        if( m_PlayIceEffect ) {
            iceElapse = iceElapse + Time.deltaTime;
            if( iceElapse >= 5 ) {
                iceElapse = 0;
                ZombieMainList.isStop = false;
                if( m_IceStoneBurst != null )
                {
                    m_IceStoneBurst.DestroyAllObject();
                }
                m_PlayIceEffect = false; 
            }
        }
        
        // After 5 seconds the hero effect ends: the hit range multiplier returns to 1 and the
        // protective object is destroyed and its resources disposed.
        if( m_HeroEffect ) {
            heroElapse = heroElapse + Time.deltaTime;
            
            if( heroElapse >= 5 ) {
                GameConstants.HitRangeMuti = 1f;
                heroElapse = 0;
                Destroy(m_HeroStone);
                if( m_HeroStoneBurst != null )  {
                    m_HeroStoneBurst.DisposeRes();
                }
                m_HeroEffect = false;
            }
        }
        
        // While the graveyard exists, it starts a background transition every m_gameTime seconds,
        // 360 by default.
        if( null != m_Graveyard )   {
            bgElapse = bgElapse + Time.deltaTime;
            if( bgElapse >= m_gameTime ) {
                m_GraveyardJS.StartTransformBG();
                bgElapse = 0;
            }
        }
        
	}
}

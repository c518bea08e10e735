/*
 * Runs the game's cover screen. Awake loads the textures, finds the scene objects under /Cover,
 * points each button's ClickEvent at HandleDown or StartGame, and then hides the ranking, language
 * and preference boards. HandleDown dispatches menu clicks by the clicked object's name. It opens
 * or destroys boards, toggles the sound, music and notify flags in GameGlobal.g_statistics and
 * saves them with PlayerPrefs. Update slides the pop-up menu between its hidden x (pushleft) and
 * shown x (popleft) while isMove is set. A language change reloads the language-dependent textures
 * through LoadResLang and reapplies them with ResetRes; starting the game spawns a Loading prefab
 * whose callback can load the graveyard scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Cover : MonoBehaviour { 						//封面界面脚本


//-------------------变量------------------
private Texture2D[] preference 		= new Texture2D[2];	//偏好按钮贴图
private Texture2D[] mission 		= new Texture2D[2];
private Texture2D[] ranking 		= new Texture2D[2];
private Texture2D[] help   			= new Texture2D[2];
private Texture2D[] menuboard 		= new Texture2D[2];
private Texture2D[] operation     	= new Texture2D[2];	//界面的按钮贴图
private Texture2D[] digging       	= new Texture2D[2];	//界面的挖掘按钮贴图
private Texture2D[] points        	= new Texture2D[2];	//界面的得分按钮贴图
private Texture2D[] arms 		  	= new Texture2D[2];	//界面的武器按钮贴图
private Texture2D[] langSelect    	= new Texture2D[2];	//界面的语言按钮贴图
private Texture2D[] soundEffectOn 	= new Texture2D[2];	//界面的音效开按钮贴图
private Texture2D[] soundEffectOff 	= new Texture2D[2];	//界面的音效关按钮贴图
private Texture2D[] musicOn       	= new Texture2D[2];	//界面的音乐开按钮贴图
private Texture2D[] musicOff      	= new Texture2D[2];	//界面的音乐关按钮贴图
private Texture2D[] notifyOn      	= new Texture2D[2];	//界面的通知开按钮贴图
private Texture2D[] notifyOff     	= new Texture2D[2];	//界面的通知关按钮贴图
private Texture2D[] lang_cn       	= new Texture2D[2];
private Texture2D[] lang_en       	= new Texture2D[2];
private Texture2D[] lang_jp       	= new Texture2D[2];
private Texture2D[] lang_ko       	= new Texture2D[2];
/// <summary>
/// Update shows arrow[0] on both arrow planes when the menu settles at the hidden position and
/// arrow[1] when it settles at the shown position.
/// </summary>
private Texture2D[] arrow 			= new Texture2D[2];

private Texture2D background;         						//封面背景贴图
private Texture2D title;              						//封面标题贴图
private Texture2D help_bg;            						//帮助界面背景贴图
private Texture2D mission_bg;         						//任务界面背景贴图
private Texture2D billboard_bg;       						//排行榜界面背景贴图
private Texture2D preference_bg;      						//偏好界面背景贴图
private Texture2D language_bg;        						//语言界面背景贴图
private Texture2D resStart;			  						//开始游戏贴图

/// <summary>
/// Kept after Awake so ResetRes can swap the start texture and rescale the object when the language
/// changes.
/// </summary>
private GameObject goStart;


/// <summary>
/// World units per second; Update multiplies it by Time.deltaTime, so the slide speed does not
/// depend on frame rate.
/// </summary>
private int speed = 10;               						//运动速度
public Camera cam;                    						//应用此脚本的摄像机组件
private int comment_num = 18;         						//封面的按钮数量
/// <summary>
/// True means the menu moves toward pushleft (hidden). It starts true because Awake places the menu
/// at pushleft.
/// </summary>
private bool isPush = true;           						//动画控制标志位
/// <summary>
/// Set by a click on the menu background and cleared by Update once the menu reaches its target x.
/// </summary>
private bool isMove = false; 		  					 	//动画控制标志位
/// <summary>
/// Both bounds are recomputed in Awake from the menu's scale and the right bound, so these starting
/// values are replaced before any movement.
/// </summary>
private float pushleft = 14.54f;      						//动画时用到的边界位置
private float popleft = 7.1536155f;   						//动画时用到的边界位置
private float boundLeft;              						//用来保存获取的世界坐标左边界位置
/// <summary>
/// Set in Awake from Utils.GetBoundXRight and used as the reference x for pushleft and popleft.
/// </summary>
private float boundRight;             						//用来保存获取的世界坐标右边界位置
/// <summary>
/// The _en folders hold the shared art and the English art. LoadResLang picks the _cn folders only
/// for Chinese.
/// </summary>
private string root1_en = GameGlobal.g_RootPath+"/interface/cover/";		//厂家图片所在目录
private string root2_en = GameGlobal.g_RootPath+"/interface/cover/set/";	//偏好界面图片所在目录
private string root1_cn = GameGlobal.g_RootPath+"/interface/cover/cn/";		//中文厂家图片所在目录
private string root2_cn = GameGlobal.g_RootPath+"/interface/cover/set/cn/";	//中文偏好界面图片所在目录

/// <summary>
/// Slots as filled in Awake and IniHelpBoard: 0 preference, 1 mission, 2 ranking, 3 help, 4 menu
/// background, 5 to 8 help tabs, 9 language select, 10 sound, 11 music, 12 notify, 14 to 17 the
/// four language buttons.
/// </summary>
private AnimPlane[] commands=new AnimPlane[18];   			//封面的按钮
private AnimPlane[] arrows_plane=new AnimPlane[2];   		//箭头的按钮

private float sizeFactor; //计算图形大小的系数


private GameObject popup_board;       						//弹出菜单界面
private GameObject mission_board;     						//任务界面
private GameObject ranking_board;     						//排行榜界面
private GameObject help_board;        						//帮助界面
private GameObject setting_board;     						//偏号界面
private GameObject langSelect_board;  						//语言选择界面
/// <summary>
/// Holds the loading overlay instance while it exists. StartGame only starts a load while this
/// compares equal to null, and a destroyed Unity object also compares equal to null.
/// </summary>
private GameObject m_Loading;
public AudioSource bgmusic;            						//音乐音源播放源

private ClickEvent m_operationCK;
private ClickEvent m_diggingCK;
private ClickEvent m_pointsCK;
private ClickEvent m_armsCK;

private GameObject titlebg;
/// <summary>
/// Both hold 1 until Awake caches Utils.GetScaleDiv and Utils.GetWPDiv in them for the menu bound
/// formulas.
/// </summary>
private float scale_div = 1;
private float scal_log = 1;
private ClickEvent m_soundCK;
private ClickEvent m_musicCK;
private ClickEvent m_notifyCK;
private ClickEvent m_missionCK;
private ClickEvent m_helpCK;
private ClickEvent m_rankCK;
private GameObject m_popMenuBG;
/// <summary>
/// The menu background width in scaled units, computed once in Awake and read by getCenter to keep
/// boards clear of the menu.
/// </summary>
private float popupMenuWidth;

//-------每种界面的控件-----
public GameObject mHelpOperate;
public GameObject mHelpMine;
public GameObject mHelpScore;
public GameObject mHelpFort;
private int hit;
private int lastPressedControl = 0;
private Rect hitStartRect = new Rect(264,185,432,270);
/// <summary>
/// firstenter is static, so it keeps its value when the cover scene is loaded again within the same
/// run.
/// </summary>
[System.NonSerialized]
private static bool firstenter = true;						//程序第一次运行标志

//-----------------函数-------------------

//获得新世界坐标的函数
private float GetNewWorldPoint(float oldPoint)
{
  // Treats oldPoint as an x in a 960-pixel layout at 32 pixels per unit, where x 15 is the right
  // edge. It turns the distance from that edge into pixels scaled to the current width, converts
  // back to world units at Screen.height/20 pixels per unit, and measures from the current view's
  // right half-width. At 960x640, oldPoint 5 gives 320 px, 10 units, a 30-unit width and a result
  // of 5 unchanged. At 1920x1080 it gives 640 px, about 11.85 units, a half width of about 17.78
  // and a result of about 5.93.
  float local_noscreenpx_new = (15 - oldPoint) * 32;
  float local_noscreenpx_temp = local_noscreenpx_new * Screen.width / 960;
  float local_world_px = local_noscreenpx_temp / ( Screen.height / 20f );
  float current_width = Screen.width / ( Screen.height / 20f );
  return (current_width / 2) - local_world_px;
}

//获得新屏幕象素坐标的函数
private float GetNewScreenPoint(float oldPoint)
{
  // Scales an x from the 960-pixel reference width to the current width; for example 100 becomes
  // 200 on a 1920-wide screen.
  return oldPoint * Screen.width / 960;
}

//读取图片资源的函数
public virtual void LoadRes(){

    // On the first Awake of the run only the flag is cleared; every later entry to this screen
    // also spawns a Loading overlay with flag false.
    if(!firstenter)
    	ShowLoading(false);
	firstenter = false;

  // These textures and button pairs are the same for every language; the language-specific ones
  // are loaded by LoadResLang, which Awake calls right after this.
  arrow[0] = Resources.Load(root1_en+"arrow_cover_0001") as Texture2D;
  arrow[1] = Resources.Load(root1_en+"arrow_cover_0004") as Texture2D;
  background = Resources.Load(root1_en+"cover_bg") as Texture2D;
  help_bg = Resources.Load(root1_en+"help_bg") as Texture2D;
  mission_bg = Resources.Load(root1_en+"mission_bg") as Texture2D;
  billboard_bg = Resources.Load(root1_en+"billboard_bg") as Texture2D;
  preference_bg = Resources.Load(root2_en+"setting_bg") as Texture2D;
  language_bg = Resources.Load(root2_en+"language_bg") as Texture2D;
  //各按钮贴图
  GameGlobal.LoadBtnRes(menuboard,root1_en,"menu_000%d");
  GameGlobal.LoadBtnRes(lang_cn,root2_en,"icon_cn_000%d");
  GameGlobal.LoadBtnRes(lang_en,root2_en,"icon_en_000%d");
  GameGlobal.LoadBtnRes(lang_jp,root2_en,"icon_japanese_000%d");
  GameGlobal.LoadBtnRes(lang_ko,root2_en,"icon_han_000%d");
  GameGlobal.LoadBtnRes(langSelect,root2_en,"icon_language_000%d");
  GameGlobal.LoadBtnRes(soundEffectOn,root2_en,"icon_sound_open_000%d");
  GameGlobal.LoadBtnRes(soundEffectOff,root2_en,"icon_sound_000%d");
  GameGlobal.LoadBtnRes(musicOn,root2_en,"icon_music_open_000%d");
  GameGlobal.LoadBtnRes(musicOff,root2_en,"icon_music_000%d");
  GameGlobal.LoadBtnRes(notifyOn,root2_en,"icon_news_open_000%d");
  GameGlobal.LoadBtnRes(notifyOff,root2_en,"icon_news_close_000%d");
  GameGlobal.LoadBtnRes(preference,root2_en,"icon_setting_000%d");
}

//读取对应语言对应的图片贴图文件
public virtual	void LoadResLang(){
	// Only Chinese switches to the cn folders; English, Japanese, Korean, the value 4 and any
	// other value all use the English folders.
	string local_path=null;
	string local_path2=null;
	switch(GameGlobal.g_statistics.m_Language)
	{
	    case (int)Language.E_LanguageCN:
	      local_path = root1_cn;
	      local_path2 = root2_cn;
	      break;
		  
		case (int)Language.E_LanguageEN:	
	      local_path = root1_en;
	      local_path2 = root2_en;
		  break;
	    case (int)Language.E_LanguageJP:
	      local_path = root1_en;
	      local_path2 = root2_en;
		   break;
		case (int)Language.E_LanguageKO:
	      local_path = root1_en;
	      local_path2 = root2_en;
		  break;
		case 4:
	      local_path = root1_en;
	      local_path2 = root2_en;
		  break;  
		default:
	      local_path = root1_en;
	      local_path2 = root2_en;
		  break;  
	}
	// The title, the start texture and the mission, ranking and help pairs are the ones ResetRes
	// pushes to the scene after a language change.
	title = Resources.Load(local_path+"title") as Texture2D;
	resStart = Resources.Load(local_path+"start_word_0001") as Texture2D;
	
	GameGlobal.LoadBtnRes(mission,local_path,"icon_mission_000%d");
    GameGlobal.LoadBtnRes(ranking,local_path,"icon_billboard_000%d");
	GameGlobal.LoadBtnRes(help,local_path,"icon_help_000%d");
	
	// The four help-tab pairs are only applied when IniHelpBoard builds the help board, so after a
	// language change they appear the next time that board is created.
	GameGlobal.LoadBtnRes(operation,local_path,"icon_operatinginstructions_000%d");
    GameGlobal.LoadBtnRes(digging,local_path,"icon_fielddescription_000%d");
    GameGlobal.LoadBtnRes(points,local_path,"icon_zombiescore_000%d");
    GameGlobal.LoadBtnRes(arms,local_path,"icon_batterydescription_000%d");
}

//重新设置贴图
public virtual	void ResetRes(){
	//replace start texture.
	titlebg.renderer.material.mainTexture=title;
	// Needs Awake to have found titlebg and goStart and stored m_missionCK, m_rankCK and m_helpCK;
	// before that these references are null.
	goStart.renderer.material.mainTexture=resStart;
	// Same sizing as in Awake: x and z come from the texture in pixels times 1.5/320, so a 256x128
	// texture gives 1.2 by 0.6, and y stays 1.
	goStart.transform.localScale = new Vector3(resStart.width*1.5f/320, 1, resStart.height*1.5f/320);
	m_missionCK.setBtnTexture(this.mission[0], this.mission[1]);
	m_rankCK.setBtnTexture(ranking[0], ranking[1]);
	m_helpCK.setBtnTexture(help[0], help[1]);
}

//改变语言方法
public virtual	void ChangeLanguage(){
	// The order matters: LoadResLang must refresh the texture fields before ResetRes copies them
	// to the renderers and buttons.
	LoadResLang();
	ResetRes();
}

//开始游戏的方法
public virtual void StartGame(GameObject go)
{
  // While an overlay exists, further taps on the background, title or start button do nothing, so
  // only one load is started.
  if(m_Loading == null){
	// Before the overlay appears, the leaderboard view is dismissed, the mission and help boards
	// are destroyed and the music is stopped.
	LeaderBoard.HintLeaderView();
	Destroy(mission_board);
	mission_board=null;
	Destroy(help_board);
	help_board=null;
	
	bgmusic.Stop();
  	ShowLoading(true);
  }
}

/// <summary>
/// Called back by the Loading component registered in ShowLoading. A type of 1 starts the async
/// load of the graveyard scene; any other value removes the overlay and stays on the cover.
/// </summary>
public virtual void LoadingEndCallBack(int type){
	if(type == 1)
		StartCoroutine_Auto(loadScreen(GameConstants.KScreenGraveyard));
	else
		Destroy(m_Loading);
}

public virtual void ShowLoading(bool flag){
	// The loaded prefab reference is replaced by its instance on the next line, so m_Loading ends
	// up pointing at the scene copy.
	m_Loading = Resources.Load("Prefabs/Loading",typeof(GameObject)) as GameObject;

	// Placed at z 8 and given the same (90,180,0) rotation used for the boards.
	m_Loading=Instantiate(m_Loading,new Vector3(0,0,8),Quaternion.identity) as GameObject;
	m_Loading.transform.Rotate(new Vector3(90,180,0));
	
	m_Loading.name = "Loading";

	m_Loading.transform.parent = gameObject.transform;	
	
	Loading ld = m_Loading.GetComponent(typeof(Loading)) as Loading;
	// The listener is registered with this object and the method name as a string, so the string
	// must keep matching LoadingEndCallBack.
	ld.AddListener(gameObject,"LoadingEndCallBack");
	ld.parentName = "/Cover";
	ld.SetInner(flag);
}

//获得弹出菜单的XY坐标
private float getCenter(GameObject go){
		// Places a board so that its right side sits left of the pop-up menu: the distance from
		// the right bound is the menu width plus half the board's scaled width, converted by
		// GetWPDiv. For example, with a menu width of 320, a board scale of 6, a scale divisor of
		// 80, a divisor of 32 and a right bound of 15: (320 + 240) / 32 = 17.5, giving -2.5.
		return Utils.GetBoundXRight()-(popupMenuWidth + go.transform.localScale.x*Utils.GetScaleDiv()*0.5f)/Utils.GetWPDiv();
}

//任务界面的初始化函数
private void IniMissionBoard(){
  GameObject obj = null;
  // Instantiate adds "(Clone)" to the name, so renaming it to Mission_board is what lets the
  // absolute Find path below match.
  mission_board = Instantiate(Resources.Load("Prefabs/Mission_board",typeof(GameObject))) as GameObject;
  mission_board.name = "Mission_board";
  mission_board.transform.parent = this.gameObject.transform;
  // The local rotation is cleared before the (90,180,0) turn, so the result does not depend on the
  // prefab's stored rotation.
  mission_board.transform.localRotation=Quaternion.identity;  
  mission_board.transform.Rotate(new Vector3(90,180,0));
  
  
  // x is centred at world 0, then depth is fixed through local z and local y is set to 1.
  Vector3 px2 = mission_board.transform.position;
  px2.x = 0;
  mission_board.transform.position = px2;
  
  Vector3 px5 = mission_board.transform.localPosition;
  px5.z = 1.621193f;
  mission_board.transform.localPosition = px5;
  
  Vector3 opx2 = mission_board.transform.localPosition;
  opx2.y = 1;
  mission_board.transform.localPosition = opx2;

  // This absolute path only resolves because the board was parented under /Cover and renamed
  // above.
  obj = GameObject.Find("/Cover/Mission_board/Mission_board_bg");
  obj.renderer.material.mainTexture = mission_bg;
}

//帮助界面的初始化函数
private void IniHelpBoard(){
  GameObject obj = null;
  ClickEvent btn = null;
  float startX;
	
  // Built fresh on each open and destroyed on close by HandleDown. Its children are found through
  // the /Cover/help_board path, which needs the rename on the next line.
  help_board = Instantiate(Resources.Load("Prefabs/help_board",typeof(GameObject))) as GameObject;
  help_board.name = "help_board";
  help_board.transform.parent = this.gameObject.transform;
  help_board.transform.localRotation=Quaternion.identity;  
  
  //背景设置
  obj = GameObject.Find("/Cover/help_board/help_board_bg");
  obj.renderer.material.mainTexture = help_bg;
  // Renamed after use because ShowHelpView later looks for the background as
  // /Cover/help_board/Help_BG.
  obj.name="Help_BG";
  // The x is taken from the background's scale now and applied to the whole board after the tabs
  // are wired.
  startX = getCenter(obj);
  
  //下面四个菜单
  obj = GameObject.Find("/Cover/help_board/operation");
  // The four tabs fill commands[5] to commands[8] and all route to HandleDown, which tells them
  // apart by object name.
  commands[5]=(AnimPlane)obj.GetComponent(typeof(AnimPlane));
  btn = m_operationCK = (ClickEvent)obj.GetComponent(typeof(ClickEvent));
  btn.setBtnTexture(operation[0], operation[1]);
  btn.setClickFunc(new ClickCallable(HandleDown));
  
  obj = GameObject.Find("/Cover/help_board/diggings");
  commands[6]=(AnimPlane)obj.GetComponent(typeof(AnimPlane));
  btn = m_diggingCK = (ClickEvent)obj.GetComponent(typeof(ClickEvent));
  btn.setBtnTexture(digging[0], digging[1]);
  btn.setClickFunc(new ClickCallable(HandleDown));

  obj = GameObject.Find("/Cover/help_board/points");
  commands[7]=(AnimPlane)obj.GetComponent(typeof(AnimPlane));
  btn = m_pointsCK = (ClickEvent)obj.GetComponent(typeof(ClickEvent));
  btn.setBtnTexture(points[0], points[1]);
  btn.setClickFunc(new ClickCallable(HandleDown));
  
  obj = GameObject.Find("/Cover/help_board/arms");
  commands[8]=(AnimPlane)obj.GetComponent(typeof(AnimPlane));
  btn =m_armsCK = (ClickEvent)obj.GetComponent(typeof(ClickEvent));
  btn.setBtnTexture(arms[0], arms[1]);
  btn.setClickFunc(new ClickCallable(HandleDown));
  
// The board's world x is set to the value from getCenter, then its local z and local y are fixed.
Vector3 px2 = help_board.transform.position;
px2.x = startX;
help_board.transform.position = px2;
  
Vector3 px5 = help_board.transform.localPosition;
px5.z = -0.04769329f;
help_board.transform.localPosition = px5;
  
Vector3 opx2 = help_board.transform.localPosition;
opx2.y = 1;
help_board.transform.localPosition = opx2;
}

public virtual void Awake()
{
  	GameObject obj = null;
  	ClickEvent btn = null;
	
	// The music starts only when the saved flag is 1; the music button in HandleDown toggles it
	// later.
	if(GameGlobal.g_statistics.m_MusicOn==1)
        bgmusic.Play();
	
  	// Both loaders must run before anything below assigns a texture, since every field used here
  	// is null until they do.
  	LoadRes();
	LoadResLang();
	
	// sizeFactor is 0.5 on the 320x480 screen profile and 1 on every other profile.
	sizeFactor = (Utils.GetScreenResProfile()!=GameConstants.KScreenRes320480)?1:0.5f;
	// Cached once here; the pushleft and popleft formulas below divide by scal_log and multiply by
	// scale_div.
	scal_log = Utils.GetWPDiv();
	scale_div = Utils.GetScaleDiv();
	
	boundRight = Utils.GetBoundXRight();	//得到右边界
	
  	obj = GameObject.Find("/Cover/Cover_bg");
  	obj.renderer.material.mainTexture = background;
	Vector3 spx2 = obj.transform.localScale;
	// The background is stretched to the screen width in scaled units; for example, 960 pixels
	// with a scale divisor of 80 gives an x scale of 12.
	spx2.x = Screen.width/scale_div;
	obj.transform.localScale = spx2;
  	btn = (ClickEvent)obj.GetComponent(typeof(ClickEvent));
  	btn.setBtnTexture(background, background);
  	// The background, start and title objects all call StartGame, so a tap on any of them starts
  	// the game.
  	btn.setClickFunc(new ClickCallable(StartGame));
    
  	goStart = GameObject.Find("/Cover/Start");
  	goStart.renderer.material.mainTexture = resStart;
  	goStart.transform.localScale = new Vector3(resStart.width*1.5f/320, 1, resStart.height*1.5f/320);
  	btn = (ClickEvent)goStart.GetComponent(typeof(ClickEvent));
  	btn.setBtnTexture(resStart, resStart);
  	btn.setClickFunc(new ClickCallable(StartGame));

  	titlebg = GameObject.Find("/Cover/Cover_title");
  	titlebg.renderer.material.mainTexture = title;
  	btn = (ClickEvent)titlebg.GetComponent(typeof(ClickEvent));
  	btn.setBtnTexture(title, title);
  	btn.setClickFunc(new ClickCallable(StartGame));
	
	m_popMenuBG = GameObject.Find("/Cover/popUpMenu_board/popUpMenu_board_bg");
	// The menu width is stored once here for getCenter, which reads it each time the help board is
	// built.
	popupMenuWidth = m_popMenuBG.transform.localScale.x*Utils.GetScaleDiv(); //计算一次保存起来
	// A click on the menu background reaches HandleDown as popUpMenu_board_bg and toggles the
	// slide.
	commands[4]=(AnimPlane)m_popMenuBG.GetComponent(typeof(AnimPlane));
  	btn = (ClickEvent)m_popMenuBG.GetComponent(typeof(ClickEvent));
  	btn.setBtnTexture(menuboard[0], menuboard[1]);
  	btn.setClickFunc(new ClickCallable(HandleDown));
	
  	ranking_board = GameObject.Find("/Cover/Ranking_board");
  	obj = GameObject.Find("/Cover/Ranking_board/Ranking_board_bg");
  	obj.renderer.material.mainTexture = billboard_bg;
	
// The ranking and language boards are centred at world x 0.
Vector3 vpx2 = ranking_board.transform.position;
vpx2.x = 0;
ranking_board.transform.position = vpx2;

  langSelect_board = GameObject.Find("/Cover/lang_board");
  obj = GameObject.Find("/Cover/lang_board/lang_board_bg");
  obj.renderer.material.mainTexture = language_bg;
	
Vector3 vpx5 = langSelect_board.transform.position;
vpx5.x = 0;
langSelect_board.transform.position = vpx5;
  
  //箭头对象
  arrows_plane[0]=(AnimPlane)(GameObject.Find("/Cover/popUpMenu_board/Arrow_1")).GetComponent(typeof(AnimPlane));
  arrows_plane[1]=(AnimPlane)(GameObject.Find("/Cover/popUpMenu_board/Arrow_2")).GetComponent(typeof(AnimPlane));
  // Both arrows start on arrow[0], the image Update uses for the hidden position, which matches
  // the menu starting at pushleft.
  arrows_plane[0].SetImage(arrow[0]); 
  arrows_plane[1].SetImage(arrow[0]); 

  //封面界面的偏好菜单
  obj = GameObject.Find("/Cover/Preference");
  // The preference button is commands[0]; HandleDown opens the preference board when it is
  // clicked.
  commands[0]=(AnimPlane)obj.GetComponent(typeof(AnimPlane));
  btn = (ClickEvent)obj.GetComponent(typeof(ClickEvent));
  btn.setBtnTexture(preference[0], preference[1]);
  btn.setClickFunc(new ClickCallable(HandleDown));
	
 Vector3 cpx2 = obj.transform.position;
 cpx2.x = Utils.MoveToBounderRight(obj.transform.localScale.x, 10);
 obj.transform.position = cpx2;

  //弹出菜单部分
  popup_board = GameObject.Find("/Cover/popUpMenu_board");
  //任务菜单
  obj = GameObject.Find("/Cover/popUpMenu_board/Mission");
  // The mission, ranking and help buttons on the pop-up menu keep their ClickEvents in fields so
  // ResetRes can re-texture them after a language change.
  commands[1]=(AnimPlane)obj.GetComponent(typeof(AnimPlane));
  btn =m_missionCK= (ClickEvent)obj.GetComponent(typeof(ClickEvent));
  btn.setBtnTexture(mission[0], mission[1]);
  btn.setClickFunc(new ClickCallable(HandleDown));
  //排行榜菜单
  obj = GameObject.Find("/Cover/popUpMenu_board/Ranking");
  commands[2]=(AnimPlane)obj.GetComponent(typeof(AnimPlane));
  btn = m_rankCK = (ClickEvent)obj.GetComponent(typeof(ClickEvent));
  btn.setBtnTexture(ranking[0], ranking[1]);
  btn.setClickFunc(new ClickCallable(HandleDown));
  //帮助菜单
  obj = GameObject.Find("/Cover/popUpMenu_board/Help");
  commands[3]=(AnimPlane)obj.GetComponent(typeof(AnimPlane));
  btn = m_helpCK = (ClickEvent)obj.GetComponent(typeof(ClickEvent));
  btn.setBtnTexture(help[0], help[1]);
  btn.setClickFunc(new ClickCallable(HandleDown));
  
    
  // With a scaled menu width w, the hidden centre leaves 36 scaled units of the menu inside the
  // right bound, and the shown centre puts the whole menu inside it. For example, with w = 320,
  // scal_log 32 and boundRight 15: pushleft = 15 + (160 - 36)/32 = 18.875 and popleft = 15 -
  // 160/32 = 10.
  pushleft = boundRight + ((m_popMenuBG.transform.localScale.x*scale_div)/2 - 36) / scal_log;
  popleft = boundRight - ((m_popMenuBG.transform.localScale.x*scale_div)/2) / scal_log;
		
Vector3 opx9 = popup_board.transform.position;
// The menu starts hidden, which matches isPush starting true.
opx9.x = pushleft;
popup_board.transform.position = opx9;

  //偏好菜单
  setting_board = GameObject.Find("/Cover/preference_board");
  //设置语言菜单的按钮对象
  obj = GameObject.Find("/Cover/preference_board/langSelect");
  commands[9]=(AnimPlane)obj.GetComponent(typeof(AnimPlane));
  btn = (ClickEvent)obj.GetComponent(typeof(ClickEvent));
  btn.setBtnTexture(langSelect[0], langSelect[1]);
  btn.setClickFunc(new ClickCallable(HandleDown));
  //设置开启菜单的按钮对象
  obj = GameObject.Find("/Cover/preference_board/sound");
  m_soundCK = btn = (ClickEvent)obj.GetComponent(typeof(ClickEvent));
  commands[10]= (AnimPlane)obj.GetComponent(typeof(AnimPlane));
  // Each toggle button starts with the textures for its saved state; HandleDown swaps them when
  // the state is flipped.
  if(GameGlobal.g_statistics.m_SoundOn == 1)
  {
    btn.setBtnTexture(soundEffectOn[0], soundEffectOn[1]);
    btn.setClickFunc(new ClickCallable(HandleDown));
  }
  else
  { 
  	commands[10].SetImage(soundEffectOff[1]);
    btn.setBtnTexture(soundEffectOff[0], soundEffectOff[1]);
    btn.setClickFunc(new ClickCallable(HandleDown));
  }
  //设置音乐菜单的按钮对象
  obj = GameObject.Find("/Cover/preference_board/music");
  m_musicCK = btn = (ClickEvent)obj.GetComponent(typeof(ClickEvent));
  commands[11]=(AnimPlane)obj.GetComponent(typeof(AnimPlane));
  if(GameGlobal.g_statistics.m_MusicOn == 1)
  {
    btn.setBtnTexture(musicOn[0], musicOn[1]);
    btn.setClickFunc(new ClickCallable(HandleDown));
  }
  else
  {
    btn.setBtnTexture(musicOff[0], musicOff[1]);
    btn.setClickFunc(new ClickCallable(HandleDown));
  }
  //设置timer菜单的按钮对象
  obj = GameObject.Find("/Cover/preference_board/notify");
  m_notifyCK = btn = (ClickEvent)obj.GetComponent(typeof(ClickEvent));
  commands[12]=(AnimPlane)obj.GetComponent(typeof(AnimPlane));
  if(GameGlobal.g_statistics.m_NotifyOn == 1)
  {
    btn.setBtnTexture(notifyOn[0], notifyOn[1]);
    btn.setClickFunc(new ClickCallable(HandleDown));
  }
  else
  {
    btn.setBtnTexture(notifyOff[0], notifyOff[1]);
    btn.setClickFunc(new ClickCallable(HandleDown));
  }
  //设置偏好界面背景图片
  obj = GameObject.Find("/Cover/preference_board/preference_board_bg");
  btn = (ClickEvent)obj.GetComponent(typeof(ClickEvent));
  btn.setBtnTexture(preference_bg, preference_bg);
  // Clicking the preference background closes the preference board through HandleDown.
  btn.setClickFunc(new ClickCallable(HandleDown));
  
  Debug.Log("preference_bg.width = "+preference_bg.width);
  
 Vector3 epx2 = setting_board.transform.position;
 epx2.x = Utils.MoveToBounderRight(obj.transform.localScale.x, 10);
 setting_board.transform.position = epx2;
  
  //语言菜单
  obj = GameObject.Find("/Cover/lang_board/lang_cn");
  // The four language buttons fill commands[14] to commands[17].
  commands[14]=(AnimPlane)obj.GetComponent(typeof(AnimPlane));
  btn = (ClickEvent)obj.GetComponent(typeof(ClickEvent));
  btn.setBtnTexture(lang_cn[0], lang_cn[1]);
  btn.setClickFunc(new ClickCallable(HandleDown));

  obj = GameObject.Find("/Cover/lang_board/lang_en");
  commands[15]=(AnimPlane)obj.GetComponent(typeof(AnimPlane));
  btn = (ClickEvent)obj.GetComponent(typeof(ClickEvent));
  btn.setBtnTexture(lang_en[0], lang_en[1]);
  btn.setClickFunc(new ClickCallable(HandleDown));
		
  obj = GameObject.Find("/Cover/lang_board/lang_jp");
  commands[16]=(AnimPlane)obj.GetComponent(typeof(AnimPlane));
  btn = (ClickEvent)obj.GetComponent(typeof(ClickEvent));
  btn.setBtnTexture(lang_jp[0], lang_jp[1]);
  btn.setClickFunc(new ClickCallable(HandleDown));
		
  obj = GameObject.Find("/Cover/lang_board/lang_ko");
  commands[17]=(AnimPlane)obj.GetComponent(typeof(AnimPlane));
  btn = (ClickEvent)obj.GetComponent(typeof(ClickEvent));
  btn.setBtnTexture(lang_ko[0], lang_ko[1]);
  btn.setClickFunc(new ClickCallable(HandleDown));
  
  
  // The boards are hidden last because GameObject.Find does not return inactive objects; hiding
  // them earlier would make every Find under them above return null.
  ranking_board.SetActiveRecursively(false);
  langSelect_board.SetActiveRecursively(false);
  setting_board.SetActiveRecursively(false);
}

//点击事件响应
private void HandleDown(GameObject go){
  // Dispatch is by GameObject name, so these strings must match the scene and prefab names; a name
  // with no branch is ignored.
  if(go.name == "Preference"){
    setting_board.SetActiveRecursively(true);
  }	
  else if(go.name == "Mission"){
     // Mission toggles its board and closes the ranking board, the leaderboard view, the help
     // board and the language board, so only one content board stays up.
     if(mission_board == null)
       IniMissionBoard();
     else{
       Destroy(mission_board);
	   mission_board=null;
     }
     ranking_board.SetActiveRecursively(false);
	 LeaderBoard.HintLeaderView();
     Destroy(help_board);
	 help_board = null;
     langSelect_board.SetActiveRecursively(false);
  }
  else if(go.name == "Ranking"){
	  
     // On iPhone the ranking board and the leaderboard view are toggled together from the board's
     // prior state b. On Android only OpenOpenFeintLeader is called, and other platforms do
     // nothing.
     if(Application.platform == RuntimePlatform.IPhonePlayer){  
		 Destroy(mission_board);
		 mission_board=null;
	     bool b = ranking_board.active;
		 ranking_board.SetActiveRecursively(!b);
	     Destroy(help_board);
	     help_board = null;
	     langSelect_board.SetActiveRecursively(false);
	     
		 if(!b)
			 LeaderBoard.ShowLeaderView();
		 else
			 LeaderBoard.HintLeaderView(); 	 
			 
     }
     else if(Application.platform == RuntimePlatform.Android){
		 LeaderBoard.OpenOpenFeintLeader();
     }
	   	   
  }
  else if(go.name == "Help"){
     ranking_board.SetActiveRecursively(false);
	 LeaderBoard.HintLeaderView();
    
     if(help_board == null)
     {
       // A newly built help board always opens on the operation page (item 0).
       IniHelpBoard();
       ShowHelpView(0);
     }
     else
     {
       Destroy(help_board);
       help_board=null;
     }
     Destroy(mission_board);
     langSelect_board.SetActiveRecursively(false);
  }
  else if(go.name == "popUpMenu_board_bg"){
    // Each click flips the direction and restarts movement, so a click during a slide reverses it
    // from its current x.
    isMove=true;
    isPush = !isPush;
  }
  else if(go.name == "operation"){ //操作说明
     ShowHelpView(0);
  }
  else if(go.name == "diggings"){	//挖掘阵地
     ShowHelpView(1);
  }
  else if(go.name == "points"){	//得分
     ShowHelpView(2);
  }
  else if(go.name == "arms"){	//武器
     ShowHelpView(3);
  }
  else if(go.name == "preference_board_bg"){
     setting_board.SetActiveRecursively(false);
  }
  //-----------偏好界面的选项---------
  else if(go.name == "langSelect"){
     // Opening the language chooser closes the mission, ranking and help content and toggles the
     // language board.
     Destroy(mission_board);
     mission_board=null;
     ranking_board.SetActiveRecursively(false);
	 LeaderBoard.HintLeaderView();
     Destroy(help_board);
	 help_board = null;
     bool b = langSelect_board.active;
     langSelect_board.SetActiveRecursively(!b);
  }
  else if(go.name == "sound"){
    // The new sound state is written to PlayerPrefs after the toggle so it persists between runs.
    if(GameGlobal.g_statistics.m_SoundOn == 1){
       GameGlobal.g_statistics.m_SoundOn = 0;
       m_soundCK.setBtnTexture(soundEffectOff[0], soundEffectOff[1]);
    }
    else{
       GameGlobal.g_statistics.m_SoundOn = 1;
       m_soundCK.setBtnTexture(soundEffectOn[0], soundEffectOn[1]);
    }
    PlayerPrefs.SetInt("Key_90", GameGlobal.g_statistics.m_SoundOn);  
  }
    else if(go.name == "music"){
    // Unlike sound, the music toggle also starts or stops bgmusic at once.
    if(GameGlobal.g_statistics.m_MusicOn == 0){
       GameGlobal.g_statistics.m_MusicOn = 1;
       m_musicCK.setBtnTexture(musicOn[0], musicOn[1]);
       bgmusic.Play();
    }
    else{
       GameGlobal.g_statistics.m_MusicOn = 0;
       m_musicCK.setBtnTexture(musicOff[0], musicOff[1]);
       bgmusic.Stop();
    }
    PlayerPrefs.SetInt("Key_91", GameGlobal.g_statistics.m_MusicOn);  
  }
  else if(go.name == "notify"){
    if(GameGlobal.g_statistics.m_NotifyOn == 0){
       GameGlobal.g_statistics.m_NotifyOn = 1;
       m_notifyCK.setBtnTexture(notifyOn[0], notifyOn[1]);
    }
    else{
       // Turning notifications off also cancels every pending local notification through
       // NotificationManager.
       GameGlobal.g_statistics.m_NotifyOn = 0;
       m_notifyCK.setBtnTexture(notifyOff[0], notifyOff[1]);
	   NotificationManager.CancelAllLocalNotification();
    }
	
	PlayerPrefs.SetInt("Key_96", GameGlobal.g_statistics.m_NotifyOn); 
  }
 
  else if(go.name == "lang_cn"){
    // The language is saved and the textures reloaded only when the choice differs from the
    // current one; the language board closes either way.
    if(GameGlobal.g_statistics.m_Language != (int)Language.E_LanguageCN){
       GameGlobal.g_statistics.m_Language = (int)Language.E_LanguageCN;
	   
	   PlayerPrefs.SetInt("Key_92", GameGlobal.g_statistics.m_Language);
       ChangeLanguage();
    }
     langSelect_board.SetActiveRecursively(false);
  }
  else if(go.name == "lang_en"){
    if(GameGlobal.g_statistics.m_Language != (int)Language.E_LanguageEN){
       GameGlobal.g_statistics.m_Language = (int)Language.E_LanguageEN;
	   PlayerPrefs.SetInt("Key_92", GameGlobal.g_statistics.m_Language);
       ChangeLanguage();
    }
     langSelect_board.SetActiveRecursively(false);
  }
  else if(go.name == "lang_jp"){
    if(GameGlobal.g_statistics.m_Language != (int)Language.E_LanguageJP){
       GameGlobal.g_statistics.m_Language = (int)Language.E_LanguageJP;
       PlayerPrefs.SetInt("Key_92", GameGlobal.g_statistics.m_Language);
       ChangeLanguage();
    }
     langSelect_board.SetActiveRecursively(false);
  }
  else if(go.name == "lang_ko"){
    if(GameGlobal.g_statistics.m_Language != (int)Language.E_LanguageKO){
       GameGlobal.g_statistics.m_Language = (int)Language.E_LanguageKO;
       PlayerPrefs.SetInt("Key_92", GameGlobal.g_statistics.m_Language);
       ChangeLanguage();
    }
     langSelect_board.SetActiveRecursively(false);
  }
}
//处理帮助界面
public virtual void ShowHelpView(int item){
  // Expects help_board to exist, since panels are parented to it and their texts are found under
  // /Cover/help_board. item must be 0 to 3, otherwise o0 is still null at the placement after the
  // switch.
  GameObject o0=null;
  GameObject helpBG = GameObject.Find("/Cover/help_board/Help_BG");
   
  GameObject child = null;
  
  // Before the requested page is shown, a panel belonging to another item is destroyed and its
  // field cleared, so it is rebuilt the next time it is chosen.
  if(mHelpOperate!=null && item!=0)
  {
  	Debug.Log("Destroy(mHelpOperate) ");
  	Destroy(mHelpOperate);
  	mHelpOperate = null;
  }
  else if(mHelpMine!=null && item!=1)
  {
  	Destroy(mHelpMine);
  	mHelpMine = null;
  }
  else if(mHelpScore!=null && item!=2)
  {
  	Destroy(mHelpScore);
  	mHelpScore = null;
  }
  else if(mHelpFort!=null && item!=3)
  {
  	Destroy(mHelpFort);
  	mHelpFort = null;
  }

GameObject obj=null;
switch(item){
  case 0: //操作说明
   if(mHelpOperate == null){
     // Each panel is instantiated once at (-100,2,-2), parented to the help board and named so its
     // Find paths resolve; reopening the same item reuses the stored instance.
     child = Resources.Load("Prefabs/help_opt_pref",typeof(GameObject)) as GameObject;
	 o0=Instantiate(child,new Vector3(-100,2,-2),Quaternion.identity) as GameObject;
	 mHelpOperate = o0;
     o0.transform.parent = help_board.transform;
	 o0.name = "help_opt_pref";
	}
	else{
	 o0=mHelpOperate;
	}

	// Chinese loads the text images from the cn subfolder; every other language uses the English
	// images.
	if(GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN){		//中文
	 obj=GameObject.Find("/Cover/help_board/help_opt_pref/text1");
	 obj.renderer.material.mainTexture = Resources.Load(GameGlobal.g_CoverPath+"/cn/control_word_0001")as Texture2D;
     obj=GameObject.Find("/Cover/help_board/help_opt_pref/text2");
     obj.renderer.material.mainTexture = Resources.Load(GameGlobal.g_CoverPath+"/cn/control_word_0002")as Texture2D;
     obj=GameObject.Find("/Cover/help_board/help_opt_pref/text3");
     obj.renderer.material.mainTexture = Resources.Load(GameGlobal.g_CoverPath+"/cn/control_word_0003")as Texture2D;
     obj=GameObject.Find("/Cover/help_board/help_opt_pref/text4");
     obj.renderer.material.mainTexture = Resources.Load(GameGlobal.g_CoverPath+"/cn/control_word_0004")as Texture2D;
	}
	else{															//英文
	 Debug.Log("GameGlobal.g_statistics.m_Language = E_LanguageEEN ");
	
	 obj=GameObject.Find("/Cover/help_board/help_opt_pref/text1");
     obj.renderer.material.mainTexture = Resources.Load(GameGlobal.g_CoverPath+"/control_word_0001")as Texture2D;
	 obj=GameObject.Find("/Cover/help_board/help_opt_pref/text2");
     obj.renderer.material.mainTexture = Resources.Load(GameGlobal.g_CoverPath+"/control_word_0002")as Texture2D;
     obj=GameObject.Find("/Cover/help_board/help_opt_pref/text3");
     obj.renderer.material.mainTexture = Resources.Load(GameGlobal.g_CoverPath+"/control_word_0003")as Texture2D;
     obj=GameObject.Find("/Cover/help_board/help_opt_pref/text4");
     obj.renderer.material.mainTexture = Resources.Load(GameGlobal.g_CoverPath+"/control_word_0004")as Texture2D;	
	}
    break;

 case 1: //挖掘阵地
   if(mHelpMine == null){
     child = Resources.Load("Prefabs/help_mine_pref",typeof(GameObject)) as GameObject;
	 o0=Instantiate(child,new Vector3(-100,2,-2),Quaternion.identity) as GameObject;
	 mHelpMine = o0; 
     o0.transform.parent = help_board.transform;
	 o0.name = "help_mine_pref";
	}
	else{
	 o0=mHelpMine;
	}
   
   if(GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN){		//中文
     obj=GameObject.Find("/Cover/help_board/help_mine_pref/text1");
     obj.renderer.material.mainTexture = Resources.Load(GameGlobal.g_CoverPath+"/cn/diggings_word_0001")as Texture2D;
     obj=GameObject.Find("/Cover/help_board/help_mine_pref/text2");
     obj.renderer.material.mainTexture = Resources.Load(GameGlobal.g_CoverPath+"/cn/diggings_word_0002")as Texture2D;
     obj=GameObject.Find("/Cover/help_board/help_mine_pref/text4");
     obj.renderer.material.mainTexture = Resources.Load(GameGlobal.g_CoverPath+"/cn/diggings_word_0003")as Texture2D;
     obj=GameObject.Find("/Cover/help_board/help_mine_pref/text3");
     obj.renderer.material.mainTexture = Resources.Load(GameGlobal.g_CoverPath+"/cn/diggings_word_0004")as Texture2D;
   }
   else{															//英文
     obj=GameObject.Find("/Cover/help_board/help_mine_pref/text1");
     obj.renderer.material.mainTexture = Resources.Load(GameGlobal.g_CoverPath+"/diggings_word_0001")as Texture2D;
	 obj=GameObject.Find("/Cover/help_board/help_mine_pref/text2");
     obj.renderer.material.mainTexture = Resources.Load(GameGlobal.g_CoverPath+"/diggings_word_0002")as Texture2D;
     obj=GameObject.Find("/Cover/help_board/help_mine_pref/text4");
     obj.renderer.material.mainTexture = Resources.Load(GameGlobal.g_CoverPath+"/diggings_word_0003")as Texture2D;
     obj=GameObject.Find("/Cover/help_board/help_mine_pref/text3");
     obj.renderer.material.mainTexture = Resources.Load(GameGlobal.g_CoverPath+"/diggings_word_0004")as Texture2D;
	}
	
    break;

 case 2: //得分
   if(mHelpScore == null){
     child = Resources.Load("Prefabs/help_score_pref",typeof(GameObject)) as GameObject;
	 o0=Instantiate(child,new Vector3(-100,2,-2),Quaternion.identity) as GameObject;
	 mHelpScore = o0; 
     o0.transform.parent = help_board.transform;
	 o0.name = "help_score_pref";
	}
	else{
	 o0=mHelpScore;
	}
    break;

 case 3: //武器
   if(mHelpFort==null){
     child = Resources.Load("Prefabs/help_fort_pref",typeof(GameObject)) as GameObject;
	 o0=Instantiate(child,new Vector3(-100,2,-2),Quaternion.identity) as GameObject;
	 mHelpFort = o0; 
     o0.transform.parent = help_board.transform;
	 o0.name = "help_fort_pref";
   }
   else{
	o0=mHelpFort;
   }
   
   int i=0;
   if(GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN){		//中文
      // The weapon panel has text objects named text1 through text7.
      for(i=1;i<8;i++){
        obj=GameObject.Find("/Cover/help_board/help_fort_pref/text"+i);
        obj.renderer.material.mainTexture = Resources.Load(GameGlobal.g_CoverPath+"/cn/arms_word_0001")as Texture2D;
      }
   }
   else{
      for(i=1;i<8;i++){
        obj=GameObject.Find("/Cover/help_board/help_fort_pref/text"+i);
        obj.renderer.material.mainTexture = Resources.Load(GameGlobal.g_CoverPath+"/arms_word_0001")as Texture2D;
      }
   }
   
    break;   
}

// The panel is moved onto the Help_BG background's local position and raised by 1 on local y.
o0.transform.localRotation = Quaternion.identity;
o0.transform.localPosition=helpBG.transform.localPosition; 
 Vector3 spx2 = o0.transform.localPosition;
 spx2.y = o0.transform.localPosition.y+1;
 o0.transform.localPosition = spx2;
}

//画出UI

public virtual void OnGUI()  
{ 
   	if(mHelpOperate != null)
		return;
	if(mHelpMine != null)
	    return;
	if(mHelpScore != null)
	    return;
	if(mHelpFort != null){
	}
}  


//每帧调用
public virtual void Update()
{
	Vector2 mousePos = Input.mousePosition;
  	// Flips y so the position is measured from the top of the screen, as GUI coordinates are.
  	mousePos.y = Screen.height - mousePos.y;
  	if(isMove){
    	if(isPush){
		    // While hiding, every board and the leaderboard view are closed on each frame of the
		    // slide.
		    LeaderBoard.HintLeaderView();
			
		    if(mission_board!=null)
		      Destroy(mission_board);
		    ranking_board.SetActiveRecursively(false);
		    Destroy(help_board);
		   	help_board = null;
		    langSelect_board.SetActiveRecursively(false);
		    setting_board.SetActiveRecursively(false);
			Vector3 spx2 = popup_board.transform.position;
			// The menu advances by speed times the frame time; at 10 units per second and 0.02 s
			// frames that is 0.2 per frame, so 10 to 18.875 takes about 45 frames.
			spx2.x = popup_board.transform.position.x + speed*Time.deltaTime;
			popup_board.transform.position = spx2;
      		// Overshoot is clamped to pushleft, the arrows switch to the hidden image and movement
      		// stops.
      		if(popup_board.transform.position.x > pushleft){
				Vector3 opx2 = popup_board.transform.position;
				opx2.x = pushleft;
				popup_board.transform.position = opx2;
        		arrows_plane[0].SetImage(arrow[0]);
				arrows_plane[1].SetImage(arrow[0]);
				isMove = false;
      		}
    	}
    	else{
			Vector3 epx2 = popup_board.transform.position;
			epx2.x = popup_board.transform.position.x - speed*Time.deltaTime;
			popup_board.transform.position = epx2;

      		// Opening mirrors hiding: the menu moves left, is clamped at popleft and switches the
      		// arrows to arrow[1].
      		if(popup_board.transform.position.x < popleft){
				Vector3 spx2 = popup_board.transform.position;
				spx2.x = popleft;
				popup_board.transform.position = spx2;
        		arrows_plane[0].SetImage(arrow[1]);
				arrows_plane[1].SetImage(arrow[1]);
				isMove = false;
      		}
    	}
  	}	
}


public virtual IEnumerator loadScreen(int scr){
		// Loads the scene by build index; the coroutine resumes only when the AsyncOperation has
		// finished.
		AsyncOperation async = Application.LoadLevelAsync(scr);	
		yield return async; 
}
}

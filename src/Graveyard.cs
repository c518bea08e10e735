/*
 * Runs the graveyard scene's screen overlay: the score and level digits, the experience bar, badge
 * and title, the mine button, pause and screenshot buttons, a cage-full warning, and the animated
 * cloud that carries the scene from one background map to the next. Awake loads every texture
 * through LoadRes before Start wires the scene objects to them, so Start depends on that order.
 * Update then refreshes the score and drives timed animations each frame. When the zombie list is
 * clear it calls StartTransformBG and then CloodMove until the next map is in place. Static fields
 * (m_BGIndex, m_BG1, m_IsTransformBG) outlive the instance and are shared with the static
 * SetBackGround.
 */
using System;
using UnityEngine;

public class Graveyard : MonoBehaviour
{
	/// <summary>
	/// Static initializers run in textual order, so this count is set before the two frame arrays
	/// below are sized from it; changing it later does not resize them.
	/// </summary>
	public static int m_frameCnt = 3;
	public static Texture2D[] m_laserFortUp = new Texture2D[m_frameCnt];
	public static Texture2D[] m_laserFortDown = new Texture2D[m_frameCnt];
	private static string m_resPath = GameGlobal.g_GraveyardPath + "/laser current/";
	/// <summary>
	/// Exactly three maps; every wrap of m_BGIndex in this class uses the literal 3 and 2 rather
	/// than this array's length.
	/// </summary>
	private static Texture2D[] m_BGTextures = new Texture2D[3];
	/// <summary>
	/// These tags are passed to each button's CCPlaneClick listener and come back as the argument
	/// of OnClick, which tells the buttons apart by them.
	/// </summary>
	private static int m_MineTag = 14;
	private static int m_PauseTag = 15;
	private static int m_ScreenTag = 16;
	private CCLayer m_GraveyardUpLayer;
	/// <summary>
	/// Digit objects score1..score8, where index 0 (score1) is the ones digit.
	/// </summary>
	private GameObject[] m_Scores = new GameObject[8];
	/// <summary>
	/// Indexed by the digit value 0..9, as filled by LoadRes.
	/// </summary>
	private Texture[] m_ScoreTextures = new Texture[10];
	private GameObject[] m_Levels = new GameObject[2];
	private Texture[] m_LevelTextures = new Texture[10];

	private GameObject m_Clood;
	/// <summary>
	/// Update shows these frames through m_CloodIndex, which after each tick is 1, 2, 3, 1, ….
	/// </summary>
	private Texture[] m_CloodTextures = new Texture[4];
	private int m_CloodIndex;
	/// <summary>
	/// Static so that the static SetBackGround can reach it; this overlay shows the next map while
	/// the transition runs.
	/// </summary>
	private static GameObject m_BG1;
	private int m_ShowIndex;
	private string m_ScoreNumPath = GameGlobal.g_GraveyardPath + "/number_fraction/";
	private string m_LevelNumPath = GameGlobal.g_GraveyardPath + "/number_lv/";
	private string m_CloodPath = GameGlobal.g_RootPath + "/interface/scene/";
	private string m_BGPath = GameGlobal.g_GraveyardPath + "/bg/";

	private GameObject m_BG;
	/// <summary>
	/// Index of the current map. Being static, it survives the scene being reloaded, so Start shows
	/// the map that was last reached.
	/// </summary>
	private static int m_BGIndex;
	private Timer m_Timer;
	/// <summary>
	/// Compared in Update against a mouse point whose y has been flipped to count from the top of
	/// the screen.
	/// </summary>
	private Rect m_ExperienceRect;
	private GameObject m_EXP;
	/// <summary>
	/// Entries 0..3 are the lit animation frames and the last entry is the pressed texture;
	/// CheckMineActivity relies on this split.
	/// </summary>
	private Texture2D[] m_MineActivity = new Texture2D[5];
	private Texture2D[] m_MineNotActivity = new Texture2D[2];
	private GameObject m_Mine;
	private int m_MineActivityIndex;
	private GameObject m_Pause;
	private CCLayer m_PauseLayer;
	private GameObject m_NewTaskFlag;
	private Texture m_NewTaskFlagTexture;
	private GameObject m_BadgeSprite;
	private GameObject m_TitleSptite;
	/// <summary>
	/// Both arrays are indexed by level - 1, so SetLevel works only for levels 1..15.
	/// </summary>
	private Texture2D[] m_BadgeTexture = new Texture2D[15];
	private Texture2D[] m_titleeTexture = new Texture2D[15];
		
	private AudioSource m_Audio;
    public AudioSource m_Audio1;
		
	GameObject m_Loading;
	GameObject m_FullTips;
	public UIProgressBar m_EXPProgressBar;

	float m_gameTime = 360f;
	private string SSname;
	private string picPath = string.Empty;
	/// <summary>
	/// True from StartTransformBG until CloodMove finishes the map change; Start reads it to decide
	/// whether bg1 starts visible.
	/// </summary>
	private static bool m_IsTransformBG;
	private MainZombie iniJS;
	private bool m_BackMusic;
	/// <summary>
	/// Widens bg1 by 0.01 of the screen per CloodMove step and is reset to 0 when the transition
	/// ends.
	/// </summary>
	private float offset;

	public virtual void CreateFullTips()
	{
		m_FullTips = GameObject.CreatePrimitive(PrimitiveType.Quad);
		m_FullTips.renderer.material.shader = Shader.Find("Unlit/Transparent");
		Texture2D tex = null;
		if (GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN)
			tex = (Texture2D)Resources.Load(GameGlobal.g_GraveyardPath + "/cn/prompt_game_full");
		else
			tex = (Texture2D)Resources.Load(GameGlobal.g_GraveyardPath + "/prompt_game_full");

		m_FullTips.renderer.material.mainTexture = tex;
		m_FullTips.transform.parent = gameObject.transform;
		m_FullTips.transform.localRotation = Quaternion.identity;
		// The quad is sized from the texture's pixels at 320 per unit, e.g. a 640×160 image gives
		// a scale of 2 × 0.5.
		m_FullTips.transform.localScale = new Vector3(tex.width / 320.0f, 1, tex.height / 320.0f);
		m_FullTips.transform.localPosition = new Vector3(-14.13321f, 360, -8.658853f);
	}
	public virtual void DestroyFullTips(){
		if (m_FullTips != null)
		{
			Destroy(m_FullTips);
			// Clearing the field lets CheckMineFull rebuild the warning the next time the cage
			// fills.
			m_FullTips = null;
		}
			
	}
	public virtual void CheckMineFull()
	{
		// The warning shows while the cage is full, and goes once it is not.
		if (MineManager.isCageFull())
		{
			// CheckMineFull runs every frame from Update, so this check keeps a new quad from
			// being created on each frame.
			if (m_FullTips == null)
				CreateFullTips();
		}
		else
			DestroyFullTips();
	}
	public virtual void Awake()
	{
		m_GraveyardUpLayer = (CCLayer)gameObject.GetComponent(typeof(CCLayer));
		// Runs before Start, which assigns m_MineNotActivity and m_NewTaskFlagTexture to scene
		// objects and so needs them loaded.
		LoadRes();
	}
	
	public virtual void Start()
	{
		// The loading overlay sets DataGlobal.g_ShowOther, which makes OnClick ignore input until
		// LoadingEndCallBack clears it.
		ShowLoading(false);
		GameGlobal.LoadBtnRes(m_laserFortUp, m_resPath, "lasercurrent_up_000%d");
		GameGlobal.LoadBtnRes(m_laserFortDown, m_resPath, "lasercurrent_down_000%d");

		//change to a shot pulse	
		GameGlobal.LoadBtnRes(laserLingh.m_changeAnimation, laserLingh.m_resPath, "lasercurrent_change_effect_000%d");

		//shot pulse
		GameGlobal.LoadBtnRes(lasershoot.m_shootAnimation, lasershoot.m_resPath, "lasercurrent_shoot_000%d");
		GameObject go = null;

		CCPlaneClick btnClick = null;

		// One speed for each of twelve entries, all at 1; StartTransformBG sets all of them to 5
		// during a map change.
		float[] speeds = new float[]{1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f};
		ZombieMainList.SetSpeed(speeds);
		ZombieMainList.isPause = false;
		iniJS = (MainZombie)gameObject.GetComponent("MainZombie");
		m_BadgeSprite = GameObject.Find("/graveyard/badge");
		m_TitleSptite = GameObject.Find("/graveyard/title");
		go = GameObject.Find("/graveyard/pause");
		btnClick = (CCPlaneClick)go.GetComponent(typeof(CCPlaneClick));
		btnClick.AddListenerMethod(gameObject, "OnClick", m_PauseTag);
		btnClick.SetTouchRect(new Rect(0, 0, 15, 15));
		go = GameObject.Find("/graveyard/screenshot");
		btnClick = (CCPlaneClick)go.GetComponent(typeof(CCPlaneClick));
		btnClick.AddListenerMethod(gameObject, "OnClick", m_ScreenTag);

		m_Mine = GameObject.Find("/graveyard/enter_mine");
		btnClick = (CCPlaneClick)m_Mine.GetComponent(typeof(CCPlaneClick));
		btnClick.SetTextureOrPosition(m_MineNotActivity [0], m_MineNotActivity [1]);
		btnClick.AddListenerMethod(gameObject, "OnClick", m_MineTag);

		m_NewTaskFlag = GameObject.Find("/graveyard/new");
		m_NewTaskFlag.renderer.material.mainTexture = m_NewTaskFlagTexture;
		
		//暂时关闭new显示
			m_NewTaskFlag.SetActiveRecursively(false);
		

		go = GameObject.Find("/graveyard/experience1");
		m_EXPProgressBar = (UIProgressBar)go.GetComponent("UIProgressBar");
		
		m_EXPProgressBar.transform.localScale = new Vector3(Utils.GetScaleDiv() / 320f, 1, 1);
		m_ExperienceRect = Utils.Map3DPlaneTo2D(go, null, Utils.ChangeWidthToOtherScreen(160), Utils.ChangeHeightToOtherScreen(35));

		m_Clood = GameObject.Find("/graveyard/clood");
		float bx = Utils.GetBoundXRight() + m_Clood.transform.localScale.x * Utils.GetScaleDiv() / 2 / Utils.GetWPDiv();
		Vector3 pos = m_Clood.transform.localPosition;
		pos.x = bx;
		m_Clood.transform.localPosition = pos;
		
		go = GameObject.Find("/graveyard/up_bg");
		go.transform.localScale = new Vector3(Screen.width / Utils.GetScaleDiv(), 1, go.transform.localScale.z);
		m_BG = GameObject.Find("/graveyard/bg");
		m_BG.transform.localScale = new Vector3(Screen.width / Utils.GetScaleDiv(), 1, Screen.height / Utils.GetScaleDiv());
		
		// The main background shows the current map and bg1 is given the next one. For example,
		// with m_BGIndex 2: bg shows map index 2, the index goes to 3 and wraps to 0 for bg1, then
		// goes to -1 and wraps back to 2, leaving the index unchanged.
		m_BG.renderer.material.mainTexture = m_BGTextures[m_BGIndex];
		m_BG1 = GameObject.Find("/graveyard/bg1");
		// bg1 is visible only if a transition was still running when the scene last ended.
		m_BG1.SetActiveRecursively(m_IsTransformBG);
		m_BGIndex ++;
		if (m_BGIndex >= 3)
			m_BGIndex = 0;
		
		m_BG1.renderer.material.mainTexture = m_BGTextures[m_BGIndex];
		m_BGIndex --;
		if (m_BGIndex < 0)
			m_BGIndex = 2;
		CreateScore();
		CreateLevel();
		// SetLevel indexes arrays with level - 1, so level 0 would give index -1.
		if (GameGlobal.g_statistics.m_PlayerLevel == 0)
			GameGlobal.g_statistics.m_PlayerLevel = 1;
		SetScore(GameGlobal.g_statistics.m_Score);
		SetLevel(GameGlobal.g_statistics.m_PlayerLevel);

		CheckMineFull();

		DataGlobal.g_ShowOther = true;
	}
	
	public virtual void SetNewTaskFlagVisible(bool visible)
	{
		if (m_NewTaskFlag != null)
			m_NewTaskFlag.SetActiveRecursively(visible);
	}
	
	public virtual void CreateScore()
	{
		int idx = 0;
		GameObject gameObject = null;
		while (idx < m_Scores.Length)
		{
			// Scene objects are named from 1, so object "scoreN" lands at index N-1.
			string s = "/graveyard/score" + (idx + 1);
 			gameObject = GameObject.Find(s);
			m_Scores[idx] = gameObject;
			idx++;
		}
	}
	public virtual void SetScore(int score)
	{
		for (int i = 0; i < m_Scores.Length; i++)
		{
			int num = 0;
			if (i == 0)
				num = score % 10;
			else
				num = (int)(score / Math.Pow(10, i) % 10);
			m_Scores[i].renderer.material.mainTexture = m_ScoreTextures[num];
				}
	}
	public virtual void SetLevel(int level)
	{
		int maxExp = 0;
		float totalExp = 0.0f;
		// Sums the experience of every completed level. Example: with per-level values {100, 200,
		// 300} at level 3, totalExp is 300, maxExp is 300, and an experience count of 450 gives a
		// bar value of (450-300)/300 = 0.5.
		for (int i = 0; i < level - 1; i++)
		{
			maxExp = DataGlobal.g_EveryExperience[i];
			totalExp += maxExp;
		}
		maxExp = DataGlobal.g_EveryExperience[level-1];
		
		totalExp = GameGlobal.g_statistics.m_ExperienceCount - totalExp;
		m_EXPProgressBar.Value = totalExp / maxExp;

		// Two digits, ones first; for level 12 the objects get textures 2 and 1.
		for (int i = 0; i < m_Levels.Length; i++)
		{
			int num = 0;
			if (i == 0)
				num = level % 10;
			else
				num = (int)(level / Math.Pow(10, i) % 10);
				m_Levels[i].renderer.material.mainTexture = m_LevelTextures[num];
		}
		m_BadgeSprite.renderer.material.mainTexture = m_BadgeTexture[level-1];
		m_TitleSptite.renderer.material.mainTexture = m_titleeTexture[level-1];
	}
	
	public virtual void CreateLevel()
	{
		int idx = 0;
		GameObject gameObject = null;
		while (idx < m_Levels.Length)
		{
			string s = "/graveyard/level" + (idx + 1);
			gameObject = GameObject.Find(s);
			m_Levels[idx] = gameObject;
			idx++;
		}
	}
	
	public virtual void LoadRes()
	{
		int i = 0;
		string s = string.Empty;
		i = 0;
		while (i < m_ScoreTextures.Length)
		{
			// The zero digit comes from the file ending "0010"; digits 1..9 come from "000"+i,
			// e.g. 3 loads number_fraction_0003.
			if (i == 0)
				s = m_ScoreNumPath + "number_fraction_0010";
			else
				s = m_ScoreNumPath + "number_fraction_000" + i;
			m_ScoreTextures[i] = Resources.Load(s) as Texture;
			i++;
		}
		
		i = 0;
		while (i < m_LevelTextures.Length)
		{
			if (i == 0)
				s = m_LevelNumPath + "number_lv_0010";
			else
				s = m_LevelNumPath + "number_lv_000" + i;
			m_LevelTextures[i] = Resources.Load(s) as Texture;
			i++;
		}
		
		i = 0;
		while (i < m_CloodTextures.Length)
		{
			s = m_CloodPath + "scene_000" + (i + 1);
			m_CloodTextures[i] = Resources.Load(s) as Texture;
			i++;
		}

		i = 0;
		while (i < m_BGTextures.Length)
		{
			s = m_BGPath + "map_000" + (i + 1);
			m_BGTextures[i] = Resources.Load(s) as Texture2D;
			i++;
		}

		i = 0;
		while (i < m_MineNotActivity.Length)
		{
			s = GameGlobal.g_GraveyardPath + "/icon_mine_wait_000" + (i + 1);
			m_MineNotActivity[i] = Resources.Load(s) as Texture2D;
			i++;
		}

		i = 0;
		while (i < m_MineActivity.Length)
		{
			// The last slot takes the pressed icon, so only the first four slots are animation
			// frames.
			if (i == m_MineActivity.Length - 1)
				s = GameGlobal.g_GraveyardPath + "/icon_mine_down_0001";
			else
				s = GameGlobal.g_GraveyardPath + "/icon_mine_000" + (i + 1);
			m_MineActivity[i] = Resources.Load(s) as Texture2D;
			i++;
		}
				i = 1;
		// i runs from 1 to 15, and i / 10 and i % 10 build two digits: 7 gives "badge_0007" and 12
		// gives "badge_0012".
		while (i < m_BadgeTexture.Length+1)
				{
			s = GameGlobal.g_GraveyardPath + "/title" + "/badge_00" + i / 10 + i % 10;
			m_BadgeTexture [i - 1] = Resources.Load (s) as Texture2D;
			i++;
				}
		i = 1;
		while (i < m_titleeTexture.Length+1)
		{
			// Chinese takes the cn titles, and every other language the English ones.
			if(GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN)
					s = GameGlobal.g_GraveyardPath + "/title" +"/cn"+ "/title_00" + i / 10 + i % 10;
			else
				  s = GameGlobal.g_GraveyardPath + "/title" + "/title_00" + i / 10 + i % 10;
			
			m_titleeTexture [i - 1] = Resources.Load (s) as Texture2D;
			i++;
		}
		if(GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN)
			m_NewTaskFlagTexture = (Texture2D)Resources.Load(GameGlobal.g_GraveyardPath + "/cn/new_stop");
		else
			m_NewTaskFlagTexture = (Texture2D)Resources.Load(GameGlobal.g_GraveyardPath + "/new_stop");

	}
	
	/// <summary>
	/// Shows the next map on bg1 using the same up-then-down index step as Start, so m_BGIndex
	/// itself is left unchanged. m_BG1 must already have been found by Start.
	/// </summary>
	public static void SetBackGround()
	{
		m_BGIndex ++;
		if (m_BGIndex >= 3)
			m_BGIndex = 0;

		m_BG1.renderer.material.mainTexture = m_BGTextures[m_BGIndex];
		m_BG1.SetActiveRecursively(true);
		m_BGIndex --;
		if(m_BGIndex < 0)
			m_BGIndex = 2;
	}
	
	
	public virtual void StartTransformBG()
	{
		// Setting the time-up flag lets Update call CloodMove when not in queue mode; the fivefold
		// speeds speed up the zombie list during the change.
		GameGlobal.g_isTimeUp = true;
		ZombieMainList.isPause = false;
		m_IsTransformBG = true;
		float[] speeds = new float[]{5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5};
		ZombieMainList.SetSpeed(speeds);
	}
	
	
	public virtual void CheckMineActivity()
	{
		CCPlaneClick btnCallBack = (CCPlaneClick)m_Mine.GetComponent(typeof(CCPlaneClick));
		// While the lamp status is non-zero, frames 0..3 cycle and wrap when the index reaches 4.
		// Called every 0.2 s, one full cycle takes 0.8 s. The pressed texture stays the same
		// throughout.
		if (GameConstants.gLampStatus != 0)
		{
			if (m_MineActivityIndex >= m_MineActivity.Length - 1)
				m_MineActivityIndex = 0;
			btnCallBack.SetTextures(m_MineActivity [m_MineActivityIndex], m_MineActivity [m_MineActivity.Length - 1]);
			m_MineActivityIndex = m_MineActivityIndex + 1;
		}
		else
			btnCallBack.SetTextures(m_MineNotActivity [0], m_MineNotActivity [1]);
	}
	
	
	private void ExperienceRectClick()
	{
		m_EXP = (GameObject)Resources.Load("Prefabs/Exp", typeof(GameObject));
		// m_EXP keeps the instance so Update spawns no second one; Unity's == reports a destroyed
		// object as null, which allows a new spawn after it is gone.
		m_EXP = (GameObject)Instantiate(m_EXP, new Vector3(9.951011f, 7.532903f, -9), Quaternion.identity);
		m_EXP.transform.Rotate(new Vector3(90, 180));
		m_EXP.name = "Exp";
	}
	
	public virtual CCLayer GetPauseLayer()
	{
		// Set only when the pause prefab is created in OnClick, so this is null before the first
		// pause.
		if (null != m_PauseLayer)
			return m_PauseLayer;
		else
			return null;
	}

	public virtual void LoadingEndCallBack(int type)
	{
		// Type 1 ends the mine load: Main builds the mine and the lamp status drops to 0, which
		// sends CheckMineActivity back to the idle textures. Any other type just removes the
		// overlay.
		if (type == 1)		// 矿井
		{
			GameObject mainObj = GameObject.FindWithTag("GameController");
			Main mainScript = (Main)mainObj.GetComponent("Main");
			mainScript.CreateMine();

			GameConstants.gLampStatus = 0;

		}
		else
		{
			Destroy(m_Loading);
		}
		
		// Either way, OnClick accepts input again from here.
		DataGlobal.g_ShowOther = false;
	}
	public virtual void ShowLoading(bool flag)
	{
		m_Loading = (GameObject)Resources.Load("Prefabs/Loading", typeof(GameObject));
		m_Loading = (GameObject)Instantiate(m_Loading, new Vector3(0, 0, 0), Quaternion.identity);
		m_Loading.transform.Rotate(new Vector3(90, 180, 0));
		m_Loading.name = "Loading";
		m_Loading.transform.parent = gameObject.transform;
		Loading com = (Loading)m_Loading.GetComponent(typeof(Loading));
		com.AddListener(gameObject, "LoadingEndCallBack");
		com.parentName = "/graveyard";
		// Start passes false and the mine button passes true; LoadingEndCallBack is registered by
		// name and receives the result.
		com.SetInner(flag);
		
		DataGlobal.g_ShowOther = true;
	}
	
	public virtual void screenShoot()
	{
		Texture2D p = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		// Captures the whole screen into an RGB24 texture, encodes it as PNG and writes it to the
		// same file each time, overwriting the last one; picPath keeps the path for the Android
		// share call.
		p.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, false);
		p.Apply();
		var bytes = p.EncodeToPNG();
		Destroy(p);

 		string filename = "Screenshot.png"; 
 		picPath = Application.persistentDataPath + "/" + filename;
 		System.IO.File.WriteAllBytes(picPath, bytes);
	}
	
	private System.Collections.IEnumerator StartDownload2(string title)
	{
		string path = Utils.GetAssetBundlePath("ShareTaskUI.unity3D");
		WWW download = new WWW(path);
		// Resumes once the download is done; if the bundle or its main asset is missing, nothing
		// is created.
		yield return download;

		AssetBundle assetBundle = download.assetBundle;
		if (assetBundle != null)
		{
			GameObject go = (GameObject)assetBundle.mainAsset;

			if (go != null)
			{
				go = (GameObject)Instantiate(go);
				ShareTask com = (ShareTask)go.GetComponent(typeof(ShareTask));
				com.SetData(assetBundle, title);
			}
		}
	}

	public virtual System.Collections.IEnumerator StartDownload()
	{
		string path = Utils.GetAssetBundlePath("shareUI.unity3D");
		WWW download = new WWW(path);
		yield return download;

		AssetBundle assetBundle = download.assetBundle;
		if (assetBundle != null)
		{
			GameObject go = (GameObject)assetBundle.mainAsset;

			if (go != null)
			{
				go = (GameObject)Instantiate(go);
				shareUI com = (shareUI)go.GetComponent(typeof(shareUI));
				com.SetData(assetBundle);

				// iOS takes and shares the screenshot through Share; Android writes the file first
				// and hands its path to the plugin.
				if (Application.platform == RuntimePlatform.IPhonePlayer)
				{
					Share.IniShare();
					Share.Screenshot();
					Share.CreateControl(0);
				}
				else if (Application.platform == RuntimePlatform.Android)
				{
					screenShoot();
					AndroidPlugin.createControl(picPath);
				}

				// Pauses the zombies and blocks further clicks while the share UI is open.
				ZombieMainList.isPause = true;
				DataGlobal.g_ShowOther = true;
				Main mainJS = (Main)GameObject.FindWithTag("GameController").GetComponent("Main");
				mainJS.ChangeAllButtonState(true);
			}
		}
	}
	public virtual void OnClick(int tag)
	{
		// Every button is ignored while loading, paused or sharing, because each of those sets
		// g_ShowOther.
		if (DataGlobal.g_ShowOther)
			return;
		Main mScript = (Main)GameObject.FindWithTag("GameController").GetComponent("Main");
		if (tag == m_MineTag)		// 矿井
		{
			// Only when no shop is open: the zombie list is stopped and saved, and if it is empty
			// the queue mode flips and the time-up flag clears before the mine loads.
			if (mScript.m_ShopJS == null)
			{
				ZombieMainList.isStop = true;
				ZombieMainList.SaveZombieList();
				if (ZombieMainList.IsClear())
				{
					MainZombie.m_isQueue = !MainZombie.m_isQueue;
					GameGlobal.g_isTimeUp = false;
				}
				ShowLoading(true);
				mScript.ChangeAllButtonState(true);
			}
		}
		else if (tag == m_PauseTag)	// 暂停
		{
			// A first press creates the pause menu and blocks other clicks. The branch below runs
			// only if g_ShowOther has been cleared while the pause prefab still exists.
			if (m_Pause == null)
			{
				m_Pause = (GameObject)Resources.Load("Prefabs/pause", typeof(GameObject));
				m_Pause = (GameObject)Instantiate(m_Pause, new Vector3(0, 0, 0), Quaternion.identity);
				m_Pause.name = "pause";
				m_PauseLayer = (CCLayer)m_Pause.GetComponent(typeof(CCLayer));
						
				m_NewTaskFlag.SetActiveRecursively(false);
				ZombieMainList.isPause = true;
				DataGlobal.g_ShowOther = true;
				mScript.ChangeAllButtonState(true);
			}
			else
			{
				ZombieMainList.isPause = false;
				DataGlobal.g_ShowOther = false;
						
				Destroy(m_Pause);
			}		
		}
		else if (tag == m_ScreenTag)	// 截屏
		{
			// Screenshots are refused while the zombie list is paused.
			if (ZombieMainList.isPause == false)
			{
				//截屏打开ui
				StartCoroutine(StartDownload());
			}
		}
		// The click sound plays for every click that passes the g_ShowOther guard, including a
		// mine press refused because a shop is open.
		m_Audio = (AudioSource)GameObject.FindGameObjectWithTag("GameController").GetComponent(typeof(AudioSource));
		m_Audio.clip = (AudioClip)Resources.Load("Music/ogg格式/4系统/系统/选择/按钮");
		if (GameGlobal.g_statistics.m_SoundOn == 1)
			m_Audio.Play();
	}
		
	public virtual void CloodMove()
	{
		Vector3 pos = m_Clood.transform.position;
		// Subtracting a negative vector moves the cloud +8/WPDiv along x on each call; pos keeps
		// the position from before the move.
		m_Clood.transform.position = 
			m_Clood.transform.position - 
				new Vector3(-8f / Utils.GetWPDiv(), 0, 0);
		
		//check exit
		if (!(pos.x < 884f / Utils.GetWPDiv()))
		{
			m_IsTransformBG = false;
			GameGlobal.g_isTimeUp = false;
			ZombieMainList.isPause = false;
				
			// The index may briefly be 3 here; it is wrapped before it is used to pick the new map
			// below.
			m_BGIndex ++;
			offset = 0;
			m_BG1.renderer.material.SetTextureOffset("_MainTex", new Vector2(0, 0));
			m_BG1.renderer.material.SetTextureScale("_MainTex", new Vector2(offset, 1));
			m_BG1.transform.localScale = new Vector3(0, 0, 0);
			m_BG1.transform.position = new Vector3(-Utils.GetBoundXRight() + Screen.width * offset / (Utils.GetWPDiv() * 2), 0, 98);
				
			m_BG1.SetActiveRecursively(false);
			if (m_BGIndex >= 3)
				m_BGIndex = 0;

			m_BG.renderer.material.mainTexture = m_BGTextures[m_BGIndex];
			GameGlobal.g_isTimeUp = false;
			MainZombie.m_isQueue =  ! MainZombie.m_isQueue;
			// The queue mode flips and the zombies are set up again for the new map.
			iniJS.IniZombieOnly();
			//Clood
			float bx =  Utils.GetBoundXRight() + m_Clood.transform.localScale.x * Utils.GetScaleDiv() / 2 / Utils.GetWPDiv();
			Vector3 p = m_Clood.transform.localPosition;
			p.x = bx;
			m_Clood.transform.localPosition = p;
			
			// Lets the transition music play again on the next map change.
			m_BackMusic = false;
		}
		else if (!(pos.x < -(512f / Utils.GetWPDiv())))
		{
			// m_BackMusic makes the transition music start only once per map change.
			if (!m_BackMusic && GameGlobal.g_statistics.m_SoundOn == 1)
			{
				m_BackMusic = true;
				m_Audio1.clip = (AudioClip)Resources.Load("Music/ogg格式/2正常游戏/7烟雾过场/混缩 (3)");
				m_Audio1.Play();
			}
			m_ShowIndex += 10;
			offset += 0.01f;
			m_BG1.SetActiveRecursively(true);
			
			m_BG1.renderer.material.SetTextureOffset("_MainTex", new Vector2(0, 0));
			m_BG1.renderer.material.SetTextureScale("_MainTex", new Vector2(offset, 1));
			
			// bg1 widens by offset of the screen width. Its centre sits half that width to the
			// right of -GetBoundXRight, so it grows from the left edge as offset rises.
			m_BG1.transform.localScale = new Vector3(Screen.width / Utils.GetScaleDiv() * offset, 0, 2);
			m_BG1.transform.position = new Vector3(-Utils.GetBoundXRight() + Screen.width * offset / (Utils.GetWPDiv() * 2), 0, 98);
		}
	}
		
	private float cloodElapse;
	private float mineElapse;
		
	public virtual void Update()
	{
		
		SetScore(GameGlobal.g_statistics.m_Score);
		if (ZombieMainList.IsClear() && 
		    MainZombie.m_isQueue && !m_IsTransformBG)
		{
		   	StartTransformBG();
		}

		// In queue mode, a clear zombie list is enough to move the cloud; otherwise the time-up
		// flag must also be set.
		if (MainZombie.m_isQueue )
		{

			if (m_IsTransformBG && ZombieMainList.IsClear())
			{
				CloodMove();
			}
		}
		else
		{
			if (m_IsTransformBG && GameGlobal.g_isTimeUp && ZombieMainList.IsClear())
			{
				CloodMove();
			}
		}
				
		cloodElapse += Time.deltaTime;
		// Resetting to 0 discards any time over 0.1 s, so frames advance at most once per frame.
		if (cloodElapse >= 0.1f)
	   	{
			cloodElapse = 0;
			if (m_CloodIndex >= 3)
				m_CloodIndex = 0;
			m_CloodIndex ++;
			
			m_Clood.renderer.material.mainTexture = m_CloodTextures[m_CloodIndex];	
		}

		mineElapse += Time.deltaTime;
		if (mineElapse >= 0.2f)
		{
			mineElapse = 0;
			CheckMineActivity();
		}

		Vector2 m = Input.mousePosition;
		// Input.mousePosition counts y from the bottom; flipping it matches the top-origin
		// rectangle.
		m.y = Screen.height - m.y;
		if (Input.GetMouseButtonDown(0) )
		{
			if (m_ExperienceRect.Contains(m) && m_EXP == null)
			{
				ExperienceRectClick();
			}
		}

		CheckMineFull();
	}
	
	public virtual void Main()
	{
	}
}

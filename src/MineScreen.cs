/*
 * Runs the mine screen: Start shows a loading overlay and spawns a figure for each uncaged mine
 * zombie. It then scales the backdrop to the screen width, places the shop, book, collect and game
 * icons, and draws the rank and count digits from MineManager.g_mineScene. Opening a popup
 * disables every icon through EnableIcons, and LoadingEndCallBack or ClosePopup turns them back
 * on. Update drives the prop dialog that follows the icon chosen by usingUtil, and the rank-up
 * flip-book started by upgradeMine. The two ICallable classes at the end wrap C# delegates for
 * ClickEvent and BoolTips.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class mine : MonoBehaviour
{
	/// <summary>
	/// Sentinel for usingUtil meaning no prop is selected; drawDialog destroys the prop dialog when
	/// it sees this value.
	/// </summary>
	[NonSerialized]
	public static int NOT_USING_UTIL = -1;

	[NonSerialized]
	public static string MINE_UPRANK_DIR = "image/640x960/scene/interface/diggings/fieldupgrade_effect/";

	public float deltaTime;

	public Camera cam;

	public AudioSource music;

	public Array m_zombies;

	private AnimPlane[] commands;

	public Texture2D[] btnBook;

	public Texture2D[] btnCollect;

	public Texture2D[] btnGun;

	public Texture2D[] btnPapaw;

	public Texture2D[] btnShop;

	public Texture2D[] btnThong;

	public Texture2D[] btnWater;

	public Texture2D[] btnGame;

	public GameObject stoveObj;

	public string STOVE_DIR = "stove/";

	public string STOVE_HOLYFIRE_CN_DIR = "cn/";

	public string STOVE_HOLYFIRE_EN_DIR = string.Empty;

	public string STOVE_HOLYFIRE_JP_DIR = "cn/";

	public string STOVE_HOLYFIRE_KO_DIR = "cn/";

	private GameObject UtilsDialog;

	/// <summary>
	/// Static, so it is shared by every mine instance; drawDialog sets it when it creates
	/// UtilsDialog and clears it after destroying it.
	/// </summary>
	[NonSerialized]
	private static bool hasDialog;

	private bool mIsPopup;

	/// <summary>
	/// Icon GameObjects registered in Start; EnableIcons walks this list to switch their
	/// ClickEvents on or off.
	/// </summary>
	private Array mIcons = new Array();

	private string MINE_RES_DIRETORY_ROOT;

	private string MINE_RES_DIRETORY_CN;

	private Array zombies = new Array();

	/// <summary>
	/// Int value of a PropsType, or NOT_USING_UTIL; drawDialog reads it every frame to place the
	/// prop dialog.
	/// </summary>
	public int usingUtil;

	private GameObject magicBook;

	private GameObject zombiejar;

	public Stove mStove;

	/// <summary>
	/// Screen-space rectangle of the stove fire, computed in Start and tested by isZombieInStove.
	/// </summary>
	public Rect StoveRect;

	private GameObject m_Loading;

	private CCPlaneClick m_RechargePlane;

	/// <summary>
	/// Static; a collect-icon click sets it true when it opens the popup and false when it closes
	/// it.
	/// </summary>
	[NonSerialized]
	public static bool isOpenCollect;

	private GameObject m_shop;

	private int m_upRankFrameIndex;

	/// <summary>
	/// updateRank overwrites this with 7 before the rank-up effect plays; Update wraps the frame
	/// index modulo this value.
	/// </summary>
	private int m_upRankFrameIndexMax = 11;

	private Array m_upRankFrames = new Array();

	private GameObject m_upRankObject;

	private float m_upRankDeltaTime;

	/// <summary>
	/// Sets the same defaults as the field initializers; usingUtil starts at NOT_USING_UTIL, so
	/// drawDialog stays idle until a prop is chosen.
	/// </summary>
	public mine()
	{
		m_zombies = new Array();
		commands = new AnimPlane[1];
		btnBook = new Texture2D[2];
		btnCollect = new Texture2D[2];
		btnGun = new Texture2D[2];
		btnPapaw = new Texture2D[2];
		btnShop = new Texture2D[2];
		btnThong = new Texture2D[2];
		btnWater = new Texture2D[2];
		btnGame = new Texture2D[2];
		STOVE_DIR = "stove/";
		STOVE_HOLYFIRE_CN_DIR = "cn/";
		STOVE_HOLYFIRE_EN_DIR = string.Empty;
		STOVE_HOLYFIRE_JP_DIR = "cn/";
		STOVE_HOLYFIRE_KO_DIR = "cn/";
		mIcons = new Array();
		MINE_RES_DIRETORY_ROOT = "image/640x960/scene/interface/diggings/";
		MINE_RES_DIRETORY_CN = MINE_RES_DIRETORY_ROOT + "cn";
		zombies = new Array();
		usingUtil = NOT_USING_UTIL;
		m_upRankFrameIndexMax = 11;
		m_upRankFrames = new Array();
	}

	public virtual void loadRes()
	{
		stoveObj = GameObject.Find("/mine/stove/stove_holyfire");
		Texture2D texture = null;
		// Picks the holy-fire folder from the stored language int: CN, JP and KO use cn/, EN uses
		// its own folder field, and any other value falls back to CN, e.g. CN loads
		// image/640x960/scene/interface/diggings/stove/cn/holyfire_0001.
		int language = GameGlobal.g_statistics.m_Language;
		if ((int)Language.E_LanguageCN == language)
		{
			texture = Resources.Load(MINE_RES_DIRETORY_ROOT + STOVE_DIR + STOVE_HOLYFIRE_CN_DIR + "holyfire_0001") as Texture2D;
		}
		else if ((int)Language.E_LanguageEN == language)
		{
			texture = Resources.Load(MINE_RES_DIRETORY_ROOT + STOVE_DIR + STOVE_HOLYFIRE_EN_DIR + "holyfire_0001") as Texture2D;
		}
		else if ((int)Language.E_LanguageJP == language)
		{
			texture = Resources.Load(MINE_RES_DIRETORY_ROOT + STOVE_DIR + STOVE_HOLYFIRE_JP_DIR + "holyfire_0001") as Texture2D;
		}
		else if ((int)Language.E_LanguageKO == language)
		{
			texture = Resources.Load(MINE_RES_DIRETORY_ROOT + STOVE_DIR + STOVE_HOLYFIRE_KO_DIR + "holyfire_0001") as Texture2D;
		}
		else
		{
			texture = Resources.Load(MINE_RES_DIRETORY_ROOT + STOVE_DIR + STOVE_HOLYFIRE_CN_DIR + "holyfire_0001") as Texture2D;
		}
		stoveObj.renderer.material.mainTexture = texture;
	}

	public virtual void LoadBtnTexture(Texture2D[] texts, string path, int count)
	{
		// Loads path followed by the index for each index from 0 to count-1, e.g. count 2 loads
		// path0 and path1; texts needs at least count slots.
		int i = 0;
		while (i < count)
		{
			texts[i] = Resources.Load(path + i) as Texture2D;
			i++;
		}
	}

	public virtual void Awake()
	{
		GameObject recharge = GameObject.Find("/Main/enter_recharge");
		// The recharge entry is optional; when it is absent m_RechargePlane stays null.
		if (recharge != null)
		{
			m_RechargePlane = (CCPlaneClick)recharge.GetComponent(typeof(CCPlaneClick));
			m_RechargePlane.SetNoRespone(false);
		}
	}

	public virtual void LoadingEndCallBack(int type)
	{
		// Type 1 hands over to the graveyard through Main and destroys this whole mine object; any
		// other type only removes the loading overlay. Icons are re-enabled in both cases.
		if (type == 1)
		{
			GameObject controller = GameObject.FindWithTag("GameController");
			Main main = controller.GetComponent("Main") as Main;
			main.CreateGravyard();
			UnityEngine.Object.Destroy(gameObject);
		}
		else
		{
			UnityEngine.Object.Destroy(m_Loading);
		}
		EnableIcons(true);
	}

	public virtual void ShowLoading(bool flag)
	{
		// Instantiates the loading prefab under this object and registers this object's
		// LoadingEndCallBack with it; icons are disabled here, and that callback turns them back
		// on.
		m_Loading = (GameObject)Resources.Load("Prefabs/Loading", typeof(GameObject));
		m_Loading = (GameObject)UnityEngine.Object.Instantiate(m_Loading, new Vector3(0f, 0f, 0f), Quaternion.identity);
		m_Loading.transform.Rotate(new Vector3(90f, 180f, 0f));
		m_Loading.name = "Loading";
		m_Loading.transform.parent = gameObject.transform;
		Loading loading = (Loading)m_Loading.GetComponent(typeof(Loading));
		loading.AddListener(gameObject, "LoadingEndCallBack");
		loading.parentName = "/mine";
		loading.SetInner(flag);
		EnableIcons(false);
	}

	public virtual void Start()
	{
		BoolTips.isShowTips = false;
		// ShowLoading disables icons, but mIcons is still empty at this point, so
		// EnableIcons(false) is repeated at the end of Start once the icons are registered.
		ShowLoading(false);
		Resources.UnloadUnusedAssets();
		loadRes();
		MineManager.initMine();
		cam = Camera.main;
		MineZombie mineZombie = null;
		// Only records with isInCage == 0 get an animated figure in the mine; caged records are
		// skipped.
		for (int i = 0; i < MineManager.g_mineScene.zombieCount; i++)
		{
			mineZombie = MineManager.g_mineScene.records[i];
			if (mineZombie.isInCage == 0)
			{
				ZombieAnimation.createMineZombie(gameObject, mineZombie);
			}
		}
		GameObject mineObject = GameObject.Find("/mine/Mine");
		// Stretches the backdrop horizontally to fit the screen width before the icons are placed,
		// because their x is computed from this scale.
		float scaleX = Screen.width / Utils.GetScaleDiv();
		Vector3 localScale = mineObject.transform.localScale;
		localScale.x = scaleX;
		mineObject.transform.localScale = localScale;
		GameObject icon = null;
		icon = GameObject.Find("/mine/icon_shop");
		// All four icons get the same x from the scaled width and Screen.width / 2 - 60, so they
		// share one column; their y comes from the scene.
		float shopX = Utils.MoveToBounderRight(mineObject.transform.localScale.x, Screen.width / 2 - 60);
		Vector3 position = icon.transform.position;
		position.x = shopX;
		icon.transform.position = position;
		ClickEvent clickEvent = (ClickEvent)icon.GetComponent(typeof(ClickEvent));
		clickEvent.setBtnTexture(btnShop[0], btnShop[1]);
		clickEvent.setClickFunc(new GameObjectCallable(icon_callback));
		mIcons.Add(icon);
		icon = GameObject.Find("/mine/icon_book");
		float bookX = Utils.MoveToBounderRight(mineObject.transform.localScale.x, Screen.width / 2 - 60);
		Vector3 position2 = icon.transform.position;
		position2.x = bookX;
		icon.transform.position = position2;
		clickEvent = (ClickEvent)icon.GetComponent(typeof(ClickEvent));
		clickEvent.setBtnTexture(btnBook[0], btnBook[1]);
		clickEvent.setClickFunc(new GameObjectCallable(icon_callback));
		mIcons.Add(icon);
		icon = GameObject.Find("/mine/icon_collect");
		float collectX = Utils.MoveToBounderRight(mineObject.transform.localScale.x, Screen.width / 2 - 60);
		Vector3 position3 = icon.transform.position;
		position3.x = collectX;
		icon.transform.position = position3;
		clickEvent = (ClickEvent)icon.GetComponent(typeof(ClickEvent));
		clickEvent.setBtnTexture(btnCollect[0], btnCollect[1]);
		clickEvent.setClickFunc(new GameObjectCallable(icon_callback));
		mIcons.Add(icon);
		icon = GameObject.Find("/mine/icon_game");
		float gameX = Utils.MoveToBounderRight(mineObject.transform.localScale.x, Screen.width / 2 - 60);
		Vector3 position4 = icon.transform.position;
		position4.x = gameX;
		icon.transform.position = position4;
		clickEvent = (ClickEvent)icon.GetComponent(typeof(ClickEvent));
		// The game icon passes its two textures in the reverse order from the other icons.
		clickEvent.setBtnTexture(btnGame[1], btnGame[0]);
		clickEvent.setClickFunc(new GameObjectCallable(icon_callback));
		mIcons.Add(icon);
		setMineRank(MineManager.g_mineScene.rank);
		setMineZombieCount(MineManager.g_mineScene.zombieMineCount, MineManager.g_mineScene.zombieMineMax);
		icon = GameObject.Find("/mine/stove");
		mStove = (Stove)icon.GetComponent(typeof(Stove));
		icon = GameObject.Find("/mine/stove/stove_fire");
		// Maps the stove fire plane into a 2D rect using its texture size, so isZombieInStove can
		// test a 2D point against it.
		StoveRect = Utils.Map3DPlaneTo2D(icon, icon.transform.parent.gameObject, icon.renderer.material.mainTexture.width, icon.renderer.material.mainTexture.height);
		GameObject mineTop = GameObject.Find("/mine/mine_top");
		// Only CN has its own top banner; every other language uses the shared one.
		if (GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN)
		{
			mineTop.renderer.material.mainTexture = Resources.Load(MINE_RES_DIRETORY_ROOT + "cn/mine_up_bg") as Texture2D;
		}
		else
		{
			mineTop.renderer.material.mainTexture = Resources.Load(MINE_RES_DIRETORY_ROOT + "mine_up_bg") as Texture2D;
		}
		EnableIcons(false);
	}

	public virtual bool isZombieInStove(Vector2 point)
	{
		return StoveRect.Contains(point);
	}

	public virtual void StoveFireOn()
	{
		mStove.fireOn();
	}

	public virtual void StoveFireOff()
	{
		mStove.fireOff();
	}

	public virtual void icon_callback(GameObject go)
	{
		// Book, collect and shop ignore clicks while a BoolTips prompt is showing; the game icon
		// does not check this. Each of the three toggles its popup: the first click creates it and
		// disables icons, and a click while it exists removes it.
		if (go.name == "icon_book" && !BoolTips.isShowTips)
		{
			if (null == magicBook)
			{
				GameObject prefab = (GameObject)Resources.Load("Prefabs/MagicBook", typeof(GameObject));
				magicBook = (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(0f, 0f, -6f), Quaternion.identity);
				magicBook.transform.Rotate(new Vector3(90f, 180f, 0f));
				magicBook.transform.parent = gameObject.transform;
				magicBook.transform.localPosition = new Vector3(0f, 6f, 0f);
				EnableIcons(false);
			}
			else
			{
				UnityEngine.Object.Destroy(magicBook);
			}
		}
		else if (go.name == "icon_collect" && !BoolTips.isShowTips)
		{
			isOpenCollect = true;
			// The enter counter rises on every collect click, including the one that closes the
			// popup.
			GameGlobal.g_statistics.m_EnterPotCount++;
			if (null == zombiejar)
			{
				GameObject prefab = (GameObject)Resources.Load("Prefabs/Collect", typeof(GameObject));
				zombiejar = (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(0f, 0f, -6f), Quaternion.identity);
				zombiejar.transform.Rotate(new Vector3(90f, 180f, 0f));
				zombiejar.transform.parent = gameObject.transform;
				zombiejar.transform.localPosition = new Vector3(7f, 6f, 0f);
				EnableIcons(false);
			}
			else
			{
				isOpenCollect = false;
				UnityEngine.Object.Destroy(zombiejar);
			}
		}
		else if (go.name == "icon_shop" && !BoolTips.isShowTips)
		{
			GameGlobal.g_statistics.m_EnterShopCount++;
			if (null == m_shop)
			{
				GameObject prefab = (GameObject)Resources.Load("Prefabs/shop", typeof(GameObject));
				m_shop = (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(0f, 0f, -6f), Quaternion.identity);
				m_shop.transform.Rotate(new Vector3(90f, 180f, 0f));
				m_shop.name = "shop";
				EnableIcons(false);
			}
			else
			{
				// The shop closes itself through DestroyShop; clearing the reference makes the
				// next click build a new one.
				Shop shop = (Shop)m_shop.GetComponent(typeof(Shop));
				shop.DestroyShop();
				m_shop = null;
			}
		}
		else if (go.name == "icon_game")
		{
			ShowLoading(true);
		}
	}

	public virtual void EnableIcons(bool enable)
	{
		int i = 0;
		GameObject icon = null;
		ClickEvent clickEvent = null;
		// Entries are held as object in the UnityScript Array, so each is coerced to GameObject
		// before its ClickEvent is toggled.
		while (i < mIcons.length)
		{
			object obj = mIcons[i];
			if (!(obj is GameObject))
			{
				obj = RuntimeServices.Coerce(obj, typeof(GameObject));
			}
			icon = (GameObject)obj;
			clickEvent = (ClickEvent)icon.GetComponent(typeof(ClickEvent));
			clickEvent.Enable(enable);
			i++;
		}
	}

	public static void ClosePopup()
	{
		// Static entry point: finds the live mine by path and re-enables its icons; does nothing
		// when no /mine object exists.
		GameObject mineObject = GameObject.Find("/mine");
		if (mineObject != null)
		{
			mine mine = (mine)mineObject.GetComponent(typeof(mine));
			mine.EnableIcons(true);
		}
	}

	public virtual void setMineProduceNotify()
	{
		GameGlobal.g_statistics.m_ZombieOutput = 1;
	}

	/// <summary>
	/// The zombie argument is not used; the call only shows the remove confirmation with the given
	/// callbacks.
	/// </summary>
	public virtual void removeZombie(MineZombie zombie, ICallable yesFunc, ICallable noFunc)
	{
		removeTips(yesFunc, noFunc);
	}

	public virtual void removeTips(ICallable yesFunc, ICallable noFunc)
	{
		// Adds a BoolTips component and fetches it back with GetComponent; CN gets Chinese text,
		// every other language English.
		gameObject.AddComponent(typeof(BoolTips));
		BoolTips boolTips = (BoolTips)GetComponent(typeof(BoolTips));
		if (GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN)
		{
			boolTips.setTipsText("确定要烧死这个僵尸吗?", 0);
		}
		else
		{
			boolTips.setTipsText("Are you sure to remove the zombie ?", 0);
		}
		boolTips.showTips(gameObject);
		boolTips.setCallBack(yesFunc, noFunc);
	}

	public virtual void GotoStoreTips()
	{
		gameObject.AddComponent(typeof(BoolTips));
		BoolTips boolTips = (BoolTips)GetComponent(typeof(BoolTips));
		if (GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN)
		{
			boolTips.setTipsText("金币不足，需要转到商店购买金币吗?", 0);
		}
		else
		{
			boolTips.setTipsText("Coins insufficient. Turn to the store to buy some coins ?", 0);
		}
		boolTips.showTips(gameObject);
		// Yes opens the shop through Main.CreateShop and disables icons; No does nothing.
		boolTips.setCallBack(new ActionCallable(GoToStoreYes), new ActionCallable(GoToStoreNo));
	}

	public virtual void GoToStoreYes()
	{
		Main main = (Main)GameObject.FindWithTag("GameController").GetComponent("Main");
		main.CreateShop();
		EnableIcons(false);
	}

	public virtual void GoToStoreNo()
	{
	}

	public virtual void upgradeMine()
	{
		// At MINE_MAX_RANK nothing happens. Otherwise the effect starts, the rank rises and both
		// capacities become rank * 5. For example, going from rank 2 to 3 sets mine and cage max
		// to 15 each and zombieMax to 30. The digits are then redrawn and saved.
		if (MineManager.g_mineScene.rank != MineManager.MINE_MAX_RANK)
		{
			updateRank();
			MineManager.g_mineScene.rank++;
			setMineRank(MineManager.g_mineScene.rank);
			MineManager.g_mineScene.zombieMineMax = MineManager.g_mineScene.rank * 5;
			MineManager.g_mineScene.zombieCageMax = MineManager.g_mineScene.rank * 5;
			MineManager.g_mineScene.zombieMax = MineManager.g_mineScene.zombieMineMax + MineManager.g_mineScene.zombieCageMax;
			setMineZombieCount(MineManager.g_mineScene.zombieMineCount, MineManager.g_mineScene.zombieMineMax);
			MineManager.SaveMineZombies();
		}
	}

	public virtual void updateRank()
	{
		// Builds a plane that plays a seven-frame flip-book; frames load as fieldupgrade_effect000
		// plus 1 to 7, e.g. fieldupgrade_effect0003, and Update advances them.
		m_upRankObject = GameObject.CreatePrimitive(PrimitiveType.Plane);
		m_upRankObject.renderer.material.shader = Shader.Find("Unlit/Transparent");
		m_upRankFrameIndex = 0;
		m_upRankFrames.clear();
		m_upRankFrameIndexMax = 7;
		for (int i = 1; i <= m_upRankFrameIndexMax; i++)
		{
			Texture2D frame = Resources.Load(MINE_UPRANK_DIR + "fieldupgrade_effect000" + i) as Texture2D;
			m_upRankFrames.Add(frame);
		}
		m_upRankObject.renderer.material.mainTexture = m_upRankFrames[0] as Texture2D;
		m_upRankObject.transform.parent = gameObject.transform;
		m_upRankObject.transform.localPosition = new Vector3(-3.2f, 9f, -8.5f);
		m_upRankObject.transform.Rotate(new Vector3(90f, 180f, 0f));
	}

	public virtual void Update()
	{
		drawDialog();
		// No rank-up effect is running, so only the prop dialog is handled this frame.
		if (m_upRankObject == null)
		{
			return;
		}
		m_upRankDeltaTime += Time.deltaTime;
		// Advances one frame once at least 0.15 s has built up, then resets the timer; the index
		// wraps modulo the frame count.
		if ((bool)m_upRankObject && !(m_upRankDeltaTime < 0.15f))
		{
			m_upRankFrameIndex++;
			m_upRankFrameIndex %= m_upRankFrameIndexMax;
			Material material = m_upRankObject.renderer.material;
			object obj = m_upRankFrames[m_upRankFrameIndex];
			if (!(obj is Texture))
			{
				obj = RuntimeServices.Coerce(obj, typeof(Texture));
			}
			material.mainTexture = (Texture)obj;
			m_upRankDeltaTime = 0f;
		}
		// The effect ends on the last frame, index 6 of 7, after six advances or about 0.9 s. It
		// then tells the shop at /shop that the level-up succeeded, so a /shop object must exist
		// by then.
		if (m_upRankFrameIndexMax - 1 == m_upRankFrameIndex)
		{
			UnityEngine.Object.Destroy(m_upRankObject);
			GameObject shopObject = GameObject.Find("/shop");
			Shop shop = (Shop)shopObject.GetComponent("Shop");
			shop.MineLevelSuccess();
		}
	}

	public virtual void drawDialog()
	{
		// Runs every frame. While a prop is selected, it creates the dialog once and moves child 2
		// over the matching icon, 1 unit higher and 4 units lower on z. When usingUtil returns to
		// NOT_USING_UTIL, the dialog is destroyed.
		if (usingUtil != NOT_USING_UTIL)
		{
			GameObject icon = null;
			switch (usingUtil)
			{
			case (int)PropsType.water:
				icon = GameObject.Find("/mine/icon_water");
				break;
			case (int)PropsType.thong:
				icon = GameObject.Find("/mine/icon_thong");
				break;
			case (int)PropsType.papaw:
				icon = GameObject.Find("/mine/icon_papaw");
				break;
			case (int)PropsType.gun:
				icon = GameObject.Find("/mine/icon_gun");
				break;
			}
			if (!hasDialog)
			{
				hasDialog = true;
				GameObject prefab = (GameObject)Resources.Load("Prefabs/utilsDialog", typeof(GameObject));
				UtilsDialog = (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(0f, 0f, -6f), Quaternion.identity);
				UtilsDialog.transform.Rotate(new Vector3(90f, 180f, 0f));
				UtilsDialog.transform.parent = GameObject.Find("/mine").transform;
				UtilsDialog.transform.position = new Vector3(10f, -6.4f, -9.5f);
			}
			float x = icon.transform.position.x;
			Vector3 position = UtilsDialog.transform.GetChild(2).transform.position;
			position.x = x;
			UtilsDialog.transform.GetChild(2).transform.position = position;
			float y = icon.transform.position.y + 1f;
			Vector3 position2 = UtilsDialog.transform.GetChild(2).transform.position;
			position2.y = y;
			UtilsDialog.transform.GetChild(2).transform.position = position2;
			float z = icon.transform.position.z - 4f;
			Vector3 position3 = UtilsDialog.transform.GetChild(2).transform.position;
			position3.z = z;
			UtilsDialog.transform.GetChild(2).transform.position = position3;
		}
		else if (usingUtil == NOT_USING_UTIL && hasDialog)
		{
			UnityEngine.Object.Destroy(UtilsDialog);
			hasDialog = false;
		}
	}

	public virtual void setMineRank(int rank)
	{
		// The materials num_1 to num_9 cover single digits only; a rank outside 1–9 leaves the
		// shown digit unchanged.
		if (rank >= 1 && rank <= 9)
		{
			Transform range = null;
			range = gameObject.transform.Find("mine_top/range");
			GameObject rangeObject = range.gameObject;
			rangeObject.renderer.material = Resources.Load("Materials/num_" + rank) as Material;
			rangeObject.renderer.material.shader = Shader.Find("Unlit/Transparent");
		}
	}

	public virtual void setMineZombieCount(int count, int max)
	{
		GameObject tens = null;
		GameObject ones = null;
		tens = gameObject.transform.Find("mine_top/zomb_count0").gameObject;
		ones = gameObject.transform.Find("mine_top/zomb_count1").gameObject;
		// Count digits fill from the right: 23 shows num_2 in zomb_count0 and num_3 in
		// zomb_count1, while 7 shows num_7 in zomb_count1 and hides zomb_count0.
		int digit = count / 10;
		if (digit != 0)
		{
			tens.renderer.enabled = true;
			tens.renderer.material = Resources.Load("Materials/num_" + digit) as Material;
			tens.renderer.material.shader = Shader.Find("Unlit/Transparent");
			ones.renderer.material = Resources.Load("Materials/num_" + count % 10) as Material;
			ones.renderer.material.shader = Shader.Find("Unlit/Transparent");
		}
		else
		{
			ones.renderer.material = Resources.Load("Materials/num_" + count) as Material;
			ones.renderer.material.shader = Shader.Find("Unlit/Transparent");
			tens.renderer.enabled = false;
		}
		// Max digits fill from the left instead: 15 shows num_1 and num_5, while 5 shows num_5 in
		// zomb_count_all0 and hides zomb_count_all1. A max outside 0–100 leaves that display as it
		// was.
		if (max >= 0 && max <= 100)
		{
			tens = gameObject.transform.Find("mine_top/zomb_count_all0").gameObject;
			ones = gameObject.transform.Find("mine_top/zomb_count_all1").gameObject;
			digit = max / 10;
			if (digit != 0)
			{
				tens.renderer.material = Resources.Load("Materials/num_" + digit) as Material;
				tens.renderer.material.shader = Shader.Find("Unlit/Transparent");
				ones.renderer.enabled = true;
				ones.renderer.material = Resources.Load("Materials/num_" + max % 10) as Material;
				ones.renderer.material.shader = Shader.Find("Unlit/Transparent");
			}
			else
			{
				tens.renderer.material = Resources.Load("Materials/num_" + max) as Material;
				tens.renderer.material.shader = Shader.Find("Unlit/Transparent");
				ones.renderer.enabled = false;
			}
		}
	}

	public virtual void PlaceZombieIntoMine(MineZombie zombie)
	{
		// Registers the zombie with MineManager first, then spawns its animated figure under this
		// mine object.
		MineManager.PlaceZombieInMine(zombie);
		ZombieAnimation.createMineZombie(gameObject, zombie);
	}

	public virtual void Main()
	{
	}
}

/// <summary>
/// Adapts an Action&lt;GameObject&gt; to Boo's ICallable so ClickEvent.setClickFunc can take a C#
/// method; only the first argument is used, coerced to GameObject, and Call returns null.
/// </summary>
internal sealed class GameObjectCallable : ICallable
{
	private readonly Action<GameObject> handler;

	public GameObjectCallable(Action<GameObject> handler)
	{
		this.handler = handler;
	}

	public object Call(object[] args)
	{
		object arg = args[0];
		if (!(arg is GameObject))
		{
			arg = RuntimeServices.Coerce(arg, typeof(GameObject));
		}
		handler((GameObject)arg);
		return null;
	}
}

/// <summary>
/// Adapts a parameterless Action to ICallable for BoolTips callbacks; the arguments are ignored and
/// Call returns null.
/// </summary>
internal sealed class ActionCallable : ICallable
{
	private readonly Action handler;

	public ActionCallable(Action handler)
	{
		this.handler = handler;
	}

	public object Call(object[] args)
	{
		handler();
		return null;
	}
}

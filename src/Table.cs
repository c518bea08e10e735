/*
 * Builds and runs a scrollable shop list drawn through a CCLayer. SetShopType instantiates one
 * Cell prefab per row for the item, change or recharge catalogue, places each row's parts from
 * fixed rectangles and adds them to the layer. Update turns mouse input into drags, which shift
 * every row through TransformAllCell, and into taps, which CheckRect routes to UpTransform and
 * DownTransform so that one row at a time is expanded and tracked in m_CurrentCellIndex. A row's
 * button calls OnAction, which fills a lazily created ShopSure dialog and wires a confirm handler
 * that applies the purchase to GameGlobal.g_statistics or PlayerPrefs. Rows are found by scene
 * path, so every method relies on rows being named by a prefix plus a 1-based index.
 */
using UnityEngine;
using System;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

/// <summary>
/// Must sit on a GameObject that also carries a CCLayer, which Awake fetches and every row part is
/// added to.
/// </summary>
[Serializable]
public class Table : MonoBehaviour
{
	/// <summary>
	/// Owns every row part as a child. SetShopType clears it with RemoveAllChild before building a
	/// new list, and OnDraw renders it.
	/// </summary>
	private CCLayer                m_TableDrawLayer;
	/// <summary>
	/// Clip area for OnDraw's GUI group; it keeps the default zero-size Rect until SetVisibleRect
	/// runs.
	/// </summary>
	private Rect                   m_VisibleRect;
	/// <summary>
	/// Scratch rectangle that CheckRect reuses for each row's left hit area; the other methods
	/// declare a local of the same name instead.
	/// </summary>
	private Rect                   rect;
	/// <summary>
	/// LoadRes overwrites all three skins from Resources, so values assigned in the Inspector are
	/// replaced during Awake.
	/// </summary>
	public  GUISkin                m_ShopSkin;
	public  GUISkin                m_ShopContentSkin;
	public  GUISkin                m_ShopSureSkin;
	private string                 m_BGPath = GameGlobal.g_DiggingsPath+"/shop_entry_down";
	private string                 m_BuyPath = GameGlobal.g_DiggingsPath+"/icon_buy_000";
	private string                 m_UsePath = GameGlobal.g_DiggingsPath+"/icon_use_000";
	private string                 m_UnequipPath = GameGlobal.g_DiggingsPath+"/icon_unequip_000";
	private string                 m_FlagPath = GameGlobal.g_DiggingsPath+"/entry_sign";
	private Texture                m_BG;
	/// <summary>
	/// Two-frame button art. Slots 0 and 1 load the files whose names end in 1 and 2, and are
	/// passed to SetTextures in that order.
	/// </summary>
	private Texture[]              m_Buys = new Texture[2];
	private Texture[]              m_Uses = new Texture[2];
	private Texture[]              m_Unequips = new Texture[2];
	private Texture                m_Flag;
	private string                 m_StonePath = GameGlobal.g_GraveyardPath + "/properties/icon_powerstone_0001";
	private Texture                m_Stone;
	/// <summary>
	/// Scene paths of the template parts under /shop. Only the change list reads their rectangles;
	/// the item and recharge lists use the fixed Rect fields below.
	/// </summary>
	private string                 m_CellName = "/shop/cell";
	private string                 m_BGName = "/shop/cell/bg";
	private string                 m_TitleName = "/shop/cell/title";
	private string                 m_PriceName = "/shop/cell/price";
	private string                 m_IconName = "/shop/cell/icon";
	private string                 m_ButtonName = "/shop/cell/button";
	private string                 m_ContentName = "/shop/cell/content";
	private string                 m_FlagName = "/shop/cell/flag";
	private string                 m_NumberName = "/shop/cell/number";
	
	/// <summary>
	/// Background pairs for each list. Slot 0 is the collapsed row background and slot 1 the
	/// expanded one, as UpTransform and DownTransform swap them. LoadResByType fills each pair the
	/// first time its list is shown.
	/// </summary>
	private Texture[]              m_StoreBGTexture = new Texture[2];
	private Texture[]              m_ChangeBGTexture  = new Texture[2];
	private Texture[]              m_RechargeBGTexture= new Texture[2];
	/// <summary>
	/// Row icons indexed by row: five for item rows and nine for recharge rows.
	/// </summary>
	private Texture[]              m_StoreTexture     = new Texture[5];
	private Texture[]              m_RechargeTexture  = new Texture[9];
	
	/// <summary>
	/// Last item or change type shown. Recharge mode leaves it unchanged and marks itself through
	/// m_RechargeShow instead.
	/// </summary>
	private TableType              m_TableType;
	/// <summary>
	/// Row GameObjects in display order. Row i is named prefix plus (i + 1), and the array's length
	/// is the row count that every loop and bound check uses.
	/// </summary>
	private Array                  m_CellArray = new Array();
	private Array                  m_BGArray = new Array();
	/// <summary>
	/// Index of the expanded row, or -1 when all rows are collapsed. OnAction, OnUseAction and the
	/// purchase handlers act on this row.
	/// </summary>
	private int                    m_CurrentCellIndex = -1;
	/// <summary>
	/// True while recharge rows are shown. Whenever a method picks the row name prefix or
	/// background, this flag takes precedence over m_TableType.
	/// </summary>
	private bool                   m_RechargeShow = false;
	
	/// <summary>
	/// Dialog objects created lazily by the two ShopSure getters and shared by every purchase path.
	/// </summary>
	private GameObject             m_ShopSure;
	private CCLayer 			   m_ShopSureLayer;
	private ShopSure 			   m_ShopSureJS;
	private bool                   m_OnlyShowRecharge = false;
	public AudioSource m_Audio;
	
	/// <summary>
	/// Design-space rectangles for the parts of the first item or recharge row. Later rows add i
	/// times m_CellHeight to y, and the result goes through SetRectAuto.
	/// </summary>
	private Rect                   m_BgRect      = new Rect (  71, 58, 820, 214);
	private Rect                   m_TitleRect   = new Rect ( 188, 81, 150, 60);
	private Rect                   m_IconRect    = new Rect ( 126, 84,  53, 53);
	private Rect                   m_ContentRect = new Rect ( 116, 145, 550 ,60);
	private Rect                   m_ButtonRect  = new Rect ( 675, 161, 100,49);
	private Rect                   m_PriceRect   = new Rect ( 450, 123, 100,30);
	private Rect                   m_FlagRect    = new Rect ( 815, 124,  32, 32);
	private Rect                   m_NumberRect  = new Rect ( 619, 124, 100, 30);
	/// <summary>
	/// Vertical shift applied to the rows below a row when it expands or collapses. Start converts
	/// it once with Utils.ChangeHeightToOtherScreen.
	/// </summary>
	private float                  m_CellTranHeight = 70;
	
	/// <summary>
	/// Shop component on /shop, fetched in Start. It chooses the first list shown and receives
	/// ChangeButtonState calls around the dialog.
	/// </summary>
	private GameObject             m_Shop;
	private Shop                   m_ShopJS;
	
	/// <summary>
	/// Row name prefix for the list on screen: Cell for items, Change for styles and Recharge for
	/// gold. Most methods rewrite it on entry from m_RechargeShow and m_TableType.
	/// </summary>
	public  string                 gameObjectName;
	private string                 m_GameObjectName = "Cell";
	private string                 m_ChangeName = "Change";
	private string                 m_RechargeName = "Recharge";
	
	/// <summary>
	/// Row pitch used while building. It is 55 design units for item and recharge rows, and the
	/// converted 55 for change rows, which are placed with SetRect.
	/// </summary>
	private int                    m_CellHeight;
	/// <summary>
	/// Drag state for Update. m_TouchDown marks a press inside the list, m_MoveY is the y the last
	/// move was applied from, and m_TouchMove records that the press became a drag, so the release
	/// skips tap handling.
	/// </summary>
	private bool                   m_TouchDown = false;
	private float 				   m_MoveY;
	private bool                   m_TouchMove = false;
	private bool                   m_LastItem = false;
	
	public virtual void Awake()
	{
		// LoadRes must run first because it replaces m_ShopSkin, which the next lines hand to the
		// layer.
		LoadRes();
		m_TableDrawLayer = (CCLayer) gameObject.GetComponent (typeof(CCLayer));
		m_TableDrawLayer.SetSkin (m_ShopSkin);
	}
	
	public virtual void Start ()
	{
		// The /shop object must already exist with a Shop component. Its GetOnliShowRecharge
		// result decides whether the recharge list or the item list is built first.
		m_Shop = GameObject.Find ("/shop");
		m_ShopJS = (Shop) m_Shop.GetComponent ("Shop");
		if (m_ShopJS.GetOnliShowRecharge ()) {
			SetShopType (TableType.E_RECHARGE_INDEX);
		} else {
			SetShopType (TableType.E_ITEM_INDEX);
		}
		// The layer rectangle and the expand shift are converted to the current screen here. Each
		// is converted only once, because Start runs once per component.
		Rect rect = m_TableDrawLayer.GetRect ();
		m_TableDrawLayer.SetRect (new Rect(Utils.ChangeXToOtherScreen (rect.x), Utils.ChangeYToOtherScreen (rect.y), Utils.ChangeWidthToOtherScreen (rect.width), Utils.ChangeHeightToOtherScreen (rect.height)));
		rect = m_TableDrawLayer.GetRect ();
		m_CellTranHeight = Utils.ChangeHeightToOtherScreen (m_CellTranHeight);
	}
	
	public virtual ShopSure GetShopSureJS ()
	{
		// The first call builds the confirm dialog: it loads the ShopSure prefab, places it at z
		// -6, parents it under /shop and caches both its ShopSure and CCLayer components.
		// GetShopSureDrawLayer repeats the same steps, so whichever getter runs first builds the
		// single dialog and later calls to either getter reuse it.
		if (m_ShopSureJS == null) {
			m_ShopSure = (GameObject)Resources.Load ("Prefabs/ShopSure", typeof(GameObject));
			m_ShopSure = (GameObject)Instantiate (m_ShopSure, new Vector3 (0, 0, -6f), Quaternion.identity);
			m_ShopSure.transform.parent = GameObject.Find ("/shop").transform;
			m_ShopSureJS = (ShopSure) m_ShopSure.GetComponent (typeof(ShopSure));
			m_ShopSureLayer = (CCLayer) m_ShopSure.GetComponent (typeof(CCLayer));
			m_ShopSure.name = "shop_sure";
		}
		return m_ShopSureJS;
	}

	public virtual CCLayer GetShopSureDrawLayer ()
	{
		// Uses the same creation steps as GetShopSureJS. Update tests m_ShopSureLayer for null
		// directly to know whether the dialog exists yet.
		if (m_ShopSureLayer == null) {
			m_ShopSure = (GameObject)Resources.Load ("Prefabs/ShopSure", typeof(GameObject));
			m_ShopSure = (GameObject)Instantiate (m_ShopSure, new Vector3 (0, 0, -6f), Quaternion.identity);
			m_ShopSure.transform.parent = GameObject.Find ("/shop").transform;
			m_ShopSureJS = (ShopSure) m_ShopSure.GetComponent (typeof(ShopSure));
			m_ShopSureLayer = (CCLayer) m_ShopSure.GetComponent (typeof(CCLayer));
			m_ShopSure.name = "shop_sure";
		}
		return m_ShopSureLayer;
	}
	
	public virtual void SetOnlyShowRecharge ()
	{
		m_OnlyShowRecharge = true;
	}

	public virtual void LoadRes ()
	{
		int i = 0;
		// Loads the art that every list shares; art for a single list is left to LoadResByType.
		m_BG = Resources.Load (m_BGPath) as Texture;
		m_Stone = Resources.Load (m_StonePath) as Texture;
		// Language 0 loads button art from the cn subfolder and every other language from the
		// default paths.
		if (GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN) {
			i = 0;
			// Slot i loads the file whose name ends in (i + 1), so slot 0 of m_Buys reads the cn
			// buy path with 1 appended.
			while (i < Extensions.get_length (m_Buys)){
				m_Buys [i] = Resources.Load (GameGlobal.g_DiggingsPath + "/cn/icon_buy_000" + (i+1)) as Texture;
				i++;
			}
			i = 0;
			while (i < Extensions.get_length (m_Uses)){
				m_Uses [i] = Resources.Load (GameGlobal.g_DiggingsPath + "/cn/icon_use_000" + (i+1)) as Texture;
				i++;
			}
			i = 0;
			while (i < Extensions.get_length (m_Unequips)){
				m_Unequips[i] = Resources.Load (GameGlobal.g_DiggingsPath + "/cn/icon_unequip_000" + (i+1)) as Texture;
				i++;
			}
		}else {
			i = 0;
			while (i < Extensions.get_length (m_Buys)){
				// Uses the same numbering from the default folder, so slot 1 appends 2 to
				// m_BuyPath.
				m_Buys [i] = Resources.Load (m_BuyPath + (i+1)) as Texture;
				i++;
			}
			i = 0;
			while (i < Extensions.get_length (m_Uses)){
				m_Uses [i] = Resources.Load (m_UsePath + (i+1)) as Texture;
				i++;
			}
			i = 0;
			while (i < Extensions.get_length (m_Unequips)){
				m_Unequips[i] = Resources.Load (m_UnequipPath + (i+1)) as Texture;
				i++;
			}
		}
		
		m_Flag = Resources.Load (m_FlagPath) as Texture;
		// Utils.IsSmallScreen chooses between the two skin sets; the names ending in 1 are loaded
		// for small screens.
		if (Utils.IsSmallScreen ()) {
			m_ShopSkin = Resources.Load ("skin/ShopSkin1") as GUISkin;
			m_ShopContentSkin = Resources.Load ("skin/ShopContenSkin1") as GUISkin;
			m_ShopSureSkin = Resources.Load ("skin/ShopSureSkin1") as GUISkin;
		} else {
			m_ShopSkin = Resources.Load ("skin/ShopSkin") as GUISkin;
			m_ShopContentSkin = Resources.Load ("skin/ShopContenSkin") as GUISkin;
			m_ShopSureSkin = Resources.Load ("skin/ShopSureSkin") as GUISkin;
		}
	}
	
	public virtual void LoadResByType (TableType type)
	{
		int i = 0;
		// Each list's art is loaded only once. A null slot 0 marks an array that has not been
		// filled yet, so switching between lists reuses textures already loaded.
		switch (type) {
		case TableType.E_ITEM_INDEX:
			if (m_StoreBGTexture [0] == null) {
				m_StoreBGTexture [0] = Resources.Load (GameGlobal.g_DiggingsPath + "/shop_entry_down") as Texture;
				m_StoreBGTexture [1] = Resources.Load (GameGlobal.g_DiggingsPath + "/shop_entry_up") as Texture;
			}
			if (m_StoreTexture [0] == null) {
				i = 0;
				while (i < Extensions.get_length (m_StoreTexture)){
					// Each icon path is GameGlobal.g_GraveyardPath plus the matching
					// DataGlobal.g_StoneIcon entry, so that array needs at least five entries.
					m_StoreTexture [i] = Resources.Load (GameGlobal.g_GraveyardPath + DataGlobal.g_StoneIcon[i]) as Texture;
					i++;
				}
			}
			break;
		case TableType.E_CHANGE_INDEX:
			if (m_ChangeBGTexture [0] == null) {
				m_ChangeBGTexture [0] = Resources.Load (GameGlobal.g_DiggingsPath + "/shop_entry_changestyle_down") as Texture;
				m_ChangeBGTexture [1] = Resources.Load (GameGlobal.g_DiggingsPath + "/shop_entry_changestyle_up") as Texture;
			}
			break;
		case TableType.E_RECHARGE_INDEX:
			if (m_RechargeBGTexture [0] == null) {
				m_RechargeBGTexture [0] = Resources.Load (GameGlobal.g_DiggingsPath + "/shop_entry_gold_down") as Texture;
				m_RechargeBGTexture [1] = Resources.Load (GameGlobal.g_DiggingsPath + "/shop_entry_gold_up") as Texture;
			}
			if (m_RechargeTexture [0] == null) {
				i = 0;
				while (i < Extensions.get_length (m_RechargeTexture)){
					// Recharge icons come from g_DiggingsPath plus DataGlobal.g_RechargeIcon,
					// which needs nine entries.
					m_RechargeTexture [i] = Resources.Load (GameGlobal.g_DiggingsPath + DataGlobal.g_RechargeIcon[i]) as Texture;
					i++;
				}
			}
			break;
		default:
			break;
		}
	}
	
	public virtual void SetShopType (TableType type)
	{
		// Sets the prefix from the list shown before this call. The branches below name their rows
		// from their own name fields.
		if (m_RechargeShow) {
			gameObjectName = m_RechargeName;
		}else {
			switch (m_TableType){
				case TableType.E_ITEM_INDEX:
					gameObjectName = m_GameObjectName;
					break;
				case TableType.E_CHANGE_INDEX:
					gameObjectName = m_ChangeName;
					break;
				default:
					break;
				}
		}
		// Clears the previous list before building: layer children are removed, row objects
		// destroyed and the expanded index reset, so a fresh list has no row expanded.
		m_TableDrawLayer.RemoveAllChild ();
		DestroyCell ();
		m_CurrentCellIndex = -1;
		GameObject cellObj = null;
		CCSprite cellSprite = null;
		CCSpriteItem cellSpriteItem = null;
		CCNode cellLabelCCSprite = null;
		CCLabel cellLabel = null;
		int i = 0;
		Texture cellTexture = null;
		
		// Art for the new type has to be loaded before the rows reference its textures.
		LoadResByType (type);
		switch (type) {
			// Item rows: one per DataGlobal.g_StoneTitle entry, except that the last entry is
			// skipped when the mine rank is 4.
			case TableType.E_ITEM_INDEX:
				m_TableType = type;
				m_RechargeShow = false;
				i = 0;
				while(i < Extensions.get_length (DataGlobal.g_StoneTitle)){
					// At rank 4 the loop stops before the final entry, so five titles give four
					// rows. The rank < 4 checks in OnAction and ShopSureFuction keep that shorter
					// list's last row from taking the final-row paths.
					if (i >= Extensions.get_length (DataGlobal.g_StoneTitle) - 1 && MineManager.g_mineScene.rank == 4) {
						break;
					}
					// The prefab is instantiated at the scene root with no parent, which is what
					// lets absolute paths such as /Cell1/bg resolve. Renaming it must happen
					// before any Find on its parts.
					cellObj = (GameObject)Instantiate ((GameObject)Resources.Load ("Prefabs/Cell", typeof(GameObject)), new Vector3 (0, 0, 0), Quaternion.identity);
					m_CellArray[i] = cellObj;
					cellObj.name = m_GameObjectName + (i + 1);
					cellSprite = (CCSprite) GameObject.Find ("/"+ m_GameObjectName + (i+1) + "/bg").GetComponent (typeof(CCSprite));
					m_BGArray[i] = GameObject.Find ("/" + m_GameObjectName + (i + 1) + "/bg");
					// Each part starts from its fixed design rectangle and moves down 55 units per
					// row. For i = 2 the bg lands at y 58 + 110 = 168 before SetRectAuto.
					Rect rect = m_BgRect;
					m_CellHeight = 55;
					cellSprite.SetRectAuto (new Rect(rect.x, rect.y + i * m_CellHeight, rect.width, rect.height));
					// Z values give each row a band of ten: the bg sits at 100 + 10i and the row's
					// parts at 101 + 10i, so a row's parts stack above its own background.
					cellSprite.SetZ (100 + 10 * i);
					cellSprite.SetTextureOnly (m_StoreBGTexture[0]);
					m_TableDrawLayer.AddChild (cellSprite);
					//title
					cellLabel = (CCLabel) GameObject.Find ("/"+ m_GameObjectName + (i+1) + "/title").GetComponent (typeof(CCLabel));
					rect = m_TitleRect;
					cellLabel.SetRectAuto(new Rect (rect.x, rect.y + i * m_CellHeight, rect.width, rect.height));
					cellLabel.SetZ(101 + 10 * i);
					string[] storeTitle = DataGlobal.GetStoneTitle();
					cellLabel.SetText (storeTitle[i]);
					m_TableDrawLayer.AddChild (cellLabel);
					//icon
					cellSprite = (CCSprite) GameObject.Find ("/"+ m_GameObjectName + (i+1) + "/icon").GetComponent (typeof(CCSprite));
					rect = m_IconRect;
					cellSprite.SetRectAuto (new Rect(rect.x, rect.y + i * m_CellHeight, rect.width, rect.height));
					cellSprite.SetZ (101 + 10 * i);
					cellSprite.SetTextureOnly (m_StoreTexture[i]);
					m_TableDrawLayer.AddChild (cellSprite);
					//content
					cellLabel = (CCLabel) GameObject.Find ("/"+ m_GameObjectName + (i+1) + "/content").GetComponent (typeof(CCLabel));
					rect = m_ContentRect;
					cellLabel.SetRectAuto(new Rect (rect.x, rect.y + i * m_CellHeight, rect.width, rect.height));
					cellLabel.SetZ (101 + 10 * i);
					cellLabel.SetSkin(m_ShopContentSkin);
					// Content and button stay hidden until UpTransform expands the row.
					cellLabel.SetVisible(false);
					string[] storeContent = DataGlobal.GetStoneContent();
					cellLabel.SetText (storeContent [i]);
					m_TableDrawLayer.AddChild (cellLabel);
					//button
					cellSpriteItem = (CCSpriteItem) GameObject.Find ("/"+ m_GameObjectName + (i+1) + "/button").GetComponent (typeof(CCSpriteItem));
					rect = m_ButtonRect;
					cellSpriteItem.SetRectAuto(new Rect (rect.x, rect.y + i * m_CellHeight, rect.width, rect.height));
					cellSpriteItem.SetZ (101 + 10 * i);
					// The tag is ten times the 1-based row number. OnAction picks its row from
					// m_CurrentCellIndex, because only the expanded row's button is visible.
					cellSpriteItem.AddListenerMethod (gameObject, "OnAction", 10 * (i + 1));
					cellSpriteItem.SetTextures (m_Buys [0],m_Buys [1]);
					cellSpriteItem.SetVisible(false);
					m_TableDrawLayer.AddChild (cellSpriteItem);
					//price
					cellLabel = (CCLabel) GameObject.Find ("/"+ m_GameObjectName + (i+1) + "/price").GetComponent (typeof(CCLabel));
					rect = m_PriceRect;
					cellLabel.SetRectAuto(new Rect (rect.x, rect.y + i * m_CellHeight, rect.width, rect.height));
					cellLabel.SetZ (101 + 10 * i);
					// The final price slot is computed from the mine rank as (rank + 1) * 4000, so
					// rank 2 shows 12000. Other rows show their DataGlobal.g_StonePrice string,
					// which OnAction and ShopSureFuction later parse as an int.
					if (i >= Extensions.get_length (DataGlobal.g_StonePrice) - 1)
						cellLabel.SetText ((MineManager.g_mineScene.rank + 1) * 4000 + string.Empty);
					else
						cellLabel.SetText (DataGlobal.g_StonePrice [i]);
					m_TableDrawLayer.AddChild (cellLabel);
					//flag
					cellSprite = (CCSprite) GameObject.Find ("/"+ m_GameObjectName + (i+1) + "/flag").GetComponent (typeof(CCSprite));
					rect = m_FlagRect;
					cellSprite.SetRectAuto (new Rect(rect.x, rect.y + i * m_CellHeight, rect.width, rect.height));
					cellSprite.SetZ (101 + 10 * i);
					cellSprite.SetTextureOnly (m_Flag);
					m_TableDrawLayer.AddChild (cellSprite);
					//number
					cellLabel = (CCLabel) GameObject.Find ("/"+ m_GameObjectName + (i+1) + "/number").GetComponent (typeof(CCLabel));
					rect = m_NumberRect;
					cellLabel.SetRectAuto(new Rect (rect.x, rect.y + i * m_CellHeight, rect.width, rect.height));
					cellLabel.SetZ (101 + 10 * i);
					// The number label is positioned here but given no text.
					m_TableDrawLayer.AddChild (cellLabel);
					i++;
				}
				// A list of four rows or fewer is shifted so that the last row's bg top sits at
				// converted y 280. m_CellArray.length is the row count, so the name built from it
				// is the last row's. Update does not scroll such a list unless a row is expanded.
				if (m_CellArray.length <= 4) {
					CCSprite cell = (CCSprite)GameObject.Find ("/" + m_GameObjectName + m_CellArray.length + "/bg").GetComponent (typeof(CCSprite));
					Rect rect = cell.GetRect ();
					TransformAllCell (Utils.ChangeYToOtherScreen (280) - rect.y);
				}
				break;
			// Change rows: five fixed rows whose rectangles come from the template parts under
			// /shop/cell and are applied with SetRect, so m_CellHeight is converted here first.
			case TableType.E_CHANGE_INDEX:
				m_TableType = type;
				m_RechargeShow = false;
				i = 0;
				while (i < 5){
					cellObj = (GameObject)Instantiate ((GameObject)Resources.Load ("Prefabs/Cell", typeof(GameObject)), new Vector3 (0, 0, 0), Quaternion.identity);
					m_CellArray[i] = cellObj;
					cellObj.name = m_ChangeName + (i + 1);
					cellLabelCCSprite = (CCSprite) GameObject.Find (m_BGName).GetComponent (typeof(CCSprite));
					cellSprite = (CCSprite) GameObject.Find ("/"+ m_ChangeName + (i+1) + "/bg").GetComponent (typeof(CCSprite));
					m_BGArray[i] = GameObject.Find ("/" + m_ChangeName + (i+1) + "/bg");
					Rect rect = cellLabelCCSprite.GetRect();
					m_CellHeight = (int)Utils.ChangeHeightToOtherScreen (55);
					cellSprite.SetRect (new Rect(rect.x, rect.y + i * m_CellHeight, rect.width, rect.height));
					cellSprite.SetZ (100 + 10 * i);
					cellSprite.SetTextureOnly (m_ChangeBGTexture[0]);
					// The first two rows hide their background and flag and never add a button to
					// the layer; only rows 2 to 4 can be bought or used.
					if (i < 2) {
						cellSprite.SetVisible(false);
					}
					m_TableDrawLayer.AddChild (cellSprite);
					//title
					cellLabelCCSprite = (CCLabel) GameObject.Find (m_TitleName).GetComponent (typeof(CCLabel));
					cellLabel = (CCLabel) GameObject.Find ("/"+ m_ChangeName + (i+1) + "/title").GetComponent (typeof(CCLabel));
					rect = cellLabelCCSprite.GetRect();
					cellLabel.SetRect(new Rect (rect.x, rect.y + i * m_CellHeight, rect.width, rect.height));
					cellLabel.SetZ(101 + 10 * i);
					string[] changeTitle = DataGlobal.GetChangeTitle();
					cellLabel.SetText (changeTitle[i]);
					m_TableDrawLayer.AddChild (cellLabel);
					//icon
					cellLabelCCSprite = (CCSprite) GameObject.Find(m_IconName).GetComponent (typeof(CCSprite));
					cellSprite = (CCSprite) GameObject.Find ("/"+ m_ChangeName + (i+1) + "/icon").GetComponent (typeof(CCSprite));
					rect = cellLabelCCSprite.GetRect();
					cellSprite.SetRect (new Rect(rect.x, rect.y - i * m_CellHeight, rect.width, rect.height));
					cellSprite.SetZ (101 + 10 * i);
					cellSprite.SetTextureOnly (m_Stone);
					cellSprite.SetVisible (false);
					m_TableDrawLayer.AddChild (cellSprite);
					//content
					cellLabelCCSprite = (CCLabel) GameObject.Find (m_ContentName).GetComponent (typeof(CCLabel));
					cellLabel = (CCLabel) GameObject.Find ("/"+ m_ChangeName + (i+1) + "/content").GetComponent (typeof(CCLabel));
					rect = cellLabelCCSprite.GetRect();
					cellLabel.SetRect(new Rect (rect.x, rect.y + i * m_CellHeight, rect.width, rect.height));
					cellLabel.SetZ (101 + 10 * i);
					string[] changContent = DataGlobal.GetChangeContent();
					cellLabel.SetText (changContent[i]);
					m_TableDrawLayer.AddChild (cellLabel);
					//button
					cellLabelCCSprite = (CCSpriteItem) GameObject.Find (m_ButtonName).GetComponent (typeof(CCSpriteItem));
					cellSpriteItem = (CCSpriteItem) GameObject.Find ("/"+ m_ChangeName + (i+1) + "/button").GetComponent (typeof(CCSpriteItem));
					rect = cellLabelCCSprite.GetRect();
					cellSpriteItem.SetVisible (false);
					// The button state comes from PlayerPrefs. A zero buy key shows Buy and calls
					// OnAction. A bought style calls OnUseAction and shows Unequip when its use
					// key is 1, or Use otherwise.
					if (i >= 2) {
						if (PlayerPrefs.GetInt (DataGlobal.g_ChangeStyleBuy [i]) == 0) {
							cellSpriteItem.SetTextures (m_Buys [0], m_Buys [1]);
							cellSpriteItem.AddListenerMethod (gameObject, "OnAction", 10 * (i + 1));
						} else {
							if (PlayerPrefs.GetInt (DataGlobal.g_ChangeStyleUse [i]) == 1) {
								cellSpriteItem.SetTextures (m_Unequips [0], m_Unequips [1]);
							}else {
								cellSpriteItem.SetTextures (m_Uses [0], m_Uses [1]);
							}
							cellSpriteItem.AddListenerMethod (gameObject, "OnUseAction", 10 * (i + 1));
						}
						cellSpriteItem.SetRect (new Rect(rect.x, rect.y + i * m_CellHeight, rect.width, rect.height));
						cellSpriteItem.SetZ (101 + 10 * i);
						m_TableDrawLayer.AddChild (cellSpriteItem);
					}
					//price
					cellLabelCCSprite = (CCLabel) GameObject.Find (m_PriceName).GetComponent (typeof(CCLabel));
					cellLabel = (CCLabel) GameObject.Find ("/"+ m_ChangeName + (i+1) + "/price").GetComponent (typeof(CCLabel));
					rect = cellLabelCCSprite.GetRect();
					cellLabel.SetRect (new Rect(rect.x, rect.y + i * m_CellHeight, rect.width, rect.height));
					cellLabel.SetZ (101 + 10 * i);
					// g_ChangPrice[i] must hold digits, because OnAction and ShopSureFuction
					// convert the label text with Convert.ToInt32.
					cellLabel.SetText (DataGlobal.g_ChangPrice[i]);
					m_TableDrawLayer.AddChild (cellLabel);
					//flag
					cellLabelCCSprite = (CCSprite) GameObject.Find (m_FlagName).GetComponent (typeof(CCSprite));
					cellSprite = (CCSprite) GameObject.Find ("/"+ m_ChangeName + (i+1) + "/flag").GetComponent (typeof(CCSprite));
					rect = cellLabelCCSprite.GetRect();
					cellSprite.SetRect (new Rect(rect.x, rect.y + i * m_CellHeight, rect.width, rect.height));
					cellSprite.SetZ (101 + 10 * i);
					cellSprite.SetTextureOnly (m_Flag);
					if (i < 2) {
						cellSprite.SetVisible (false);
					}
					m_TableDrawLayer.AddChild (cellSprite);			
					i++;
				}	
				break;
			// Recharge rows: one per DataGlobal.g_RechargeTitle entry. m_TableType keeps its
			// previous value, and m_RechargeShow alone marks this mode.
			case TableType.E_RECHARGE_INDEX:
				m_RechargeShow = true;
				i = 0;
				while(  i < Extensions.get_length (DataGlobal.g_RechargeTitle)){
					cellObj = (GameObject)Instantiate ((GameObject)Resources.Load ("Prefabs/Cell", typeof(GameObject)), new Vector3 (0, 0, 0), Quaternion.identity);
					m_CellArray[i] = cellObj;
					cellObj.name = m_RechargeName + (i + 1);
					cellSprite = (CCSprite) GameObject.Find ("/"+ m_RechargeName + (i+1) + "/bg").GetComponent (typeof(CCSprite));
					m_BGArray[i] = GameObject.Find ("/" + m_RechargeName + (i + 1) + "/bg");
					Rect rect = m_BgRect;
					m_CellHeight = 55;
					cellSprite.SetRectAuto (new Rect(rect.x, rect.y + i * m_CellHeight, rect.width, rect.height));
					cellSprite.SetZ (100 + 10 * i);
					cellSprite.SetTextureOnly (m_RechargeBGTexture[0]);
					m_TableDrawLayer.AddChild (cellSprite);
					//title
					cellLabel = (CCLabel) GameObject.Find ("/"+ m_RechargeName + (i+1) + "/title").GetComponent (typeof(CCLabel));
					rect = m_TitleRect;
					cellLabel.SetRectAuto(new Rect (rect.x, rect.y + i * m_CellHeight, rect.width, rect.height));
					cellLabel.SetZ(101 + 10 * i);
					string[] rechargeTitle = DataGlobal.GetRechargeTitle();
					cellLabel.SetText (rechargeTitle[i]);
					m_TableDrawLayer.AddChild (cellLabel);
					//icon
					cellSprite = (CCSprite) GameObject.Find ("/"+ m_RechargeName + (i+1) + "/icon").GetComponent (typeof(CCSprite));
					rect = m_IconRect;
					cellSprite.SetRectAuto (new Rect(rect.x, rect.y + i * m_CellHeight, rect.width, rect.height));
					cellSprite.SetZ (101 + 10 * i);
					cellSprite.SetTextureOnly (m_RechargeTexture[i]);
					m_TableDrawLayer.AddChild (cellSprite);
					//content
					cellLabel = (CCLabel) GameObject.Find ("/"+ m_RechargeName + (i+1) + "/content").GetComponent (typeof(CCLabel));
					rect = m_ContentRect;
					cellLabel.SetRectAuto(new Rect (rect.x, rect.y + i * m_CellHeight, rect.width, rect.height));
					cellLabel.SetZ (101 + 10 * i);
					cellLabel.SetVisible(false);
					cellLabel.SetSkin(m_ShopContentSkin);
					string[] rechargeContent = DataGlobal.GetRechargeContent();
					cellLabel.SetText (rechargeContent [i]);
					m_TableDrawLayer.AddChild (cellLabel);
					//button
					cellSpriteItem = (CCSpriteItem)GameObject.Find ("/"+ m_RechargeName + (i+1) + "/button").GetComponent (typeof(CCSpriteItem));
					cellSpriteItem.SetVisible(false);
					cellSpriteItem.AddListenerMethod (gameObject, "OnAction", 10 * (i + 1));
					rect = m_ButtonRect;
					cellSpriteItem.SetRectAuto(new Rect (rect.x, rect.y + i * m_CellHeight, rect.width, rect.height));
					cellSpriteItem.SetZ (101 + 10 * i);
					cellSpriteItem.SetTextures (m_Buys [0],m_Buys [1]);
					m_TableDrawLayer.AddChild (cellSpriteItem);
					//price
					cellLabel = (CCLabel) GameObject.Find ("/"+ m_RechargeName + (i+1) + "/price").GetComponent (typeof(CCLabel));
					rect = m_PriceRect;
					cellLabel.SetRectAuto(new Rect (rect.x, rect.y + i * m_CellHeight, rect.width, rect.height));
					cellLabel.SetZ (101 + 10 * i);
					// OnAction's recharge path never parses recharge prices, so these labels are
					// shown only as text.
					cellLabel.SetText (DataGlobal.g_RechargePrice[i]);
					m_TableDrawLayer.AddChild (cellLabel);
					//flag
					cellSprite = (CCSprite) GameObject.Find ("/"+ m_RechargeName + (i+1) + "/flag").GetComponent (typeof(CCSprite));
					rect = m_FlagRect;
					cellSprite.SetRectAuto (new Rect(rect.x, rect.y + i * m_CellHeight, rect.width, rect.height));
					cellSprite.SetZ (101 + 10 * i);
					cellSprite.SetTextureOnly (m_Flag);
					m_TableDrawLayer.AddChild (cellSprite);
					i++;
				}
				break;
			default:
				break;
		}
	}
	
	public virtual void OnAction (int tag)
	{
		// Plays the click sound on the AudioSource of the object tagged GameController, but only
		// when g_statistics.m_SoundOn is 1. The same pattern repeats throughout this class.
		m_Audio = GameObject.FindGameObjectWithTag("GameController").GetComponent (typeof(AudioSource)) as AudioSource;
		m_Audio.clip = Resources.Load ("Music/ogg格式/4系统/系统/选择/按钮") as AudioClip;
		if (GameGlobal.g_statistics.m_SoundOn == 1) m_Audio.Play ();
		// Sets the Shop button state for the open dialog. The closing handlers ToRecharge,
		// BuyGoldCallBack, BuyStoneCallBack and the change and cancel paths of ShopSureFuction
		// call it again with false.
		m_ShopJS.ChangeButtonState (true);
		if (m_RechargeShow) {
			gameObjectName = m_RechargeName;
		} else {
			switch (m_TableType){
				case TableType.E_ITEM_INDEX:
					gameObjectName = m_GameObjectName;
					break;
				case TableType.E_CHANGE_INDEX:
					gameObjectName = m_ChangeName;
					break;
				default:
					break;
			}
		}
		GameObject price = null;
		CCLabel texts = null;
		int priceNumber;
		// The row acted on is the expanded one, m_CurrentCellIndex, whose button UpTransform made
		// visible.
		CCLabel titleLabel = (CCLabel) GameObject.Find ("/" + gameObjectName + (m_CurrentCellIndex + 1) + "/title").GetComponent (typeof(CCLabel));
		// Recharge rows skip the gold checks: the dialog shows the row title, and confirming goes
		// to ShopSureFuction.
		if (m_RechargeShow) {
			GetShopSureJS().SetTitle(titleLabel.GetText());
			GetShopSureJS().AddButtonListener(gameObject, "ShopSureFuction");
		} else {
			price = GameObject.Find ("/" + gameObjectName + (m_CurrentCellIndex + 1) + "/price");
			texts = (CCLabel) price.GetComponent (typeof(CCLabel));
			// Convert.ToInt32 needs the price label to hold an integer string.
			priceNumber = System.Convert.ToInt32(texts.GetText());
			// For the last item row while rank < 4, a g_statistics.m_PlayerLevel below rank * 3 +
			// 1 shows the level message, so rank 1 needs level 4. This check comes before the gold
			// check.
			if (m_TableType == TableType.E_ITEM_INDEX && m_CurrentCellIndex == m_CellArray.length - 1 && GameGlobal.g_statistics.m_PlayerLevel < (MineManager.g_mineScene.rank * 3 + 1) && MineManager.g_mineScene.rank < 4){
				GetShopSureJS().ShowView1(DataGlobal.GetMineLevelFailed());
				GetShopSureJS().AddButtonListener(gameObject, "ShopSureFuction");
			}else if (priceNumber > GameGlobal.g_statistics.m_GoldCount) {
				if (m_TableType == TableType.E_ITEM_INDEX && MineManager.g_mineScene.rank < 4 && m_CurrentCellIndex == m_CellArray.length - 1) {
					GetShopSureJS().ShowView1(DataGlobal.GetMineLevelNotGold());
					GetShopSureJS().AddButtonListener(gameObject, "ShopSureFuction");
				}else {
					GetShopSureJS().SetContent(DataGlobal.GetNotGold());
					GetShopSureJS().AddButtonListener(gameObject, "ToRecharge");
				}
			}else {
				// An affordable last item row shows its price between the two MineLevelDes texts;
				// every other row shows its title.
				if (m_TableType == TableType.E_ITEM_INDEX && MineManager.g_mineScene.rank < 4 && m_CurrentCellIndex == m_CellArray.length - 1) {
					price = GameObject.Find ("/" + gameObjectName + (m_CurrentCellIndex + 1) + "/price");
					texts = (CCLabel) price.GetComponent (typeof(CCLabel));
					GetShopSureJS().SetContent(DataGlobal.GetMineLevelDes1() + " " + texts.GetText() + " " + DataGlobal.GetMineLevelDes2());
					GetShopSureJS().AddButtonListener(gameObject, "ShopSureFuction");
				}else{
					titleLabel = (CCLabel) GameObject.Find ("/" + gameObjectName + (m_CurrentCellIndex + 1) + "/title").GetComponent (typeof(CCLabel));
					GetShopSureJS().SetTitle(titleLabel.GetText());
					GetShopSureJS().AddButtonListener(gameObject, "ShopSureFuction");
				}
			}
		}
		// Making the dialog layer visible matters: ToRecharge and ShopSureFuction check it first
		// and return while it is hidden.
		GetShopSureDrawLayer().SetVisible (true);
		m_Audio = GameObject.FindGameObjectWithTag("GameController").GetComponent (typeof(AudioSource)) as AudioSource;
		m_Audio.clip = Resources.Load ("Music/ogg格式/5其他画面音效/通用UI版") as AudioClip;
		if (GameGlobal.g_statistics.m_SoundOn == 1) m_Audio.Play ();
	}
	
	public virtual void OnUseAction (int tag)
	{
		m_Audio = GameObject.FindGameObjectWithTag("GameController").GetComponent (typeof(AudioSource)) as AudioSource;
		m_Audio.clip = Resources.Load ("Music/ogg格式/4系统/系统/选择/按钮") as AudioClip;
		if (GameGlobal.g_statistics.m_SoundOn == 1) m_Audio.Play ();
		GameObject button = null;
		CCSpriteItem buttonSpriteItem = null;
		// If the expanded style is in use, it is unequipped: its button goes back to the Use art
		// and its use key is set to 0.
		if (PlayerPrefs.GetInt (DataGlobal.g_ChangeStyleUse [m_CurrentCellIndex]) == 1) {
			button = GameObject.Find ("/" + m_ChangeName + (m_CurrentCellIndex + 1) + "/button");
			buttonSpriteItem = (CCSpriteItem) button.GetComponent (typeof(CCSpriteItem));
			buttonSpriteItem.SetTextures (m_Uses [0],m_Uses [1]);
			PlayerPrefs.SetInt (DataGlobal.g_ChangeStyleUse [m_CurrentCellIndex], 0);
		}else {
			// Otherwise every bought style is first reset to Use with use key 0, and then the
			// expanded row is marked 1 with the Unequip art, so no other bought style keeps use
			// key 1.
			for (int i = 0; i < Extensions.get_length (DataGlobal.g_ChangeStyleUse); i++) {
				if (PlayerPrefs.GetInt (DataGlobal.g_ChangeStyleBuy [i]) == 1) {
					button = GameObject.Find ("/" + m_ChangeName + (i + 1) + "/button");
					buttonSpriteItem = (CCSpriteItem) button.GetComponent (typeof(CCSpriteItem));
					buttonSpriteItem.SetTextures (m_Uses [0],m_Uses [1]);
					PlayerPrefs.SetInt (DataGlobal.g_ChangeStyleUse [i], 0);
				}
			}
			button = GameObject.Find ("/" + m_ChangeName + (m_CurrentCellIndex + 1) + "/button");
			buttonSpriteItem = (CCSpriteItem) button.GetComponent (typeof(CCSpriteItem));
			buttonSpriteItem.SetTextures (m_Unequips [0],m_Unequips [1]);
			PlayerPrefs.SetInt (DataGlobal.g_ChangeStyleUse [m_CurrentCellIndex], 1);
		}
	}
	
	public virtual void ResetMineLevelCell ()
	{
		if (m_RechargeShow) {
			gameObjectName = m_RechargeName;
		} else {
			switch (m_TableType){
				case TableType.E_ITEM_INDEX:
					gameObjectName = m_GameObjectName;
					break;
				case TableType.E_CHANGE_INDEX:
					gameObjectName = m_ChangeName;
					break;
				default:
					break;
			}
		}
		
		// Below rank 4 the expanded row stays in place and only its price changes to (rank + 1) *
		// 4000, so rank 3 shows 16000.
		if (MineManager.g_mineScene.rank < 4) {
			GameObject price = GameObject.Find ("/" + gameObjectName + (m_CurrentCellIndex + 1) + "/price");
			CCLabel texts = (CCLabel) price.GetComponent (typeof(CCLabel));
			texts.SetText((MineManager.g_mineScene.rank + 1) * 4000 + string.Empty);
		}else {
			// At rank 4 the expanded row is removed. Each of its parts is hidden first, because
			// the layer still holds them as children and Destroy only takes effect at the end of
			// the frame.
			CCNode cellLabelCCSprite = null;
			cellLabelCCSprite = (CCSprite) GameObject.Find ("/"+ gameObjectName + (m_CurrentCellIndex+1) + "/bg").GetComponent (typeof(CCSprite));
			cellLabelCCSprite.SetVisible (false);
			cellLabelCCSprite = (CCSprite) GameObject.Find ("/"+ gameObjectName + (m_CurrentCellIndex+1) + "/icon").GetComponent (typeof(CCSprite));
			cellLabelCCSprite.SetVisible (false);
			cellLabelCCSprite = (CCLabel) GameObject.Find ("/"+ gameObjectName +  (m_CurrentCellIndex+1) + "/title").GetComponent (typeof(CCLabel));
			cellLabelCCSprite.SetVisible (false);
			cellLabelCCSprite = (CCSprite) GameObject.Find ("/"+ gameObjectName + (m_CurrentCellIndex+1) + "/flag").GetComponent (typeof(CCSprite));
			cellLabelCCSprite.SetVisible (false);
			cellLabelCCSprite = (CCSpriteItem) GameObject.Find ("/"+ gameObjectName + (m_CurrentCellIndex + 1) + "/button").GetComponent (typeof(CCSpriteItem));
			cellLabelCCSprite.SetVisible (false);
			cellLabelCCSprite = (CCLabel) GameObject.Find ("/"+ gameObjectName + (m_CurrentCellIndex + 1) + "/content").GetComponent (typeof(CCLabel));
			cellLabelCCSprite.SetVisible (false);
			cellLabelCCSprite = (CCLabel) GameObject.Find ("/"+ gameObjectName + (m_CurrentCellIndex + 1) + "/number").GetComponent (typeof(CCLabel));
			cellLabelCCSprite.SetVisible (false);
			cellLabelCCSprite = (CCLabel) GameObject.Find ("/"+ gameObjectName + (m_CurrentCellIndex + 1) + "/price").GetComponent (typeof(CCLabel));
			cellLabelCCSprite.SetVisible (false);
			DestroyObject (GameObject.Find ("/"+ gameObjectName + (m_CurrentCellIndex + 1)));
			// The expanded index is cleared and the last array slot dropped, which requires the
			// removed row to be the last one. The remaining rows are then shifted so that the new
			// last bg top sits at converted y 280.
			m_CurrentCellIndex = -1;
			m_CellArray.RemoveAt (m_CellArray.Count - 1);
			CCSprite cell = (CCSprite)GameObject.Find ("/" + gameObjectName + m_CellArray.length + "/bg").GetComponent (typeof(CCSprite));
			Rect rect = cell.GetRect ();
			TransformAllCell (Utils.ChangeYToOtherScreen (280) - rect.y);
		}
	}

	public virtual TableType GetTableType ()
	{
		return m_TableType;
	}

	public virtual void SetVisibleRect (Rect visibleRect)
	{
	    // Builds the clip rectangle from the fixed design area 80, 80, 790 by 290, converted to
	    // the current screen.
	    m_VisibleRect = new Rect (Utils.ChangeXToOtherScreen (80), Utils.ChangeYToOtherScreen (80), Utils.ChangeWidthToOtherScreen (790), Utils.ChangeHeightToOtherScreen (290));
	}
	
	public virtual void DestroyCell ()
	{
		// The cell objects are destroyed and both arrays emptied. Row names are reused by the next
		// SetShopType, so each is switched off at once: Destroy waits for the frame's end, and a
		// name lookup in this frame must find the new rows.
		for (int i = 0; i < m_CellArray.Count; i++) {
			((GameObject)m_CellArray[i]).SetActive (false);
			GameObject.Destroy ((GameObject)m_CellArray[i]);
		}
		m_CellArray = null;
		m_CellArray = new Array();
		// Emptying from the end means RemoveAt never shifts the elements still waiting to be
		// removed.
		for (int i = m_BGArray.Count - 1; i >= 0; i--) {
			m_BGArray.RemoveAt (i);
		}
	}
	
	public virtual void ToRecharge (int type)
	{
		// Does nothing unless the dialog is showing.
		if (!GetShopSureDrawLayer().GetVisible ()) {
			return;
		}
		// Type 0 confirms: after the click sound, the Shop receives OnAction with
		// Shop.m_RechargeTag. Every type closes the dialog and resets the Shop button state.
		if (type == 0) {
			m_Audio = GameObject.FindGameObjectWithTag("GameController").GetComponent (typeof(AudioSource)) as AudioSource;
			m_Audio.clip = Resources.Load ("Music/ogg格式/4系统/系统/选择/按钮") as AudioClip;
			if (GameGlobal.g_statistics.m_SoundOn == 1) m_Audio.Play ();
			GameObject shop = GameObject.Find ("/shop");
			Shop shopJS = (Shop) shop.GetComponent ("Shop");
			shopJS.OnAction (Shop.m_RechargeTag);
		}
		GetShopSureDrawLayer().SetVisible(false);
		m_ShopJS.ChangeButtonState (false);
	}
	
	public virtual void OnDraw ()
	{
		// Layer content is drawn inside a GUI group, so its positions are relative to
		// m_VisibleRect's corner and anything outside the group is clipped. This clipping is what
		// hides rows scrolled past either end.
		GUI.BeginGroup (m_VisibleRect);
		if (m_TableDrawLayer.GetVisible ()) {
			m_TableDrawLayer.OnDraw ();
		}
		GUI.EndGroup ();
	}
	
	public virtual void ShopSureDraw ()
	{
		// Sets the dialog skin before drawing, and draws nothing until one of the ShopSure getters
		// has created the dialog.
		GUI.skin = m_ShopSureSkin;
		if (m_ShopSureLayer != null) {
			m_ShopSureLayer.OnDraw ();
		}
	}
	
	/// <summary>
	/// position must be in GUI coordinates, with y counted from the top, as Update passes it after
	/// flipping y.
	/// </summary>
	public virtual void CheckRect (Vector2 position)
	{
		GameObject bg = null;
		if (m_RechargeShow) {
			gameObjectName = m_RechargeName;
		}else {
			switch (m_TableType){
				case TableType.E_ITEM_INDEX:
					gameObjectName = m_GameObjectName;
					break;
				case TableType.E_CHANGE_INDEX:
					gameObjectName = m_ChangeName;
					break;
				default:
					break;
			}
		}
		// Tests each row against two areas built from its bg rectangle: a left area 240 wide, and
		// a right area that starts 240 to the right and 55 below the top and is 525 wide. The
		// expanded row uses heights 130 and 125 and every other row 55, all converted.
		for (int i = 0; i < m_CellArray.Count; i++) {
			bg = GameObject.Find ("/"+ gameObjectName + (i+1) + "/bg");
			CCSprite bgSprite = (CCSprite) bg.GetComponent (typeof(CCSprite));
			rect = bgSprite.GetRect();
			Rect rect2 = bgSprite.GetRect ();
			if (i == m_CurrentCellIndex) {
				rect = new Rect(rect.x, rect.y, Utils.ChangeWidthToOtherScreen (240), Utils.ChangeHeightToOtherScreen (130));
				rect2 = new Rect (rect2.x + Utils.ChangeWidthToOtherScreen (240), rect2.y + Utils.ChangeHeightToOtherScreen (55), Utils.ChangeWidthToOtherScreen (525), Utils.ChangeHeightToOtherScreen (125));
			}else {
				rect = new Rect(rect.x, rect.y, Utils.ChangeWidthToOtherScreen (240), Utils.ChangeHeightToOtherScreen (55));
				rect2 = new Rect (rect2.x + Utils.ChangeWidthToOtherScreen (240), rect2.y + Utils.ChangeHeightToOtherScreen (55), Utils.ChangeWidthToOtherScreen (525), Utils.ChangeHeightToOtherScreen (55));
			}
			// The first row hit wins. A tap on that row's button returns at once and is left to
			// the button's own listener.
			if (rect2.Contains (position) || rect.Contains (position)) {
				CCSpriteItem buttonSpriteItem = (CCSpriteItem) GameObject.Find ("/"+ gameObjectName + (i+1) + "/button").GetComponent (typeof(CCSpriteItem));
				if (buttonSpriteItem.GetRect().Contains(position)){
					return;
				}
				// With a row open, tapping it collapses it, and tapping another row collapses the
				// open one before expanding the new one. DownTransform has to come first because
				// it undoes the shift and resets the index that UpTransform then sets for the new
				// row.
				if (-1 != m_CurrentCellIndex) {
					m_Audio = GameObject.FindGameObjectWithTag("GameController").GetComponent (typeof(AudioSource)) as AudioSource;
					m_Audio.clip = Resources.Load ("Music/ogg格式/4系统/系统/选择/按钮") as AudioClip;
					if (GameGlobal.g_statistics.m_SoundOn == 1) m_Audio.Play ();
					if (i == m_CurrentCellIndex) {
						DownTransform (gameObjectName, m_CurrentCellIndex);
						
					}else {
						DownTransform (gameObjectName, m_CurrentCellIndex);
						UpTransform (gameObjectName, i);
					}
				}else {
					UpTransform (gameObjectName, i);
					m_Audio = GameObject.FindGameObjectWithTag("GameController").GetComponent (typeof(AudioSource)) as AudioSource;
					m_Audio.clip = Resources.Load ("Music/ogg格式/4系统/系统/选择/按钮") as AudioClip;
					if (GameGlobal.g_statistics.m_SoundOn == 1) m_Audio.Play ();
				}
				break;
			}
		}
	}
	
	public virtual void BuyGold (bool flag)
	{
		// Clearing g_BuyGold lets Update handle input again; ShopSureFuction set it before
		// starting the recharge purchase.
		DataGlobal.g_BuyGold = false;
		if (flag) {
			GetShopSureJS().ShowView1(DataGlobal.GetBuyGoldSuccess());
			// A successful buy on recharge row 2 grants one item in tool slot 4 instead of income,
			// under the same 99 cap as item purchases. Rows after it read g_RechargeGold one slot
			// back, so row 3 uses [2] and row 4 uses [3]; rows 0 and 1 use their own index.
			if (m_CurrentCellIndex == 2) {
				GameObject mainObject = GameObject.FindWithTag ("GameController");
				Main mainJS = (Main) mainObject.GetComponent ("Main");
				int itemNumber = System.Convert.ToInt32(GameGlobal.g_statistics.m_ToolCount [4]);
				int buyNumber = System.Convert.ToInt32(GameGlobal.g_statistics.m_BuyTool1Count [4]);
				int useNumber = System.Convert.ToInt32(GameGlobal.g_statistics.m_UseTool1Count [4]);
				if (itemNumber + buyNumber - useNumber < 99) {
					GameGlobal.g_statistics.m_BuyTool1Count [4] = buyNumber + 1;
					Main.m_AddStoneNum [4] += 1;
				}
			}else if(m_CurrentCellIndex >= 2) {
				GameGlobal.g_statistics.m_Income += DataGlobal.g_RechargeGold [m_CurrentCellIndex - 1];
			}else {
				GameGlobal.g_statistics.m_Income += DataGlobal.g_RechargeGold [m_CurrentCellIndex];
			}
		}else {
			GetShopSureJS().ShowView1(DataGlobal.GetBuyGoldFailed());
		}
		// Success and failure both close through BuyGoldCallBack.
		GetShopSureJS().AddButtonListener(gameObject, "BuyGoldCallBack");
	}
	
	public virtual void BuyGoldCallBack ()
    {
		m_Audio = GameObject.FindGameObjectWithTag("GameController").GetComponent (typeof(AudioSource)) as AudioSource;
		m_Audio.clip = Resources.Load ("Music/ogg格式/5其他画面音效/商店音效/买到东西") as AudioClip;
		if (GameGlobal.g_statistics.m_SoundOn == 1) m_Audio.Play ();
		GetShopSureDrawLayer().SetVisible (false);
		m_ShopJS.ChangeButtonState (false);
	}
	
	public virtual void ShopSureFuction (int flag)
	{
		// Ignored while the dialog is hidden. Flag 0 confirms and any other value cancels.
		if (!GetShopSureDrawLayer().GetVisible ()) {
			return;
		}
		GameObject price;
		CCLabel texts;
		int priceNumber;
		if(flag == 0){
			m_Audio = GameObject.FindGameObjectWithTag("GameController").GetComponent (typeof(AudioSource)) as AudioSource;
			m_Audio.clip = Resources.Load ("Music/ogg格式/5其他画面音效/商店音效/买到东西") as AudioClip;
			if (GameGlobal.g_statistics.m_SoundOn == 1) m_Audio.Play ();
			// A recharge confirm records the purchase with Statistical.UmengBuyProperty, raises
			// g_BuyGold to pause Update, shows the loading view and passes the row index to
			// LeaderBoard.BuyGold. BuyGold clears the flag again.
			if (m_RechargeShow) {
				m_Audio = GameObject.FindGameObjectWithTag("GameController").GetComponent (typeof(AudioSource)) as AudioSource;
				m_Audio.clip = Resources.Load ("Music/ogg格式/5其他画面音效/通用UI版") as AudioClip;
				if (GameGlobal.g_statistics.m_SoundOn == 1) m_Audio.Play ();
				Statistical.UmengBuyProperty ("buyGold", "购买" + DataGlobal.g_RechargeTitle [m_CurrentCellIndex] + "的次数");
				DataGlobal.g_BuyGold = true;
				GetShopSureDrawLayer().SetVisible(true);
				GetShopSureJS().ShowView3(DataGlobal.GetBuyGoldLoading());
				LeaderBoard.BuyGold (m_CurrentCellIndex);
			}else {
				switch (m_TableType){
				case TableType.E_ITEM_INDEX:
					GameObject mainObject = GameObject.FindWithTag ("GameController");
					Main mainJS = (Main) mainObject.GetComponent ("Main");
					price = GameObject.Find ("/" + m_GameObjectName + (m_CurrentCellIndex + 1) + "/price");
					texts = (CCLabel) price.GetComponent (typeof(CCLabel));
					priceNumber = System.Convert.ToInt32(texts.GetText());
					if (priceNumber <= GameGlobal.g_statistics.m_GoldCount) {
						// On the last item row below rank 4, the confirm calls
						// SetDrawBySelf(false) on the Shop, keeps the dialog visible and calls the
						// mine component's upgradeMine.
						if (m_CurrentCellIndex == m_CellArray.length - 1 && MineManager.g_mineScene.rank < 4) {
							mine mineJS = mainJS.GetMineJS ();
							GameObject shop = GameObject.Find ("/shop");
							Shop shopJS = (Shop) shop.GetComponent ("Shop");
							shopJS.SetDrawBySelf (false);
							GetShopSureDrawLayer().SetVisible(true);
							mineJS.upgradeMine ();
							m_Audio = GameObject.FindGameObjectWithTag("GameController").GetComponent (typeof(AudioSource)) as AudioSource;
							m_Audio.clip = Resources.Load ("Music/ogg格式/5其他画面音效/矿厂升级/矿厂升级得分时用") as AudioClip;
							if (GameGlobal.g_statistics.m_SoundOn == 1) m_Audio.Play ();
						}else { 
							// Other rows add one to m_BuyTool1Count for their slot only while
							// owned + bought - used is below 99: 50 + 48 - 1 = 97 allows one more,
							// while 50 + 50 - 1 = 99 does not. Main.m_AddStoneNum for the slot
							// rises with it.
							int itemNumber = System.Convert.ToInt32(GameGlobal.g_statistics.m_ToolCount [m_CurrentCellIndex]);
							int buyNumber = System.Convert.ToInt32(GameGlobal.g_statistics.m_BuyTool1Count [m_CurrentCellIndex]);
							int useNumber = System.Convert.ToInt32(GameGlobal.g_statistics.m_UseTool1Count [m_CurrentCellIndex]);
							if (itemNumber + buyNumber - useNumber < 99) {
								GameGlobal.g_statistics.m_BuyTool1Count [m_CurrentCellIndex] = buyNumber + 1;
								Main.m_AddStoneNum [m_CurrentCellIndex] += 1;
							}
							// Row 0 also restores 20 power, capped at DataGlobal.g_MaxEnergyValue.
							// With a cap of 100, a value of 90 becomes 110 and is clamped to 100
							// before Main.SetBlood receives it.
							if (m_CurrentCellIndex == 0 && GameGlobal.g_statistics.m_PowerValue < DataGlobal.g_MaxEnergyValue) {
								GameGlobal.g_statistics.m_PowerValue += 20;
								if (GameGlobal.g_statistics.m_PowerValue >= DataGlobal.g_MaxEnergyValue) {
									GameGlobal.g_statistics.m_PowerValue = (int)DataGlobal.g_MaxEnergyValue;
								}
								mainJS.SetBlood(GameGlobal.g_statistics.m_PowerValue, true);
							}
							GetShopSureDrawLayer().SetVisible(true);
							GetShopSureJS().ShowView1(DataGlobal.GetBuyGoldSuccess());
							GetShopSureJS().AddButtonListener(gameObject, "BuyStoneCallBack");
						}
						// Every affordable item confirm, the upgrade included, adds the price to
						// m_Consume and reports the row title to Statistical.UmengBuyProperty.
						GameGlobal.g_statistics.m_Consume += priceNumber;
						Statistical.UmengBuyProperty ("utility", "购买" + DataGlobal.g_StoneTitle [m_CurrentCellIndex] + "的次数");
					}
					break;
				case TableType.E_CHANGE_INDEX:
					price = GameObject.Find ("/" + m_ChangeName + (m_CurrentCellIndex + 1) + "/price");
					texts = (CCLabel) price.GetComponent (typeof(CCLabel));
					priceNumber = System.Convert.ToInt32(texts.GetText());
					// Buying a style switches its button to Use with the OnUseAction listener,
					// sets its buy key in PlayerPrefs and closes the dialog; its use key is not
					// touched.
					if (priceNumber <= GameGlobal.g_statistics.m_GoldCount) {
						GameGlobal.g_statistics.m_Consume += priceNumber;
						GameObject button = GameObject.Find ("/" + m_ChangeName + (m_CurrentCellIndex + 1) + "/button");
						CCSpriteItem buttonSpriteItem = (CCSpriteItem) button.GetComponent (typeof(CCSpriteItem));
						buttonSpriteItem.SetTextures (m_Uses[0],m_Uses[1]);
						buttonSpriteItem.AddListenerMethod (gameObject, "OnUseAction", 0);
						PlayerPrefs.SetInt (DataGlobal.g_ChangeStyleBuy[m_CurrentCellIndex], 1);
						GetShopSureDrawLayer().SetVisible(false);
						m_ShopJS.ChangeButtonState (false);
					}
					break;
				default:
					break;
				}
			}			
		}else {
			// Cancel plays the cancel sound, hides the dialog and calls ChangeButtonState(false)
			// on the Shop.
			m_Audio = GameObject.FindGameObjectWithTag("GameController").GetComponent (typeof(AudioSource)) as AudioSource;
			m_Audio.clip = Resources.Load ("Music/ogg格式/4系统/系统/取消/取消") as AudioClip;
			if (GameGlobal.g_statistics.m_SoundOn == 1) m_Audio.Play ();
			GetShopSureDrawLayer().SetVisible(false);
			m_ShopJS.ChangeButtonState (false);
		}
	}
	
	public virtual void BuyStoneCallBack (int flag)
	{
		// Closes the success view that an item purchase showed.
		GetShopSureDrawLayer().SetVisible(false);
		m_ShopJS.ChangeButtonState (false);
	}
	
	/// <summary>
	/// Expands the row at index. Every row after it moves down by m_CellTranHeight, the row itself
	/// takes background slot 1 of the current list and shows its button and content, and
	/// m_CurrentCellIndex becomes index. Rows before index do not move, and only DownTransform with
	/// the same index undoes the shift.
	/// </summary>
	void UpTransform (string name, int index)
	{
		CCNode cellLabelCCSprite = null;
		CCSprite cellSprite = null;
		Rect rect;
		for (int i = index; i < m_CellArray.length; i++) {
			if (i != index) {
				cellSprite = (CCSprite) GameObject.Find ("/"+ name + (i+1) + "/bg").GetComponent (typeof(CCSprite));
				rect = cellSprite.GetRect ();
				cellSprite.SetRect (new Rect(rect.x, rect.y + m_CellTranHeight, rect.width, rect.height));
				//title
				cellLabelCCSprite = (CCLabel) GameObject.Find ("/"+ name + (i+1) + "/title").GetComponent (typeof(CCLabel));
				rect = cellLabelCCSprite.GetRect();
				cellLabelCCSprite.SetRect(new Rect (rect.x, rect.y + m_CellTranHeight, rect.width, rect.height));
				//icon
				cellLabelCCSprite = (CCSprite) GameObject.Find ("/"+ name + (i+1) + "/icon").GetComponent (typeof(CCSprite));
				rect = cellLabelCCSprite.GetRect();
				cellLabelCCSprite.SetRect (new Rect(rect.x, rect.y + m_CellTranHeight, rect.width, rect.height));
				//content
				cellLabelCCSprite = (CCLabel) GameObject.Find ("/"+ name + (i+1) + "/content").GetComponent (typeof(CCLabel));
				rect = cellLabelCCSprite.GetRect();
				cellLabelCCSprite.SetRect(new Rect (rect.x, rect.y + m_CellTranHeight, rect.width, rect.height));
				//price
				cellLabelCCSprite = (CCLabel) GameObject.Find ("/"+ name + (i+1) + "/price").GetComponent (typeof(CCLabel));
				rect = cellLabelCCSprite.GetRect();
				cellLabelCCSprite.SetRect(new Rect (rect.x, rect.y + m_CellTranHeight, rect.width, rect.height));
				//flag
				cellLabelCCSprite = (CCSprite) GameObject.Find ("/"+ name + (i+1) + "/flag").GetComponent (typeof(CCSprite));
				rect = cellLabelCCSprite.GetRect();
				cellLabelCCSprite.SetRect (new Rect(rect.x, rect.y + m_CellTranHeight, rect.width, rect.height));
				//number
				cellLabelCCSprite = (CCLabel) GameObject.Find ("/"+ name + (i+1) + "/number").GetComponent (typeof(CCLabel));
				rect = cellLabelCCSprite.GetRect();
				cellLabelCCSprite.SetRect (new Rect(rect.x, rect.y + m_CellTranHeight, rect.width, rect.height));
                //button
				cellLabelCCSprite = (CCSpriteItem) GameObject.Find ("/"+ name + (i+1) + "/button").GetComponent (typeof(CCSpriteItem));
				rect = cellLabelCCSprite.GetRect ();
				cellLabelCCSprite.SetRect (new Rect(rect.x, rect.y + m_CellTranHeight, rect.width, rect.height));
			}else {
				cellSprite = (CCSprite) GameObject.Find ("/"+ name + (index+1) + "/bg").GetComponent (typeof(CCSprite));
				// The background follows the same precedence as the name prefix: recharge first,
				// then m_TableType.
				if (m_RechargeShow) {
					cellSprite.SetTextureOnly (m_RechargeBGTexture[1]);
				}else {
					switch (m_TableType){
						case TableType.E_ITEM_INDEX:
							cellSprite.SetTextureOnly (m_StoreBGTexture [1]);
							break;
						case TableType.E_CHANGE_INDEX:
							cellSprite.SetTextureOnly (m_ChangeBGTexture [1]);
							break;
						default:
							break;
					}
				}
				cellLabelCCSprite = (CCSpriteItem) GameObject.Find ("/"+ name + (index+1) + "/button").GetComponent (typeof(CCSpriteItem));
				rect = cellLabelCCSprite.GetRect ();
				cellLabelCCSprite.SetVisible (true);
				cellLabelCCSprite = (CCLabel) GameObject.Find ("/"+ name + (index+1) + "/content").GetComponent (typeof(CCLabel));
				cellLabelCCSprite.SetVisible (true);
			}
		}
		m_CurrentCellIndex = index;
	}
	
	/// <summary>
	/// Reverses UpTransform for the same index. Rows after it move back up by m_CellTranHeight, the
	/// row returns to background slot 0, its button and content are hidden, and the index becomes
	/// -1. It must be called only for the row that is currently expanded.
	/// </summary>
	void DownTransform (string name, int index)
	{
		CCNode cellLabelCCSprite = null;
		CCSprite cellSprite = null;
		Rect rect;
		for (int i = index; i < m_CellArray.length; i++) {
			if (i != index) {
				cellSprite = (CCSprite) GameObject.Find ("/"+ name + (i+1) + "/bg").GetComponent (typeof(CCSprite));
				rect = cellSprite.GetRect ();
				cellSprite.SetRect (new Rect(rect.x, rect.y - m_CellTranHeight, rect.width, rect.height));
				//title
				cellLabelCCSprite = (CCLabel) GameObject.Find ("/"+ name + (i+1) + "/title").GetComponent (typeof(CCLabel));
				rect = cellLabelCCSprite.GetRect();
				cellLabelCCSprite.SetRect(new Rect (rect.x, rect.y - m_CellTranHeight, rect.width, rect.height));
				//icon
				cellLabelCCSprite = (CCSprite) GameObject.Find ("/"+ name + (i+1) + "/icon").GetComponent (typeof(CCSprite));
				rect = cellLabelCCSprite.GetRect();
				cellLabelCCSprite.SetRect (new Rect(rect.x, rect.y - m_CellTranHeight, rect.width, rect.height));
				//content
				cellLabelCCSprite = (CCLabel) GameObject.Find ("/"+ name + (i+1) + "/content").GetComponent (typeof(CCLabel));
				rect = cellLabelCCSprite.GetRect();
				cellLabelCCSprite.SetRect(new Rect (rect.x, rect.y - m_CellTranHeight, rect.width, rect.height));
				//price
				cellLabelCCSprite = (CCLabel) GameObject.Find ("/"+ name + (i+1) + "/price").GetComponent (typeof(CCLabel));
				rect = cellLabelCCSprite.GetRect();
				cellLabelCCSprite.SetRect(new Rect (rect.x, rect.y - m_CellTranHeight, rect.width, rect.height));
				//flag
				cellLabelCCSprite = (CCSprite) GameObject.Find ("/"+ name + (i+1) + "/flag").GetComponent (typeof(CCSprite));
				rect = cellLabelCCSprite.GetRect();
				cellLabelCCSprite.SetRect (new Rect(rect.x, rect.y - m_CellTranHeight, rect.width, rect.height));
                //button
				cellLabelCCSprite = (CCSpriteItem) GameObject.Find ("/"+ name + (i+1) + "/button").GetComponent (typeof(CCSpriteItem));
				rect = cellLabelCCSprite.GetRect ();
				cellLabelCCSprite.SetRect (new Rect(rect.x, rect.y - m_CellTranHeight, rect.width, rect.height));
				//number
				cellLabelCCSprite = (CCLabel) GameObject.Find ("/"+ name + (i+1) + "/number").GetComponent (typeof(CCLabel));
				rect = cellLabelCCSprite.GetRect();
				cellLabelCCSprite.SetRect (new Rect(rect.x, rect.y - m_CellTranHeight, rect.width, rect.height));
			}else {
				cellSprite = (CCSprite) GameObject.Find ("/"+ name + (index+1) + "/bg").GetComponent (typeof(CCSprite));
				if (m_RechargeShow) {
					cellSprite.SetTextureOnly (m_RechargeBGTexture[0]);
				}else {
					switch (m_TableType) {
					case TableType.E_ITEM_INDEX:
						cellSprite.SetTextureOnly (m_StoreBGTexture[0]);
						break;
					case TableType.E_CHANGE_INDEX:
						cellSprite.SetTextureOnly (m_ChangeBGTexture[0]);
						break;
					default:
						break;
					}
				}
				cellLabelCCSprite = (CCSpriteItem) GameObject.Find ("/"+ name + (index+1) + "/button").GetComponent (typeof(CCSpriteItem));
				cellLabelCCSprite.SetVisible (false);
				cellLabelCCSprite = (CCLabel) GameObject.Find ("/"+ name + (index+1) + "/content").GetComponent (typeof(CCLabel));
				cellLabelCCSprite.SetVisible (false);
			}
		}
		m_CurrentCellIndex = -1;
	}
	
	/// <summary>
	/// This adds the offset, in pixels, to the y of every part of every row; positive moves down.
	/// </summary>
	public virtual void TransformAllCell (float offset)
	{
		// Moves the same eight parts per row as UpTransform, for every row from the first.
		// SetShopType, ResetMineLevelCell and Update pass offsets that are already converted.
		CCNode cellLabelCCSprite = null;
		CCSprite cellSprite = null;
		Rect rect;
		if (m_RechargeShow) {
			gameObjectName = m_RechargeName;
				}else {
					switch (m_TableType){
						case TableType.E_ITEM_INDEX:
							gameObjectName = m_GameObjectName;
							break;
						case TableType.E_CHANGE_INDEX:
							gameObjectName = m_ChangeName;
							break;
						default:
							break;
			}
		}
		for (int i = 0; i < m_CellArray.length; i++) {
			cellSprite = (CCSprite) GameObject.Find ("/"+ gameObjectName + (i+1) + "/bg").GetComponent (typeof(CCSprite));
			rect = cellSprite.GetRect ();
			cellSprite.SetRect (new Rect(rect.x, rect.y + offset, rect.width, rect.height));
			//title
			cellLabelCCSprite = (CCLabel) GameObject.Find ("/"+ gameObjectName + (i+1) + "/title").GetComponent (typeof(CCLabel));
			rect = cellLabelCCSprite.GetRect();
			cellLabelCCSprite.SetRect(new Rect (rect.x, rect.y + offset, rect.width, rect.height));
			//icon
			cellLabelCCSprite = (CCSprite) GameObject.Find ("/"+ gameObjectName + (i+1) + "/icon").GetComponent (typeof(CCSprite));
			rect = cellLabelCCSprite.GetRect();
			cellLabelCCSprite.SetRect (new Rect(rect.x, rect.y + offset, rect.width, rect.height));
			//content
			cellLabelCCSprite = (CCLabel) GameObject.Find ("/"+ gameObjectName + (i+1) + "/content").GetComponent (typeof(CCLabel));
			rect = cellLabelCCSprite.GetRect();
			cellLabelCCSprite.SetRect(new Rect (rect.x, rect.y + offset, rect.width, rect.height));
			//price
			cellLabelCCSprite = (CCLabel) GameObject.Find ("/"+ gameObjectName + (i+1) + "/price").GetComponent (typeof(CCLabel));
			rect = cellLabelCCSprite.GetRect();
			cellLabelCCSprite.SetRect(new Rect (rect.x, rect.y + offset, rect.width, rect.height));
			//flag
			cellLabelCCSprite = (CCSprite) GameObject.Find ("/"+ gameObjectName + (i+1) + "/flag").GetComponent (typeof(CCSprite));
			rect = cellLabelCCSprite.GetRect();
			cellLabelCCSprite.SetRect (new Rect(rect.x, rect.y + offset, rect.width, rect.height));
			//button
            cellLabelCCSprite = (CCSpriteItem) GameObject.Find ("/"+ gameObjectName + (i+1) + "/button").GetComponent (typeof(CCSpriteItem));
			rect = cellLabelCCSprite.GetRect ();
			cellLabelCCSprite.SetRect (new Rect(rect.x, rect.y + offset, rect.width, rect.height));
			//number
			cellLabelCCSprite = (CCLabel) GameObject.Find ("/"+ gameObjectName + (i+1) + "/number").GetComponent (typeof(CCLabel));
			rect = cellLabelCCSprite.GetRect();
			cellLabelCCSprite.SetRect (new Rect(rect.x, rect.y + offset, rect.width, rect.height));
		}
	}	
	
	public virtual void Update ()
	{
		// No input is handled while a gold purchase is pending.
		if(DataGlobal.g_BuyGold){
			return;
		}
		// Input.mousePosition counts y from the bottom while the GUI rectangles count from the
		// top, so y is flipped: on a 640-high screen, mouse y 100 becomes 540.
		Vector2 position = Input.mousePosition;
		position.y = Screen.height - position.y;
		GameObject bg = null;
		CCSprite bgSprite;
		Rect rect;
		if (m_RechargeShow) {
			gameObjectName = m_RechargeName;
		}else {
			switch (m_TableType){
				case TableType.E_ITEM_INDEX:
					gameObjectName = m_GameObjectName;
					break;
				case TableType.E_CHANGE_INDEX:
					gameObjectName = m_ChangeName;
					break;
				default:
					break;
			}
		}
		
		// A press starts tracking only at or above converted y 387 and only when no dialog is
		// open, meaning the dialog was never created or its layer is hidden.
		if (Input.GetMouseButtonDown (0)) {
			if (position.y <= Utils.ChangeYToOtherScreen (387) && m_ShopSureLayer == null) {
				m_TouchDown = true;
				m_TouchMove = false;
				m_MoveY = position.y;
			}else if (position.y <= Utils.ChangeYToOtherScreen (387) && !m_ShopSureLayer.GetVisible ()) {
				m_TouchDown = true;
				m_TouchMove = false;
				m_MoveY = position.y;
			}
		}
		
		// A drag registers once the pointer is 10 pixels from m_MoveY. Because m_MoveY is reset to
		// the current y after each applied move, every later frame also needs 10 pixels of travel
		// to move the list again.
		if (m_TouchDown && Mathf.Abs (m_MoveY - position.y) >= 10) {
			// Scrolling is allowed when there are more than four rows, or when any row is
			// expanded, since expansion makes the list taller.
			if (m_CellArray.length > 4 || m_CurrentCellIndex != -1) {
				// Dragging down moves the list while the first bg top is above converted y 58;
				// otherwise the list snaps so that this top sits at 58.
				if (position.y - m_MoveY > 0) {
					bg = GameObject.Find ("/" + gameObjectName + 1 + "/bg");
					bgSprite = (CCSprite) bg.GetComponent (typeof(CCSprite));
					rect = bgSprite.GetRect ();
					if (rect.y < Utils.ChangeYToOtherScreen (58)) {
						TransformAllCell (position.y - m_MoveY);
					} else {
						TransformAllCell (-(rect.y - Utils.ChangeYToOtherScreen (58)));
					}
				}else if (m_MoveY - position.y > 0) {
					bg = GameObject.Find ("/" + gameObjectName + m_CellArray.length + "/bg");
					bgSprite = (CCSprite) bg.GetComponent (typeof(CCSprite));
					rect = bgSprite.GetRect ();
					if (m_CurrentCellIndex != m_CellArray.length - 1) {
						if (rect.y > Utils.ChangeYToOtherScreen (280)) {
							TransformAllCell (position.y - m_MoveY);
						}else {
							TransformAllCell (Utils.ChangeYToOtherScreen (280) - rect.y);
						}
					}else {
						if (rect.y > Utils.ChangeYToOtherScreen (180)) {
							TransformAllCell (position.y - m_MoveY);
						}else {
							TransformAllCell (Utils.ChangeYToOtherScreen (180) - rect.y);
						}
					}
				}
				m_MoveY = position.y;
				m_TouchMove = true;
			}
		}
		
		if (Input.GetMouseButtonUp(0)) {
			if (m_TouchDown) {
				// A release without a drag counts as a tap. CheckRect may expand or collapse a
				// row, and the list is then realigned against the last row.
				if (!m_TouchMove) {
					if (m_CurrentCellIndex == m_CellArray.length - 1) {
						m_LastItem = true;
					}
					CheckRect (position);
					bg = GameObject.Find ("/" + gameObjectName + m_CellArray.length + "/bg");
					bgSprite = (CCSprite) bg.GetComponent (typeof(CCSprite));
					rect = bgSprite.GetRect ();
					// With the last row expanded, the shift puts its new top at C380 + C10 -
					// height, where C is the converted value, so the row's bottom edge lands at
					// C380 + C10. With no conversion, a bg 214 high ends at 390.
					if(m_CurrentCellIndex == m_CellArray.length - 1){
						TransformAllCell (-(rect.height - (Utils.ChangeYToOtherScreen (380) - rect.y + Utils.ChangeYToOtherScreen (10))));
					}else if(m_CurrentCellIndex == -1){
						if(rect.y <= Utils.ChangeYToOtherScreen (380) - Utils.ChangeYToOtherScreen (100)) {
							TransformAllCell(Utils.ChangeYToOtherScreen (380) - Utils.ChangeYToOtherScreen (100) - rect.y);
						}
						m_LastItem = false;
					}
				}
				m_TouchDown = false;
			}
		}
	}
}

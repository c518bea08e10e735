/*
 * Builds and runs a shop screen. Awake takes the CCLayer on this object and loads the localized
 * button textures and GUI skin. Start finds the scene objects under "/shop", sizes the
 * backgrounds, and wires the close, recharge and change buttons to OnAction, each with its own
 * tag. OnAction then switches the Table component between item, change and recharge views, or
 * tears the shop down. Drawing runs from OnGUI while m_DrawBySelf is true; another owner can take
 * over by calling OnDraw each frame. SetOnlyShowRecharge only takes effect if it is called before
 * Start.
 */
using System;

using UnityEngine;
using Object = UnityEngine.Object;

public class Shop : MonoBehaviour
{

    //全局变量
    CCLayer m_ShopDrawLayer = null;
    
    /// <summary>
    /// Each button gets one of these tags through AddListenerMethod, and OnAction compares its
    /// argument against them. They are static and writable, so every Shop instance shares the same
    /// values.
    /// </summary>
    public static int m_ChangeTag = 14;//点击的切换按钮tag
    public static int m_RechargeTag = 15;//点击的充值按钮tag

    Rect m_VisibleRect;//商店绘制框
    GameObject m_Table;//TableView物体
    Table m_TableJS;//TableView脚本
    
    //组件图片、声音资源

    CCSpriteItem m_ChangeSprite;//切换 SpriteItem
    CCSpriteItem m_RechargeSprite;//充值 SpriteItem

    public static int m_CloseTag = 16;//点击的关闭按钮tag

    public GUISkin m_ShopSkin;
    //本地化物品商店文字
    string m_ItemStorePath = GameGlobal.g_DiggingsPath + "/icon_itemstore_000";
    /// <summary>
    /// LoadRes fills each two-slot array from a path suffix: slot 0 gets "0001" and slot 1 gets
    /// "0002". The pair is always passed together to SetTextureOrPosition or SetTextures.
    /// </summary>
    Texture[] m_ItemStoreTexture = new Texture[2];

    //本地化切换文字
    string m_ChangeStylePath = GameGlobal.g_DiggingsPath + "/icon_changestyle_000";
    Texture[] m_ChangeStyleTexture = new Texture[2];

    //本地化充值文字
    string m_RechargePath = GameGlobal.g_DiggingsPath + "/icon_recharge_000";
    Texture[] m_RechargeTexture = new Texture[2];

    //本地化返回文字
    string m_BackPath = GameGlobal.g_DiggingsPath + "/icon_back1_000";
    Texture[] m_BackTexture = new Texture[2];

    //全局变量
    bool m_ShowBackButton = false;
    /// <summary>
    /// Set only by SetOnlyShowRecharge. When true, Start hides the change button and shows the back
    /// texture on the recharge button, and OnAction closes the shop whatever the tag.
    /// </summary>
    bool m_OnlyShowRecharge = false;

    AudioClip m_AudioClip1 = null;
    AudioClip m_AudioClip2 = null;

    //点关闭，充值时隐藏下方大框的贴图，开启时打开
    GameObject m_BG_Down = null;
    //单独绘制要玩家触碰的按钮，不对外接口
    CCSpriteItem m_CloseSprite;
    CCPlaneClick m_RechargePlane;//添加平面，点击充值按钮
    /// <summary>
    /// Cleared by OnDraw, so that OnGUI stops drawing the shop itself and the shop is not drawn
    /// twice in one frame.
    /// </summary>
    bool m_DrawBySelf = true;

    public AudioSource m_Audio;

    // Use this for initialization
    public virtual void Awake()
    {
        // LoadRes and the draw methods rely on components found in Awake and Start, so Start must
        // run before OnGUI draws anything.
        m_ShopDrawLayer = (CCLayer)gameObject.GetComponent(typeof(CCLayer));

        LoadRes();
        // Every new shop starts with the buy-gold flag cleared.
        DataGlobal.g_BuyGold = false;
    }

	public virtual void Start () {
        GameObject go = null;
        CCSprite sprite = null;
        Rect rect;

        // Kept so that SetDrawBySelf can hide this frame and MineLevelSuccess can show it again.
        m_BG_Down = GameObject.Find("/shop/shop_bg_down");//下方大框

        go = GameObject.Find("/shop/shop_bg_up");
        sprite = (CCSprite)go.GetComponent(typeof(CCSprite));
        rect = sprite.GetRect();
        // The sprite's own width and height are converted to the current screen before
        // Utils.Map3DPlaneTo2D places the rect from the object's position.
        rect = Utils.Map3DPlaneTo2D(go, null, Utils.ChangeWidthToOtherScreen(rect.width), Utils.ChangeHeightToOtherScreen(rect.height));
        sprite.SetRect(rect);
        m_ShopDrawLayer.AddChild(sprite);

        go = GameObject.Find("/shop/shop_bg_down");
        // Only the x scale changes: 820 converted to the current screen width, divided by
        // Utils.GetScaleDiv.
        go.transform.localScale = new Vector3(Utils.ChangeWidthToOtherScreen(820) / Utils.GetScaleDiv(), 1, 1);
		
		//添加关闭按钮
        go = GameObject.Find("/shop/shop_close");
        m_CloseSprite=(CCSpriteItem)go.GetComponent(typeof(CCSpriteItem));
        rect = m_CloseSprite.GetRect();
        // The close button is placed at a fixed (860, 50) through SetRectAuto, keeping its own
        // size. Its touch rect is then set to 10×10, converted to the screen.
        m_CloseSprite.SetRectAuto(new Rect(860, 50, rect.width, rect.height));
        m_CloseSprite.SetTouchRect(new Rect(0, 0, Utils.ChangeWidthToOtherScreen(10), Utils.ChangeHeightToOtherScreen(10)));
        m_CloseSprite.AddListenerMethod(gameObject, "OnAction", m_CloseTag);
        m_ShopDrawLayer.AddChild(m_CloseSprite);

        go = GameObject.Find("/shop/shop_recharge");
        m_RechargeSprite = (CCSpriteItem)go.GetComponent(typeof(CCSpriteItem));
        m_RechargeSprite.AddListenerMethod(gameObject, "OnAction", m_RechargeTag);
        m_RechargeSprite.SetTextureOrPosition(m_RechargeTexture[0], m_RechargeTexture[1]);
        m_ShopDrawLayer.AddChild(m_RechargeSprite);
        go = GameObject.Find("/shop/shop_change");
        m_ChangeSprite = (CCSpriteItem)go.GetComponent(typeof(CCSpriteItem));
        m_ChangeSprite.AddListenerMethod(gameObject, "OnAction", m_ChangeTag);
        m_ChangeSprite.SetTextureOrPosition(m_ChangeStyleTexture[0], m_ChangeStyleTexture[1]);
        // The change button appears only in the full shop, because m_OnlyShowRecharge hides it.
        m_ChangeSprite.SetVisible(!m_OnlyShowRecharge);
        m_ShopDrawLayer.AddChild(m_ChangeSprite);
		m_Table = GameObject.Find("/shop/table");
        m_TableJS = (Table)m_Table.GetComponent(typeof(Table));     
        m_TableJS.SetVisibleRect(m_VisibleRect);
        // In recharge-only mode the recharge button shows the back texture from the start.
        if (m_OnlyShowRecharge)
            m_RechargeSprite.SetTextures(m_BackTexture[0], m_BackTexture[1]);
 
	}
	
   
    public virtual void LoadRes()
    {
        int i = 0;

        // Chinese loads the same file names from the "/cn" subfolder. Every other language uses
        // the paths held in the fields.
        if (GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN)
        {
            for (i=0; i<m_BackTexture.Length; i++) m_BackTexture[i] = Resources.Load(GameGlobal.g_DiggingsPath + "/cn/icon_back1_000" + (i + 1)) as Texture;//返回文字
            for (i=0; i<m_RechargeTexture.Length; i++) m_RechargeTexture[i] = Resources.Load(GameGlobal.g_DiggingsPath + "/cn/icon_recharge_000" + (i + 1)) as Texture;//充值文字
            for (i=0; i<m_ItemStoreTexture.Length; i++) m_ItemStoreTexture[i] = Resources.Load(GameGlobal.g_DiggingsPath + "/cn/icon_itemstore_000" + (i + 1)) as Texture;//物品商店文字
            for (i=0; i<m_ChangeStyleTexture.Length; i++) m_ChangeStyleTexture[i] = Resources.Load(GameGlobal.g_DiggingsPath + "/cn/icon_changestyle_000" + (i + 1)) as Texture;//切换文字
        }
        else
        {
            for (i=0; i<m_BackTexture.Length; i++) m_BackTexture[i] = Resources.Load(m_BackPath + (i + 1)) as Texture;//返回文字
            for (i=0; i<m_RechargeTexture.Length; i++) m_RechargeTexture[i] = Resources.Load(m_RechargePath + (i + 1)) as Texture;//充值文字
            for (i=0; i<m_ItemStoreTexture.Length; i++) m_ItemStoreTexture[i] = Resources.Load(m_ItemStorePath + (i + 1)) as Texture;//物品商店文字
            for (i=0; i<m_ChangeStyleTexture.Length; i++) m_ChangeStyleTexture[i] = Resources.Load(m_ChangeStylePath + (i + 1)) as Texture;//切换文字
        }
        // Small screens get the ShopSkin1 variant. OnGUI and OnDraw install the chosen skin before
        // drawing.
        if (Utils.IsSmallScreen()) m_ShopSkin = Resources.Load("skin/ShopSkin1") as GUISkin;
        else m_ShopSkin = Resources.Load("skin/ShopSkin") as GUISkin;
    }

	public virtual void OnAction(int tag)
	{		
        // The click clip is fetched from Resources on every press, and it plays only when the
        // sound setting equals 1.
        m_Audio = (AudioSource)GameObject.FindGameObjectWithTag("GameController").GetComponent(typeof(AudioSource));
        m_Audio.clip = Resources.Load("Music/ogg格式/4系统/系统/选择/按钮") as AudioClip;
        Main gamemain = (Main)GameObject.FindWithTag("GameController").GetComponent("Main");

		if (GameGlobal.g_statistics.m_SoundOn == 1)
            m_Audio.Play();  
        // This branch returns before the tag checks, so in recharge-only mode the close, recharge
        // and change tags all close the shop. If a "/graveyard" object exists, the main
        // controller's buttons are reset; otherwise mine.ClosePopup is called.
        if (m_OnlyShowRecharge)
        {
            GameObject m_MineOrGY = GameObject.Find("/graveyard");
            if (m_MineOrGY != null)
                gamemain.ChangeAllButtonState(false);//开启
            else
                mine.ClosePopup();
			ZombieMainList.isPause = false;
            DataGlobal.g_ShowOther = false;
            m_TableJS.DestroyCell();
            Destroy(gameObject);
            Resources.UnloadUnusedAssets();
            return;
        }

        if (tag == m_ChangeTag)//切换
        {
            // The button always shows the texture of the other mode. In item mode it shows the
            // change-style art; after switching to change mode it shows the item-store art.
            if (TableType.E_ITEM_INDEX==m_TableJS.GetTableType())
            {
                m_TableJS.SetShopType(TableType.E_CHANGE_INDEX);
                m_ChangeSprite.SetTextures(m_ItemStoreTexture[0], m_ItemStoreTexture[1]);
            }
            else
            {
                m_TableJS.SetShopType(TableType.E_ITEM_INDEX);
                m_ChangeSprite.SetTextures(m_ChangeStyleTexture[0], m_ChangeStyleTexture[1]);
            }
        }
        else if (tag == m_RechargeTag)//充值
        {
            // m_ShowBackButton records whether the recharge view is open. A second press calls
            // SetShopType with the type GetTableType reports and restores the recharge texture.
            if (m_ShowBackButton)
            {
                m_TableJS.SetShopType(m_TableJS.GetTableType());
                m_ShowBackButton = false;
                m_RechargeSprite.SetTextures(m_RechargeTexture[0], m_RechargeTexture[1]);
            }
            else
            {
                m_TableJS.SetShopType(TableType.E_RECHARGE_INDEX);
                m_ShowBackButton = true;
                m_RechargeSprite.SetTextures(m_BackTexture[0], m_BackTexture[1]);
            }
        }
        else if (tag == m_CloseTag)//关闭
        {
			// Unlike DestroyShop, closing also unpauses, calls mine.ClosePopup and unloads unused
			// assets after destroying the object.
			ZombieMainList.isPause = false;
            mine.ClosePopup();
            m_TableJS.DestroyCell();
            Destroy(gameObject);
            Resources.UnloadUnusedAssets();
        }
	}
    /// <summary>
    /// Passes the same flag to all three buttons. ShopSureFuction calls this with false after it
    /// hides the confirmation layer.
    /// </summary>
    public virtual void ChangeButtonState(bool flag)
    {
        this.m_CloseSprite.SetNoRespone(flag);
        this.m_RechargeSprite.SetNoRespone(flag);
        this.m_ChangeSprite.SetNoRespone(flag);
    }
    public virtual void DestroyShop()
    {
        m_TableJS.DestroyCell();
        Destroy(gameObject);
    }
    public virtual void OnGUI()
    {
        if (m_DrawBySelf)
        {
            // The order sets the stacking: the table first, then the button layer if it is
            // visible, then the confirmation dialog from ShopSureDraw. IMGUI draws later calls
            // over earlier ones.
            GUI.skin = m_ShopSkin;
            m_TableJS.OnDraw();
            if (m_ShopDrawLayer.GetVisible()) m_ShopDrawLayer.OnDraw();
            m_TableJS.ShopSureDraw();
        }
    }
    /// <summary>
    /// Brings back the bottom frame and self drawing, then shows the one-button message. The
    /// listener is added after ShowView1, so it attaches to the single OK button with tag 1, which
    /// leads to ShopSureFuction.
    /// </summary>
    public virtual void MineLevelSuccess()
    {
        m_BG_Down.SetActiveRecursively(true);
        SetDrawBySelf(true);

        ShopSure ss = m_TableJS.GetShopSureJS();
        ss.ShowView1(DataGlobal.GetMineLevelSuccess());
        ss.AddButtonListener(gameObject, "ShopSureFuction");
        m_TableJS.ResetMineLevelCell();
    }
    public virtual void BuyGoldSuccess()
    {
        m_TableJS.BuyGold(true);
    }
    public virtual void BuyGoldFaild()
    {
        m_TableJS.BuyGold(false);
    }
    public virtual void ShopSureFuction(int flag)
    {
        CCLayer ss = m_TableJS.GetShopSureDrawLayer();
        ss.SetVisible(false);
        ChangeButtonState(false);
    }
    /// <summary>
    /// Passing false hides the bottom frame, but passing true does not show it again.
    /// MineLevelSuccess shows it explicitly.
    /// </summary>
    public virtual void SetDrawBySelf(bool flag)
    {
        if (!flag)
            m_BG_Down.SetActiveRecursively(false);
        m_DrawBySelf = flag;
    }
    public virtual void SetOnlyShowRecharge()
    {
        m_OnlyShowRecharge = true;
    }
    public virtual bool GetOnliShowRecharge()
    {
        return this.m_OnlyShowRecharge;
    }
    public virtual void OnDraw()
    {
        // Each call turns off OnGUI's own drawing before doing the same draw steps, so the caller
        // keeps control from then on.
        this.m_DrawBySelf = false;
        GUI.skin = m_ShopSkin;
        m_TableJS.OnDraw();
        if (m_ShopDrawLayer.GetVisible()) m_ShopDrawLayer.OnDraw();
        m_TableJS.ShopSureDraw();
    }
    public virtual void Update()
    {
    }
}

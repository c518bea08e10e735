/*
 * Shows a shop confirmation dialog on the CCLayer of its own object. Awake loads the localized
 * yes/no textures, and Start finds the "/shop/shop_sure" children, gives them fixed rects and adds
 * them to the layer. The view methods (SetTitle, SetContent, ShowView1–3) may be called before
 * Start. In that case they only store an index and string in m_ShowIndex and m_ShowString, and
 * Start replays the last one stored. AddButtonListener also stores its receiver and method name
 * until Start applies them. ShowView1 uses a single OK button; the other views use the OK/cancel
 * pair.
 */
using UnityEngine;

public class ShopSure : MonoBehaviour
{
    CCLayer m_ShopSureDrawLayer=null;

    CCLabel m_Title = null;//标题
    CCLabel m_Sure = null;//提示
    CCLabel m_Content = null;//内容
    CCSpriteItem m_OkButton = null;//是
    CCSpriteItem m_OkButton1 = null;//是
    CCSpriteItem m_CancleButton = null;//否
    GameObject m_GameObject = null;

    /// <summary>
    /// Set only by ShowView1, and read by AddButtonListener to choose which buttons get the
    /// listener. A view must therefore be chosen before listeners are added.
    /// </summary>
    bool m_ShowNoGold = false;
    Texture[] m_OkButtonTexture=new Texture[2];
    Texture[] m_CancleButtonTexture=new Texture[2];

    /// <summary>
    /// 0 means no view is pending. Values 1–5 stand for SetTitle, SetContent and ShowView1–3, as
    /// decoded by ShowViewByIndex.
    /// </summary>
    int m_ShowIndex = 0;
    string m_ShowString = null;
    GameObject m_Receive = null;
    string m_MethodName = null;

	Rect m_BGRect = new Rect(25,0.45f,906, 445);
	Rect m_BG1Rect = new Rect(259.68f,213.38f,410,125);
	Rect m_TitleRect = new Rect(287.53f, 231.25f, 365, 35);
	Rect m_SureRect = new Rect(287.53f, 276.95f, 365, 35);
	Rect m_OkRect = new Rect(272.19f, 336.93f, 178, 64);
	Rect m_CancleRect = new Rect(481.91f, 336.93f, 178, 64);
    /// <summary>
    /// The single OK button centers at 381.03 + 89 = 470.03. This is close to the midpoint 466.05
    /// of the OK (361.19) and cancel (570.91) centers.
    /// </summary>
    Rect m_Ok1Rect = new Rect(381.03f, 336.989f, 178, 64);
	Rect m_ContentRect = new Rect(290.19f, 228.87f, 365, 89);

    // Use this for initialization
    public virtual void Awake()
	{
        LoadRes();
        m_ShopSureDrawLayer = (CCLayer)gameObject.GetComponent(typeof(CCLayer));
	}

    public virtual void Start()
    {
        GameObject go = null;
        CCSprite sprite = null;
        CCSpriteItem pSpriteitem = null;
        Rect rect;

        go = GameObject.Find("/shop/shop_sure/bg");
        sprite = (CCSprite)go.GetComponent(typeof(CCSprite));
        // Each rect is copied field by field from its layout field before it is passed to
        // SetRectAuto.
        sprite.SetRectAuto(new Rect(m_BGRect.x, m_BGRect.y, m_BGRect.width, m_BGRect.height));
        m_ShopSureDrawLayer.AddChild(sprite);

        go = GameObject.Find("/shop/shop_sure/bg1");
        sprite = (CCSprite)go.GetComponent(typeof(CCSprite));
        sprite.SetRectAuto(new Rect(m_BG1Rect.x, m_BG1Rect.y, m_BG1Rect.width, m_BG1Rect.height));
        m_ShopSureDrawLayer.AddChild(sprite);

        go = GameObject.Find("/shop/shop_sure/title");
        m_Title = (CCLabel)go.GetComponent(typeof(CCLabel));
        m_Title.SetRectAuto(new Rect(m_TitleRect.x, m_TitleRect.y, m_TitleRect.width, m_TitleRect.height));
        // The title, the prompt, both OK buttons and the content start hidden until a view method
        // picks what to show.
        m_Title.SetVisible(false);
        m_ShopSureDrawLayer.AddChild(m_Title);

        go = GameObject.Find("/shop/shop_sure/sure");
        m_Sure = (CCLabel)go.GetComponent(typeof(CCLabel));
        m_Sure.SetRectAuto(new Rect(m_SureRect.x, m_SureRect.y, m_SureRect.width, m_SureRect.height));
        // The prompt's text is fixed here. Only SetTitle shows it, beneath the title.
        m_Sure.SetText(DataGlobal.GetBuySure());
        m_Sure.SetVisible(false);
        m_ShopSureDrawLayer.AddChild(m_Sure);

        go = GameObject.Find("/shop/shop_sure/ok");
        m_OkButton = (CCSpriteItem)go.GetComponent(typeof(CCSpriteItem));
        m_OkButton.SetTextureOrPosition(m_OkButtonTexture[0], m_OkButtonTexture[1]);
        m_OkButton.SetRectAuto(new Rect(m_OkRect.x, m_OkRect.y, m_OkRect.width, m_OkRect.height));
        m_OkButton.SetVisible(false);
        m_ShopSureDrawLayer.AddChild(m_OkButton);

        go = GameObject.Find("/shop/shop_sure/cancle");
        m_CancleButton = (CCSpriteItem)go.GetComponent(typeof(CCSpriteItem));
        m_CancleButton.SetTextureOrPosition(m_CancleButtonTexture[0], m_CancleButtonTexture[1]);
        m_CancleButton.SetRectAuto(new Rect(m_CancleRect.x, m_CancleRect.y, m_CancleRect.width, m_CancleRect.height));
        m_ShopSureDrawLayer.AddChild(m_CancleButton);
        //余额不足
        go = GameObject.Find("/shop/shop_sure/ok1");
        m_OkButton1 = (CCSpriteItem)go.GetComponent(typeof(CCSpriteItem));
        m_OkButton1.SetTextureOrPosition(m_OkButtonTexture[0], m_OkButtonTexture[1]);
        m_OkButton1.SetRectAuto(new Rect(m_Ok1Rect.x, m_Ok1Rect.y, m_Ok1Rect.width, m_Ok1Rect.height));
        m_OkButton1.SetVisible(false);
        m_ShopSureDrawLayer.AddChild(m_OkButton1);

        go = GameObject.Find("/shop/shop_sure/content");
        m_Content = (CCLabel)go.GetComponent(typeof(CCLabel));
        m_Content.SetRectAuto(new Rect(m_ContentRect.x, m_ContentRect.y, m_ContentRect.width, m_ContentRect.height));
        m_Content.SetVisible(false);
        m_ShopSureDrawLayer.AddChild(m_Content);

        // The view is replayed before the listener because AddButtonListener reads m_ShowNoGold,
        // which the view sets.
        ShowViewByIndex(m_ShowIndex);
        AddButtonListener(m_Receive, m_MethodName);  
    }

    /// <summary>
    /// Any index outside 1–5, including the default 0, leaves the dialog as Start built it.
    /// </summary>
    private void ShowViewByIndex(int index)
    {
        if (index == 1)
            SetTitle(m_ShowString);
        else if (index == 2)
            SetContent(m_ShowString);
        else if (index == 3)
            ShowView1(m_ShowString);
        else if (index == 4)
            ShowView2(m_ShowString);
        else if (index == 5)
            ShowView3(m_ShowString);
    }

    public virtual void LoadRes()
    {
        int i = 0;
        if (GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN)
        {
            // Chinese uses the cn subfolder paths, and every other language the root paths.
            for (i=0; i < m_OkButtonTexture.Length; i++) m_OkButtonTexture[i] = Resources.Load(GameGlobal.g_DiggingsPath + "/cn/icon_yes_000" + (i + 1)) as Texture;//确定
            for (i=0; i < m_CancleButtonTexture.Length; i++) m_CancleButtonTexture[i] = Resources.Load(GameGlobal.g_DiggingsPath + "/cn/icon_no_000" + (i + 1)) as Texture;//取消
        }
        else
        {
            for (i=0; i < m_OkButtonTexture.Length; i++) m_OkButtonTexture[i] = Resources.Load(GameGlobal.g_DiggingsPath + "/icon_yes_000" + (i + 1)) as Texture;//确定
            for (i=0; i < m_CancleButtonTexture.Length; i++) m_CancleButtonTexture[i] = Resources.Load(GameGlobal.g_DiggingsPath + "/icon_no_000" + (i + 1)) as Texture;//取消
        }
    }

    public virtual void OnGUI()
    {
	}

    public virtual void AddButtonListener(GameObject receiver, string methodName)
    {
        // Before Start both OK buttons are null, so the receiver and method are only stored. Once
        // they exist, the same call also attaches them.
        if (m_OkButton1 == null && m_OkButton == null)
        {
            m_Receive = receiver;
            m_MethodName = methodName;
        }
        else
        {
            m_Receive = receiver;
            m_MethodName = methodName;
            // In the no-gold view only the single OK button answers, with tag 1. Otherwise OK
            // sends 0 and cancel sends 1, so receivers treat 1 as dismiss or decline.
            if (m_ShowNoGold)
                m_OkButton1.AddListenerMethod(m_Receive, m_MethodName, 1);
            else
            {
                m_OkButton.AddListenerMethod(m_Receive, m_MethodName, 0);
                m_CancleButton.AddListenerMethod(m_Receive, m_MethodName, 1);
            }
        }
    }
    /// <summary>
    /// Only this view checks m_Title instead of m_Content. It shows the title and the fixed prompt
    /// together with OK and cancel.
    /// </summary>
    public virtual void SetTitle(string title)
    {
        if (m_Title == null)
        {
            m_ShowIndex = 1;
            m_ShowString = title;
        }
        else
        {
            m_Title.SetText(title);
            m_ShowNoGold = false;
            m_OkButton.SetVisible(true);
            m_CancleButton.SetVisible(true);
            m_Title.SetVisible(true);
            m_Sure.SetVisible(true);
            m_Content.SetVisible(false);
            m_OkButton1.SetVisible(false);
        }
    }
    /// <summary>
    /// Shows only the content text, with OK and cancel.
    /// </summary>
    public virtual void SetContent(string content)
    {
        if (m_Content == null)
        {
            m_ShowIndex = 2;
            m_ShowString = content;
        }
        else
        {
            m_Content.SetText(content);
            m_ShowNoGold = false;
            m_OkButton.SetVisible(true);
            m_CancleButton.SetVisible(true);
            m_Title.SetVisible(false);
            m_Sure.SetVisible(false);
            m_Content.SetVisible(true);
            m_OkButton1.SetVisible(false);
        }
    }
    /// <summary>
    /// The only view that sets m_ShowNoGold. It shows the content text with the single OK button.
    /// </summary>
    public virtual void ShowView1(string content)
    {
        if (m_Content == null)
        {
            m_ShowIndex = 3;
            m_ShowString = content;
        }
        else
        {
            m_Content.SetText(content);
            m_ShowNoGold = true;
            m_OkButton.SetVisible(false);
            m_CancleButton.SetVisible(false);
            m_Title.SetVisible(false);
            m_Sure.SetVisible(false);
            m_Content.SetVisible(true);
            m_OkButton1.SetVisible(true);
        }
    }
    /// <summary>
    /// Matches SetContent on every visibility flag and is stored under its own index 4.
    /// </summary>
    public virtual void ShowView2(string content)
    {
        if (m_Content == null)
        {
            m_ShowIndex = 4;
            m_ShowString = content;
        }
        else
        {
            m_Content.SetText(content);
            m_ShowNoGold = false;
            m_OkButton.SetVisible(true);
            m_CancleButton.SetVisible(true);
            m_Title.SetVisible(false);
            m_Sure.SetVisible(false);
            m_Content.SetVisible(true);
            m_OkButton1.SetVisible(false);
        }
    }
    /// <summary>
    /// Shows the content text with no buttons at all. With no button to dismiss it, the dialog has
    /// to be closed from outside.
    /// </summary>
    public virtual void ShowView3(string content)
    {
        if (m_Content == null)
        {
            m_ShowIndex = 5;
            m_ShowString = content;
        }
        else
        {
            m_Content.SetText(content);
            m_ShowNoGold = false;
            m_OkButton.SetVisible(false);
            m_CancleButton.SetVisible(false);
            m_Title.SetVisible(false);
            m_Sure.SetVisible(false);
            m_Content.SetVisible(true);
            m_OkButton1.SetVisible(false);
        }
    }

    /// <summary>
    /// Returns the layer this dialog draws into.
    /// </summary>
    public virtual CCLayer GetDrawLayer()
    {
        return m_ShopSureDrawLayer;
    }

    public virtual void Update()
    {

    }
}

/*
 * Shows a share dialog for a finished task and sets ZombieMainList.isPause while the dialog is
 * open. SetData must run first, because Start calls loadRes, which builds the title and message
 * from the task name, hands them to the iOS or Android share layer and loads the language's label
 * textures. Start then finds fixed-name children under /ShareTaskUI(Clone), skins the badge,
 * labels and buttons, and routes every button to onClick. Pressing close tears down the native
 * share view, destroys this object, clears the flags loadRes set and unloads the bundle given to
 * SetData.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ShareTask : MonoBehaviour
{
    /// <summary>
    /// Label textures loaded from the language folder in loadRes and applied to the share_to and
    /// title children in Start.
    /// </summary>
    private Texture2D share_to;

    private Texture2D title;

    /// <summary>
    /// Start reads elements 0 and 1 of each button array and passes them to
    /// ClickEvent.setBtnTexture, so both slots must be filled.
    /// </summary>
    public Texture2D[] res_facebook;

    public Texture2D[] res_twiter;

    public Texture2D[] res_sina;

    public Texture2D[] res_qq;

    public Texture2D[] res_close;

    /// <summary>
    /// Base folder for label textures; resPathCn is used only when the statistics language is
    /// Chinese.
    /// </summary>
    private string resPath;

    private string resPathCn;

    private Main mainJS;

    /// <summary>
    /// Four fragments that wrap m_taskName into the dialog title and the share message, chosen per
    /// language in loadRes.
    /// </summary>
    private string m_strTitleHead;

    private string m_strTitleTail;

    private string m_strContentHead;

    private string m_strContentTail;

    /// <summary>
    /// Bundle from SetData, unloaded together with its loaded objects when close is pressed.
    /// </summary>
    private AssetBundle assetBundle;

    private string m_taskName;

    /// <summary>
    /// Vertical step used by both Moveup and MoveDown.
    /// </summary>
    private float delta_z;

    public ShareTask()
    {
        this.res_facebook = new Texture2D[2];
        this.res_twiter = new Texture2D[2];
        this.res_sina = new Texture2D[2];
        this.res_qq = new Texture2D[2];
        this.res_close = new Texture2D[2];
        // Both paths end in a slash, so texture names are appended directly.
        this.resPath = RuntimeServices.op_Addition(GameGlobal.g_GraveyardPath, "/push_system/");
        this.resPathCn = RuntimeServices.op_Addition(GameGlobal.g_GraveyardPath, "/push_system/cn/");
        this.delta_z = 7f;
    }

    public virtual void loadRes()
    {
        string obj;
        // Both flags stay set until the close button clears them in onClick.
        ZombieMainList.isPause = true;
        DataGlobal.g_ShowOther = true;
        int language_type = GameGlobal.g_statistics.m_Language;
        // Only Chinese gets its own folder and texts; English, Japanese, Korean and any other
        // language share the default folder and the English texts.
        if (language_type == (int)Language.E_LanguageCN)
        {
            obj = this.resPathCn;
            this.m_strTitleHead = "恭喜你完成了 ";
            this.m_strTitleTail = " 任务！分享后可获得500金币";
            this.m_strContentHead = "我在《驱魔达人》中完成了 ";
            this.m_strContentTail = " 任务，谁来挑战我?";
        }
        else if (language_type != (int)Language.E_LanguageEN)
        {
            if (language_type == (int)Language.E_LanguageJP)
            {
                obj = this.resPath;
                this.m_strTitleHead = "Congratulations! You have finished the ";
                this.m_strTitleTail = " mission! Share it with your friends, and you will get 500 coins.";
                this.m_strContentHead = "I finished the ";
                this.m_strContentTail = " mission in Zombie Time+. Come to challenge me!";
            }
            else if (language_type == (int)Language.E_LanguageKO)
            {
                obj = this.resPath;
                this.m_strTitleHead = "Congratulations! You have finished the ";
                this.m_strTitleTail = " mission! Share it with your friends, and you will get 500 coins.";
                this.m_strContentHead = "I finished the ";
                this.m_strContentTail = " mission in Zombie Time+. Come to challenge me!";
            }
            else
            {
                obj = this.resPath;
                this.m_strTitleHead = "Congratulations! You have finished the ";
                this.m_strTitleTail = " mission! Share it with your friends, and you will get 500 coins.";
                this.m_strContentHead = "I finished the ";
                this.m_strContentTail = " mission in Zombie Time+. Come to challenge me!";
            }
        }
        else
        {
            obj = this.resPath;
            this.m_strTitleHead = "Congratulations! You have finished the ";
            this.m_strTitleTail = " mission! Share it with your friends, and you will get 500 coins.";
            this.m_strContentHead = "I finished the ";
            this.m_strContentTail = " mission in Zombie Time+. Come to challenge me!";
        }
        // The native view gets the full title and message: on iPhone through Share with control id
        // 1, which CleanUp(1) matches on close; on Android as a two-element array holding the
        // title, then the content. Other platforms skip this step.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Share.IniShare();
            Share.SetTaskText(RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.m_strTitleHead, this.m_taskName), this.m_strTitleTail), RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.m_strContentHead, this.m_taskName), this.m_strContentTail));
            Share.CreateControl(1);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            string[] strtext = new string[] { RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.m_strTitleHead, this.m_taskName), this.m_strTitleTail), RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.m_strContentHead, this.m_taskName), this.m_strContentTail) };
            AndroidPlugin.createTSControl(strtext);
        }
        // Names are appended to the chosen folder, so Chinese loads push_system/cn/share under the
        // graveyard path.
        this.share_to = Resources.Load(RuntimeServices.op_Addition(obj, "share")) as Texture2D;
        this.title = Resources.Load(RuntimeServices.op_Addition(obj, "comgratulations")) as Texture2D;
        // Needs an object tagged GameController that carries a Main component; button state is set
        // to true here and back to false on close.
        GameObject gameObject = GameObject.FindWithTag("GameController");
        this.mainJS = (Main)gameObject.GetComponent("Main");
        this.mainJS.ChangeAllButtonState(true);
    }

    /// <summary>
    /// Dispatches on the clicked object's name, which must match the child names wired in Start.
    /// Each share button raises the shared-image counter and logs a click event, and calls the
    /// matching iPhone share method or, on Android, the single generic share call. The sina and qq
    /// branches count after the share call rather than before it.
    /// </summary>
    public virtual void onClick(GameObject go)
    {
        if (go.name == "close")
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                Share.CleanUp(1);
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                AndroidPlugin.CloseTSView();
            }
            // Destroy takes effect after the current frame, so the steps below still run on this
            // instance.
            UnityEngine.Object.Destroy(base.gameObject);
            ZombieMainList.isPause = false;
            DataGlobal.g_ShowOther = false;
            this.mainJS.ChangeAllButtonState(false);
            // SetData must have supplied a bundle before this point, or this call throws.
            this.assetBundle.Unload(true);
        }
        else if (go.name == "facebook")
        {
            GameGlobal.g_statistics.m_ShardImageCount = GameGlobal.g_statistics.m_ShardImageCount + 1;
            Statistical.UmengBuyProperty("share_click", "用户点击facebook分享次数");
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                Share.ShareToFacebook();
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                AndroidPlugin.ShareTS();
            }
        }
        else if (go.name == "twiter")
        {
            GameGlobal.g_statistics.m_ShardImageCount = GameGlobal.g_statistics.m_ShardImageCount + 1;
            Statistical.UmengBuyProperty("share_click", "用户点击twiter分享次数");
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                Share.ShareToTwiter();
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                AndroidPlugin.ShareTS();
            }
        }
        else if (go.name == "sina")
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                Share.ShareToSina();
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                AndroidPlugin.ShareTS();
            }
            GameGlobal.g_statistics.m_ShardImageCount = GameGlobal.g_statistics.m_ShardImageCount + 1;
            Statistical.UmengBuyProperty("share_click", "用户点击sina分享次数");
        }
        else if (go.name == "qq")
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                Share.ShareToQQ();
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                AndroidPlugin.ShareTS();
            }
            GameGlobal.g_statistics.m_ShardImageCount = GameGlobal.g_statistics.m_ShardImageCount + 1;
            Statistical.UmengBuyProperty("share_click", "用户点击QQ分享次数");
        }
    }

    /// <summary>
    /// Call this before Start runs: loadRes reads m_taskName, and close unloads the bundle.
    /// </summary>
    public virtual void SetData(AssetBundle bundle, string taskName)
    {
        this.assetBundle = bundle;
        this.m_taskName = taskName;
    }

    /// <summary>
    /// Moves the whole dialog up by delta_z (7 units) on world Y. MoveDown applies the same step
    /// downward, so a paired call cancels it.
    /// </summary>
    public virtual void Moveup()
    {
        float y = base.gameObject.transform.position.y + this.delta_z;
        Transform transform = base.gameObject.transform;
        // Transform.position returns a copy, so the vector is edited and then assigned back.
        Vector3 position = base.gameObject.transform.position;
        position.y = y;
        transform.position = position;
    }

    public virtual void MoveDown()
    {
        float y = base.gameObject.transform.position.y - this.delta_z;
        Transform transform = base.gameObject.transform;
        Vector3 position = base.gameObject.transform.position;
        position.y = y;
        transform.position = position;
    }

    public virtual void Start()
    {
        // loadRes runs first so that share_to and title exist before the labels are scaled below.
        this.loadRes();
        GameObject gameObject = null;
        ClickEvent clickEvent = null;
        GameObject oobj = GameObject.FindWithTag("GameController");
        CheckTask ti = (CheckTask)oobj.GetComponent("CheckTask");
        gameObject = GameObject.Find("/ShareTaskUI(Clone)/badge");
        // The badge name carries the player level as two digits: level 23 gives /title/badge_0023,
        // and level 7 gives /title/badge_0007.
        Texture2D t1 = (Texture2D)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(GameGlobal.g_GraveyardPath, "/title"), "/badge_00"), GameGlobal.g_statistics.m_PlayerLevel / 10), GameGlobal.g_statistics.m_PlayerLevel % 10));
        gameObject.renderer.material.mainTexture = t1;
        // Each button gets its two textures and the same onClick handler. The lookups are absolute
        // paths from the scene root under ShareTaskUI(Clone).
        gameObject = GameObject.Find("/ShareTaskUI(Clone)/close");
        clickEvent = (ClickEvent)gameObject.GetComponent(typeof(ClickEvent));
        clickEvent.setBtnTexture(this.res_close[0], this.res_close[1]);
        clickEvent.setClickFunc(new ClickCallable(this.onClick));
        gameObject = GameObject.Find("/ShareTaskUI(Clone)/facebook");
        clickEvent = (ClickEvent)gameObject.GetComponent(typeof(ClickEvent));
        clickEvent.setBtnTexture(this.res_facebook[0], this.res_facebook[1]);
        clickEvent.setClickFunc(new ClickCallable(this.onClick));
        gameObject = GameObject.Find("/ShareTaskUI(Clone)/twiter");
        clickEvent = (ClickEvent)gameObject.GetComponent(typeof(ClickEvent));
        clickEvent.setBtnTexture(this.res_twiter[0], this.res_twiter[1]);
        clickEvent.setClickFunc(new ClickCallable(this.onClick));
        gameObject = GameObject.Find("/ShareTaskUI(Clone)/sina");
        clickEvent = (ClickEvent)gameObject.GetComponent(typeof(ClickEvent));
        clickEvent.setBtnTexture(this.res_sina[0], this.res_sina[1]);
        clickEvent.setClickFunc(new ClickCallable(this.onClick));
        gameObject = GameObject.Find("/ShareTaskUI(Clone)/qq");
        clickEvent = (ClickEvent)gameObject.GetComponent(typeof(ClickEvent));
        clickEvent.setBtnTexture(this.res_qq[0], this.res_qq[1]);
        clickEvent.setClickFunc(new ClickCallable(this.onClick));
        gameObject = GameObject.Find("/ShareTaskUI(Clone)/share_to");
        gameObject.renderer.material.mainTexture = this.share_to;
        // Label planes are sized at 320 texture pixels per unit on X and Z, with Y left at 1. A
        // 160x64 texture gives a scale of (0.5, 1, 0.2).
        gameObject.transform.localScale = new Vector3((float)this.share_to.width / 320f, 1f, (float)this.share_to.height / 320f);
        gameObject = GameObject.Find("/ShareTaskUI(Clone)/title");
        gameObject.renderer.material.mainTexture = this.title;
        gameObject.transform.localScale = new Vector3((float)this.title.width / 320f, 1f, (float)this.title.height / 320f);
        // Moves the dialog 5 units toward negative Z, once per Start.
        float z = base.gameObject.transform.position.z - 5f;
        Transform transforms = base.gameObject.transform;
        Vector3 position = base.gameObject.transform.position;
        position.z = z;
        transforms.position = position;
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }

    /// <summary>
    /// Adapts an Action&lt;GameObject&gt; to Boo's ICallable so that onClick can be handed to
    /// setClickFunc. Call casts its first argument to GameObject and always returns null.
    /// </summary>
    private class ClickCallable : Boo.Lang.ICallable
    {
        private readonly Action<GameObject> handler;

        public ClickCallable(Action<GameObject> handler)
        {
            this.handler = handler;
        }

        public object Call(object[] args)
        {
            this.handler((GameObject)args[0]);
            return null;
        }
    }
}

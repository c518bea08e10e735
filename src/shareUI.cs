/*
 * Runs a share panel. Start pauses the game, loads language-specific title and text textures,
 * wires five buttons under /shareUI(Clone) to one click handler, and moves the panel 5 units along
 * negative z. onClick tells the buttons apart by object name. The close button undoes the pause
 * and button state set in loadRes, destroys the panel and unloads the AssetBundle given through
 * SetData. Each share button raises the share count, records the click and calls the share routine
 * for iPhone or Android.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class shareUI : MonoBehaviour {
    private Texture2D share_to;
    private Texture2D text;
    /// <summary>
    /// Each pair is passed to setBtnTexture as its two textures, so both entries must be assigned
    /// on the component.
    /// </summary>
    public Texture2D[] res_facebook = new Texture2D[2];
    public Texture2D[] res_twiter = new Texture2D[2];
    public Texture2D[] res_sina = new Texture2D[2];
    public Texture2D[] res_qq = new Texture2D[2];
    public Texture2D[] res_close = new Texture2D[2];
    string resPath = GameGlobal.g_GraveyardPath + "/push_system/";
    string resPathCn = GameGlobal.g_GraveyardPath + "/push_system/cn/";

    public Main mainJS;
    public AssetBundle assetBundle; //记录加载的资源的 AssetBundle 对象，用于卸载资源
    float delta_z = 6.5f;

    /// <summary>
    /// Adapts an Action&lt;GameObject&gt; to Boo's ICallable so setClickFunc can take onClick. Call
    /// forwards only the first argument, and an argument that is not a GameObject arrives as null.
    /// </summary>
    private class ClickCallable : Boo.Lang.ICallable {
        private readonly Action<GameObject> m_handler;

        public ClickCallable(Action<GameObject> handler) {
            m_handler = handler;
        }

        public object Call(object[] args) {
            m_handler(args[0] as GameObject);
            return null;
        }
    }

    public virtual void SetData(AssetBundle bundle) {
        assetBundle = bundle;
    }

    public virtual void loadRes() {
        // Only the close branch of onClick clears the pause and overlay flags set here.
        ZombieMainList.isPause = true;
        DataGlobal.g_ShowOther = true;

        string path = null;
        // Chinese loads from the cn subfolder, and every other language falls back to the root
        // push_system folder.
        switch (GameGlobal.g_statistics.m_Language) {
            case (int)Language.E_LanguageCN:
                path = resPathCn;
                break;
            case (int)Language.E_LanguageEN:
                path = resPath;
                break;
            case (int)Language.E_LanguageJP:
                path = resPath;
                break;
            case (int)Language.E_LanguageKO:
                path = resPath;
                break;
            default:
                path = resPath;
                break;
        }

        share_to = Resources.Load(path + "share") as Texture2D;
        text = Resources.Load(path + "text") as Texture2D;

        mainJS = (Main)GameObject.FindWithTag("GameController").GetComponent("Main");
        // The buttons are switched with true while the panel is open, and the close branch
        // switches them back with false.
        mainJS.ChangeAllButtonState(true);
    }

    public virtual void onClick(GameObject go) {
        if (go.name == "close") {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
                Share.CleanUp(0);
            else if (Application.platform == RuntimePlatform.Android) 
                AndroidPlugin.CloseSSView();
            // Destroy takes effect at the end of the frame, so the statements after it still run.
            Destroy(gameObject);
            ZombieMainList.isPause = false;
            DataGlobal.g_ShowOther = false;
            mainJS.ChangeAllButtonState(false);
            // Unload(true) also destroys objects loaded from the bundle. This depends on SetData
            // having supplied the bundle.
            assetBundle.Unload(true);
        }
        else if (go.name == "facebook") {
            GameGlobal.g_statistics.m_ShardImageCount += 1; //记录成功分享生死系数
            Statistical.UmengBuyProperty("share_click", "用户点击facebook分享次数");

            if (Application.platform == RuntimePlatform.IPhonePlayer)
                Share.ShareToFacebook();
            else if (Application.platform == RuntimePlatform.Android)
                AndroidPlugin.ShareSS();
        }
        else if (go.name == "twiter") {
            GameGlobal.g_statistics.m_ShardImageCount += 1; //记录成功分享生死系数
            Statistical.UmengBuyProperty("share_click", "用户点击twiter分享次数");

            if (Application.platform == RuntimePlatform.IPhonePlayer)
                Share.ShareToTwiter();
            else if (Application.platform == RuntimePlatform.Android)
                AndroidPlugin.ShareSS();
        }
        else if (go.name == "sina") {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
                Share.ShareToSina();
            else if (Application.platform == RuntimePlatform.Android)
                AndroidPlugin.ShareSS();

            GameGlobal.g_statistics.m_ShardImageCount += 1; //记录成功分享生死系数
            Statistical.UmengBuyProperty("share_click", "用户点击sina分享次数");
        }
            
        else if (go.name == "qq") {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
                Share.ShareToQQ();
            else if (Application.platform == RuntimePlatform.Android)
                AndroidPlugin.ShareSS();
            GameGlobal.g_statistics.m_ShardImageCount += 1; //记录成功分享生死系数
            Statistical.UmengBuyProperty("share_click", "用户点击QQ分享次数");
        }
    }

    public virtual void Moveup() {
        Vector3 pos = gameObject.transform.position;
        // delta_z is applied on the y axis, and one MoveDown exactly cancels one Moveup.
        pos.y += delta_z;
        gameObject.transform.position = pos;
    }

    public virtual void MoveDown() {
        Vector3 pos = gameObject.transform.position;
        pos.y -= delta_z;
        gameObject.transform.position = pos;
    }

    public virtual void Start() {
        // loadRes runs first because the scaling below needs share_to and text, and onClick needs
        // mainJS.
        loadRes();

        GameObject UIObject = null;
        ClickEvent btn = null;
        // These absolute paths require the panel's root to be a scene-root object named
        // shareUI(Clone), which is the name Unity gives an instantiated copy of an object named
        // shareUI.
        UIObject = GameObject.Find("/shareUI(Clone)/close");
        btn = (ClickEvent)UIObject.GetComponent(typeof(ClickEvent));
        btn.setBtnTexture(res_close[0], res_close[1]);
        btn.setClickFunc(new ClickCallable(onClick));

        UIObject = GameObject.Find("/shareUI(Clone)/facebook");
        btn = (ClickEvent)UIObject.GetComponent(typeof(ClickEvent));
        btn.setBtnTexture(res_facebook[0], res_facebook[1]);
        btn.setClickFunc(new ClickCallable(onClick));

        UIObject = GameObject.Find("/shareUI(Clone)/twiter");
        btn = (ClickEvent)UIObject.GetComponent(typeof(ClickEvent));
        btn.setBtnTexture(res_twiter[0], res_twiter[1]);
        btn.setClickFunc(new ClickCallable(onClick));

        UIObject = GameObject.Find("/shareUI(Clone)/sina");
        btn = (ClickEvent)UIObject.GetComponent(typeof(ClickEvent));
        btn.setBtnTexture(res_sina[0], res_sina[1]);
        btn.setClickFunc(new ClickCallable(onClick));

        UIObject = GameObject.Find("/shareUI(Clone)/qq");
        btn = (ClickEvent)UIObject.GetComponent(typeof(ClickEvent));
        btn.setBtnTexture(res_qq[0], res_qq[1]);
        btn.setClickFunc(new ClickCallable(onClick));

        //设置提示文字所在背景图片分辨率自适应
        UIObject = GameObject.Find("/shareUI(Clone)/share_to");
        UIObject.renderer.material.mainTexture = share_to;
        // The scale maps 320 pixels to one unit on x and z. A 640 by 160 texture gives (2, 1,
        // 0.5), so the quad keeps the image's aspect ratio.
        UIObject.transform.localScale = new Vector3(share_to.width / 320.0f, 1, share_to.height / 320.0f);
        UIObject = GameObject.Find("/shareUI(Clone)/text");
        UIObject.renderer.material.mainTexture = text;
        UIObject.transform.localScale = new Vector3(text.width / 320.0f, 1, text.height / 320.0f);

        Vector3 position = gameObject.transform.position;
        // Shifts the whole panel 5 units along negative z after the children are set up.
        position.z = gameObject.transform.position.z - 5;
        gameObject.transform.position = position;
    }

    public virtual void Update() { }

    public virtual void Main() { }
}

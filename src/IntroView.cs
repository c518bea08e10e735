/*
 * Shows a rate-the-game popup under the /Cover object, with three buttons and a message label.
 * CreateIntroView instantiates the prefab and logs an analytics event. Start picks a GUI skin by
 * screen size, binds each button's ClickEvent to a handler and, for the Chinese language setting,
 * swaps in CN button art. OnGUI draws the message over the popup every frame. Each handler logs
 * the choice and destroys the popup.
 */
using UnityEngine;

public class IntroView : MonoBehaviour {
    public GUISkin GuiSkin;
	public float labelWidth = 400f;
	public float labelHeight = 150f;

	public GameObject Btn1;
	public GameObject Btn2;
	public GameObject Btn3;

	private string RATE_RES_DIRETORY_ROOT_CN = "image/640x960/scene/interface/evaluate/cn/";

	/// <summary>
	/// Returns false and shows nothing if there is no /Cover object. Only a shown popup is counted
	/// in analytics.
	/// </summary>
	public static bool CreateIntroView(){

		GameObject Cover = GameObject.Find("/Cover");
		if(Cover == null)
			return false;
		Statistical.UmengBuyProperty("rate_click", "评星对话框弹出次数");
		GameObject introViewPref = (GameObject) Resources.Load("Prefabs/IntroView", typeof(GameObject));
		// The world position passed here is replaced once the popup is parented, so the offset
		// that counts is the one relative to Cover.
		GameObject introViewObj = (GameObject) Instantiate(introViewPref, new Vector3(0,4.520813f,0),Quaternion.identity);
        introViewObj.transform.parent = Cover.transform;
        introViewObj.transform.localPosition = new Vector3(0f, 4.520813f, 0f);
		introViewObj.transform.localRotation = Quaternion.identity;
		return true;
	
	}
    
   
    
	// Use this for initialization
	public virtual void Start () {
        if (Utils.IsSmallScreen())
            GuiSkin = Resources.Load("skin/IntroViewSkin-small") as GUISkin;
        else
            GuiSkin = Resources.Load("skin/IntroViewSkin-large") as GUISkin;
		// One ClickEvent variable is reused for every button: Btn1 is bound to Yes, Btn2 to No and
		// Btn3 to Later.
		ClickEvent ClickScrpt = null;
		ClickScrpt = (ClickEvent)Btn1.GetComponent(typeof(ClickEvent));
		ClickScrpt.setClickFunc(new ClickCallable(ClickYes));

		ClickScrpt = (ClickEvent)Btn2.GetComponent(typeof(ClickEvent));
		ClickScrpt.setClickFunc(new ClickCallable(ClickNo));

		ClickScrpt = (ClickEvent)Btn3.GetComponent(typeof(ClickEvent));
		ClickScrpt.setClickFunc(new ClickCallable(ClickLater));
	




		Texture2D normalTex;
		Texture2D clickedTex;

		// Only Chinese players get the CN art; the others keep the prefab's own.
		if(GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN){
			normalTex = (Texture2D)Resources.Load(RATE_RES_DIRETORY_ROOT_CN + "btn_rateme_0001");
			clickedTex = (Texture2D)Resources.Load(RATE_RES_DIRETORY_ROOT_CN + "btn_rateme_0002");
			Btn1.renderer.material.mainTexture = normalTex;
			ClickScrpt = (ClickEvent)Btn1.GetComponent(typeof(ClickEvent));
            
			ClickScrpt.setBtnTexture(normalTex, clickedTex);

			normalTex = (Texture2D)Resources.Load(RATE_RES_DIRETORY_ROOT_CN + "btn_nothanks_0002");
			clickedTex = (Texture2D)Resources.Load(RATE_RES_DIRETORY_ROOT_CN + "btn_nothanks_0003");
			Btn2.renderer.material.mainTexture = normalTex;
			ClickScrpt = (ClickEvent)Btn2.GetComponent(typeof(ClickEvent));
			ClickScrpt.setBtnTexture(normalTex, clickedTex);
			
			
			normalTex = (Texture2D)Resources.Load(RATE_RES_DIRETORY_ROOT_CN + "btn_remindlater_0001");
			clickedTex = (Texture2D)Resources.Load(RATE_RES_DIRETORY_ROOT_CN + "btn_remindlater_0002");
			Btn3.renderer.material.mainTexture = normalTex;
			ClickScrpt = (ClickEvent)Btn3.GetComponent(typeof(ClickEvent));
			ClickScrpt.setBtnTexture(normalTex, clickedTex);
		}

		// Resets the label size on each Start, so values set on the prefab for these fields do not
		// survive.
		labelWidth = 400;
		labelHeight = 150;
	}
    
    
	// Update is called once per frame
	public virtual void Update () {
	}

	/// <summary>
	/// Adds a flat 100 coins as soon as the button is clicked, then hands off to the Android plugin
	/// to rate the game.
	/// </summary>
	public virtual void ClickYes(GameObject go){
		MineManager.g_mineScene.pushIntroView = false;
		GameGlobal.g_statistics.m_Income += 100;
		Statistical.UmengBuyProperty("rate_click", "用户点击“马上评价”的次数");
		AndroidPlugin.IntroViewRate();
		Destroy(this.gameObject);

	}
	
    public virtual void ClickNo(GameObject go){
		Statistical.UmengBuyProperty("rate_click", "用户点击“不需要，谢谢”的次数");
		MineManager.g_mineScene.pushIntroView = false;
		Destroy(this.gameObject);
	}
	

	/// <summary>
	/// Unlike Yes and No, this leaves MineManager's pushIntroView flag unchanged.
	/// </summary>
	public virtual void ClickLater(GameObject go){
		Statistical.UmengBuyProperty("rate_click", "用户点击“稍后评价”的次数");
		Destroy(this.gameObject);
	}
	    

    public virtual void OnGUI() {
     
        
        GUI.skin = GuiSkin;
        
        Vector3 labelPostion = Camera.mainCamera.WorldToScreenPoint(gameObject.transform.position);
		Rect labelrect = new Rect();
		// Example: a popup centre at screen point (480, 600) on a 960-pixel-high screen gives a
		// 400 by 150 rect at x 280, y 265.
		labelrect.x = labelPostion.x - labelWidth / 2;
		// GUI y grows downward while screen y grows upward. This flips y against the screen
		// height, centres the label and lifts it by 20.
		labelrect.y = Screen.height - labelPostion.y - labelHeight / 2 - 20;
		labelrect.width = labelWidth;
		labelrect.height = labelHeight;
		// The label text is chosen by the same language check as the button art in Start.
		if(GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN){
			GUI.Label(labelrect, "请到电子市场评价本游戏，评价成功后你将获得50金币的奖励，如果评价为五星，你将获得100金币的奖励。");
		}
		else{
			GUI.Label(labelrect, "Please rate the game in Google Play, and you will get 50 coins as a reward. If you rate 5 stars, you will get 100 coins.");
		}
    }
}

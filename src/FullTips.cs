/*
 * Builds a one-button notice under this object from three textured cube primitives: a background,
 * a text label and a confirm button. Each frame it slides the notice down and draws the message
 * over the label with IMGUI. Start loads the textures and skin, sets the message from the current
 * language and plays an optional sound. It also wires the button's ClickEvent to clickSure when a
 * callback was supplied beforehand through setCallBack. Confirming clears BoolTips.isShowTips,
 * runs the callback and removes the notice.
 */
using UnityEngine;
using Boo.Lang;

public class FullTips : MonoBehaviour {
	
	
	public static  float scale_div = 320;
	public Texture2D TextureBG;
	public Texture2D TextureLable;
	
	
	/// <summary>
	/// Must be set through setCallBack before Start; otherwise the button gets no click function
	/// and a release only restores its texture.
	/// </summary>
	public  ICallable m_sureFunc ;
	
	
	private Texture2D[] btnSureTex = new Texture2D[2];
	
	public  GameObject mTextLable ;
	public  GameObject mTipsBG ;
	public  GameObject mSure ;
	
		
	string MINE_RES_DIRETORY_ROOT = "image/640x960/scene/interface/diggings/";
	
	private  GameObject m_parent ;
	
	private int m_lang;
	private string m_text;
	
	public GUISkin GuiSkin;
	

	
	public void Start (){
		
		// Uses BoolTips' static flag, so both panels report through the same value.
		BoolTips.isShowTips = true;
		
		TextureBG = Resources.Load(MINE_RES_DIRETORY_ROOT+"enter_bg_a") as Texture2D;
		TextureLable = Resources.Load(MINE_RES_DIRETORY_ROOT+"enter_bg_b") as Texture2D;
		
		int lang = GameGlobal.g_statistics.m_Language;
		// Only Chinese uses the cn subfolder; the English, Japanese, Korean and fallback branches
		// all load the same files from the root.
		if (  lang == (int)Language.E_LanguageCN) {
			GameGlobal.LoadBtnRes(btnSureTex,MINE_RES_DIRETORY_ROOT+"cn/","icon_yes_000%d");
		}else if (  lang == (int)Language.E_LanguageEN) {
			GameGlobal.LoadBtnRes(btnSureTex,MINE_RES_DIRETORY_ROOT,"icon_yes_000%d");
		}else if (  lang == (int)Language.E_LanguageJP) {
			GameGlobal.LoadBtnRes(btnSureTex,MINE_RES_DIRETORY_ROOT,"icon_yes_000%d");
		}else if (  lang == (int)Language.E_LanguageKO) {
			GameGlobal.LoadBtnRes(btnSureTex,MINE_RES_DIRETORY_ROOT,"icon_yes_000%d");
		}else {
			GameGlobal.LoadBtnRes(btnSureTex,MINE_RES_DIRETORY_ROOT,"icon_yes_000%d");
		}
		
		if (Utils.IsSmallScreen())
		{
			GuiSkin = Resources.Load("skin/ShopSureSkin1") as GUISkin;
		}
		else
		{
			GuiSkin = Resources.Load("skin/ShopSureSkin") as GUISkin;
		}
		mTipsBG = GameObject.CreatePrimitive(PrimitiveType.Cube);
		mTipsBG.renderer.material.shader = Shader.Find("Unlit/Transparent");
		mTipsBG.renderer.material.mainTexture = TextureBG;
		
		mTipsBG.transform.parent = gameObject.transform;
		mTipsBG.transform.localRotation = Quaternion.identity;
		mTipsBG.transform.name = "TipsBG";
		mTipsBG.transform.localPosition = new Vector3(0 , 23 , -15.7746f );
		mTipsBG.transform.localScale = new Vector3(2.837502f,1, 1.4f);
		
		
		////////////////yes//////////////
		mSure = GameObject.CreatePrimitive(PrimitiveType.Cube);
		mSure.renderer.material.shader = Shader.Find("Unlit/Transparent");
		mSure.renderer.material.mainTexture = btnSureTex[0];
		
		mSure.transform.parent = gameObject.transform;
		mSure.transform.localRotation = Quaternion.identity;
		mSure.transform.name = "TipsSure";
		// The single button sits centred at x 0, while the two-button panel places its buttons to
		// the left and right.
		mSure.transform.localPosition = new Vector3(0 , 24 , -10.5f);
		mSure.transform.localScale = new Vector3(0.5561503f,1, 0.196f);
		mSure.AddComponent(typeof(ClickEvent));
		
		
		////////////////lable//////////////
		mTextLable = GameObject.CreatePrimitive(PrimitiveType.Cube);
		mTextLable.renderer.material.shader = Shader.Find("Unlit/Transparent");
		mTextLable.renderer.material.mainTexture = TextureLable;
		
		mTextLable.transform.parent = gameObject.transform;
		mTextLable.transform.localRotation = Quaternion.identity;
		mTextLable.transform.name = "TipsLable";
		mTextLable.transform.localScale = new Vector3(1.28125f, 1, 0.390625f);
		// Placed one unit higher in local y than the label in the two-button panel.
		mTextLable.transform.localPosition = new Vector3(0 , 25, -13.8f);

		
		///////////////////事件/////////
		ClickEvent header = null;
		
		header = mSure.GetComponent(typeof(ClickEvent)) as  ClickEvent;
		header.setBtnTexture(btnSureTex[0], btnSureTex[1]);
		if (m_sureFunc != null) {
			header.setClickFunc(new ClickCallable(clickSure));
		}
		
		 // Start sets the message itself, so any text passed to setTipsText before Start is
		 // replaced; English gets its own string and every other language value gets one shared
		 // string.
		 lang = GameGlobal.g_statistics.m_Language;

		if (  lang == (int)Language.E_LanguageCN) 
			setTipsText("没有足够空间" , 0);
		else if (  lang == (int)Language.E_LanguageEN) 
			setTipsText("No enough space" , 0);
		else if (  lang == (int)Language.E_LanguageJP) 
			setTipsText("没有足够空间" , 0);
		else if (  lang == (int)Language.E_LanguageKO) 
			setTipsText("没有足够空间" , 0);
		else 
			setTipsText("没有足够空间" , 0);


		if(GameGlobal.g_statistics.m_SoundOn!=0){
			gameObject.AddComponent(typeof(AudioSource));
			AudioSource music  = gameObject.GetComponent(typeof(AudioSource)) as  AudioSource;
			music.clip = Resources.Load("Music/ogg格式/5其他画面音效/矿厂升级/提示板") as AudioClip;
			music.loop = false;
			music.Play();
		}
		
	}
	
	void OnGUI(){
		
		GUI.skin = GuiSkin;
		
		if(mTextLable != null){
			
			// The text is inset 20 from each side of the mapped rectangle, so a 300-wide label
			// area leaves 260 for the message.
			Rect rect =  Utils.Map3DPlaneTo2D( mTextLable , gameObject, mTextLable.renderer.material.mainTexture.width, mTextLable.renderer.material.mainTexture.height);
			rect.x   += 20;
			rect.width   -= 40;
			
			GUI.Label (rect , m_text );
		}
		
	}
	
	public  void showTips (  GameObject parent )  {
		
		
	}
	
	public void setTipsText(string text , int lang){
		
		m_text = text;
		m_lang = lang;
		
	}
	
	public void setCallBack( ICallable sureFunc ){
		m_sureFunc = sureFunc;
		
	}
	
	/// <summary>
	/// Clears the shared flag, runs the caller's callback with no arguments, then removes the
	/// notice.
	/// </summary>
	public void clickSure(GameObject go){
		
		BoolTips.isShowTips = false;
		m_sureFunc.Call(new object[0]);
		DestroyTips();
		
	}
	
	
	/// <summary>
	/// Works the same way as the two-button panel: while the label's world y is above 1.5, the
	/// label, background and button each drop 0.6 world units per frame. For example, a label
	/// starting at world y 25 moves 40 times and ends at 1.0.
	/// </summary>
	public void Update (){
		
		if(mTextLable != null){
			
			float pos = mTextLable.transform.position.y;
			if( pos >1.5f){
				
				pos -= 0.600f;
				
			}else{
				return;
			}
			
			float posTips = pos;
			
			Vector3 myVector3 = mTextLable.transform.position;  
			myVector3.y = posTips;
			mTextLable.transform.position = myVector3;
			
			
			float posTipsBG = mTipsBG.transform.position.y - 0.600f;
			
			Vector3 myVector3BG = mTipsBG.transform.position;  
			myVector3BG.y = posTipsBG;
			mTipsBG.transform.position = myVector3BG;
			
			
			
			float yes = mSure.transform.position.y - 0.600f;
			
			Vector3 yesVector3 = mSure.transform.position;  
			yesVector3.y = yes;
			mSure.transform.position = yesVector3;
			
		}
		
		
	}
	
	
	/// <summary>
	/// Removes the label, background and button cubes and then this component, leaving the host
	/// object and any AudioSource added in Start.
	/// </summary>
	public void DestroyTips(){
		
		Destroy(mTextLable);
		Destroy(mTipsBG);
		Destroy(mSure);
		Destroy(this);
	}
	
	
	
	
}

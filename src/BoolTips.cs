/*
 * Builds a yes/no prompt under this object from four textured cube primitives: a background, a
 * text label and two buttons. Each frame it slides the prompt down and draws the message text over
 * the label with IMGUI. The caller sets the text with setTipsText and the two callbacks with
 * setCallBack before Start runs. Start loads the textures, GUI skin and optional sound, and wires
 * each button's ClickEvent to clickYes or clickNo through a ClickCallable. A click clears the
 * static isShowTips flag, calls the chosen callback and destroys the prompt parts.
 */
using UnityEngine;
using Boo.Lang;

public class BoolTips : MonoBehaviour {
	
	public static  float scale_div = 320;
	public Texture2D TextureBG;
	public Texture2D TextureLable;
	
	
	/// <summary>
	/// Called with an empty argument array when its button is released on itself. It must be set
	/// through setCallBack before Start, because Start wires a button's click only when its
	/// callback is non-null.
	/// </summary>
	public  ICallable m_yesFunc ;
	public  ICallable m_noFunc ;
	
	/// <summary>
	/// Both arrays have two slots filled by GameGlobal.LoadBtnRes: slot 0 goes to ClickEvent as the
	/// default texture and slot 1 as the pressed one.
	/// </summary>
	private Texture2D[] btnYesTex = new Texture2D[2];
	private Texture2D[] btnNoTex = new Texture2D[2];
	
	public  GameObject mTextLable ;
	public  GameObject mTipsBG ;
	public  GameObject mYes ;
	public  GameObject mNo ;
	
	string MINE_RES_DIRETORY_ROOT = "image/640x960/scene/interface/diggings/";
	string MINE_RES_DIRETORY_ROOT_CN = "image/640x960/scene/interface/diggings/cn/";
	
	private  GameObject m_parent ;
	public static    string MUSIC_DIR = "Music/ogg格式/";
	private int m_lang;
	private string m_text;
	
	/// <summary>
	/// Static and shared with FullTips: Start of either panel sets it true and every click handler
	/// sets it false.
	/// </summary>
	public static bool isShowTips;
	
	public GUISkin GuiSkin;
	
	
	public void Start (){
		isShowTips = true;
		
		TextureBG = Resources.Load(MINE_RES_DIRETORY_ROOT+"enter_bg_a") as Texture2D;
		TextureLable = Resources.Load(MINE_RES_DIRETORY_ROOT+"enter_bg_b") as Texture2D;
		// Chinese takes the button textures from the cn subfolder; every other language value uses
		// the root folder, where the background and label textures always come from.
		if(GameGlobal.g_statistics.m_Language==(int)Language.E_LanguageCN){
			GameGlobal.LoadBtnRes(btnYesTex,MINE_RES_DIRETORY_ROOT_CN,"icon_yes_000%d");
			GameGlobal.LoadBtnRes(btnNoTex,MINE_RES_DIRETORY_ROOT_CN,"icon_no_000%d");
		}else{
			GameGlobal.LoadBtnRes(btnYesTex,MINE_RES_DIRETORY_ROOT,"icon_yes_000%d");
			GameGlobal.LoadBtnRes(btnNoTex,MINE_RES_DIRETORY_ROOT,"icon_no_000%d");
		}
		if (Utils.IsSmallScreen())
		{
			GuiSkin = Resources.Load("skin/ShopSureSkin1") as GUISkin;
		}
		else
		{
			GuiSkin = Resources.Load("skin/ShopSureSkin") as GUISkin;
		}
		
		// Each part gets a distinct name.
		mTipsBG = GameObject.CreatePrimitive(PrimitiveType.Cube);
		// Each part is a cube parented to this object, so the local positions and scales below are
		// relative to this object's transform.
		mTipsBG.renderer.material.shader = Shader.Find("Unlit/Transparent");
		mTipsBG.renderer.material.mainTexture = TextureBG;
		
		mTipsBG.transform.parent = gameObject.transform;
		mTipsBG.transform.localRotation = Quaternion.identity;
		mTipsBG.transform.name = "TipsBG";
		mTipsBG.transform.localPosition = new Vector3(0 , 23 , -15.7746f );
		mTipsBG.transform.localScale = new Vector3(2.837502f,1, 1.4f);
		
		
		////////////////yes//////////////
		mYes = GameObject.CreatePrimitive(PrimitiveType.Cube);
		mYes.renderer.material.shader = Shader.Find("Unlit/Transparent");
		mYes.renderer.material.mainTexture = btnYesTex[0];
		
		mYes.transform.parent = gameObject.transform;
		mYes.transform.localRotation = Quaternion.identity;
		mYes.transform.name = "TipsYes";
		mYes.transform.localPosition = new Vector3(-6.138717f , 24 , -10.5f);
		mYes.transform.localScale = new Vector3(0.5561503f,1, 0.196f);
		mYes.AddComponent(typeof(ClickEvent));
		
		
		////////////////no//////////////
		mNo = GameObject.CreatePrimitive(PrimitiveType.Cube);
		mNo.renderer.material.shader = Shader.Find("Unlit/Transparent");
		mNo.renderer.material.mainTexture = btnNoTex[0];
		
		mNo.transform.parent = gameObject.transform;
		mNo.transform.localRotation = Quaternion.identity;
		mNo.transform.name = "TipsNo";
		mNo.transform.localPosition = new Vector3(5.334042f , 24f , -10.5f);
		mNo.transform.localScale = new Vector3(0.5561503f,1, 0.196f);
		mNo.AddComponent(typeof(ClickEvent));
		
		
		////////////////lable//////////////
		mTextLable = GameObject.CreatePrimitive(PrimitiveType.Cube);
		mTextLable.renderer.material.shader = Shader.Find("Unlit/Transparent");
		mTextLable.renderer.material.mainTexture = TextureLable;

		mTextLable.transform.parent = gameObject.transform;
		mTextLable.transform.localRotation = Quaternion.identity;
		mTextLable.transform.name = "TipsLable";
		mTextLable.transform.localScale = new Vector3(1.28125f ,1 ,0.390625f);
		mTextLable.transform.localPosition = new Vector3(0 , 24 , -13.8f );
		
		///////////////////事件/////////
		ClickEvent header = null ;
		
		header = mYes.GetComponent(typeof(ClickEvent)) as  ClickEvent;
		header.setBtnTexture(btnYesTex[0],btnYesTex[1]);
		// Without a callback the button gets no click function, so a release on it only restores
		// its default texture.
		if(m_yesFunc!=null){
			header.setClickFunc(new ClickCallable(clickYes));
		}
		
		header = mNo.GetComponent(typeof(ClickEvent)) as  ClickEvent;
		header.setBtnTexture(btnNoTex[0],btnNoTex[1]);
		if(m_noFunc!=null){
			header.setClickFunc(new ClickCallable(clickNo));
		}
		
		// The AudioSource is added to this object itself and is not removed by DestroyTips.
		if(GameGlobal.g_statistics.m_SoundOn!=0){
		gameObject.AddComponent(typeof(AudioSource));
		AudioSource music  = gameObject.GetComponent(typeof(AudioSource)) as  AudioSource;
		music.clip = Resources.Load(MUSIC_DIR+"5其他画面音效/矿厂升级/提示板") as AudioClip;
		music.loop = false;
		music.Play();
		}
	}
	
	void OnGUI(){
		
		GUI.skin = GuiSkin;
		
		if(mTextLable != null){
			
			// The label cube is mapped to a screen rectangle sized from its texture, then inset by
			// 20 on each side: a rect at x 100 with width 300 draws the text at x 120 with width
			// 260.
			Rect rect =  Utils.Map3DPlaneTo2D( mTextLable , gameObject , mTextLable.renderer.material.mainTexture.width, mTextLable.renderer.material.mainTexture.height);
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
	
	public void setCallBack( ICallable yesFunc ,  ICallable noFunc ){
		m_yesFunc = yesFunc;
		m_noFunc = noFunc;
	
	}
	
	/// <summary>
	/// Clears the shared flag first, runs the caller's callback, then removes the prompt; this is
	/// only wired when m_yesFunc was non-null at Start.
	/// </summary>
	public void clickYes(GameObject go){

		isShowTips = false;
		m_yesFunc.Call(new object[0]);
		DestroyTips();
	
	}
	
	public void clickNo(GameObject go){
		
		isShowTips = false;
		m_noFunc.Call(new object[0]);
		DestroyTips();
	}
	
	
	/// <summary>
	/// While the label's world y is above 1.5, every frame moves all four parts down 0.6 world
	/// units so their layout holds. The test uses the y before moving, so it can end below 1.5:
	/// from 24, 37 steps reach 1.8, one more reaches 1.2, and the next frame returns early.
	/// </summary>
	public void Update (){

		// After DestroyTips the destroyed label compares equal to null, so the slide stops.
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
			
			
			
			float yes = mYes.transform.position.y - 0.600f;
			
			Vector3 yesVector3 = mYes.transform.position;  
			yesVector3.y = yes;
			mYes.transform.position = yesVector3;
			
			
			float no = mNo.transform.position.y - 0.600f;
			
			Vector3 noVector3 = mNo.transform.position;  
			noVector3.y = no;
			mNo.transform.position = noVector3;
			
		}
		
	
	}
	
	
	/// <summary>
	/// Removes the four child cubes and then this component, leaving the host GameObject and any
	/// AudioSource added in Start; Unity carries out the destruction at the end of the frame.
	/// </summary>
	public void DestroyTips(){
		
		Destroy(mTextLable);
		Destroy(mTipsBG);
		Destroy(mYes);
		Destroy(mNo);
		Destroy(this);
	}
	
	
	
	
}

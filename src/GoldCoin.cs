/*
 * Flies a coin to a fixed point, plays a seven-frame burst there and credits the player's income.
 * GetGoldCoin instantiates the prefab under a parent and stores the amount. Start loads the
 * frames, plays the preset sound and sets step to 2. Update then acts on step: in state 2 the coin
 * moves until it arrives, GoldEffect builds the burst quad and Update hides the coin; in state 3
 * the frames advance on a timer until the burst and the coin are destroyed.
 */
using UnityEngine;

public class GoldCoin : MonoBehaviour {
	private int step;
	private Vector3 CoinEndPoint = new Vector3(7.008838f, 7f, 8.319f);


	public static string MUSIC_DIR = "Music/ogg格式/";
	public AudioSource music; 

	private  string TEXTURE_DIR = GameGlobal.IMG_DIR + "interface/graveyard/gold_effect/";
	private UnityScript.Lang.Array TextureAnim = new UnityScript.Lang.Array();
	private GameObject mEffect;
	private int TEXTURE_COUNT = 7;

	private int mFrameIndex;
	private float mDeltaTime;
 	private float scale_div = 320f;

	public int mCount;

	/// <summary>
	/// The prefab must carry a GoldCoin component. count is the amount added to income partway
	/// through the burst.
	/// </summary>
	public static void GetGoldCoin( GameObject parent, Vector3 position, int count ){
		GameObject goldCoinPref = (GameObject) Resources.Load("Prefabs/GoldCoinPref", typeof(GameObject));
		GameObject goldCoin = (GameObject) Instantiate(goldCoinPref, new Vector3(0,0,-2),Quaternion.identity);
		goldCoin.transform.parent = parent.transform;
		goldCoin.transform.localPosition = position;
		goldCoin.transform.localRotation = Quaternion.identity;

		GoldCoin zGoldCoin = (GoldCoin)goldCoin.GetComponent(typeof(GoldCoin));
		zGoldCoin.mCount = count;
	}


	public virtual void PlayMusicEffect(){
		if(GameGlobal.g_statistics.m_SoundOn != 0)
			music.Play();
	}

	public virtual void PlayGoldEffectMusic(){
		AudioClip clip = null;
		if(GameGlobal.g_statistics.m_SoundOn != 0){
			clip = Resources.Load(MUSIC_DIR + "2正常游戏/3金币效果/获得") as AudioClip;
			music.clip = clip;
			music.Play();
		}
	}


	public virtual void LoadTextures(){
		int i = 0;
		Texture2D texture;
		// i runs from 1 to 7, so the names go from gold_effect_0001 to gold_effect_0007 and each
		// texture sits at list index i - 1.
		for(i = 1; i < TEXTURE_COUNT + 1; i++){
			texture = Resources.Load( TEXTURE_DIR + "gold_effect_000" + i) as Texture2D;
			TextureAnim.Add(texture);
		}
				
	}
			
	public virtual void Start () {
		LoadTextures();
		step = 2;
		PlayMusicEffect();

	}
	
	// Update is called once per frame
	public virtual void Update () {
		if (step == 2){
			if(!MoveToPoint(CoinEndPoint, -0.4f)){
				GoldEffect();
				gameObject.renderer.enabled = false;
				step = 3;
			}
		}
		else if(step == 3){
			mDeltaTime += Time.deltaTime;
			if(mDeltaTime > 0.1f){
				// GoldEffect shows frame 0, and each later tick of more than 0.1 s shows the next
				// frame. When the index reaches 5, income is credited once. At 7 the effect and
				// the coin are destroyed; Destroy waits until the end of the frame, so the
				// assignment below still reaches a live object.
				if(mFrameIndex == TEXTURE_COUNT){
					mFrameIndex = 0;					
					Destroy(mEffect);
					Destroy(this.gameObject);
				}else if(mFrameIndex == TEXTURE_COUNT -2){
					GameGlobal.g_statistics.m_Income += mCount;
				}

				mEffect.renderer.material.mainTexture = (Texture) TextureAnim[mFrameIndex];
				mFrameIndex++;
				mDeltaTime = 0;

			}
		}
	}

	/// <summary>
	/// Uses the same step rule as GetStone, but with dlen -0.4, and it returns true while the coin
	/// is still moving. The y of the end point is ignored, so the coin keeps its own height.
	/// </summary>
	public virtual bool MoveToPoint( Vector3 pos, float dlen  ){
		float deltaX = gameObject.transform.localPosition.x - pos.x;
		float deltaZ = gameObject.transform.localPosition.z - pos.z;
		float len = Mathf.Sqrt(deltaX * deltaX + deltaZ * deltaZ); 
		if(len > 0.5f){
			float cosa = dlen * deltaX / len; 		
			float sina = dlen * deltaZ / len; 

			gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x + cosa, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z + sina); 
			return true;
		}
		return false;

	}

	public virtual void GoldEffect(){
		mEffect = GameObject.CreatePrimitive(PrimitiveType.Quad);
		mEffect.renderer.material.shader = Shader.Find("Unlit/Transparent");
		mFrameIndex = 0;
		mEffect.transform.parent = gameObject.transform.parent;
		mEffect.transform.localPosition = CoinEndPoint;
		mEffect.transform.Rotate(new Vector3(90,180,0));
		
		mEffect.renderer.material.mainTexture = (Texture) TextureAnim[mFrameIndex];
		Texture2D mTexture = (Texture2D) TextureAnim[mFrameIndex];
		// A 160-pixel-wide first frame gives an X scale of 0.5.
		mEffect.transform.localScale = new Vector3(mTexture.width / scale_div, 1, mTexture.height / scale_div);
		mFrameIndex++;

		step = 3;
		PlayGoldEffectMusic();

	}	
}

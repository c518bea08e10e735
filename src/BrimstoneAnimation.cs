/*
 * Plays a short frame animation on its own object, using textures from the asset bundle that
 * BrimstoneEffect loads, and partway through hits zombies under a fixed point. Start loads the
 * frames, shows the first one and works out the hit point. Update advances one frame per 0.1 s
 * tick, runs HitTest on the tick where the index is 4, and destroys the object after the last
 * frame. The static COUNT tallies finished animations across instances, and the tenth releases the
 * shared bundle through BrimstoneEffect.DisposeRes.
 */
using UnityEngine;
using System;

public class BrimstoneAnimation : MonoBehaviour {
	/// <summary>
	/// DisposeRes resets it to 0; the limit of 10 matches the number of animations BrimstoneEffect
	/// spawns.
	/// </summary>
	public static int COUNT=0;
	private UnityScript.Lang.Array TextureAnim = new UnityScript.Lang.Array();
	
	public static string MUSIC_DIR = "Music/ogg格式/";
	
	string TEXTURE_DIR = GameGlobal.IMG_DIR+ "interface/graveyard/properties/sulfurgem_use/sulfurgem_use_a/";
	int TEXTURE_COUNT = 7;
	float mDeltaTime;
	int mFrameIndex;
	
	public AudioSource music;
	
	Vector2 hitPoint = new Vector2(0 , 0);
	void Start () {
		LoadTextures();
		gameObject.renderer.material.shader = Shader.Find("Unlit/Transparent");
		gameObject.renderer.material.mainTexture = TextureAnim[mFrameIndex] as Texture;
		mFrameIndex++;
		
		hitPoint =  PlaneUtils.getPlane2DPosition(gameObject  , null);
		Texture2D tex = TextureAnim[0] as Texture2D;
		// The hit point sits a quarter of the first frame's texture height above the object's 2D
		// position.
		hitPoint.y +=tex.height/4;
		if(GameGlobal.g_statistics.m_SoundOn!=0){
			gameObject.AddComponent(typeof(AudioSource));
			music  = gameObject.GetComponent(typeof(AudioSource)) as  AudioSource;
			music.clip = Resources.Load(MUSIC_DIR+"2正常游戏/10硫磺石/泡泡效果 (2)") as AudioClip;
			PlayMusicEffect();
		}
	}
	
	public  void LoadTextures (){
		int i =0;
		Texture2D tex = null;
		// Indices run from 1 to TEXTURE_COUNT and are padded to four digits, e.g. 3 gives
		// sulfurgem_use_a_0003; the second branch only applies from 10 up.
		for ( i = 1 ;  i < TEXTURE_COUNT  + 1; i++) {
			if(i < 10){
				tex  =  BrimstoneEffect.assetBundle .Load("sulfurgem_use_a_000"+i) as Texture2D;
			}else{
				tex  =  BrimstoneEffect.assetBundle .Load("sulfurgem_use_a_00"+i) as Texture2D;
			}
			TextureAnim.Add(tex);
		}
	}
	
	void Update () {
		
		mDeltaTime+=Time.deltaTime;
		
		if(mDeltaTime > 0.1f){
			
			if(mFrameIndex == TEXTURE_COUNT){
				
				// Destroy takes effect after this frame, so the lines below still run; resetting
				// to 0 keeps the index inside the seven loaded frames.
				mFrameIndex = 0;
				Destroy(this.gameObject);
				COUNT++;
				
				if(COUNT==10){
					
					BrimstoneEffect.DisposeRes();
				}
				
			}else if(mFrameIndex == 4){
				HitTest();
			}
			gameObject.renderer.material.mainTexture = TextureAnim[mFrameIndex] as Texture;
			mFrameIndex++;
			mDeltaTime = 0;
		}
	}
	
	public  void PlayMusicEffect(){
		if(GameGlobal.g_statistics.m_SoundOn!=0){
			music.Play();
		}
	}
	
	public void HitTest(){
		int hitValue = 0;
		int i ;
		for (  i = 0; i < ZombieMainList.ZombieList.Count; i++) {
			ZombieMainList.ZombieNormal zombie = ZombieMainList.ZombieList[i];
			
			if(zombie.m_status == GameConstants.ZombieActionStatus.Z_NORMAL ){
				
				if( ZombieHit.FixPointHitTest( hitPoint ,  zombie )){
					
					// Integer Random.Range excludes the upper bound, so the hit value is 0 to 6.
					zombie.Hit(UnityEngine.Random.Range(0,7));
					
					ZombieAnimation script = null;
					
					if(zombie.m_status == GameConstants.ZombieActionStatus.Z_HIT_DEAD){
						
						script = (ZombieAnimation)zombie.m_GameObject.GetComponent(typeof(ZombieAnimation));
						script.setZombieStatus((int)ZombieActionStatus.zombie_action_over);
						
						ZombieMainList.RemoveZombieFromG(zombie);
						
						GameGlobal.g_statistics.m_Income += GameConstants.ZombieCoins[zombie.m_ZombieType];
						// Steps back so index i is read again, for the case where the removal
						// shifts the next zombie into this slot.
						i--;
					}else if(zombie.m_status == GameConstants.ZombieActionStatus.Z_CAPTIVITY){
						
						
						script = (ZombieAnimation)zombie.m_GameObject.GetComponent(typeof(ZombieAnimation));
						script.setZombieStatus((int)ZombieActionStatus.zombie_action_catch);
						
						
						ZombieMainList.RemoveZombieFromG(zombie);
						
						MineManager.AddMineZombie(zombie.m_ZombieType);
						
						i--;
						
					}

				}
			}
			
		}
		
	}
}

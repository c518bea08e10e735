/*
 * Runs one zombie sprite: a textured plane whose frames, overlay planes (smog, net, tool effect,
 * purify burst, produce sign), sounds and statistics follow its action status. createZombie and
 * createMineZombie spawn and place it, and status changes go through setZombieStatus, which
 * reloads the frame list that Update advances every 0.15 seconds. In the mine, Update raycasts
 * mouse presses onto this zombie by its unique name and starts OnTouchDown, which collects a
 * produced stone, applies the selected tool, or drags the zombie. The release reaches OnTouchUp,
 * which sends it to the stove, puts it in the cage or snaps it back to its slot. After a tool's
 * animation, Update rolls a random number to send it back to work, purify it, or restore its
 * earlier status; gold and per-type counts live in the shared GameGlobal.g_statistics.
 */
using UnityEngine; 
using System.Collections; 
using System; 
using Boo.Lang;

[Serializable]
public class ZombieAnimation : MonoBehaviour{ 
	/// <summary>
	/// Zombie kind; getZombieNameByType maps 0–11 to a name, and the value also indexes
	/// GameConstants arrays and the per-type statistics.
	/// </summary>
	public int m_type;
	/// <summary>
	/// Current ZombieActionStatus value; it picks the frame set setZombieStatus loads and the
	/// branch Update's frame timer takes.
	/// </summary>
	private int m_status;
	/// <summary>
	/// Seconds since the body frame last advanced; Update resets it each time it passes 0.15.
	/// </summary>
	private float m_deltaTime;
	/// <summary>
	/// Seconds waited after a tool animation ends; at 0.8 Update rolls the wake-up outcome.
	/// </summary>
	private float m_unitDeltaTime;
	private float m_zombieDeltaTime;
	private float m_smogDeltaTime;
	/// <summary>
	/// Gold charged by the last useUtil; ShowMinus reads it, so it must be set before that call.
	/// </summary>
	private int intConsume;
	/// <summary>
	/// Body textures for the current action, refilled by setZombieStatus and indexed by
	/// m_zombieFrameIndex.
	/// </summary>
	private UnityScript.Lang.Array m_actionFrames = new UnityScript.Lang.Array();
	private int m_zombieFrameIndex;
	private int m_propsFrameIndex;
	private int m_smogFrameIndex;
	/// <summary>
	/// Frame count of the current action; Update wraps the index modulo this, and for purify it is
	/// the point where the zombie is destroyed.
	/// </summary>
	private int m_zombieFrameIndexMax = 2;
	private int m_propsFrameIndexMax = 5;
	private int m_smogFrameIndexMax = 5;
	private int m_utileType;
	private float workTime;
	private float produceTime;
	private GameObject m_parent;
	/// <summary>
	/// Set by createZombie when the parent object is named "mine"; gates all touch handling and the
	/// work-status check.
	/// </summary>
	public bool m_isInMine;
	private bool m_isShow = true;
	public MineZombie m_zombieMine;
	public ZombieMainList.DestroyZombie m_DestroyZombie;
	/// <summary>
	/// Point a caught zombie moves toward; MoveToPoint uses only its x and z.
	/// </summary>
	private Vector3 mFortPosition = new Vector3(0, -2, 10.5f);
	public int mCoinCount;
	/// <summary>
	/// Status to restore when a tool leaves the zombie neither working nor purified;
	/// setZombieStatus does not overwrite it while the zombie is in the hit status.
	/// </summary>
	private int m_lastStatus;
	/// <summary>
	/// True from a tool use until the wake-up roll; it makes Update run the tool animation and
	/// makes OnTouchUp ignore releases.
	/// </summary>
	private bool m_isUseUtil;
	public SharpCircle m_body;
	public mine mMine;
	public bool isZombieDown;
	public AudioSource music;
	public GameObject m_SignObject;
	private string m_SignDir = "image/640x960/scene/interface/diggings/";
	private GameObject m_OverObject;
	private UnityScript.Lang.Array m_OverFrames = new UnityScript.Lang.Array();
	private string m_OverDir = "image/640x960/scene/interface/graveyard/purify/";
	private UnityScript.Lang.Array m_PropsFrames = new UnityScript.Lang.Array();
	private GameObject m_PropsObject;
	private UnityScript.Lang.Array m_SmogFrames = new UnityScript.Lang.Array();
	/// <summary>
	/// Smog plane kept only while mining; setZombieStatus destroys it on any other status.
	/// </summary>
	public GameObject m_SmogObject;
	private GameObject m_AddNum;
	/// <summary>
	/// Set when a press collected a stone, so the matching OnTouchUp skips the drop handling and
	/// just clears it.
	/// </summary>
	private bool pressSign;
	public int hit = -1;
	private AnimPlane command;
	public RaycastHit hitRay;
	public GameObject @object;
	/// <summary>
	/// Timer for the tool animation; a tool frame is shown only on frames where it is 0, and it
	/// returns to 0 after 0.2 seconds.
	/// </summary>
	private float m_propDeltaTime;

	/// <summary>
	/// Counter that gives each spawned zombie a distinct name ("zombie0", "zombie1", ...), which
	/// Update's raycast compares against.
	/// </summary>
	public static int zombie_num = 0;
	public static string ROLE_DIR = "image/640x960/scene/corpse/";
	public static string ROLE_MINE_DIR = "mining/flank/";
	public static string ROLE_MINE_SMOG_DIR = "";
	public static string ROLE_WALK_DIR = "walk/";
	public static string ROLE_GOLDBRIKE_DIR = "goldbrick/";
	public static string ROLE_HIT_DIR = "hit/";
	public static string ROLE_MINING_DIR = "mining/";
	/// <summary>
	/// Pixels per world unit for plane scale: a 160-pixel-wide texture gives a local x scale of
	/// 0.5.
	/// </summary>
	public static float scale_div = 320;
	
	public static int MUSIC_ZM_PURIFY=1;		//净化
	public static int MUSIC_ZM_CATCH=2;			//被捕获
	public static int MUSIC_ZM_FIRE=3;			//被火烧
	public static int MUSIC_ZM_HUMMER=4;		//木槌
	public static int MUSIC_ZM_WATER=5;			//水壶
	public static int MUSIC_ZM_THONG=6;			//皮鞭
	public static int MUSIC_ZM_GUN=7;			//电枪
	/// <summary>
	/// No initializer, so it holds 0; LoadMusicEffect tests it first, so type 0 selects the mining
	/// clip.
	/// </summary>
	public static int MUSIC_ZM_MINE;			//挖矿
	public static int MUSIC_ZM_SLEEP=8;			//睡觉
	
	public static string MUSIC_DIR = "Music/ogg格式/";

    /// <summary>
    /// Only assigns music.clip; playback is separate. A type matching no branch returns before the
    /// assignment, leaving the previous clip in place.
    /// </summary>
    public virtual void LoadMusicEffect(int type)
    {
        AudioClip clip = null;
        if (type == MUSIC_ZM_MINE)
        {
            clip = Resources.Load(MUSIC_DIR + "3矿厂/1挖矿/挖矿修改3") as AudioClip;
        }
        else if (type == MUSIC_ZM_PURIFY)
        {
            clip = loadOverAudio();
        }
        else if (type == MUSIC_ZM_CATCH)
        {
            clip = Resources.Load(MUSIC_DIR + "5其他画面音效/捕僵尸到矿厂/抓住 (2)") as AudioClip;
        }
        else if (type == MUSIC_ZM_FIRE)
        {
            clip = Resources.Load(MUSIC_DIR + "5其他画面音效/火炉烧僵尸/火炉删除角色") as AudioClip;
        }
        else if (type == MUSIC_ZM_HUMMER)
        {
            clip = Resources.Load(MUSIC_DIR + "3矿厂/5努力木槌/木槌") as AudioClip;
        }
        else if (type == MUSIC_ZM_WATER)
        {
            clip = Resources.Load(MUSIC_DIR + "3矿厂/7加班神水/加班神水整体效果") as AudioClip;
        }
        else if (type == MUSIC_ZM_THONG)
        {
            clip = Resources.Load(MUSIC_DIR + "3矿厂/6勤劳皮鞭/皮鞭") as AudioClip;
        }
        else if (type == MUSIC_ZM_GUN)
        {
            clip = Resources.Load(MUSIC_DIR + "3矿厂/4神速电抢/电抢 (2)") as AudioClip;
        }
        else if (type == MUSIC_ZM_SLEEP)
        {
            clip = Resources.Load(MUSIC_DIR + "3矿厂/2偷懒/呼噜)") as AudioClip;
        }
        else
        {
            return;
        }
        music.clip = clip;
    }

    /// <summary>
    /// Picks the purify clip by m_type; for a type not listed it returns null, and LoadMusicEffect
    /// then assigns that null as the clip.
    /// </summary>
    public virtual AudioClip loadOverAudio()
    {
        AudioClip clip;
        if (m_type == (int)ZombieType.zombie_akuma)
            clip = Resources.Load(MUSIC_DIR + "4僵尸净化音效/12红恶鬼/红恶鬼") as AudioClip;
        else if (m_type == (int)ZombieType.zombie_death)
            clip = Resources.Load(MUSIC_DIR + "4僵尸净化音效/10死神/死神") as AudioClip;
        else if (m_type == (int)ZombieType.zombie_dracula)
            clip = Resources.Load(MUSIC_DIR + "4僵尸净化音效/吸血男爵") as AudioClip;
        else if (m_type == (int)ZombieType.zombie_franklyn)
            clip = Resources.Load(MUSIC_DIR + "4僵尸净化音效/科学怪人") as AudioClip;
        else if (m_type == (int)ZombieType.zombie_jumpjumpzomb)
            clip = Resources.Load(MUSIC_DIR + "4僵尸净化音效/跳跳僵尸") as AudioClip;
        else if (m_type == (int)ZombieType.zombie_littleghost)
            clip = Resources.Load(MUSIC_DIR + "4僵尸净化音效/幽灵") as AudioClip;
        else if (m_type == (int)ZombieType.zombie_mummy)
            clip = Resources.Load(MUSIC_DIR + "4僵尸净化音效/木乃伊") as AudioClip;
        else if (m_type == (int)ZombieType.zombie_officezomb)
            clip = Resources.Load(MUSIC_DIR + "4僵尸净化音效/丧尸)") as AudioClip;
        else if (m_type == (int)ZombieType.zombie_pumpjack)
            clip = Resources.Load(MUSIC_DIR + "4僵尸净化音效/南瓜") as AudioClip;
        else if (m_type == (int)ZombieType.zombie_snowman)
            clip = Resources.Load(MUSIC_DIR + "4僵尸净化音效/雪男") as AudioClip;
        else if (m_type == (int)ZombieType.zombie_umbrella)
            clip = Resources.Load(MUSIC_DIR + "4僵尸净化音效/独脚怪") as AudioClip;
        else if (m_type == (int)ZombieType.zombie_wolverine)
            clip = Resources.Load(MUSIC_DIR + "4僵尸净化音效/狼人") as AudioClip;
        else
            return null;
        return clip;
    }

	
	//播放音乐
    public virtual void PlayMusicEffect()
    {
		// Plays whatever clip was last assigned, and only while the sound setting is nonzero.
		if(GameGlobal.g_statistics.m_SoundOn != 0)	music.Play();
    }

    public virtual void LoadAndPlayMusic(int type)
    {
        LoadMusicEffect(type);
        PlayMusicEffect();
    }

    /// <summary>
    /// Spawns the zombie prefab under parent, sets its type, unique name and mine flag, then
    /// applies initStatus to load its first frames and scale.
    /// </summary>
    public static GameObject createZombie(GameObject parent, int zombieType, int initStatus)
    {
    	GameObject prefabObj = (GameObject)Resources.Load("Prefabs/ZombieAnimation", typeof(GameObject));
		// Spawned at a fixed point; createMineZombie or the caller moves it afterward.
		GameObject zombieObj = (GameObject)UnityEngine.Object.Instantiate(prefabObj,new Vector3(-100, 100, -2), Quaternion.identity);
		zombieObj.transform.Rotate(new Vector3(90, 180, 0));
		zombieObj.renderer.material.shader = Shader.Find("Unlit/Transparent");
		zombieObj.transform.parent = parent.transform;
		ZombieAnimation zombiecript = (ZombieAnimation)zombieObj.GetComponent(typeof(ZombieAnimation));
		zombiecript.m_parent = parent;
		zombiecript.m_type = zombieType;
		// The raycast in Update matches the hit object's name against this, so names must not
		// repeat.
		zombieObj.name = "zombie"+zombie_num ;
		zombie_num = zombie_num +1;
		if (parent.name == "mine") 
		{
			zombiecript.m_isInMine = true;
		}
		// Setting m_status first makes setZombieStatus copy initStatus into m_lastStatus, so a
		// later tool revert returns to the starting action (unless initStatus is the hit status).
		zombiecript.m_status = initStatus;
    	zombiecript.setZombieStatus(initStatus);

		return zombieObj;
    }
	
	/// <summary>
	/// Spawns a zombie for a MineManager record, moves it to the fixed slot of its positionType,
	/// and caches the mine component of its parent.
	/// </summary>
	public static GameObject createMineZombie(GameObject parent, MineZombie zombie)
	{
		GameObject zombieObj = createZombie(parent,zombie.zombieType,zombie.zombieStatus);
		ZombieAnimation zombiecript = (ZombieAnimation)zombieObj.GetComponent(typeof(ZombieAnimation));
		zombiecript.m_zombieMine = zombie;
		zombieObj.transform.position = (Vector3)MineManager.zombieFixLocs[zombie.positionType];
		if(zombiecript.m_SmogObject != null)
		{
			// Smog sits at the zombie's local x and z but 0.1 lower in y.
			zombiecript.m_SmogObject.transform.localPosition = zombieObj.transform.localPosition;
			zombiecript.m_SmogObject.transform.localPosition = new Vector3(zombiecript.m_SmogObject.transform.localPosition.x,
																			zombieObj.transform.localPosition.y - 0.1f,
																			zombiecript.m_SmogObject.transform.localPosition.z);
		}
		// Cached so drag and drop code can ask the mine about the stove without another lookup.
		zombiecript.mMine = (mine)(zombieObj.transform.parent.gameObject.GetComponent(typeof(mine)));
		return zombieObj;
	}
	
	
	/// <summary>
	/// While mining or holding a gold brick, recomputes local y from the texture height: height 128
	/// gives 2, so a world y of 0 yields local y -(0 - 2 - 5) = 7.
	/// </summary>
	public virtual void updatePos()
	{
		if(m_status == (int)ZombieActionStatus.zombie_action_mining || m_status == (int)ZombieActionStatus.zombie_goldbrick)
		{
			float m_mainHight = 	gameObject.renderer.material.mainTexture.height / 64f;
			gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x,
															-(transform.position.y - m_mainHight-5),
															gameObject.transform.localPosition.z);
		}
	}
	
	/// <summary>
	/// Switches to the gold-brick status, which plays the sleep clip, and adds a sign plane above
	/// the zombie that the player taps to collect the stone.
	/// </summary>
	public virtual void setProduceTips()
	{
		setZombieStatus((int)ZombieActionStatus.zombie_goldbrick);
		Texture2D signTexture = null;
		m_SignObject = GameObject.CreatePrimitive(PrimitiveType.Plane);
		m_SignObject.renderer.material.shader = Shader.Find("Unlit/Transparent");
		if(m_isShow)
		{
			signTexture = Resources.Load(m_SignDir + "prompt") as Texture2D;
			m_SignObject.renderer.material.mainTexture = signTexture;
			m_SignObject.transform.parent = gameObject.transform;
			m_SignObject.transform.localRotation = Quaternion.identity;
			// Dividing by the zombie's scale cancels the parent's scaling, so the sign's world
			// size is its texture size over scale_div.
			m_SignObject.transform.localScale = new Vector3(signTexture.width / scale_div/transform.localScale.x,1,signTexture.height / scale_div/transform.localScale.z);
			
			Vector3 pos = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			// Screen point of the zombie shifted 10 px right and raised by half the zombie texture
			// height plus half the sign height (both scaled by GetScaleDiv()/320), minus 10 px.
			Vector3 zombiePos = new Vector3(pos.x + 10,
											pos.y + gameObject.renderer.material.mainTexture.height * (Utils.GetScaleDiv() / 320) / 2 + m_SignObject.renderer.material.mainTexture.height* (Utils.GetScaleDiv() / 320) / 2 - 10,
											pos.z * 2);
			m_SignObject.transform.position = Camera.main.ScreenToWorldPoint(zombiePos);
			// After the screen-based placement only x and z are kept; local y is forced to -1.
			m_SignObject.transform.localPosition = new Vector3(m_SignObject.transform.localPosition.x,
																-1,
																m_SignObject.transform.localPosition.z);
			
		}
		
	}
	
	public static void LoadMineAsset()
	{
	}
	
	/// <summary>
	/// Loads the frame set, scale, sound and overlay planes for a new action and resets the frame
	/// index; the purify status instead builds the one-shot purify overlay and does the removal
	/// bookkeeping.
	/// </summary>
	public virtual void setZombieStatus(int status)
	{
		// While in the hit status the earlier status is kept, so repeated hits still restore the
		// status from before the first hit.
		if(m_status != (int)ZombieActionStatus.zombie_action_hit)
			m_lastStatus = m_status;
		m_status = status;
		
		string dir = ROLE_DIR + getZombieNameByType(m_type)+"/";
		// Cleared first so the new action's frames start at index 0.
		m_actionFrames.clear();
		Texture2D frame = null;
		int i = 0;
		switch(m_status)
		{
			// Mining has 2 frames and is the only status that keeps a smog plane.
			case (int)ZombieActionStatus.zombie_action_mining://挖矿	
				m_zombieFrameIndexMax = 2;
				dir += ROLE_MINE_DIR;
				for(i = 1; i <= m_zombieFrameIndexMax; i++)
				{
					frame = Resources.Load(dir + getZombieNameByType(m_type) +"_flank_mining_000" + i) as Texture2D;
					m_actionFrames.Add(frame);
				}
				m_status = (int)ZombieActionStatus.zombie_action_mining;
				LoadMusicEffect(MUSIC_ZM_MINE);
				// createSmog returns at once if smog exists, so re-entering mining reuses it.
				createSmog(getZombieNameByType(m_type));
				m_SmogObject.transform.localPosition = new Vector3(m_SmogObject.transform.localPosition.x,
																gameObject.transform.localPosition.y - 0.1f,
																m_SmogObject.transform.localPosition.z);
				break;
			case (int)ZombieActionStatus.zombie_action_walk://行走
				m_zombieFrameIndexMax = 4;
				dir += ROLE_WALK_DIR;		
				for(i = 1; i <= m_zombieFrameIndexMax; i++)
				{
					frame = Resources.Load(dir + getZombieNameByType(m_type) +"_flank_walk_000" + i) as Texture2D;
					m_actionFrames.Add(frame);
				}
				m_status = (int)ZombieActionStatus.zombie_action_walk;
				break;
			// Stunned by a tool; 2 frames, restored or changed by the wake-up roll in Update.
			case (int)ZombieActionStatus.zombie_action_hit://点击晕
				m_zombieFrameIndexMax = 2;
				dir += ROLE_HIT_DIR;		
				for(i = 1; i <= m_zombieFrameIndexMax; i++)
				{
					frame = Resources.Load(dir + getZombieNameByType(m_type)+"_flank_hit_000" + i) as Texture2D;
					m_actionFrames.Add(frame);
				}
				m_status = (int)ZombieActionStatus.zombie_action_hit;
				break;
			// Caught: a net plane is added as a child, the hit frames are shown, and Update then
			// moves the zombie with MoveToPoint until it is destroyed.
			case (int)ZombieActionStatus.zombie_action_catch://被大渔抓住		net prefix		
				Texture2D net = Resources.Load(ROLE_DIR + "net") as Texture2D;
				GameObject netObject = GameObject.CreatePrimitive(PrimitiveType.Plane);
				netObject.renderer.material.shader = Shader.Find("Unlit/Transparent");
				netObject.transform.parent = transform;
				netObject.transform.localPosition = new Vector3(0,transform.localPosition.z + 0.1f,0);
				netObject.renderer.material.mainTexture = net;
				netObject.transform.localRotation = Quaternion.identity;
				
				// Divided by the zombie's scale so the net keeps its texture size despite being a
				// child.
				netObject.transform.localScale =new Vector3(net.width / scale_div/gameObject.transform.localScale.x , 1, net.height / scale_div/gameObject.transform.localScale.z);
				
				m_zombieFrameIndexMax = 2;
				dir += ROLE_HIT_DIR;		
				for(i = 1; i <= m_zombieFrameIndexMax; i++)
				{
					frame = Resources.Load(dir + getZombieNameByType(m_type)+"_flank_hit_000" + i) as Texture2D;
					m_actionFrames.Add(frame);
				}
				m_status = (int)ZombieActionStatus.zombie_action_catch;
				
				LoadAndPlayMusic(MUSIC_ZM_CATCH);
				break;
				
			// Holding a produced gold brick; 2 frames and the sleep clip.
			case (int)ZombieActionStatus.zombie_goldbrick:m_zombieFrameIndexMax = 2;
				dir += ROLE_GOLDBRIKE_DIR;
				for(i = 1; i <= m_zombieFrameIndexMax; i++)
					{
						frame = Resources.Load(dir +getZombieNameByType(m_type)+ "_flank_goldbrick_000" + i) as Texture2D;
						m_actionFrames.Add(frame);
					}
					m_status = (int)ZombieActionStatus.zombie_goldbrick;
					mine minestatus = (mine)m_parent.GetComponent(typeof(mine));
					LoadAndPlayMusic(MUSIC_ZM_SLEEP);
					break;
			case (int)ZombieActionStatus.zombie_action_over://净化
					// The purify overlay is parented to the zombie's parent, not the zombie, and
					// Update destroys it separately when its six frames have played.
					m_OverObject = GameObject.CreatePrimitive(PrimitiveType.Plane);
					m_OverObject.renderer.material.shader = Shader.Find("Unlit/Transparent");
					
					for(i=0; i<6; i++)
					{
						frame = Resources.Load(m_OverDir + "purify_000" + (i+1)) as Texture2D;
						m_OverFrames.Add(frame);
					}
					m_OverObject.renderer.material.mainTexture = (Texture)m_OverFrames[0];
					m_OverObject.transform.parent = this.m_parent.transform;
					
					Vector2 tmpPos = new Vector2();
					tmpPos = PlaneUtils.getPlane2DPosition(this.gameObject, null);
					// frame is the last purify texture loaded; the overlay is aligned near the top
					// of the zombie texture, raised 10 px.
					Vector2 pos = new Vector2(tmpPos.x, tmpPos.y + gameObject.renderer.material.mainTexture.height /2 - frame.height/2 + 10) ;
					Vector2 pos2 = PlaneUtils.get2DPosition2Plane(pos);
					m_OverObject.transform.localScale =new Vector3(frame.width / scale_div, 1, frame.height / scale_div);
					m_OverObject.transform.localPosition =  new Vector3(pos2.x+0.5f,
													gameObject.transform.localPosition.y + 1 ,
													pos2.y);
					m_OverObject.transform.localRotation = Quaternion.identity;
					
					// Six overlay frames, played once by Update from index 0.
					m_zombieFrameIndexMax = 6;
				    m_zombieFrameIndex = 0;

				
				// Outside the mine, purifying counts a kill, queues a destroy record with the
				// current position, and shows the coin effect; in the mine it only removes the
				// MineManager record.
				if(!m_isInMine)
				{
					PurifyTask(m_type);

					if(m_DestroyZombie != null)
					{
						m_DestroyZombie.m_position = gameObject.transform.position;
						ZombieMainList.AddDestroyZombie(m_DestroyZombie);
					}
					
				}
				if(m_isInMine) 
				{
					MineManager.RemoveZombieFromMine(m_zombieMine);
				}
				else
				{
					AddEffect.CreateAddEffect(gameObject, GameConstants.ZombieCoins[m_type]);
				}
				LoadAndPlayMusic(MUSIC_ZM_PURIFY);
				break;
		}
		
		
		// The purify status leaves m_actionFrames empty, so the body texture and scale are set
		// only for the other statuses.
		if(m_status != (int)ZombieActionStatus.zombie_action_over)
		{
			gameObject.renderer.material.mainTexture = m_actionFrames[0] as Texture2D;
			// Scale comes from the last frame loaded; a 160x200 frame gives 0.5 by 0.625.
			gameObject.transform.localScale = new Vector3( frame.width / scale_div, 1, frame.height / scale_div);
		}

		m_zombieFrameIndex = 0;
		// Smog exists only while mining; any other status destroys it and clears the reference.
		if(m_status != (int)ZombieActionStatus.zombie_action_mining && m_SmogObject != null){
			Destroy(m_SmogObject);
			m_SmogObject = null;
		}
	}
	
	/// <summary>
	/// Increments the shared kill counter for this zombie type.
	/// </summary>
	public virtual void PurifyTask(int type)
	{
		//净化此种类型的僵尸
		int count = (int)GameGlobal.g_statistics.m_KillCount[type];
		count ++;
		GameGlobal.g_statistics.m_KillCount[type] = count;
	}
	
	/// <summary>
	/// Names used in resource paths; any other value returns null, which string concatenation
	/// treats as empty.
	/// </summary>
	public virtual string getZombieNameByType(int ztype)
	{
		switch(ztype)
		{
			case 0:return "littleghost";	//幽灵				
			case 1:return "pumpjack";	//南瓜				
			case 2:return "umbrella";	//独脚怪				
			case 3:return "officezomb";	//丧尸				
			case 4:return "mummy";	//木乃伊				
			case 5:return "jumpjumpzomb";	//跳跳僵尸				
			case 6:return "dracula";	//吸血鬼男爵				
			case 7:return "wolverine";	//狼人				
			case 8:return "franklyn";	//科学怪人				
			case 9:return "snowman";		//雪男				
			case 10:return "death";	//死神				
			case 11:return "akuma";	//红恶鬼				
		}
		return null;
	}
	
	/// <summary>
	/// Assigns the mining clip at start without playing it.
	/// </summary>
	public virtual void Start()
	{
		LoadMusicEffect(MUSIC_ZM_MINE);
	}
	
	/// <summary>
	/// Adds the AnimPlane that registers this zombie as a clickable plane, with a hit rectangle
	/// from its current texture size mapped to screen space.
	/// </summary>
	public virtual void setClickRect()
	{
		
		gameObject.AddComponent(typeof(AnimPlane));
		command = (AnimPlane)gameObject.GetComponent(typeof(AnimPlane));
		command.SetId((int)PLANE_ID.PLANE_ID_CORPSE_ZOMBIE);
		command.SetHitRect(Utils.Map3DPlaneTo2D(gameObject, gameObject.renderer.material.mainTexture.width, gameObject.renderer.material.mainTexture.height));
	}

	
	/// <summary>
	/// Builds the two-frame smog plane under the zombie's parent at the zombie's mine slot; it
	/// relies on m_zombieMine already being set.
	/// </summary>
	public virtual void createSmog(string zombieType)
	{
		string dir = MINE_SMOG_DIR + zombieType + "/mining/smog/";
		
		if(m_SmogObject != null) return;
		m_SmogObject = GameObject.CreatePrimitive(PrimitiveType.Plane);
		m_SmogObject.renderer.material.shader = Shader.Find("Unlit/Transparent");
		
		m_SmogObject.name = "mine_smog";
		
		Texture2D frame = null;
		int i = 0;
		m_smogFrameIndex = 0;
		
		m_SmogFrames.clear();
		
		m_smogFrameIndexMax = 2;
		
		for(i = 1; i <= m_smogFrameIndexMax; i++)
		{
			frame = Resources.Load(dir + zombieType + "_smog_flank_000" + i) as Texture2D;
			m_SmogFrames.Add(frame);
		}
		m_SmogObject.renderer.material.mainTexture =  m_SmogFrames[0] as Texture2D;
		m_SmogObject.transform.parent = this.transform.parent;
		m_SmogObject.transform.localRotation = Quaternion.identity;
		m_SmogObject.transform.localScale = new Vector3( frame.width / scale_div, 1, frame.height / scale_div);
		m_SmogObject.transform.position = (Vector3)MineManager.zombieFixLocs[m_zombieMine.positionType];
	}
		
    public static string MINE_PROPS_DIR = "image/640x960/scene/interface/diggings/properties/";
	public static string MINE_SMOG_DIR = "image/640x960/scene/corpse/";
	

	/// <summary>
	/// Starts a tool effect plane, stuns the zombie, counts the tool use and charges gold. It
	/// returns false on every path, and refuses to start while a previous tool plane still exists.
	/// </summary>
	public virtual bool useUtil(int utileType)
	{
		if(m_PropsObject != null)
		{
			return false;
		}
		m_PropsObject = GameObject.CreatePrimitive(PrimitiveType.Plane);
		m_PropsObject.renderer.material.shader = Shader.Find("Unlit/Transparent");
		
		Texture2D frame = null;
		int i = 0;
		m_propsFrameIndex = 0;
		
		m_PropsFrames.clear();
		
		mine minestatus = null;
		
		// Cost multiplier per tool; an unlisted tool leaves it 0, so its charge is 0.
		float temp = 0;
		switch(utileType)
		{
			case (int)PropsType.water://水壶	showTips
				{
					temp = 1.2f;
					m_propsFrameIndexMax = 7;
					
					for(i = 0; i < m_propsFrameIndexMax;i++)
					{
						frame = Resources.Load(MINE_PROPS_DIR + "water/" + "water_000" + (i + 1))as Texture2D;
						m_PropsFrames.Add(frame);
					}
					
					m_PropsObject.renderer.material.mainTexture = m_PropsFrames[0] as Texture2D;
					// Tool planes sit beside the zombie under the same parent, one unit above it
					// in local y.
					m_PropsObject.transform.parent = this.gameObject.transform.parent;
					m_PropsObject.transform.localScale = new Vector3( frame.width / scale_div, 1, frame.height / scale_div);
					m_PropsObject.transform.localPosition = this.gameObject.transform.localPosition;
					m_PropsObject.transform.localPosition = new Vector3(m_PropsObject.transform.localPosition.x, 
											m_PropsObject.transform.localPosition.y + 1,
											m_PropsObject.transform.localPosition.z);
					m_PropsObject.transform.Rotate(new Vector3(90,180,0));
					LoadAndPlayMusic(MUSIC_ZM_WATER);
					break;
				}
			case (int)PropsType.thong:	//皮鞭
				temp = 1.1f;
				m_propsFrameIndexMax = 5;
				for(i = 0; i < m_propsFrameIndexMax;i++)
				{	
					frame = Resources.Load(MINE_PROPS_DIR + "thong/" + "thong_000" + (i + 1))as Texture2D;
					m_PropsFrames.Add(frame);
				}
				m_PropsObject.renderer.material.mainTexture = m_PropsFrames[0] as Texture2D;
				m_PropsObject.transform.parent = this.gameObject.transform.parent;
				m_PropsObject.transform.localScale = new Vector3( frame.width / scale_div, 1, frame.height / scale_div);
				m_PropsObject.transform.localPosition = this.gameObject.transform.localPosition;
				m_PropsObject.transform.localPosition = new Vector3(m_PropsObject.transform.localPosition.x, 
								m_PropsObject.transform.localPosition.y + 1,
								m_PropsObject.transform.localPosition.z);
				m_PropsObject.transform.Rotate(new Vector3(90,180,0));
				LoadAndPlayMusic(MUSIC_ZM_THONG);
				break;
			case (int)PropsType.papaw:	//木槌
				temp = 1;
				m_propsFrameIndexMax = 5;
				for(i = 0; i < m_propsFrameIndexMax;i++)
				{
					frame = Resources.Load(MINE_PROPS_DIR + "papaw/" + "papaw_000"+ (i + 1))as Texture2D;
					m_PropsFrames.Add(frame);
				}
				m_PropsObject.renderer.material.mainTexture = m_PropsFrames[0] as Texture2D;
				m_PropsObject.transform.parent = this.gameObject.transform.parent;
				m_PropsObject.transform.localScale = new Vector3( frame.width / scale_div, 1, frame.height / scale_div);
				m_PropsObject.transform.localPosition = this.gameObject.transform.localPosition;
				m_PropsObject.transform.localPosition = new Vector3(m_PropsObject.transform.localPosition.x, 
								m_PropsObject.transform.localPosition.y + 1,
								m_PropsObject.transform.localPosition.z - 2);
				m_PropsObject.transform.Rotate(new Vector3(90,180,0));
				LoadAndPlayMusic(MUSIC_ZM_HUMMER);
				break;
			case (int)PropsType.gun:		//电枪
				temp = 1.3f;
				m_propsFrameIndexMax = 7;
				for(i = 0;i < m_propsFrameIndexMax; i++)
				{
					frame = Resources.Load(MINE_PROPS_DIR + "gun/" + "gun_000" + (i + 1))as Texture2D;
					m_PropsFrames.Add(frame);
					
				}
				
				m_PropsObject.renderer.material.mainTexture = m_PropsFrames[0] as Texture2D;
				m_PropsObject.transform.parent = this.gameObject.transform.parent;
				m_PropsObject.transform.localScale = new Vector3( frame.width / scale_div, 1, frame.height / scale_div);
				m_PropsObject.transform.localPosition = this.gameObject.transform.localPosition;
				m_PropsObject.transform.localPosition = new Vector3(m_PropsObject.transform.localPosition.x, 
								m_PropsObject.transform.localPosition.y + 1,
								m_PropsObject.transform.localPosition.z);
				m_PropsObject.transform.Rotate(new Vector3(90,180,0));
				// The electric gun hides the zombie; Update shows it again when the tool animation
				// ends.
				this.gameObject.renderer.enabled = false;
				LoadAndPlayMusic(MUSIC_ZM_GUN);
				break;
			default:break;
		}
		//消费金币计算
		minestatus =(mine)m_parent.GetComponent(typeof(mine));
		// From here Update runs the tool animation and the wake-up roll, and OnTouchUp ignores
		// releases.
		m_isUseUtil = true;
		setZombieStatus((int)ZombieActionStatus.zombie_action_hit);
		// Tool use is counted even when the gold check below fails.
		int count = (int)GameGlobal.g_statistics.m_MisuseTool[utileType];
		count ++;
		GameGlobal.g_statistics.m_MisuseTool[utileType] = count;
		// Base cost times the multiplier, truncated: a base of 15 with 1.1 gives 16.5, charged as
		// 16.
		float consume = GameConstants.PropConsume[m_type] * temp;
		intConsume = UnityScript.Lang.UnityBuiltins.parseInt(consume);
		// Gold is deducted only when enough is held; OnTouchDown already checked this with
		// CanUseProp.
		if(GameGlobal.g_statistics.m_GoldCount >= intConsume)
		{
			GameGlobal.g_statistics.m_Consume=GameGlobal.g_statistics.m_Consume + intConsume;	
			GameGlobal.g_statistics.m_GoldCount=GameGlobal.g_statistics.m_GoldCount -intConsume;				
			ShowMinus();
		}
		
		return false;
	}

	/// <summary>
	/// Called each Update in the mine; the null check creates the produce sign once, and a new one
	/// appears only after a tap destroys it.
	/// </summary>
	public virtual void updateWorkStatus()
	{
		if(m_zombieMine.isProduce == 1 && m_SignObject == null)	setProduceTips();
	}
	
	/// <summary>
	/// Needs the AnimPlane added by setClickRect.
	/// </summary>
	public virtual void setFlip()
	{
		AnimPlane plane = (AnimPlane)gameObject.GetComponent(typeof(AnimPlane));
		plane.SetFlip(PlaneFlipType.Horizontal);		
	}
	

	
	/// <summary>
	/// Spawns a floating positive number showing this type's power-stone value.
	/// </summary>
	private void ShowAdd()
	{
		AddNum numCS = null;
		m_AddNum =  (GameObject)Resources.Load("Prefabs/AddNum", typeof(GameObject));
		m_AddNum = (GameObject)UnityEngine.Object.Instantiate(m_AddNum,new Vector3(0, -5, -9), Quaternion.identity);
		numCS = (AddNum)(m_AddNum.GetComponent(typeof(AddNum)));
		numCS.m_ShowAdd = true;
		m_AddNum.transform.Rotate(new Vector3(90.0f, 180.0f, 0.0f));
		
		m_AddNum.name = "AddNum" + GameConstants.PowerStoneValue[m_type];
		
		numCS.m_Index = GameConstants.PowerStoneValue[m_type];
		numCS.m_MaxY = -4;
		numCS.m_Value = GameConstants.PowerStoneValue[m_type];
    }
	

	/// <summary>
	/// Spawns a floating negative number showing intConsume, so it must follow the charge in
	/// useUtil.
	/// </summary>
	private void ShowMinus()
	{
		
		AddNum numCS = null;
		m_AddNum =  (GameObject)Resources.Load("Prefabs/AddNum", typeof(GameObject));
		m_AddNum = (GameObject)UnityEngine.Object.Instantiate(m_AddNum,new Vector3(-8, -7, -9), Quaternion.identity);
		numCS = (AddNum)(m_AddNum.GetComponent(typeof(AddNum)));
		numCS.m_ShowAdd = false;
		m_AddNum.transform.Rotate(new Vector3(90.0f, 180.0f, 0.0f));
		
		m_AddNum.name = "AddNum" + intConsume;
		
		numCS.m_Index = intConsume;
		numCS.m_MaxY = -6;
		numCS.m_Value = intConsume;	
		
	}
	
	/// <summary>
	/// Coroutine started by Update on a press that hits this zombie. In the mine it collects a
	/// ready stone, applies the selected tool, or drags the zombie each frame until the button is
	/// released.
	/// </summary>
	public virtual IEnumerator OnTouchDown()
    {
		isZombieDown = true;
		Vector3 screenSpace = Camera.main.WorldToScreenPoint(transform.position);
		// Offset between the zombie and the cursor in world space, kept during the drag so the
		// zombie does not jump to the cursor.
		Vector3 offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z)) ;
		
		if(m_isInMine)	//in mine(not listPage)
		{
			mine MyMiene = (mine)m_parent.GetComponent(typeof(mine));
			{
				// A ready stone takes priority over tools and dragging.
				if(m_SignObject != null && m_zombieMine.isProduce == 1)		//点击石头
				{
					pressSign = true;
					// Snaps back to the slot before the stone animation starts there.
					gameObject.transform.position = (Vector3)MineManager.zombieFixLocs[m_zombieMine.positionType];
					GetStone.CreateGetStoneAnim(gameObject);
					MineManager.ZombieGetStone(m_zombieMine);
					Destroy(m_SignObject);
					m_SignObject = null;	

					// The positive number is shown only when the stone type is 0.
					if (GetStone.mStoneType == 0)
						ShowAdd();
					
				}
				else if(MyMiene.usingUtil != mine.NOT_USING_UTIL) //using utils
				{
					// Checks the cost the tool charges before applying it. When that fails, the
					// store prompt is shown instead.
					if(!CanUseProp(MyMiene.usingUtil))
					  MyMiene.GotoStoreTips();
					else
					  useUtil(MyMiene.usingUtil);
				}
				else
				{
					// Drag starts from the slot; smog is hidden while dragging and shown again on
					// drop.
					gameObject.transform.position = (Vector3)MineManager.zombieFixLocs[m_zombieMine.positionType];
					if(m_SmogObject != null) m_SmogObject.renderer.enabled = false;
					
					// Loops once per frame while the left button is held; the release itself is
					// handled by Update calling OnTouchUp.
					while(Input.GetMouseButton(0))
					{
						// Screen y is flipped so the point has a top-left origin, the form
						// isZombieInStove is given here and in OnTouchUp.
						Vector2 touchPoint = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
						if(mMine.isZombieInStove(touchPoint))	mMine.StoveFireOn();
						else	mMine.StoveFireOff();
				
						Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
						Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenSpace) + offset;
						transform.position = curPosition;
						
						//可能移除火炉
						Vector3 tmp2 = transform.position;
						// Depth is forced to a fixed z while dragging.
						tmp2.z = -22.1f;
						transform.position = tmp2;
						
						
						// Resumes on the next frame.
						yield return null;
					}
				}
			}
		}
    }

    /// <summary>
    /// Handles a release after a drag in the mine: over the stove it asks to burn, over the cage
    /// target it tries to cage, otherwise it snaps back to the slot.
    /// </summary>
    public virtual void OnTouchUp()
    {
		isZombieDown = false;
		
		if(!m_isInMine) return;
		// While a tool runs the release is ignored.
		if(m_isUseUtil) return;
		if(pressSign)
		{
			pressSign = false;
			return;
		}
		
		Vector2 touchPoint = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		// With the collection panel open the drop target is its background; otherwise it is the
		// collect icon.
		if(mine.isOpenCollect)
		{
			GameObject collect_bg = null;
			collect_bg = GameObject.Find("/mine/Collect(Clone)/collect_bg");
			Rect rect1 = Utils.Map3DPlaneTo2D(collect_bg,collect_bg.transform.parent.gameObject,collect_bg.renderer.material.mainTexture.width, collect_bg.renderer.material.mainTexture.height);
			// The stove check comes before the cage rectangle.
			if(mMine.isZombieInStove(touchPoint))	removeFromMine();
			else if(rect1.Contains(touchPoint))
			{	
				mMine.StoveFireOff();
				// On success the zombie and smog are destroyed and the mine's count label
				// refreshed.
				if(MineManager.PutZombieIntoCage(m_zombieMine))
				{
					Destroy(gameObject);
					if(m_SmogObject != null){
						Destroy(m_SmogObject);
						m_SmogObject = null;
					}
					GameObject mineObj = GameObject.Find("/mine");
					mine myMine = (mine)mineObj.GetComponent(typeof(mine)); 
					myMine.setMineZombieCount(MineManager.g_mineScene.zombieMineCount, MineManager.g_mineScene.zombieMineMax);
					
					GameObject temp = GameObject.Find("/mine/Collect(Clone)");
					zombieCollect temp2 = (zombieCollect)temp.GetComponent(typeof(zombieCollect));
					// With the panel open its lists and pictures are rebuilt to include the caged
					// zombie.
					temp2.addCollectZombieList();
					temp2.loadList();
					temp2.loadImg();
					temp2.showPic();
				}
				else
				{
					mMine.StoveFireOff();
					//LOCATE ZOMBIE IN CAGE
					gameObject.transform.position = (Vector3)MineManager.zombieFixLocs[m_zombieMine.positionType];
					// Cage full: the zombie returns to its slot and the full-cage dialog is shown.
					zombieCollect.fullTips(new ActionCallable(sureFunc)); 
					if(m_SmogObject != null) m_SmogObject.renderer.enabled = true;
				}
			}
			else
			{
				gameObject.transform.position = (Vector3)MineManager.zombieFixLocs[m_zombieMine.positionType];
				if(m_SmogObject != null) m_SmogObject.renderer.enabled = true;
			}
			
		}
		else
		{
			GameObject icon_collect1 = null;
			icon_collect1 = GameObject.Find("/mine/icon_collect");
			Rect rect1 = Utils.Map3DPlaneTo2D(icon_collect1,icon_collect1.renderer.material.mainTexture.width,icon_collect1.renderer.material.mainTexture.height);
			if(mMine.isZombieInStove(touchPoint))	removeFromMine();
			else if(rect1.Contains(touchPoint))
			{	
				mMine.StoveFireOff();
				
				if(MineManager.PutZombieIntoCage(m_zombieMine))
				{
					Destroy(gameObject);
					if(m_SmogObject != null){
						Destroy(m_SmogObject);
						m_SmogObject = null;
					}
					GameObject mineObj = GameObject.Find("/mine");
					mine myMine = (mine)mineObj.GetComponent(typeof(mine)); 
					myMine.setMineZombieCount(MineManager.g_mineScene.zombieMineCount, MineManager.g_mineScene.zombieMineMax);
				}
				else
				{
					mMine.StoveFireOff();
					//LOCATE ZOMBIE IN CAGE
					gameObject.transform.position = (Vector3)MineManager.zombieFixLocs[m_zombieMine.positionType];
					zombieCollect.fullTips(new ActionCallable(sureFunc)); 
					if(m_SmogObject != null) m_SmogObject.renderer.enabled = true;
				}
			}
			else
			{
				// Dropped elsewhere: fire off, back to the slot, smog visible again.
				mMine.StoveFireOff();
				gameObject.transform.position = (Vector3)MineManager.zombieFixLocs[m_zombieMine.positionType];
				if(m_SmogObject != null) m_SmogObject.renderer.enabled = true;
			}
			
		}
		
		pressSign = false;
    }

    /// <summary>
    /// Each frame: keep mining position, route presses and releases, advance body frames, check for
    /// a produced stone, move caught zombies, animate smog and run the tool sequence and wake-up
    /// roll.
    /// </summary>
    public virtual void Update()
    {
		updatePos();
		
		Ray ray;
		// The else below pairs with the inner if, so releases are checked only in the mine and
		// only on frames without a new press.
		if (m_isInMine) if (Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// The touch starts only when the ray hits this zombie by name, no drag is running, no
			// tip dialog is open and the zombie is not being purified (it has left the mine).
			if (Physics.Raycast(ray, out hitRay, 100) && hitRay.transform.name == gameObject.name && !isZombieDown && !BoolTips.isShowTips && m_status != (int)ZombieActionStatus.zombie_action_over)
			{

				// Starts the drag coroutine so it can span frames.
				StartCoroutine_Auto(OnTouchDown());

			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// Only a release after a touch that started on this zombie reaches OnTouchUp, and the
			// ray must still hit some collider.
			if (Physics.Raycast(ray, out hitRay, 100) && isZombieDown)
			{

				OnTouchUp();
			}
		}

		this.m_deltaTime += Time.deltaTime;
		
		// Frames advance every 0.15 seconds: a 4-frame walk cycles 0,1,2,3,0 in 0.6 seconds.
		if (this.m_deltaTime >= 0.15f)
        {

            switch (m_status)
            {
				case (int)ZombieActionStatus.zombie_action_over://净化画面循环播放1次
				{
					// Purify plays once: after frame 5 the index reaches 6, the maximum, and the
					// zombie is removed.
					m_OverObject.renderer.material.mainTexture = m_OverFrames[m_zombieFrameIndex] as Texture;
			        m_zombieFrameIndex ++;
					if(m_zombieFrameIndex == m_zombieFrameIndexMax)
					{
						// In the mine it is simply destroyed; elsewhere gold coins of this type's
						// value drop at its position first.
						if(m_isInMine)	DestroyZombie();
						else	GoldCoin.GetGoldCoin(gameObject.transform.parent.gameObject, new Vector3(gameObject.transform.localPosition.x, 7, gameObject.transform.localPosition.z), GameConstants.ZombieCoins[m_type]);
	
						Destroy(gameObject);
						if(m_SmogObject != null){
							Destroy(m_SmogObject);
							m_SmogObject = null;
						}
						Destroy(m_OverObject);
						m_OverObject = null;
					}
					m_deltaTime = 0;
					// Returns early so the rest of Update is skipped that frame.
					return;
				}
				
				default:
				{
					m_zombieFrameIndex++;
        			m_zombieFrameIndex %= m_zombieFrameIndexMax;
					// The bound check skips the texture swap when fewer frames were loaded than
					// the index allows.
					if(m_zombieFrameIndex < m_actionFrames.Count)
					{
						gameObject.renderer.material.mainTexture = m_actionFrames[m_zombieFrameIndex] as Texture;
					}

					break;
              }
            }

			m_deltaTime = 0;
        }
		if(m_isInMine)	updateWorkStatus();
		// Caught zombies move 0.2 units per frame toward mFortPosition.
		if(m_status == (int)ZombieActionStatus.zombie_action_catch)	MoveToPoint(mFortPosition, -0.2f);
		
		m_smogDeltaTime += Time.deltaTime;
		// Smog has 2 frames, so it alternates every 0.15 seconds; a destroyed smog object tests
		// false here.
		if(m_SmogObject && m_smogDeltaTime >= 0.15f)
		{
			m_smogFrameIndex++;
       		m_smogFrameIndex %= m_smogFrameIndexMax;
			m_SmogObject.renderer.material.mainTexture = m_SmogFrames[m_smogFrameIndex] as Texture;
			
			m_smogDeltaTime = 0;
		}
		
		if(m_isUseUtil)
		{
			// Shows one tool frame each time the 0.2-second timer is at 0; the first frame appears
			// at once, so the 7-frame water effect lasts about 1.4 seconds.
			if(m_PropsObject != null && m_propDeltaTime == 0)
			{
				m_propsFrameIndex %= m_propsFrameIndexMax;
				m_PropsObject.renderer.material.mainTexture = m_PropsFrames[m_propsFrameIndex] as Texture;
				m_propsFrameIndex++;
				// After the last frame the tool plane is removed, a zombie hidden by the gun is
				// shown again, and the wake-up wait restarts.
				if(m_propsFrameIndex == m_propsFrameIndexMax)
				{
					Destroy(m_PropsObject);
					m_PropsObject = null;
					gameObject.renderer.enabled = true;
					m_unitDeltaTime = 0;
				}
			}
			m_propDeltaTime += Time.deltaTime;
			if(m_propDeltaTime >= 0.2f)
				m_propDeltaTime = 0;
			if(m_PropsObject == null)
			{
				m_unitDeltaTime += Time.deltaTime;
				// 0.8 seconds after the tool plane is gone the outcome is rolled and m_isUseUtil
				// cleared, ending the tool sequence.
				if(m_unitDeltaTime >= 0.8f)
				{
					int ran = UnityEngine.Random.Range(0, 100);
					m_isUseUtil = false;
					// Roll 0–99: with a wake-up rate of 30, 0–29 return the zombie to mining,
					// 30–34 purify it and count a shot, and 35–99 restore m_lastStatus.
					if(ran < MineManager.getWakeUpRate(m_type))
					{
						setZombieStatus((int)ZombieActionStatus.zombie_action_mining);
						MineManager.ZombieGotoWork(m_zombieMine);
					}
					else if(ran < MineManager.getWakeUpRate(m_type)+5)
					{
						setZombieStatus((int)ZombieActionStatus.zombie_action_over);
						int zb = (int)GameGlobal.g_statistics.m_ShotCount[m_type];
						zb=zb+1;
						GameGlobal.g_statistics.m_ShotCount[m_type] = zb;
					}
					else 
					{
						setZombieStatus(m_lastStatus);
					}
				}
			}
		}
    }
	
	/// <summary>
	/// Callback given to the full-cage dialog; it has no body.
	/// </summary>
	public virtual void sureFunc()
	{
	}

	/// <summary>
	/// Hands the burn decision to the mine, with removeYes and removeNo wrapped as callables for
	/// its two outcomes.
	/// </summary>
	public virtual void removeFromMine()
	{
		mine minestatus = (mine)m_parent.GetComponent(typeof(mine));
		minestatus.removeZombie(m_zombieMine, new ZombieCallable(removeYes), new ZombieCallable(removeNo));
	}

	/// <summary>
	/// Burns the zombie: removes its mine record, counts the burn, plays the burning clip and
	/// destroys the zombie and its smog.
	/// </summary>
	public virtual void removeYes()
	{
		if(m_isInMine) 
		{
			MineManager.RemoveZombieFromMine(m_zombieMine);
			int zb = (int)GameGlobal.g_statistics.m_BurnCount[m_type];
			zb=zb+1;
			GameGlobal.g_statistics.m_BurnCount[m_type] = zb;
		}
		//sound for burning
		if(GameGlobal.g_statistics.m_SoundOn == 1)
		{
			// The clip plays on the mine's AudioSource because this object and its own AudioSource
			// are destroyed right after.
			AudioSource music = (AudioSource)GameObject.Find("/mine").GetComponent(typeof(AudioSource));
			music.clip = Resources.Load("Music/ogg格式/5其他画面音效/火炉烧僵尸/火炉删除角色") as AudioClip;
			music.Play();
		}
		mMine.StoveFireOff();
		Destroy(gameObject);
		if(m_SmogObject != null){
			Destroy(m_SmogObject);
			m_SmogObject = null;
		}
	}
	
	/// <summary>
	/// Burn declined: back to the slot, stove fire off, smog visible again.
	/// </summary>
	public virtual void removeNo()
	{
		gameObject.transform.position = (Vector3)MineManager.zombieFixLocs[m_zombieMine.positionType];
		mMine.StoveFireOff();
		if(m_SmogObject != null) m_SmogObject.renderer.enabled = true;
	}

	/// <summary>
	/// Steps along the local x–z line by dlen per call; since dx is current minus target, a
	/// negative dlen moves toward pos. Within 0.5 units the zombie is destroyed.
	/// </summary>
	public virtual void MoveToPoint(Vector3 pos, float dlen)
	{
		float dx = gameObject.transform.localPosition.x - pos.x;
		float dz = gameObject.transform.localPosition.z - pos.z;
		float d = Mathf.Sqrt(dx*dx + dz*dz);
		if(d <= 0.5f)
		{
			DestroyZombie();
		}
		else
		{
			// At x 3 with target x 0 and equal z: d = 3, ndx = -0.2 * 3 / 3 = -0.2, so x becomes
			// 2.8.
			float ndx = dlen * dx / d;
			float ndz = dlen * dz / d;
			gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x + ndx,
												gameObject.transform.localPosition.y,
												gameObject.transform.localPosition.z + ndz);
		}
	}

	/// <summary>
	/// Removes the zombie and its smog plane, clearing the smog reference.
	/// </summary>
	public virtual void DestroyZombie()
	{
		Destroy(gameObject);
		if(m_SmogObject != null){
			Destroy(m_SmogObject);
			m_SmogObject = null;
		}
	}

	/// <summary>
	/// True when gold covers what useUtil charges for the tool on this type: the base cost times
	/// the tool's multiplier (0 gun 1.3, 1 whip 1.1, 2 mallet 1, 3 water 1.2), truncated.
	/// </summary>
	public virtual bool CanUseProp(int utileType)
	{
		// These must match the multipliers useUtil applies, or the check and the charge disagree;
		// utileType outside 0–3 is out of range.
		float[] multipliers = new float[4]{ 1.3f, 1.1f, 1, 1.2f };
		int mConsume  = UnityScript.Lang.UnityBuiltins.parseInt(GameConstants.PropConsume[m_type] * multipliers[utileType]);
		if(GameGlobal.g_statistics.m_GoldCount < mConsume)
			return false;
		else return true;
	}
	public virtual void Main(){}

	/// <summary>
	/// Wraps a parameterless action in ICallable so it can be passed to mine.removeZombie.
	/// </summary>
	private class ZombieCallable : ICallable
	{
		private System.Action m_func;

		public ZombieCallable(System.Action func)
		{
			m_func = func;
		}

		/// <summary>
		/// Arguments are ignored and the result is always null.
		/// </summary>
		public object Call(object[] args)
		{
			m_func();
			return null;
		}
	}
}

/*
 * Shows an in-game pause panel with three task rows, a continue button, a return button, and sound
 * and music toggles. Awake loads the textures, so it must run before Start. Start finds the child
 * objects under /pause, lays them out on the CCLayer of this GameObject, and fills each row from
 * the CheckTask on the GameController. Each button is wired to OnClick with its own tag. OnClick
 * plays a click sound, then either resumes play, flips a sound or music setting and saves it, or
 * leaves the level; resuming and leaving destroy the panel.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
	private CCLayer m_PauseDrawLayer;
	private CCSprite[] m_TaskIcons;
	private Texture[] m_IconTexture;
	private CCLabel[] m_TaskDess;
	private CCLabel[] m_Ratio;
	/// <summary>
	/// Button tags are passed to AddListenerMethod in Start and compared in OnClick, so each of the
	/// four must be distinct.
	/// </summary>
	private int m_ContinueTag = 11;
	private int m_MusicTag = 12;
	private int m_SoundTag = 13;
	private int m_RetureTag = 14;
	/// <summary>
	/// Indices 0 and 1 are the texture pair for the on state and 2 and 3 the pair for the off
	/// state; they are always passed together to SetTextures. m_SoundTexture uses the same layout.
	/// </summary>
	private Texture[] m_MusicTexture;
	private Texture[] m_SoundTexture;
	private CCSpriteItem m_Music;
	private CCSpriteItem m_Sound;
	private Texture m_NewTaskTexture;
	
	private AudioSource m_Audio;
	
	private GameObject m_Loading;
	private GUISkin m_GUISkin;
	
	/// <summary>
	/// These rects are the layout passed to SetRectAuto. Rows after the first are shifted down from
	/// these in Start.
	/// </summary>
	private Rect m_BGRect = new Rect(257.44f, 82.96f, 474, 403);
	private Rect m_IconRect = new Rect(313.33f, 124.60f, 70, 70);
	private Rect m_DesRect = new Rect(390.26f, 118.26f, 234, 88);
	private Rect m_RatioRect = new Rect(625.588f, 122.283f, 70, 80);
	private Rect m_ContinueRect = new Rect(298.3f, 381, 84, 88);
	private Rect m_ReturnRect = new Rect(401.9f, 381, 84, 88);
	private Rect m_SoundRect = new Rect(508.23f, 381, 84, 88);
	private Rect m_MusicRect = new Rect(606.54f, 381, 84, 88);
	private Rect m_FlagRect = new Rect(344.93f, 148.04f, 75, 49);
	
	private bool m_Stop;
	
	public Pause() {
		m_TaskIcons = new CCSprite[3];
		m_IconTexture = new Texture[3];
		m_TaskDess = new CCLabel[3];
		m_Ratio = new CCLabel[3];
		m_MusicTexture = new Texture[4];
		m_SoundTexture = new Texture[4];
	}
	
	public virtual void Awake()
	{
		// Every sprite and label set up in Start is added to this layer.
		m_PauseDrawLayer = (CCLayer)gameObject.GetComponent(typeof(CCLayer));
		int i;
		string path = string.Empty;
		for (i = 0; i < m_IconTexture.Length; i++) {
			// For example, i = 0 loads "misson_iocn0001" under the cover path, and that texture
			// becomes the first row's icon.
			path = GameGlobal.g_CoverPath + "/misson_iocn000" + (i+1);
			m_IconTexture[i] = Resources.Load(path) as Texture2D;
		}
		
		m_MusicTexture[0] = Resources.Load(GameGlobal.g_GraveyardPath + "/icon_music_open_0001") as Texture2D;
		m_MusicTexture[1] = Resources.Load(GameGlobal.g_GraveyardPath + "/icon_music_open_0002") as Texture2D;
		
		m_MusicTexture[2] = Resources.Load(GameGlobal.g_GraveyardPath + "/icon_music_0001") as Texture2D;
		m_MusicTexture[3] = Resources.Load(GameGlobal.g_GraveyardPath + "/icon_music_0002") as Texture2D;
		
		m_SoundTexture[0] = Resources.Load(GameGlobal.g_GraveyardPath + "/icon_sound_open_0001") as Texture2D;
		m_SoundTexture[1] = Resources.Load(GameGlobal.g_GraveyardPath + "/icon_sound_open_0002") as Texture2D;
		m_SoundTexture[2] = Resources.Load(GameGlobal.g_GraveyardPath + "/icon_sound_0001") as Texture2D;
		m_SoundTexture[3] = Resources.Load(GameGlobal.g_GraveyardPath + "/icon_sound_0002") as Texture2D;

		// Chinese loads the cn flag texture; every other language loads the English one.
		if (GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN)
			m_NewTaskTexture = Resources.Load(GameGlobal.g_GraveyardPath + "/cn/new") as Texture2D;
		else
			m_NewTaskTexture = Resources.Load(GameGlobal.g_GraveyardPath + "/new") as Texture2D;
	}
	// Use this for initialization
	public virtual void Start () {
		GameObject o = null;
		CCSprite a = null;
		CCLabel c = null;
		CCSpriteItem f = null;
		
		GameObject gameController = GameObject.FindWithTag("GameController");
		CheckTask tempChecktask = (CheckTask)gameController.GetComponent("CheckTask");
		
		o = GameObject.Find("/pause/bg");
		a = (CCSprite)o.GetComponent(typeof(CCSprite));
		a.SetRectAuto(new Rect(m_BGRect.x, m_BGRect.y, m_BGRect.width, m_BGRect.height));
		m_PauseDrawLayer.AddChild(a);
		
		int i;
		Rect rect;
		for (i = 0; i < m_TaskIcons.Length; i++) {
			o = GameObject.Find("/pause/icon" + (i + 1));
			a = (CCSprite)o.GetComponent(typeof(CCSprite));
			a.SetTexture(m_IconTexture[i]);
			a.SetRectAuto(new Rect(m_IconRect.x, m_IconRect.y, m_IconRect.width, m_IconRect.height));
			rect = a.GetRect();
			// Row i moves down by i scaled steps of 86 from the row-0 rect, so the three icons
			// stack. The description rows use 84 instead.
			a.SetRect(new Rect(rect.x, rect.y + i * Utils.ChangeHeightToOtherScreen(86), rect.width, rect.height));
			m_PauseDrawLayer.AddChild(a);
		}
		
		for (i = 0; i < m_TaskDess.Length; i++) {
			o = GameObject.Find("/pause/des" + (i + 1));
			c = (CCLabel)o.GetComponent(typeof(CCLabel));
			c.SetRectAuto(new Rect(m_DesRect.x, m_DesRect.y, m_DesRect.width, m_DesRect.height));
			rect = c.GetRect();
			c.SetRect(new Rect(rect.x, rect.y + i * Utils.ChangeHeightToOtherScreen(84), rect.width, rect.height));
			// The rows show task types 11, 12 and 13. GetIndexByType turns each type into the
			// index that GetDesByIndex and GetRatioByIndex expect.
			c.SetText(tempChecktask.GetDesByIndex(tempChecktask.GetIndexByType(10 + (i + 1))));
			m_PauseDrawLayer.AddChild(c);
		}
		
		for (i = 0; i < m_TaskDess.Length; i++) {
			o = GameObject.Find("/pause/ratio" + (i + 1));
			c = (CCLabel)o.GetComponent(typeof(CCLabel));
			c.SetRect(Utils.Map3DPlaneTo2D(o, null, 70, 80));
			c.SetRectAuto(new Rect(m_RatioRect.x, m_RatioRect.y, m_RatioRect.width, m_RatioRect.height));
			rect = c.GetRect();
			c.SetRect(new Rect(rect.x, rect.y + i * Utils.ChangeHeightToOtherScreen(86), rect.width, rect.height));
			// Ratio is a fraction scaled to a whole percent, truncated as on the mission board, e.g.
			// 0.35 shows "35%".
			float ratio = tempChecktask.GetRatioByIndex(tempChecktask.GetIndexByType(10 + (i + 1))) * 100;
			// This test also sends NaN and negative ratios to 0, so the label never shows a
			// negative percent.
			if (!(ratio > 0))
				ratio = 0;
			c.SetText((int)ratio + "%");
			m_PauseDrawLayer.AddChild(c);
		}
		
		for (i = 0; i < m_IconTexture.Length; i++) {
			o = GameObject.Find("/pause/new" + (i + 1));
			a = (CCSprite)o.GetComponent(typeof(CCSprite));
			a.SetTexture(m_NewTaskTexture);
			// The "new" flag stays hidden unless CheckTask reports the task type as new.
			a.SetVisible(tempChecktask.GetNewTaskBooleanByType(10 + (i + 1)));
			a.SetRectAuto(new Rect(m_FlagRect.x, m_FlagRect.y, m_FlagRect.width, m_FlagRect.height));
			rect = a.GetRect();
			a.SetRect(new Rect(rect.x, rect.y + i * Utils.ChangeHeightToOtherScreen(86), rect.width, rect.height));
			m_PauseDrawLayer.AddChild(a);
		}
		
		o = GameObject.Find("/pause/continue");
		f = (CCSpriteItem)o.GetComponent(typeof(CCSpriteItem));
		rect = f.GetRect();
		f.SetRectAuto(new Rect(m_ContinueRect.x, m_ContinueRect.y, m_ContinueRect.width, m_ContinueRect.height));
		f.AddListenerMethod(gameObject, "OnClick", m_ContinueTag);
		m_PauseDrawLayer.AddChild(f);
		
		o = GameObject.Find("/pause/returnbtn");
		f = (CCSpriteItem)o.GetComponent(typeof(CCSpriteItem));
		f.SetRectAuto(new Rect(m_ReturnRect.x, m_ReturnRect.y, m_ReturnRect.width, m_ReturnRect.height));
		f.AddListenerMethod(gameObject, "OnClick", m_RetureTag);
		m_PauseDrawLayer.AddChild(f);
		
		o = GameObject.Find("/pause/sound");
		m_Sound = (CCSpriteItem)o.GetComponent(typeof(CCSpriteItem));
		// Only the value 1 counts as on; any other value shows the off textures. The music button
		// uses the same rule.
		if (GameGlobal.g_statistics.m_SoundOn == 1)
			m_Sound.SetTextures(m_SoundTexture[0], m_SoundTexture[1]);
		else
			m_Sound.SetTextures(m_SoundTexture[2], m_SoundTexture[3]);
		m_Sound.AddListenerMethod(gameObject, "OnClick", m_SoundTag);
		m_Sound.SetRectAuto(new Rect(m_SoundRect.x, m_SoundRect.y, m_SoundRect.width, m_SoundRect.height));
		m_PauseDrawLayer.AddChild(m_Sound);
		
		o = GameObject.Find("/pause/music");
		m_Music = (CCSpriteItem)o.GetComponent(typeof(CCSpriteItem));
		if (GameGlobal.g_statistics.m_MusicOn == 1)
			m_Music.SetTextures(m_MusicTexture[0], m_MusicTexture[1]);
		else
			m_Music.SetTextures(m_MusicTexture[2], m_MusicTexture[3]);
		m_Music.AddListenerMethod(gameObject, "OnClick", m_MusicTag);
		m_Music.SetRectAuto(new Rect(m_MusicRect.x, m_MusicRect.y, m_MusicRect.width, m_MusicRect.height));
		m_PauseDrawLayer.AddChild(m_Music);
	}
	
	/// <summary>
	/// The CCSpriteItem listeners registered in Start call this method with the button's tag.
	/// </summary>
	public virtual void OnClick(int tag) {
		GameObject tempObj = GameObject.FindWithTag("GameController");
		
		Main tempMain = (Main)tempObj.GetComponent("Main");
		m_Audio = tempMain.m_Audio;
		// The click clip is loaded into Main's shared audio source on every press, before the tag
		// is checked. It plays only when sound is on.
		m_Audio.clip = Resources.Load(@"Music/ogg格式/4系统/系统/选择/按钮") as AudioClip;
		if (GameGlobal.g_statistics.m_SoundOn == 1)
			m_Audio.Play();
		
		if (tag == m_ContinueTag) {
			// Resuming clears both pause flags and calls Main.ChangeAllButtonState(false) before
			// the panel destroys itself.
			ZombieMainList.isPause = false;
			DataGlobal.g_ShowOther = false;
			tempMain.ChangeAllButtonState(false);
			Destroy(gameObject);
		} else if (tag == m_SoundTag) {
			if (GameGlobal.g_statistics.m_SoundOn == 1) {
				GameGlobal.g_statistics.m_SoundOn = 0;
				m_Sound.SetTextures(m_SoundTexture[2], m_SoundTexture[3]);
			} else {
				GameGlobal.g_statistics.m_SoundOn = 1;
				m_Sound.SetTextures(m_SoundTexture[0], m_SoundTexture[1]);
			}
			// The new sound state is saved with PlayerPrefs under "Key_90" so it persists. Music
			// uses "Key_91".
			PlayerPrefs.SetInt("Key_90", GameGlobal.g_statistics.m_SoundOn);
		} else if (tag == m_MusicTag) {
			AudioSource bgaudio = tempMain.m_BGAudio;
			if (GameGlobal.g_statistics.m_MusicOn == 1) {
				GameGlobal.g_statistics.m_MusicOn = 0;
				// Turning music off pauses the background source only if it is playing. Turning it
				// on reloads the game-music clip and plays it from the start.
				if (bgaudio.isPlaying)
					bgaudio.Pause();
				m_Music.SetTextures(m_MusicTexture[2], m_MusicTexture[3]);
			} else {
				GameGlobal.g_statistics.m_MusicOn = 1;
				m_Music.SetTextures(m_MusicTexture[0], m_MusicTexture[1]);
				bgaudio.clip = Resources.Load(@"Music/ogg格式/1音乐/游戏音乐") as AudioClip;
				bgaudio.Play();
			}
			PlayerPrefs.SetInt("Key_91", GameGlobal.g_statistics.m_MusicOn);
		} else if (tag == m_RetureTag) {
			// Leaving sets the time-up flag, passes twelve speeds of 10 to
			// ZombieMainList.SetSpeed, sets Main.m_ToCover and destroys the panel.
			GameGlobal.g_isTimeUp = true;
			float[] speed = new float[]{10,10,10,10,10,10,10,10,10,10,10,10};
			ZombieMainList.SetSpeed(speed);
			tempMain.m_ToCover = true;
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
}

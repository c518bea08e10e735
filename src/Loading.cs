/*
 * Runs a screen transition: two side textures frame a scaled "middle" object, and Update steps
 * that object's scale every 0.05 s, either shrinking it from maximum to minimum or growing it from
 * minimum to maximum. When the scale reaches its target, the sides cover the whole screen, a
 * loading image alternates every 0.4 s, and the receiver set by AddListener gets a SendMessage
 * carrying `inner`. SetInner has to run before Start, because Start picks the starting scale from
 * it.
 */
using UnityEngine;

[System.Serializable]
public class Loading : MonoBehaviour
{
	public Loading()
	{
		m_MaxX = 3.0f;
		m_MaxZ = 10.0f;
		m_MinZ = 2.0f;
		m_LoadTextures = new Texture[2];
		m_LoadingRect = new Rect(316.0f,276.0f,328.0f,89.0f);
	}
	
	public virtual void Awake()
	{
		LoadRes();
	}
	
	public virtual void LoadRes()
	{
		m_RightTexture = (m_LeftTexture = Resources.Load( GameGlobal.g_GraveyardPath + "/black" ) as Texture2D );
		m_MiddleTexture = (Resources.Load( GameGlobal.g_GraveyardPath + "/playground" ) as Texture2D );
		m_MiddleStartWidth = m_MiddleTexture.width;
		// The minimum X scale comes from the playground texture's width, so a 160-pixel-wide
		// texture gives 0.5.
		m_MinX = (m_MiddleStartWidth / 320.0f);
		string path2 = null;
		int i = 0;
		path2 = string.Empty;
		for ( i = 0; i < m_LoadTextures.Length; i++ )
		{
			if ( GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN )
				path2 = GameGlobal.g_RootPath + "/interface/loading/cn/loading000" + (i + 1);
			else path2 = GameGlobal.g_RootPath + "/interface/loading/loading000" + (i + 1);
			m_LoadTextures[i] = (Resources.Load( path2 ) as Texture );
		}
		// Converts the rect from fixed layout coordinates into coordinates for the current screen.
		m_LoadingRect = new Rect( Utils.ChangeXToOtherScreen( m_LoadingRect.x ), Utils.ChangeYToOtherScreen( m_LoadingRect.y ), Utils.ChangeWidthToOtherScreen( m_LoadingRect.width ), Utils.ChangeHeightToOtherScreen( m_LoadingRect.height ) );
		m_LoadintTexture = m_LoadTextures[0];
	}
	
	public virtual void SetInner( bool flag )
	{
		m_Inner = flag;
		if ( m_Inner )
			inner = 1;
		else inner = 0;
	}
	
	public virtual void Start()
	{
		m_Middle = GameObject.Find( parentName + "/Loading/middle" );
		if ( m_Inner ) {
			// In the inner mode the middle object starts at full scale and shrinks in Update.
			m_Middle.transform.localScale = new Vector3( m_MaxX, 1.0f, m_MaxZ );
			m_ScaleX = m_MaxX;
			m_ScaleZ = m_MaxZ;
		} else {
			m_Middle.transform.localScale = new Vector3( m_MinX, 1.0f, m_MinZ );
			m_ScaleX = m_MinX;
			m_ScaleZ = m_MinZ;
			// The sides cover the whole screen until the first SetSize call opens a gap for the
			// middle object.
			m_LeftRect = new Rect( 0.0f, 0.0f, Screen.width, Screen.height );
			m_RightRect = new Rect( 0.0f, 0.0f, Screen.width, Screen.height );
		}
	}
	
	public virtual void AddListener( GameObject receive, string method )
	{
		m_Receive = receive;
		m_Method = method;
	}
	
	public virtual void OnGUI()
	{
		GUI.DrawTexture( m_LeftRect, m_LeftTexture );
		GUI.DrawTexture( m_RightRect, m_RightTexture );
		if ( m_ShowLoading ) GUI.DrawTexture( m_LoadingRect, m_LoadintTexture );
	}
	
	public virtual void SetSize( float widthScale, float heigthScale )
	{
		m_Middle.transform.localScale = new Vector3( widthScale, 1.0f, heigthScale );
		// The gap is centred on the screen. With Screen.width 960 and middleWidth 300, the left
		// rect is 330 wide and the right rect starts at 630. Both use integer halves.
		int middleWidth = (int)(Utils.GetScaleDiv() * widthScale);
		m_LeftRect = new Rect( 0.0f, 0.0f, (Screen.width / 2 - (middleWidth / 2)), Screen.height );
		m_RightRect = new Rect( (Screen.width / 2 + (middleWidth / 2)), 0.0f, (Screen.width / 2 - (middleWidth / 2)), Screen.height );
	}
	
	public virtual void Update()
	{
		elapse += Time.deltaTime;
		if ( m_ShowLoading ) {
			if ( elapse >= 0.4f ) {
				elapse = 0;
				// The index wraps after two frames, so the loading image alternates between
				// textures 0 and 1.
				if ( m_LoadingIndex >= 2 )
					m_LoadingIndex = 0;
				m_LoadintTexture = m_LoadTextures[m_LoadingIndex];
				m_LoadingIndex++;
			}
			// isOne makes the inner path send its message once, on the Update after shrinking
			// ends.
			if ( isOne ) {
				m_Receive.SendMessage( m_Method, inner );
				isOne = false;
			}
		} else if ( m_Inner ) {
			if ( elapse >= 0.05f ) {
				elapse = 0;
				// Each step moves a tenth of the maximum, so with m_MaxX of 3 each step is 0.3.
				// Clamping makes the exact equality test below reachable.
				m_ScaleX -= m_MaxX / 10.0f;
				if ( m_ScaleX <= m_MinX )
					m_ScaleX = m_MinX;
				m_ScaleZ -= m_MaxZ / 10.0f;
				if ( m_ScaleZ <= m_MinZ )
					m_ScaleZ = m_MinZ;
				SetSize( m_ScaleX, m_ScaleZ );
				if ( m_ScaleX == m_MinX && m_ScaleZ == m_MinZ ) {
					m_ShowLoading = true;
					isOne = true;
					m_LeftRect = new Rect( 0.0f, 0.0f, Screen.width, Screen.height );
					m_RightRect = new Rect( 0.0f, 0.0f, Screen.width, Screen.height );
				}
			}
		} else
			if ( elapse >= 0.05f ) {
			elapse = 0;
			m_ScaleX += m_MaxX / 10.0f;
			if ( m_ScaleX >= m_MaxX )
				m_ScaleX = m_MaxX;
			m_ScaleZ += m_MaxZ / 10.0f;
			if ( m_ScaleZ >= m_MaxZ )
				m_ScaleZ = m_MaxZ;
			SetSize( m_ScaleX, m_ScaleZ );
			if ( m_ScaleX == m_MaxX && m_ScaleZ == m_MaxZ ) {
				m_ShowLoading = true;
				// The growing path sends its message at once. After this Update, m_ShowLoading
				// routes later frames to the first branch, so the message is not sent again.
				m_Receive.SendMessage( m_Method, inner );
				m_LeftRect = new Rect( 0.0f, 0.0f, Screen.width, Screen.height );
				m_RightRect = new Rect( 0.0f, 0.0f, Screen.width, Screen.height );
			}
		}
	}
	
	UnityEngine.GameObject m_Middle;
	
	UnityEngine.Texture m_LeftTexture;
	
	UnityEngine.Texture m_MiddleTexture;
	
	UnityEngine.Texture m_RightTexture;
	
	float m_MiddleStartWidth;
	
	Rect m_LeftRect;
	
	Rect m_RightRect;
	
	float elapse;
	
	float m_MaxX;
	
	float m_MaxZ;
	
	float m_MinZ;
	
	float m_MinX;
	
	float m_ScaleX;
	
	float m_ScaleZ;
	
	UnityEngine.Texture[] m_LoadTextures;
	
	bool m_ShowLoading;
	
	UnityEngine.GameObject m_Loading;
	
	int m_LoadingIndex;
	
	Rect m_LoadingRect;
	
	UnityEngine.Texture m_LoadintTexture;
	
	UnityEngine.GameObject m_Receive;
	
	string m_Method;
	
	bool m_Inner;
	
	public string parentName;
	
	/// <summary>
	/// Holds 1 for the inner mode and 0 otherwise, and is passed to the receiver as the message
	/// argument.
	/// </summary>
	public int inner;
	
	bool isOne;
}

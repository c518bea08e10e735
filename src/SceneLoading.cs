/*
 * Plays a two-stage loading animation once startLoading supplies a receiver. First it steps
 * through seven playground textures on this object's own renderer, one every 0.05 seconds. Then it
 * clears that texture, creates a copy of Prefabs/score under /LoadingPlane, and cycles two loading
 * textures on the copy every 0.1 seconds. When the second stage wraps around, it sends
 * "StartLoading" to the receiver and goes idle.
 */
using UnityEngine;

public class SceneLoading : MonoBehaviour {
	private Texture[] m_LoadingTextures = new Texture[7];
	private string m_Path1 = GameGlobal.g_RootPath + "/interface/playground/";
	private string m_Path2 = GameGlobal.g_RootPath + "/interface/loading/";
	private bool m_IsStartLoading = false;
	private bool m_IsShowLoading = false;
	private int m_Index = 0;
	private Texture[] m_Loading1Textures = new Texture[2];
	private GameObject m_Loading;
	private GameObject m_Receiver;
	
	public virtual void Awake()
	{
		// load normal texture
		int i;
		string path = string.Empty;
		for (i = 0; i < m_LoadingTextures.Length; i++) {
			// The "%d" is replaced by the 1-based index, so i = 0 gives "playground0001".
			path = m_Path1 + ("playground000%d".Replace("%d", ((i+1) + string.Empty)));
			m_LoadingTextures[i] = Resources.Load(path) as Texture;
		}
		
		// load sprite texture
		for (i = 0; i < m_Loading1Textures.Length; i++) {
			path = m_Path2 + ("loading000%d".Replace("%d", ((i+1) + string.Empty)));
			m_Loading1Textures[i] = Resources.Load(path) as Texture;
		}
		
		// The first frame is shown at once, but it does not advance until startLoading is called.
		renderer.material.mainTexture = m_LoadingTextures[0];
	}
	
	public virtual void startLoading(GameObject receiver) {
		m_IsStartLoading = true;
		m_Receiver = receiver;
	}
	
	/// <summary>
	/// Time is counted since the last frame change and reset to 0 at each change, so any overshoot
	/// is dropped.
	/// </summary>
	private float elapse = 0;
	public virtual void Update() {
		if (!m_IsStartLoading)
			return;
		
		elapse += Time.deltaTime;
		if (m_IsShowLoading) {
			if (elapse >= 0.1f) {
				m_Index ++;
				// Starting from frame 0, the first 0.1-second step shows frame 1 and the second
				// step wraps to 0. The receiver is therefore notified about 0.2 seconds after the
				// second stage begins.
				if (m_Index >= m_Loading1Textures.Length) {
					m_Index = 0;
					m_Receiver.SendMessage("StartLoading");
					m_IsStartLoading = false;
				}
				
				m_Loading.renderer.material.mainTexture = m_Loading1Textures[m_Index];
				
				elapse = 0;
			}
		} else {
			if (elapse >= 0.05f) {
				renderer.material.mainTexture = m_LoadingTextures[m_Index];
				m_Index ++;
				
				// The step that assigns the last playground frame also reaches this check, so the
				// plane's texture is cleared in that same step.
				if (m_Index >= m_LoadingTextures.Length) {
					m_IsShowLoading = true;
					m_Index = 0;
					renderer.material.mainTexture = null;
					renderer.material.shader = Shader.Find ("Lightmapped/VertexLit");
					
					// create a new game object as the loading
					GameObject temp = (GameObject)Resources.Load("Prefabs/score", typeof(GameObject));
					m_Loading = (GameObject)Instantiate(temp, new Vector3(0, 0, -7), Quaternion.identity);
					m_Loading.transform.parent = GameObject.Find("/LoadingPlane").transform;
					m_Loading.transform.Rotate(new Vector3(90, 180, 0));
					// The copy is scaled by the texture's pixel size over 320; for example, a 640
					// by 320 texture gives a scale of 2 by 1.
					m_Loading.transform.localScale = new Vector3(m_Loading1Textures[0].width / 320f, 1, m_Loading1Textures[0].height / 320f);
					m_Loading.renderer.material.mainTexture = m_Loading1Textures[0];
					m_Loading.renderer.material.shader = Shader.Find("Unlit/Transparent");
				}
				elapse = 0;
			}
		}
	}
}

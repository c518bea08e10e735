/*
 * Scrolls background planes in steps. OnTimer clears the stop flag, and Update then slides the
 * cloud plane and the current m_Plane3 left by a fixed amount each frame until m_Plane3 reaches x
 * = 0. At that point it stops again and snaps all three planes to fixed x positions. It then swaps
 * the m_Plane1 and m_Plane3 references, resets their depths and gives the new m_Plane3 the next
 * texture.
 */
using UnityEngine;

[System.Serializable]
public class BGTransition : UnityEngine.MonoBehaviour
{
	private Timer m_Timer;

	private UnityEngine.GameObject m_Plane1;

	private UnityEngine.GameObject m_Plane2;

	private UnityEngine.GameObject m_Plane3;

	private bool m_IsStop;

	private int timeGap;

	public UnityEngine.Texture[] m_Texture;

	private int m_TextureIndex;

	public BGTransition()
	{
		m_IsStop = true;
		m_Texture = new UnityEngine.Texture[3];
		// Starting at 1 means the first completed scroll shows texture 2, then 0, 1, 2 in turn.
		m_TextureIndex = 1;
	}

	public virtual void Awake()
	{
		m_Timer = (Timer)this.GetComponent("Timer");
		m_Plane1 = UnityEngine.GameObject.Find("/GameObject/bg");
		m_Plane2 = UnityEngine.GameObject.Find("/GameObject/cloud");
		m_Plane3 = UnityEngine.GameObject.Find("/GameObject/bg1");
	}

	public virtual void Start()
	{
	}

	public virtual void OnTimer()
	{
		m_IsStop = false;
	}

	public virtual void Update()
	{
		UnityEngine.Vector3 plane3Vector = default(UnityEngine.Vector3);
		UnityEngine.Vector3 plane2Vector = default(UnityEngine.Vector3);
		UnityEngine.Vector3 plane1Vector = default(UnityEngine.Vector3);
		UnityEngine.GameObject swapGameObject = null;
		UnityEngine.Vector3 nVector = default(UnityEngine.Vector3);
		UnityEngine.Vector3 n1Vector = default(UnityEngine.Vector3);
		UnityEngine.Vector3 n2Vector = default(UnityEngine.Vector3);
		if (m_IsStop)
		{
			return;
		}
		// Moves 0.08 units per frame, not scaled by Time.deltaTime, so scroll speed follows the
		// frame rate. m_Plane1 is not moved.
		m_Plane2.transform.position += this.transform.right * -0.08f;
		m_Plane3.transform.position += this.transform.right * -0.08f;
		if ((m_Plane3.transform.position.x <= 0))
		{
			m_TextureIndex++;
			if ((m_TextureIndex > 2))
			{
				m_TextureIndex = 0;
			}
			m_IsStop = true;
			plane3Vector = m_Plane3.transform.position;
			plane3Vector.x = 0;
			m_Plane3.transform.position = plane3Vector;
			plane2Vector = m_Plane2.transform.position;
			plane2Vector.x = 19.07898f;
			m_Plane2.transform.position = plane2Vector;
			plane1Vector = m_Plane1.transform.position;
			plane1Vector.x = 38.20984f;
			m_Plane1.transform.position = plane1Vector;
			// After the swap, the plane left at x = 0 becomes m_Plane1. The one parked at 38.20984
			// becomes m_Plane3, which the next scroll carries back to 0.
			swapGameObject = m_Plane1;
			m_Plane1 = m_Plane3;
			m_Plane3 = swapGameObject;
			nVector = m_Plane1.transform.position;
			nVector.z = 1.2f;
			m_Plane1.transform.position = nVector;
			n1Vector = m_Plane2.transform.position;
			n1Vector.z = 0.8f;
			m_Plane2.transform.position = n1Vector;
			n2Vector = m_Plane3.transform.position;
			n2Vector.z = 1f;
			m_Plane3.transform.position = n2Vector;
			m_Plane3.renderer.material.mainTexture = m_Texture[m_TextureIndex];
		}
	}
}

using UnityEngine;

/// <summary>
/// A bar plane that shows a fraction of itself. The plane's scale and position when Value is first
/// set are the full bar; Value then narrows the plane and its texture to that fraction, keeping the
/// bar's left end in place, as Graveyard wipes in its background.
/// </summary>
[System.Serializable]
public class UIProgressBar : MonoBehaviour
{
	private float m_Value = 1f;
	private bool m_HasFull;
	private Vector3 m_FullScale;
	private Vector3 m_FullPosition;

	public float Value
	{
		get
		{
			return m_Value;
		}
		set
		{
			if (!m_HasFull)
			{
				m_FullScale = transform.localScale;
				m_FullPosition = transform.position;
				m_HasFull = true;
			}
			m_Value = Mathf.Clamp01(value);
			// Half the full bar's width in world units, as Graveyard measures its cloud.
			float halfWidth = m_FullScale.x * Utils.GetScaleDiv() / 2 / Utils.GetWPDiv();
			transform.localScale = new Vector3(m_FullScale.x * m_Value, m_FullScale.y, m_FullScale.z);
			transform.position = new Vector3(m_FullPosition.x - halfWidth * (1 - m_Value), m_FullPosition.y, m_FullPosition.z);
			renderer.material.SetTextureOffset("_MainTex", new Vector2(0, 0));
			renderer.material.SetTextureScale("_MainTex", new Vector2(m_Value, 1));
		}
	}
}

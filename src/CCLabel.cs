/*
 * GUI label node: OnDraw skips null text and otherwise draws it in the node's rectangle with the
 * optional skin.
 */
using UnityEngine;

[System.Serializable]
public class CCLabel : CCNode
{
	public string m_Text;

	private UnityEngine.GUISkin m_Skin;

	public CCLabel()
	{
		base.Awake();
	}

	public override void SetSkin(UnityEngine.GUISkin skin)
	{
		m_Skin = skin;
	}

	public override void Awake()
	{
		base.Awake();
	}

	public override void SetText(string text)
	{
		m_Text = text;
	}

	public override string GetText()
	{
		return m_Text;
	}

	public override void OnDraw()
	{
		if ((null == m_Text))
		{
			return;
		}
		if ((m_Skin != null))
		{
			// GUI.skin is global, so this skin stays in effect for later GUI calls.
			UnityEngine.GUI.skin = m_Skin;
		}
		UnityEngine.GUI.Label(base.GetRect(), m_Text);
	}
}

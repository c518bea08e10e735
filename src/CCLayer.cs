/*
 * GUI container node. Awake sets its rectangle from m_X, m_Y, m_Width and m_Height, and OnDraw
 * draws each visible child inside that rectangle while the layer itself is visible.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class CCLayer : CCNode
{
	public int m_X;

	public int m_Y;

	public int m_Width;

	public int m_Height;

	private UnityEngine.GUISkin m_Skin;

	public CCLayer()
	{
	}

	public override void SetSkin(UnityEngine.GUISkin skin)
	{
		m_Skin = skin;
	}

	public override void Awake()
	{
		base.Awake();
		// The inspector fields are read only here, so later changes to them do not move the layer.
		base.SetRect(new UnityEngine.Rect(m_X, m_Y, m_Width, m_Height));
	}

	public override void OnDraw()
	{
		UnityScript.Lang.Array childArray = base.GetChilds();
		int i = 0;
		CCNode childNode = null;
		if (!(null == childArray))
		{
			// Child rectangles are relative to the layer's corner and clipped to it until the
			// matching EndGroup.
			UnityEngine.GUI.BeginGroup(base.GetRect());
			for (i = 0; (i < childArray.Count); i++)
			{
				if (base.GetVisible())
				{
					childNode = (CCNode)childArray[i];
					if (childNode.GetVisible())
					{
						if ((m_Skin != null))
						{
							UnityEngine.GUI.skin = m_Skin;
						}
						childNode.OnDraw();
					}
				}
			}
			UnityEngine.GUI.EndGroup();
		}
	}
}

using UnityEngine;
using System;
/// <summary>
/// CCRotateSprite
/// </summary>
[Serializable]
public class CCRotateSprite  : CCNode{
	/// <summary>
	/// The texture reference of scene object
	/// </summary>
	public Texture m_Texture;
	public override void Awake ()
	{
		base.Awake();
		if(null!=m_Texture)
			SetTexture(m_Texture);
	}
	/// <summary>
	/// Sets the texture and rect.
	/// </summary>
	/// <param name="texture">Texture.</param>
	public virtual void SetTexture(Texture texture)
	{
		m_Texture = texture;
        // The rect comes from the texture size, so the texture must be non-null.
        SetRect(Utils.Map3DPlaneTo2D(gameObject, null, m_Texture.width, m_Texture.height));
	}
	/// <summary>
	/// Sets the texture only.
	/// </summary>
	/// <param name="texture">Texture.</param>
	public virtual void SetTextureOnly(Texture texture)
	{
		m_Texture = texture;
	}
	/// <summary>
	/// Gets the texture.
	/// </summary>
	/// <returns>The texture.</returns>
	public virtual Texture GetTexture ()
	{
		return m_Texture;
	}
	/// <summary>
	/// called when program should draw
	/// </summary>
	public override void OnDraw()
	{

		Matrix4x4 m = Matrix4x4.identity;
		// Column 3 is the translation, which moves the GUI origin to the rect's top-left corner.
		m.SetColumn(3, new Vector4(GetRect().x, GetRect().y, 0, 1));
		GUI.matrix = m;
		if(null!=m_Texture)
			GUI.DrawTexture(new Rect(0, 0, GetRect().width, GetRect().height), m_Texture);
		// Restoring the identity keeps later GUI calls from inheriting the translation.
		GUI.matrix = Matrix4x4.identity;
	}
}

using UnityEngine;
using System;
/// <summary>
/// CCSprite.
/// </summary>
[Serializable]
public class CCSprite : CCNode {
	/// <summary>
	/// The texture reference of scene object
	/// </summary>
	public Texture m_Texture;
    /// <summary>
    /// texture m_ width.
    /// </summary>
    public float m_Width;
    /// <summary>
    /// texture m_ height.
    /// </summary>
    public float m_Height;
	/// <summary>
	/// Reality awake when program start.
	/// </summary>
	public override void Awake()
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
        // Width and height set in the inspector take precedence only when both are non-zero.
        // Otherwise the texture's own size is used.
        if (m_Width != 0 && m_Height != 0)
            SetRect(Utils.Map3DPlaneTo2D(gameObject, null, m_Width, m_Height));
        else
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
		if(null!=m_Texture)
		{
            GUI.DrawTexture(GetRect(), m_Texture);
		}
	}
}

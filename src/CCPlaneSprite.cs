using UnityEngine;
using System;
/// <summary>
/// CCPlaneSprite.
/// </summary>
[Serializable]
public class CCPlaneSprite : CCNode {
    /// <summary>
    /// The texture reference of scene object
    /// </summary>
	public Texture m_Texture; 
	/// <summary>
	/// Reality awake when program start
	/// </summary>
	public override void Awake()
    {
        base.Awake();
        if (null != m_Texture)
        {
            // set rect
            SetTexture(m_Texture);
            // set texture
            gameObject.renderer.material.mainTexture = m_Texture;
        }
    }
    /// <summary>
    /// Sets the texture and rect.
    /// </summary>
    /// <param name="texture">Texture.</param>
    public virtual void SetTexture(Texture texture)
    {
        m_Texture = texture;
        // The screen rect is mapped from the plane object and sized by the texture, so the texture
        // must be non-null.
        SetRect(Utils.Map3DPlaneTo2D(gameObject, null, m_Texture.width, m_Texture.height));
        gameObject.renderer.material.mainTexture = m_Texture;
    }
    /// <summary>
    /// Sets the texture only.
    /// </summary>
    /// <param name="texture">Texture.</param>
    public virtual void SetTextureOnly(Texture texture)
    {
        // Swaps the image but keeps the current rect.
        m_Texture = texture;
        gameObject.renderer.material.mainTexture = m_Texture;
    }
    /// <summary>
    /// Gets the texture.
    /// </summary>
    /// <returns>The texture.</returns>
    public virtual Texture GetTexture()
    {
        return m_Texture;
    }
	/// <summary>
	/// called when program should draw
	/// </summary>
	public override void OnDraw()
    {
        if (null != m_Texture)
        {
            // Draws in GUI coordinates at the node's rect, independent of the 3D plane.
            GUI.DrawTexture(GetRect(), m_Texture);
        }
    }

}

using UnityEngine;
using System;
/// <summary>
/// CCSpriteSlider.
/// </summary>
[Serializable]
public class CCSpriteSlider : CCSprite {
    /// <summary>
    /// The m_ group rectangle.
    /// </summary>
    Rect m_GroupRect;
    /// <summary>
    /// The max value of slider
    /// </summary>
    int m_Max;
    /// <summary>
    /// The current value of slider
    /// </summary>
    int m_Current;
    /// <summary>
    /// The rang of slider
    /// </summary>
    float m_Rang;
    /// <summary>
    /// Sets the max.
    /// </summary>
    /// <param name="max">Max.</param>
    public virtual void SetMax(int max)
    {
        m_Max = max;
        // Pixels per unit. A group 200 wide with max 10 gives 20. This uses m_GroupRect, so call
        // it after Awake.
        m_Rang = m_GroupRect.width / m_Max;
    }
    /// <summary>
    /// Sets the current.
    /// </summary>
    /// <param name="current">Current.</param>
    public virtual void SetCurrent(int current)
    {
        m_Current = current;
    }
    /// <summary>
    /// Reality awake when program start.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        // The sprite's full rect becomes the clipping group, and the sprite is redrawn at (0,0)
        // inside it.
        m_GroupRect = base.GetRect();
        base.SetRect(new Rect(0, 0, m_GroupRect.width, m_GroupRect.height));
    }
    /// <summary>
    /// Called when program should draw.
    /// </summary>
    public override void OnDraw()
    {
        // Clips the full-width sprite to the progress amount. With current 3 and 20 pixels per
        // unit, 60 pixels show.
        int width = (int)(m_Current * m_Rang);
        GUI.BeginGroup(new Rect(m_GroupRect.x, m_GroupRect.y, width, m_GroupRect.height));
        base.OnDraw();
        GUI.EndGroup();
    }
}

using UnityEngine;
using System;
/// <summary>
/// CCSpriteItem.
/// </summary>
[Serializable]
public class CCSpriteItem : CCSprite {
	/// <summary>
	/// Click status of texture
	/// </summary>
	public Texture m_ClickTexture;
	/// <summary>
	/// Default status of texture
	/// </summary>
	Texture m_DefaultTexture;
	/// <summary>
	/// The name of the button callback method.
	/// </summary>
	string m_MethodName;
	/// <summary>
	/// The GameObject receiver.
	/// </summary>
	GameObject m_Receiver;
	/// <summary>
	/// The method object for of the button callback method.
	/// </summary>
	object m_Object;
    /// <summary>
    /// The m_ touch rectangle.
    /// </summary>
    Rect m_TouchRect;
    /// <summary>
    /// The touch event is down.
    /// </summary>
    bool m_TouchDown;
    /// <summary>
    /// When true, CCSpriteItem will not respone to click
    /// </summary>
    bool m_NoRespone=false;
	/// <summary>
	/// Reality awake when program start.
	/// </summary>
	public override void Awake()
	{
		base.Awake();
		if(null!=m_Texture && null!=m_ClickTexture)
			SetTextures(m_Texture,m_ClickTexture);
	}
    /// <summary>
    /// Sets the size of the touch rect.
    /// </summary>
    /// <param name="rect">Rect.</param>
    public virtual void SetTouchRect(Rect rect)
    {
        m_TouchRect = rect;
    }
    /// <summary>
    /// Sets textures of CCSpriteItem
    /// </summary>
    /// <param name="de">De.Texture.</param>
    /// <param name="click">Click.Texture.</param>
    public virtual void SetTextures(Texture de, Texture click)
    {
		m_ClickTexture = click;
		m_DefaultTexture = de;
        // Changes only the image, so the rect set from the first texture stays.
        base.SetTextureOnly(m_DefaultTexture);
    }
    /// <summary>
    /// Sets the both texture.
    /// </summary>
    /// <param name="de">De.</param>
    /// <param name="click">Click.</param>
    public virtual void SetTextureOrPosition(Texture de, Texture click)
    {
        m_ClickTexture = click;
        m_DefaultTexture = de;
        base.SetTexture(m_DefaultTexture);
    }
    /// <summary>
    /// Gets the default texture.
    /// </summary>
    /// <returns>The default texture.</returns>
    public virtual Texture GetDefaultTexture()
    {
		return m_DefaultTexture;
    }
    /// <summary>
    /// Gets the click texture.
    /// </summary>
    /// <returns>The click texture.</returns>
    public virtual Texture GetClickTexture ()
	{
		return m_ClickTexture;
	}
	/// <summary>
	/// Adds the listener method for click event.
	/// </summary>
	/// <param name="receiver">Receiver.</param>
	/// <param name="methodName">Method name.</param>
	/// <param name="object">Everything.</param>
	public virtual void AddListenerMethod(GameObject receiver, string methodName, object @object)
	{
        m_Receiver = receiver;
        m_MethodName = methodName;
        m_Object = @object;
	}
    /// <summary>
    /// Sets the no respone.
    /// </summary>
    /// <param name="flag">If set to <c>true</c> flag.</param>
    public virtual void SetNoRespone(bool flag)
    {
        m_NoRespone = flag;
    }
    /// <summary>
    /// Get the touch rect
    /// </summary>
    /// <returns>The touch rect.</returns>
    public virtual Rect GetTouchRect()
    {
        return (m_TouchRect == null) ? m_Rect : new Rect(m_Rect.x - m_TouchRect.width/2, m_Rect.y - m_TouchRect.height/2,
                          m_Rect.width + m_TouchRect.width, m_Rect.height + m_TouchRect.height);
    }
    /// <summary>
    /// Called when program is Update.
    /// </summary>
    public virtual void Update()
    {
        if (!GetVisible() || m_NoRespone)
        {
            return;
        }
		Vector2 press = Input.mousePosition;
		press.y = Screen.height - press.y;
        // judge whether to handle the touching event
        Rect rect = new Rect();
        if(null!=GetParent())
        {
            CCNode parent = GetParent();
            Rect rr = parent.GetRect();
            rect = new Rect(m_Rect.x+rr.x, m_Rect.y+rr.y, m_Rect.width, m_Rect.height);
        }
        else
            rect = m_Rect;
        rect = m_Rect;
        // The pad is split across both sides, as in GetTouchRect. With a pad of 20, a 100-wide rect
        // starts 10 further left and becomes 120 wide.
        if (null != m_TouchRect)
            rect = new Rect(rect.x - m_TouchRect.width / 2, rect.y - m_TouchRect.height / 2,
                            rect.width + m_TouchRect.width, rect.height + m_TouchRect.height);
		
		if (Input.GetMouseButtonDown(0))
		{
			if (rect.Contains(press))
			{	// texture  
				SetTextureOnly(m_ClickTexture);
                // The callback needs a press that began inside the rect. A release alone does
                // nothing.
                m_TouchDown = true;
			}
			else
			{	// texture 
				SetTextureOnly(m_DefaultTexture);
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			if (rect.Contains(press))
			{
                // handle click method
				if (null != m_Receiver && m_TouchDown)
                {
		            m_Receiver.SendMessage(m_MethodName, m_Object);
                    m_TouchDown = false;
                }
            }
            // Any release ends the press, so a later release inside needs a new press inside.
            m_TouchDown = false;
			// Only the field is reset, not the material. OnDraw draws m_Texture, so the default
			// image shows from the next draw.
			m_Texture = m_DefaultTexture;
		}
	}   
}

using UnityEngine;
using System;
/// <summary>
/// CCPlaneClick
/// </summary>
[Serializable]
public class CCPlaneClick : CCPlaneSprite {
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
	/// If stop responding to the click event
	/// </summary>
	bool m_Stop = false;
	/// <summary>
	/// Chooses which mouse edge fires the callback. When true the press fires it, and when false
	/// the release does.
	/// </summary>
	bool m_IsTouchDown = false;
    /// <summary>
    /// The m_ touch rectangle.
    /// </summary>
    Rect m_TouchRect;
    /// <summary>
    /// When true, CCSpriteItem will not respone to click
    /// </summary>
    bool m_NoRespone = false;


    /// <summary>
    /// Sets the size of the touch rect.
    /// </summary>
    /// <param name="rect">Rect.</param>
    public virtual void SetTouchRect(Rect rect)
    {
        m_TouchRect = rect;
    }
    /// <summary>
    /// Sets the is touch down flag
    /// </summary>
    /// <param name="flag">If set to <c>true</c> flag.</param>
    public virtual void SetIsTouchDown(bool flag)
    {
        m_IsTouchDown = flag;
    }
    /// <summary>
    /// Reality awake when program start.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        if (null != m_Texture && null != m_ClickTexture)
            SetTextures(m_Texture, m_ClickTexture);
    }
    /// <summary>
    /// Sets textures of CCSpriteItem
    /// </summary>
    /// <param name="de">De.Texture.</param>
    /// <param name="click">Click.Texture.</param>
    public virtual void SetTextures(Texture de, Texture click)
    {
        // m_Stop is set while a press is held, so texture changes are ignored until release and
        // cannot replace the pressed texture mid-click.
        if (m_Stop)
            return;
        m_ClickTexture = click;
        m_DefaultTexture = de;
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
    public virtual Texture GetClickTexture()
    {
        return m_ClickTexture;
    }
    /// <summary>
    /// Adds the listener method for click event .
    /// </summary>
    /// <param name="receiver">Receiver.</param>
    /// <param name="methodName">Method name.</param>
    /// <param name="object">Everything.</param>
    public virtual void AddListenerMethod(GameObject receiver, string methodName, object @object)
    {
        m_Receiver = receiver;
        m_MethodName = methodName;
        m_Object = @object;
		// Registering a listener resets the mode, so by default the callback fires on release.
		m_IsTouchDown = false;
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
        return (m_TouchRect == null) ? m_Rect : new Rect(m_Rect.x - m_TouchRect.width / 2, m_Rect.y - m_TouchRect.height / 2,
                          m_Rect.width + m_TouchRect.width, m_Rect.height + m_TouchRect.height);
    }
    /// <summary>
    /// Called when program is Update
    /// </summary>
    public virtual void Update()
    {
        if (!GetVisible() || m_NoRespone)
        {
            return;
        }
        // get touch position
        Vector2 press = Input.mousePosition;
        // Input.mousePosition has its origin at the bottom-left, while rects use GUI top-left
        // coordinates. With a screen height of 800, a mouse y of 100 becomes 700.
        press.y = Screen.height - press.y;
        // judge whether to handle the touching event
        Rect rect = new Rect();
        if (null != GetParent())
        {
            CCNode parent = GetParent();
            Rect rr = parent.GetRect();
            rect = new Rect(m_Rect.x + rr.x, m_Rect.y + rr.y, m_Rect.width, m_Rect.height);
        }
        else
            rect = m_Rect;
        rect = m_Rect;

        // The padding is split across both sides. A 100-wide rect with a 20-wide pad starts 10
        // further left and becomes 120 wide.
        if (null != m_TouchRect)
            rect = new Rect(rect.x - m_TouchRect.width / 2, rect.y - m_TouchRect.height / 2,
                            rect.width + m_TouchRect.width, rect.height + m_TouchRect.height);

        
        // The press branch calls back only when m_IsTouchDown is true, and the release branch only
        // when it is false, so one click invokes the handler at most once.
        if (Input.GetMouseButtonDown(0))
        {
            if (rect.Contains(press))
            {   // texture  
                m_Stop = true;
                // The material texture is swapped directly, so m_Texture keeps the default
                // texture.
                gameObject.renderer.material.mainTexture = m_ClickTexture;
                // handle click method
                if (m_IsTouchDown && null != m_Receiver)
                    m_Receiver.SendMessage(m_MethodName, m_Object);
            }
            else
            {	// texture
                gameObject.renderer.material.mainTexture = m_DefaultTexture;
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // m_Stop is cleared on any release, inside the rect or not, and the default texture is
            // always restored.
            m_Stop = false;
            if (rect.Contains(press))
            {
                // handle click method
                if (null != m_Receiver && !m_IsTouchDown)
                    m_Receiver.SendMessage(m_MethodName, m_Object);
            }
            {
                // texture
                gameObject.renderer.material.mainTexture = m_DefaultTexture;
            }
        }
    }
}

using UnityEngine;
using System;

/// <summary>
/// Base class of CCNode
/// </summary>
[Serializable]
public class CCNode : MonoBehaviour {
    /// <summary>
    /// The m_ Rect.
    /// </summary>
    protected Rect m_Rect;
    /// <summary>
    /// The Z axis value for menu
    /// </summary>
    public int m_Z;
    /// <summary>
    /// Weather visible
    /// </summary>
    bool m_Visible;
    /// <summary>
    /// Childs node
    /// </summary>
    UnityScript.Lang.Array m_Childs;
    /// <summary>
    /// The name of CCNode
    /// </summary>
    string m_Name;
    /// <summary>
    /// Parent node.
    /// </summary>
    CCNode m_Parent;
    /// <summary>
    /// The tag of CCNode
    /// </summary>
    int m_Tag; 
    public virtual CCNode GetParent()
    {
        return m_Parent;
    }
    public virtual void SetTag(int tag)
    {
        m_Tag = tag;
    }
    public virtual int GetTag()
    {
        return m_Tag;
    }
	/*
	 * Set Parent of CCNode
	 */
	public virtual void SetParent(CCNode parent)
	{
        m_Parent = parent;
        // Re-applies the current rect so that it is set again once the new parent is known.
        SetRect(m_Rect);
	}
	/*
	 * Set Rect of CCNode
	 */
	public virtual void SetRect(Rect rect)
	{
        if (null != m_Parent)
        {
            Rect rr = m_Parent.GetRect();
            m_Rect = new Rect(rect.x + rr.x, rect.y + rr.y , rect.width, rect.height);
        }
        else
            m_Rect = rect;
        m_Rect = rect;
	}
	/*
	 * Get Rect of CCNode
	 */
	public virtual Rect GetRect()
	{
		return m_Rect;
	}
	/*
	 * Get CCNode node sequence nodes
	 */
	public virtual UnityScript.Lang.Array GetChilds()
	{
		return m_Childs;
	}
	/*
	 * Set whether the node for visible
	 */
	public virtual void SetVisible(bool visible)
	{
		m_Visible = visible;
	}
	/// <summary>
	/// Get whether the node for visible
	/// </summary>
	/// <returns><c>true</c>, if visible was gotten, <c>false</c> otherwise.</returns>
	public virtual bool GetVisible()
	{
		return m_Visible;
	}
	/// <summary>
	/// Set CCNode the Z
	/// </summary>
	public virtual void SetZ(int z)
	{
		m_Z = z;
	}
	/// <summary>
	/// Gets the Z value of CCNode.
	/// </summary>
	/// <returns>The Z value of CCNode.</returns>
	public virtual int GetZ()
	{
		return m_Z;
	}
	/// <summary>
	/// sets the name of CCNode.
	/// </summary>
	/// <param name="name">CCNode name.</param>
	public virtual void SetName(string name)
	{
		m_Name = name;
	}
	/// <summary>
	/// Gets the name of CCNode.
	/// </summary>
	/// <returns>The name.</returns>
	public virtual string GetName()
	{
		return m_Name;
	}
	/// <summary>
	/// Adds the child CCNode.
	/// </summary>
	public virtual void AddChild(CCNode child)
	{
        // The parent is assigned before the child joins the list, so the child's rect is set while
        // its parent is already known.
        child.SetParent(this);
		// m_Childs is only created in Awake, so calling this before Awake has run has no list to
		// add to.
		m_Childs.Add(child);
		// reorder child according to ascending z
		m_Childs.sort((a, b) => SortZ((CCNode)a, (CCNode)b));
	}
	/// <summary>
	/// Removes all child CCNode.
	/// </summary>
	public virtual void RemoveAllChild()
	{
		// Replacing the array drops every child, but each child still holds this node as its
		// parent.
		m_Childs = null;
		m_Childs = new UnityScript.Lang.Array();
	}
	/// <summary>
	/// The compare func
	/// </summary>
	public virtual int SortZ(CCNode a, CCNode b)
	{
		// Gives a negative result when a has the lower Z, so the sort puts lower Z first. For
		// example, Z values 1 and 3 give -2.
		return a.GetZ() - b.GetZ();
	}
	/// <summary>
    /// Reality awake when program start.
	/// </summary>
	public virtual void Awake()
	{
		// Default state is visible, with an empty child list and a zero rect. Subclasses call this
		// first and then size the rect from their texture.
		m_Visible = true;
		m_Childs = new UnityScript.Lang.Array();
		m_Rect = new Rect(0, 0, 0, 0);
	}
    /// <summary>
    /// Transforms the position.
    /// </summary>
    /// <param name="position">Position.</param>
    public virtual void TransformPosition(Vector3 position)
    {
        // Moves the node relative to where it is. A rect at (10,20) moved by (5,-5) ends at
        // (15,15), and its size is unchanged.
        Rect rect = new Rect(m_Rect.x + position.x, m_Rect.y + position.y, m_Rect.width, m_Rect.height);
        SetRect(rect);
    }
    /// <summary>
    /// Sets the position.
    /// </summary>
    /// <param name="position">Position.</param>
    public virtual void SetPosition(Vector3 position)
    {
        // Absolute move that keeps the current width and height.
        Rect rect = new Rect(position.x, position.y, m_Rect.width, m_Rect.height);
        SetRect(rect);
    }
	/// <summary>
	/// Sets the rect auto.
	/// </summary>
	/// <param name="rect">Rect.</param>
	public virtual void SetRectAuto(Rect rect)
	{
		// Scales every component through Utils and writes m_Rect directly, so SetRect and any
		// override of it are not called.
		m_Rect = new Rect(Utils.ChangeXToOtherScreen(rect.x), Utils.ChangeYToOtherScreen(rect.y),
		                  Utils.ChangeWidthToOtherScreen(rect.width), Utils.ChangeHeightToOtherScreen(rect.height));
	}
	/// <summary>
	/// Sets the skin of CCNode.
	/// </summary>
	public virtual void SetSkin(GUISkin skin)
	{
	}
	/// <summary>
	/// Sets the text of CCNode.
	/// </summary>
	public virtual void SetText(string text)
	{
	}
	/// <summary>
	/// Gets the text of CCNode.
	/// </summary>
	public virtual string GetText()
	{
		return null;
	}
	/// <summary>
	/// called when program should draw
	/// </summary>
	public virtual void OnDraw()
	{
	}
	/// <summary>
	/// called when program Updated.
	/// </summary>
	public virtual void Main()
	{
	}
}

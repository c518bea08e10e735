using UnityEngine;
using System;

[Serializable]
public class Cell : MonoBehaviour {
	public Cell ()
	{
	}
	/// <summary>
	/// Reality awake when program start.
	/// </summary>
	public virtual void Awake ()
	{
	}
	/// <summary>
	/// Start this instance.
	/// </summary>
	public virtual void Start()
	{
        GameObject go = null;
        CCNode cc = null;
        // Find returns null when the path is missing, and the GetComponent call after it would
        // then fail.
        go = GameObject.Find("/shop/cell/bg");
        cc = go.GetComponent(typeof(CCSprite)) as CCSprite;
// title
        go = GameObject.Find("/shop/cell/title");
        cc = go.GetComponent(typeof(CCLabel)) as CCLabel;
        // Labels get fixed sizes mapped from their plane objects, while the sprites keep the rects
        // they set in their own Awake.
        cc.SetRect(new Rect(Utils.Map3DPlaneTo2D(GameObject.Find("/shop/cell/title"), null, 120, 60)));
// icon       
        go = GameObject.Find("/shop/cell/icon");
        cc = go.GetComponent(typeof(CCSprite)) as CCSprite;
// button
        go = GameObject.Find("/shop/cell/button");
        cc = go.GetComponent(typeof(CCSpriteItem)) as CCSpriteItem;
// flag
        go = GameObject.Find("/shop/cell/flag");
        cc = go.GetComponent(typeof(CCSprite)) as CCSprite;
// content
        go = GameObject.Find("/shop/cell/content");
        cc = go.GetComponent(typeof(CCLabel)) as CCLabel;
        cc.SetRect(new Rect(Utils.Map3DPlaneTo2D(GameObject.Find("/shop/cell/content"), null, 540, 60)));
// price
        go = GameObject.Find("/shop/cell/price");
        cc = go.GetComponent(typeof(CCLabel)) as CCLabel;
        cc.SetRect(new Rect(Utils.Map3DPlaneTo2D(GameObject.Find("/shop/cell/price"), null, 100, 30)));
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
	public virtual void Update()
	{
	}
	/// <summary>
	/// called when program Updated.
	/// </summary>
	public virtual void Main()
	{
	}
}

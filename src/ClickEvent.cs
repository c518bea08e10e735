using UnityEngine;
using System;
using Boo.Lang;

/// <summary>
/// Tap button: shows the highlight texture on press and the default texture on release, and calls
/// m_Func on release.
/// </summary>
public class ClickEvent : MonoBehaviour {

	private bool  mEnable = true;
	
	// Set by a press on this button; only then does a release count.
	private bool  mPressed = false;
	
	public RaycastHit hitRay;
	
	public ICallable m_Func ;
	
	public Texture2D m_texDefault ;
	public Texture2D m_texHighlight ;
	
	// Update is called once per frame
	void Update () {
		
		
		
		if(!mEnable)
			return ;
		

		Ray ray;
		
		if(Input.GetMouseButtonDown(0))
		{
			
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			// Matches this very object, so another object with the same name does not react.
			if( Physics.Raycast( ray , out hitRay ,100) &&  ( hitRay.transform ) == ( gameObject ).transform ){
				mPressed = true;
				OnTouchDown();
			}
			
		}else if(Input.GetMouseButtonUp(0) && mPressed)
		{
			mPressed = false;
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			// The release must land on the button too; elsewhere it only puts the default texture back.
			if( Physics.Raycast( ray , out hitRay ,100) &&  ( hitRay.transform ) == ( gameObject ).transform ){
				OnTouchUp();
			}
			else
				gameObject.renderer.material.mainTexture = m_texDefault;
			
		}
		
	}
	public void Enable(bool enable){
		
		mEnable = enable;
		
	}
	
	public void setClickFunc(ICallable func ){
		m_Func = func;
		
	}
	public void setBtnTexture(  Texture2D texDefault  , Texture2D texHighlight ){
		
		gameObject.renderer.material.mainTexture = texDefault;
		
		m_texDefault = texDefault;
		
		m_texHighlight = texHighlight;
	}
	
	
	public void OnTouchDown(){
		
		gameObject.renderer.material.mainTexture = m_texHighlight;
	}
	public void OnTouchUp(){
		gameObject.renderer.material.mainTexture = m_texDefault;
	
		if(m_Func!=null)
			m_Func.Call(new object[]{ gameObject });
	}
	
	
}

public class ClickCallable : ICallable {
	
	private Action<GameObject> m_action;
	
	public ClickCallable(Action<GameObject> action){
		m_action = action;
	}
	
	public object Call(object[] args){
		// Passes null to the action when there are no args or the first one is not a GameObject.
		GameObject go = (args != null && args.Length > 0) ? args[0] as GameObject : null;
		m_action(go);
		return null;
	}
}

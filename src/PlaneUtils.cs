/*
 * Converts between object positions on the scene's x-z plane and screen pixels, at
 * Screen.height/20 pixels per unit with x mirrored around the screen centre.
 */
using UnityEngine;

public class  PlaneUtils : MonoBehaviour {

	public static Rect GetPlane2DRect(GameObject go,GameObject goParent,float w,float h)
	{
		Vector2 temp = getPlane2DPosition(go,goParent);
		return new Rect(temp.x-w/2,temp.y-h/2,w,h);
	}
	
	/// <summary>
	/// On a 1280x720 screen (36 px per unit), local x 2 and z 1 with no parent give (568, 396), and
	/// get2DPosition2Plane maps that back to (2, 1).
	/// </summary>
	public static Vector2  getPlane2DPosition(GameObject go,GameObject parent) 
	{
		if (go == null){return new Vector2(0,0);}
		
		float vx = Screen.width*0.5f - (go.transform.localPosition.x+(parent==null ? 0 : parent.transform.localPosition.x)) * Screen.height / 20.0f;
		float vy = Screen.height*0.5f + (go.transform.localPosition.z+(parent==null ? 0 : parent.transform.localPosition.z)) * Screen.height / 20.0f;
		return new Vector2(vx,vy);
	}

	public static Vector2  get2DPosition2Plane(Vector2 v2)
	{
		float vx = (Screen.width*0.5f-v2.x) * 20.0f / Screen.height;
		float vy = (v2.y-Screen.height*0.5f) * 20.0f / Screen.height;
		return new Vector2(vx,vy);
	}
	public void  Update () {
		
	}
}

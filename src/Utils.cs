using UnityEngine;

/// <summary>
/// Screen mapping. Layouts are made for a 960 x 640 screen; the camera shows 20 world units over
/// the screen height with x = 0 in the middle, and a plane is 10 units wide at local scale 1.
/// </summary>
public class Utils
{
	// Design x, y, width and height to pixels of this screen.
	public static float ChangeXToOtherScreen(float x)
	{
		return x * Screen.width / 960f;
	}

	public static float ChangeYToOtherScreen(float y)
	{
		return y * Screen.height / 640f;
	}

	public static float ChangeWidthToOtherScreen(float w)
	{
		return w * Screen.width / 960f;
	}

	public static float ChangeHeightToOtherScreen(float h)
	{
		return h * Screen.height / 640f;
	}

	// Pixels per unit of a plane's local scale (320 on a 640 high screen).
	public static float GetScaleDiv()
	{
		return Screen.height / 2f;
	}

	// Pixels per world unit.
	public static float GetWPDiv()
	{
		return Screen.height / 20f;
	}

	// World x of the right screen edge; the left edge is its negative.
	public static float GetBoundXRight()
	{
		return Screen.width / 2f / GetWPDiv();
	}

	/// <summary>
	/// World x that puts a plane of local x scale scaleX against the right screen edge, offset
	/// pixels in from it.
	/// </summary>
	public static float MoveToBounderRight(float scaleX, float offset)
	{
		return GetBoundXRight() - (scaleX * GetScaleDiv() * 0.5f + offset) / GetWPDiv();
	}

	public static bool IsSmallScreen()
	{
		return Screen.height < 640f;
	}

	// Screen height then width, e.g. 320480 for 480 x 320 (GameConstants.KScreenRes320480).
	public static int GetScreenResProfile()
	{
		return Screen.height * 1000 + Screen.width;
	}

	/// <summary>
	/// GUI rect (origin top left, y down) of size w x h, centred where the camera shows the plane:
	/// PlaneUtils' mapping of the plane's local place (and its parent's) under a root turned
	/// (90,180,0), so a rect taken before the root is turned is already right.
	/// </summary>
	public static Rect Map3DPlaneTo2D(GameObject plane, GameObject parent, float w, float h)
	{
		return PlaneUtils.GetPlane2DRect(plane, parent, w, h);
	}

	public static Rect Map3DPlaneTo2D(GameObject plane, float w, float h)
	{
		return PlaneUtils.GetPlane2DRect(plane, null, w, h);
	}

	// Index of the first rect that holds p, or -1.
	public static int HitTest(Vector2 p, Rect[] rects)
	{
		for (int i = 0; i < rects.Length; i++)
		{
			if (rects[i].Contains(p))
				return i;
		}
		return -1;
	}

	// Where new WWW finds an asset bundle shipped with the game.
	public static string GetAssetBundlePath(string fileName)
	{
		if (Application.platform == RuntimePlatform.Android)
			return "jar:file://" + Application.dataPath + "!/assets/" + fileName;
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
			return "file://" + Application.dataPath + "/Raw/" + fileName;
		return "file://" + Application.dataPath + "/StreamingAssets/" + fileName;
	}
}

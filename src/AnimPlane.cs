/*
 * Drives one flat plane object whose 2D position (x, y) maps to local (x, z), with depth as local
 * y. SetPos, SetRotate and SetScale apply a value at once and call ClearAnimation, while SetAlpha
 * and SetDepth do not. Move, Rotate, Zoom and Fade store start, end, duration, easing and wrap
 * settings. Each one ORs its flag into animType, restarts animElapse at 0 and keeps its start
 * value in the matching anim* field. IsAnimating and GetAnimProgress read animElapse, where -1
 * means no animation is active.
 */
using UnityEngine;

//平面类
[System.Serializable]
public class AnimPlane : MonoBehaviour
{
	public AnimPlane()
	{
		// A value of -1 in animElapse marks the plane as idle; IsAnimating reads it.
		id = -1;
		enable = true;
		isVisible = true;
		animType = PlaneAnimType.None;
		animElapse = -1;
	}

	//获取唯一标识ID
	public virtual int GetId()
	{
		return id;
	}

	//设置唯一ID
	//id:唯一ID
	public virtual void SetId(int id)
	{
		this.id = id;
	}

	//获取点击矩形
	public virtual Rect GetHitRect()
	{
		// A hidden plane reports a zero-size rect, so any point test against it fails.
		return isVisible ? hit : new Rect();
	}

	//设置点击矩形
	//rc:矩形
	public virtual void SetHitRect(Rect rc) {
		this.hit = rc;
	}

	//设置图片
	//image:贴图
	public virtual void SetImage(Texture image) {
        renderer.material.mainTexture = image;
	}

	//设置是否可见
	//visible:是否可见
	public virtual void SetVisible(bool visible)
	{
		isVisible = visible;
		
		// Activates or deactivates this object together with all of its children.
		gameObject.SetActiveRecursively( isVisible );
	}

	//查询是否可见
	public virtual bool IsVisible()
	{
		return isVisible;
	}

	//设置是否有效
	//enable:是否有效
	public virtual void SetEnabled(bool enable)
	{
		this.enable = enable;
	}

	//查询是否有效
	public virtual bool IsEnabled()
	{
		return enable;
	}

	//设置平面中心坐标
	//center:平面中心坐标
	public virtual void SetPos(Vector2 center)
	{
		ClearAnimation();
		curPos = center;
        // The 2D y goes to local z and depth goes to local y. For example, center (3,5) at depth 2
        // gives localPosition (3,2,5).
        transform.localPosition = new Vector3(curPos.x, depth, curPos.y);
		animPos = curPos;
    }

	//设置平面深度(z坐标)
	//depth:平面深度值，z坐标值
	public virtual void SetDepth(float depth)
	{
		this.depth = depth;
        Vector3 vector = transform.localPosition;
        // Only the height changes, the x and z position stays, and any running animation is left
        // alone.
        vector.y = depth;
        transform.localPosition = vector;
	}

	//设置平面旋转(绕自身Y轴旋转)
	//rotate:旋转角度
	public virtual void SetRotate(float rotate)
	{
		SetRotate(1, rotate);
	}

	//设置平面按指定轴旋转
	//axis:旋转轴 1(Y) 2(Z) 3(X)
	//rotate:旋转角度
	public virtual void SetRotate(int axis, float rotate)
	{
		ClearAnimation();
		curRotate = rotate;
        // Zeroing the angles first makes the rotation absolute instead of adding to the previous
        // one.
        transform.localEulerAngles = Vector3.zero;
		
		// Axis 1 is Y and 2 is Z; any other value, not just 3, rotates about X. For example, axis
		// 2 with 90 gives (0,0,90).
		if( axis == 1 )
			this.transform.Rotate( new Vector3(0, curRotate, 0) );
		else if( axis == 2 )
			this.transform.Rotate( new Vector3(0, 0, curRotate) );
		else
			this.transform.Rotate( new Vector3(curRotate, 0, 0) );
		
		animRotate = curRotate;
	}

	//设置平面缩放比例
	//scale:缩放比例
	public virtual void SetScale(float scale)
	{
		ClearAnimation();
		curScale = scale;
		// The base size in scale is multiplied by curScale and local y is fixed at 1. For example,
		// scale (2,4) with 0.5 gives (1,1,2).
		this.transform.localScale = new Vector3(this.scale.x * curScale, 1, this.scale.y * curScale);
		animScale = curScale;
    }

	//获取平面半透明值
	public virtual float GetAlpha()
	{
		return curAlpha;
	}

	//设置平面半透明值
	//alpha:半透明值[0.0~1.0] 0.0为全透明 1.0为不透明
	public virtual void SetAlpha(float alpha) {
		curAlpha = alpha;
		animAlpha = curAlpha;
        // The alpha goes into this renderer's material color with no clamping.
        Color color = renderer.material.color;
        color.a = alpha;
        renderer.material.color = color;
	}

    //设置翻转类型
    //flip:翻转类型
    public virtual void SetFlip(PlaneFlipType flip)
    {
        // A -1 texture scale mirrors the texture on that axis, and any other flip value restores
        // (1,1).
        if (flip == PlaneFlipType.Horizontal)
            renderer.material.mainTextureScale = new Vector2(-1, 1);
        else if (flip == PlaneFlipType.Vertical)
            renderer.material.mainTextureScale = new Vector2(1, -1);
        else
            renderer.material.mainTextureScale = new Vector2(1, 1);
    }

    //清除动画
    public virtual void ClearAnimation()
	{
		animElapse = -1;
		animType = PlaneAnimType.None;
	}

	//移动动画
	//p1:移动起始2D坐标
	//p2:移动结束2D坐标
	//d:移动所需时间 单位:秒
	//ease:缓动类型
	//param:缓动参数
	//wrap:包裹模式
	public virtual void Move(Vector2 p1, Vector2 p2, float d, int ease, Vector2 param, WrapMode wrap)
	{
	    moveStartPos = p1;
		moveEndPos = p2;
		moveDuration = d;
		moveEaseType = ease;
		moveEaseParam = param;
		moveWrapMode = wrap;
		
		// OR-ing the flag lets move, rotate, zoom and fade run together. Each new call resets
		// animElapse to 0, which restarts timing for all active ones.
		animType |= PlaneAnimType.Move;
		animElapse = 0;
		
		animPos = moveStartPos;
        transform.localPosition = new Vector3(animPos.x, depth, animPos.y);
    }

	//旋转动画
	//axis:旋转轴 1(Y) 2(Z) 3(X)
	//r1:旋转起始角度
	//r2:旋转结束角度
	//d:旋转所需时间 单位:秒
	//ease:缓动类型
	//param:缓动参数
	//wrap:包裹模式
	public virtual void Rotate(int axis, float r1, float r2, float d, int ease, float param, WrapMode wrap)
	{
		rotateAxis = axis;
		rotateStartDegree = r1;
		rotateEndDegree = r2;
		rotateDuration = d;
		rotateEaseType = ease;
		rotateEaseParam = param;
		rotateWrapMode = wrap;
		
		animType |= PlaneAnimType.Rotate;
		animElapse = 0;
		
		// Only animRotate gets the start angle here; unlike Move, Zoom and Fade, this method
		// leaves the transform as it is.
		animRotate = rotateStartDegree;
	}

	//缩放动画
	//s1:缩放起始比例
	//s2:缩放结束比例
	//d:缩放所需时间 单位:秒
	//ease:缓动类型
	//param:缓动参数
	//wrap:包裹模式
	public virtual void Zoom(float s1, float s2, float d, int ease, float param, WrapMode wrap)
	{
		zoomStartScale = s1;
		zoomEndScale = s2;
		zoomDuration = d;
		zoomEaseType = ease;
		zoomEaseParam = param;
		zoomWrapMode = wrap;
		
		animType |= PlaneAnimType.Scale;
		animElapse = 0;
		
		animScale = zoomStartScale;
        transform.localScale = new Vector3(scale.x * animScale, 1, scale.y * animScale);
    }

	//淡入淡出动画
	//f1:淡入淡出起始半透明值[0.0~1.0]
	//f2:淡入淡出结束半透明值[0.0~1.0]
	//d:淡入淡出所需时间 单位:秒
	//ease:缓动类型
	//param:缓动参数
	//wrap:包裹模式
	public virtual void Fade(float f1, float f2, float d, int ease, float param, WrapMode wrap)
	{
		fadeStartAlpha = f1;
		fadeEndAlpha = f2;
		fadeDuration = d;
		fadeEaseType = ease;
		fadeEaseParam = param;
		fadeWrapMode = wrap;
		
		animType |= PlaneAnimType.Fade;
		animElapse = 0;
		
		animAlpha = fadeStartAlpha;
        Color color = renderer.material.color;
        color.a = animAlpha;
        renderer.material.color = color;
	}

	//查询是否在动画中
	public virtual bool IsAnimating()
	{
		return (animElapse < 0) ? false : true;
	}

	//获取动画进度[0.0~1.0]
	public virtual float GetAnimProgress()
	{
		// Progress is measured against the longest of the four stored durations, including ones
		// kept from earlier calls. For example, elapse 1 with move 2 and fade 4 gives 0.25.
		return animElapse / Mathf.Max( moveDuration, 
	                              Mathf.Max( rotateDuration,
		                                    Mathf.Max( zoomDuration, fadeDuration ) ) );
	}
	 
	private int id;										//唯一ID
	private Rect hit;										//点击矩形

	private bool enable;									//是否有效
	private bool isVisible;									//是否可见
	
	private float depth;										//深度
	/// <summary>
	/// Base XZ size; SetScale and Zoom multiply it by the current factor.
	/// </summary>
	private Vector2 scale;									//缩放比例
	private Vector2 curPos;									//平面中心坐标
	private float curRotate;								//当前平面旋转角度
	private float curScale;									//当前平面缩放比例
	private float curAlpha;									//当前平面半透明值
	/// <summary>
	/// Flags are combined with OR, and ClearAnimation resets them to None.
	/// </summary>
	private PlaneAnimType animType;							//动画类型
	private Vector2 animPos;									//平面中心坐标(动画用)
	private float animRotate;								//平面旋转角度(动画用)
	private float animScale;									//平面缩放比例(动画用)
	private float animAlpha;									//平面半透明值(动画用)

	private float animElapse;								//动画过去的时间
	
	//平移动画参数
	private float moveDuration;								//平移所需时间
	private int moveEaseType;								//平移缓动类型
	private Vector2 moveStartPos;								//平移起始位置
	private Vector2 moveEndPos;								//平移结束位置
	private Vector2 moveEaseParam;							//平移缓动参数
	private WrapMode moveWrapMode;							//平移包裹模式

	//旋转动画参数
	private float rotateDuration;							//旋转所需时间
	private int rotateEaseType;								//旋转缓动类型
	private int rotateAxis;									//旋转轴
	private float rotateStartDegree;							//旋转起始角度
	private float rotateEndDegree;							//旋转结束角度
	private float rotateEaseParam;							//旋转缓动参数
	private WrapMode rotateWrapMode;						//旋转包裹模式
	
	//缩放动画参数
	private float zoomDuration;								//缩放所需时间
	private int zoomEaseType;								//缩放缓动类型
	private float zoomStartScale;							//缩放起始比例
	private float zoomEndScale;								//缩放结束比例
	private float zoomEaseParam;							//缩放缓动参数
	private WrapMode zoomWrapMode;							//缩放包裹模式
	
	//淡入淡出动画参数
	private float fadeDuration;								//淡入淡出所需时间
	private int fadeEaseType;								//淡入淡出缓动类型
	private float fadeStartAlpha;							//淡入淡出起始值
	private float fadeEndAlpha;								//淡入淡出结束值
	private float fadeEaseParam;							//淡入淡出缓动参数
	private WrapMode fadeWrapMode;							//淡入淡出包裹模式
}

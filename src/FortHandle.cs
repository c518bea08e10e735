/*
 * Drives the player's slingshot turret: each frame it reads the pointer to aim, steps every live
 * bullet across a bounded field with wall bounces, runs zombie collision tests and animates the
 * turret's firing or change frames. Firing a normal bullet spends gold equal to the turret index
 * plus one; when gold runs short it drops to a cheaper turret or opens a store prompt. The turret
 * parts, textures, shot angle and laser objects sit in static fields so the static helpers
 * showNormalFort and RotateOffset can reach them, and Start fills them, so it has to run before
 * Update, showNormalFort or rotateFort. Two 128-slot rings record shot and hit ids and turn them
 * into streak counters for tasks.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class FortHandle : MonoBehaviour
{
	//定义图片的变形个数
	private int m_changeCnt = 5;

	//射击次数
	[System.NonSerialized]
	public static int m_shotCnt = 3;

	//当前炮台的贴图路径
	//定义炮台的变形贴图路径
	private string m_slingShotPath = GameGlobal.g_GraveyardPath + "/slingshot/";
	//普通弹弓
	[System.NonSerialized]
	public static UnityEngine.Texture2D[] m_slingShotUp = new UnityEngine.Texture2D[m_shotCnt];
	/// <summary>
	/// Both slingshot arrays get m_shotCnt slots. Static initializers run in textual order, so
	/// m_shotCnt has to stay declared above them or they would be sized 0.
	/// </summary>
	[System.NonSerialized]
	public static UnityEngine.Texture2D[] m_slingShotDown = new UnityEngine.Texture2D[m_shotCnt];
	/// <summary>
	/// Seven bullet textures, indexed by the current turret number (m_curFort or m_CurFort), both
	/// for the loaded bullet on the turret and for fired bullets.
	/// </summary>
	[System.NonSerialized]
	public static UnityEngine.Texture2D[] m_bullets = new UnityEngine.Texture2D[7];
	//切换过度时弹弓
	private UnityEngine.Texture2D[] m_slingShotChange;
	private string m_slingShotChangePath = GameGlobal.g_GraveyardPath + "/slingshot/slingshot_change/";

	private string m_laserCurrentPath = GameGlobal.g_GraveyardPath + "/laser current/";

	/// <summary>
	/// Field initializers run before this body, so m_changeCnt is already 5 here and Start's
	/// LoadBtnRes gets a five-slot array to fill.
	/// </summary>
	public FortHandle()
	{
		m_slingShotChange = new UnityEngine.Texture2D[m_changeCnt];
	}

	//变形炮台是否需要变形
	public bool m_isChange = false;
	//是否射击
	public bool m_isShot = false;
	//子弹的运行时间
	private float m_elapseTime = 0;
	//图片切换的frameindex
	private int m_FrameIndex = 0;
	//三种炮台的GameObject
	[System.NonSerialized]
	public static GameObject m_fortUp;
	[System.NonSerialized]
	public static GameObject m_fortDown;
	[System.NonSerialized]
	public static GameObject m_fortBullet;
	[System.NonSerialized]
	public static GameObject m_fortAdd;
	[System.NonSerialized]
	public static GameObject m_fortReduce;
	/// <summary>
	/// Turret index used for the loaded-bullet texture; Start sets it to 0 when the saved turret is
	/// the laser, so m_bullets is never indexed with the laser value from here.
	/// </summary>
	[System.NonSerialized]
	public static int m_curFort = 0;

	/// <summary>
	/// Shows or hides all five normal turret parts together. Showing also resets both slingshot
	/// halves to their first frame and the bullet to m_curFort's texture, so a turret coming back
	/// from the laser never keeps a mid-animation frame.
	/// </summary>
	public static void showNormalFort(bool isShow)
	{
		m_fortUp.renderer.enabled = isShow;
		m_fortDown.renderer.enabled = isShow;
		m_fortBullet.renderer.enabled = isShow;
		m_fortAdd.renderer.enabled = isShow;
		m_fortReduce.renderer.enabled = isShow;
		// 通行证覆盖，当枪角度增加时不能把图片还原成默认图片，原来的逻辑有问题
		if(isShow)
		{
			m_fortDown.renderer.material.mainTexture = m_slingShotDown[0];
			m_fortUp.renderer.material.mainTexture = m_slingShotUp[0];
			m_fortBullet.renderer.material.mainTexture = m_bullets[m_curFort];
		}
	}

	/// <summary>
	/// Tip timer under id 10 with a 60 second delay; when it runs out it calls ShowTip by name on
	/// this GameObject.
	/// </summary>
	Timer m_Timer;
	int m_TimerId = 10;
	float m_TimerTime = 60;
	//提示信息定时器的重置
	public void ResetTipTime()
	{
		// Called on every accepted press and every aiming frame. The old entry for id 10 is
		// removed before the new one is added, so the tip stays pushed back a full 60 seconds from
		// the last input.
		m_Timer.RemoveTimer(m_TimerId);
		m_Timer.AddTimer(m_TimerId,gameObject,m_TimerTime,"ShowTip");
	}

	/// <summary>
	/// The fields are set to null right after Destroy so the null checks in ShowTip and ChangFort
	/// pass at once and can create the tips again.
	/// </summary>
	public void Clean()
	{
		Destroy(m_shotTip);
		Destroy(m_laserTip);
		m_shotTip = null;
		m_laserTip = null;
	}

	//显示提示信息
	public void ShowTip()
	{
		// The shot tip is only created while neither tip is on screen; it uses mode 0, the laser
		// tip in ChangFort uses mode 1.
		if(m_shotTip == null && m_laserTip == null)
		{
			m_shotTip = (GameObject)Instantiate(Resources.Load("Prefabs/operation_tip",typeof(GameObject)));
			operationTip optip1 = (operationTip)m_shotTip.GetComponent(typeof(operationTip));
			optip1.SetData(0);
		}
	}

	//切换战斗炮台
	public void ChangFort()
	{
		// Loads the slingshot frames that match the current turret. A normal turret n uses the
		// name pattern with n + 1, so m_CurFort 1 loads "slingshot2_up_000%d". The laser turret
		// loads the slingshot1 frames, hides the normal parts and builds the laser turret once,
		// reusing it while m_laserFort is not null.
		string upName = null;
		string downName = null;
		if(GameGlobal.g_statistics.m_CurFort < ZombieMainList.BT_LASER)
		{
			int temp = GameGlobal.g_statistics.m_CurFort+1;
			upName = "slingshot" + temp + "_up_000%d";
			downName = "slingshot" + temp + "_down_000%d";
			GameGlobal.LoadBtnRes(m_slingShotUp,m_slingShotPath,upName);
			GameGlobal.LoadBtnRes(m_slingShotDown,m_slingShotPath,downName);
		}
		else
		{
			if(m_laserTip == null)
			{
				m_laserTip = (GameObject)Instantiate(Resources.Load("Prefabs/operation_tip",typeof(GameObject)));
				operationTip optip1 = (operationTip)m_laserTip.GetComponent(typeof(operationTip));
				optip1.SetData(1);
			}
			upName = "slingshot1" + "_up_000%d";
			downName = "slingshot1" + "_down_000%d";
			GameGlobal.LoadBtnRes(m_slingShotUp,m_slingShotPath,upName);
			GameGlobal.LoadBtnRes(m_slingShotDown,m_slingShotPath,downName);

			showNormalFort(false);
			//创建激光炮
			if(m_laserFort == null)
			{
				m_laserFort = (GameObject)Instantiate(Resources.Load("Prefabs/laserFort",typeof(GameObject)));
				m_laserFort.transform.parent = GameObject.Find("/Main").transform;
				m_laserFort.transform.localRotation = Quaternion.identity;
				// Places the laser turret one unit above the upper slingshot and turns it to the
				// current shotAngle so it starts out aiming the same way.
				m_laserFort.transform.position = new Vector3(m_fortUp.transform.position.x,m_fortUp.transform.position.y + 1,m_fortUp.transform.position.z);
				m_laserFort.transform.Rotate(0,shotAngle,0);
			}
		}
	}
	/// <summary>
	/// Bounce limit: Update removes a bullet once m_curhitCount exceeds this, that is on its fourth
	/// bounce.
	/// </summary>
	private int hitCount = 3;

	// Use this for initialization
	public void Start ()
	{
		// Saved values at or above BT_LASER mean the laser, which has no bullet texture of its
		// own, so the display index falls back to 0.
		if(GameGlobal.g_statistics.m_CurFort >= ZombieMainList.BT_LASER)
			m_curFort = 0;
		else
			m_curFort = GameGlobal.g_statistics.m_CurFort;

		GameObject go = null;
		CCPlaneClick cc = null;
		CCSpriteSlider spriteSlider = null; 
		//记录暂停按钮点击跟随的左边
		go = GameObject.Find("/graveyard/pause");
		cc = (CCPlaneClick)go.GetComponent(typeof(CCPlaneClick));
		// These screen rectangles mark buttons; Update refuses to fire when a press lands inside
		// any of them.
		pauseRect = cc.GetTouchRect();
		//记录进矿坑按钮点击跟随的左边
		go = GameObject.Find("/graveyard/enter_mine");
		cc = (CCPlaneClick)go.GetComponent(typeof(CCPlaneClick));
		mineRect = cc.GetTouchRect();
		//记录经验条，达到等级按钮点击跟随的左边
		go = GameObject.Find("/graveyard/experience1");
		m_ExperienceRect =  Utils.Map3DPlaneTo2D(go ,null,160,35);
		//记录截图按钮点击跟随的坐边
		go = GameObject.Find("/graveyard/screenshot");
		cc = (CCPlaneClick)go.GetComponent(typeof(CCPlaneClick));
		m_ScreenShotRect = cc.GetTouchRect();


		m_isChange = false;
		m_FrameIndex = 0;
		// The scene parts are cached in static fields here; showNormalFort, rotateFort and
		// ChangFort all read them and fail without this step.
		m_fortUp = GameObject.Find("/Main/slingshot/slingshot_up");
		m_fortDown = GameObject.Find("/Main/slingshot/slingshot_down");
		m_fortBullet = GameObject.Find("/Main/slingshot/slingshot_bullet");
		m_fortAdd = GameObject.Find("/Main/add_bullet");
		m_fortReduce = GameObject.Find("/Main/subtract_bullet");

		// The Timer has to be a component on this same GameObject, and the first tip countdown
		// starts here.
		m_Timer = (Timer)gameObject.GetComponent(typeof(Timer));
		m_Timer.AddTimer(m_TimerId,gameObject,m_TimerTime,"ShowTip");

		GameGlobal.LoadBtnRes(m_slingShotChange,m_slingShotChangePath,"slingshot_change_000%d");
		// Change and bullet textures are loaded before ChangFort, which then loads the turret
		// frames and, for the laser, positions it from m_fortUp set above.
		GameGlobal.LoadBtnRes(m_bullets,GameGlobal.g_GraveyardPath,"/bullet_000%d");
		//根据当前的炮台渲染弹弓

		ChangFort();
	}



	//在下一个位置创建爆炸元素
	public GameObject ExplosionWithPos(Vector3 pos,Transform tf)
	{
		// Spawns an explosion animation at a given world position under the given parent, with
		// frame 0 and no bullet attached, and hands it back to the caller.
		GameObject bulletAni = null;
		bulletAni = (GameObject)Instantiate(Resources.Load("Prefabs/bulletAnimation",typeof(GameObject)));
		bulletAnimation ba = (bulletAnimation)bulletAni.GetComponent(typeof(bulletAnimation));
		ba.setTexture(0,null);
		bulletAni.transform.parent = tf;
		bulletAni.transform.localRotation = Quaternion.identity;
		bulletAni.transform.position = pos;
		return bulletAni;
	}
	//爆炸效果
	public void Explosion(ZombieMainList.Bullet bullet)
	{
		// The bullet is marked as exploding first, so the BS_NORMAL checks in Update and HitTest
		// skip it from now on. The animation takes the bullet's x and y but a fixed z of -5, and
		// is stored on the bullet before destroyBullet is called.
		bullet.m_status = ZombieMainList.BS_EXPLOD;
		GameObject bulletAni = null;
		bulletAni = (GameObject)Instantiate(Resources.Load("Prefabs/bulletAnimation",typeof(GameObject)));
		bulletAnimation ba = (bulletAnimation)bulletAni.GetComponent(typeof(bulletAnimation));
		ba.setTexture(bullet.m_frameIndex,bullet);
		bulletAni.transform.parent = bullet.m_bullet.transform.parent;
		bulletAni.transform.localRotation = Quaternion.identity;
		bulletAni.transform.position = new Vector3(bullet.m_bullet.transform.position.x,bullet.m_bullet.transform.position.y,-5.0f);
		bullet.m_explosion = bulletAni;
		ZombieMainList.destroyBullet(bullet);
	}
	//根据当前方向变化子弹方向
	private void rotateBullet(ZombieMainList.Bullet obj)
	{
		// Odd bounce counts mirror the launch angle and even counts restore it: a 30° shot turns
		// to -30° after the first bounce and back to 30° after the second. Euler angles are zeroed
		// first so Rotate sets an absolute angle instead of adding to the last one.
		float tempAngle = 0;
		if(obj.m_curhitCount % 2 != 0)
			tempAngle = -obj.m_shotAngle;
		else
			tempAngle = obj.m_shotAngle;
        obj.m_bullet.transform.localEulerAngles = Vector3.zero;
        obj.m_bullet.transform.Rotate(0,tempAngle,0);
		obj.m_curAngle = tempAngle;
		//第二三次碰撞之后子弹的y值反向
		if(obj.m_directY >= 0)
			obj.m_bullet.renderer.material.mainTextureScale = new Vector2(1,1);
		else
			obj.m_bullet.renderer.material.mainTextureScale = new Vector2(1,-1);
	}

	//旋转炮台
	public void rotateFort(float angle)
	{
		// Rotations are reset before Rotate so the angle is absolute. The loaded bullet is then
		// put 0.7 units out from the upper slingshot along the shot direction.
		m_fortUp.transform.localEulerAngles = Vector3.zero;
		m_fortDown.transform.localEulerAngles = Vector3.zero;
		m_fortUp.transform.Rotate(new Vector3(0,angle,0));
		m_fortDown.transform.Rotate(new Vector3(0,angle,0));
		RotateOffset(m_fortBullet,m_fortUp.transform.position,0.7f,angle,m_fortBullet.transform.position.z);
	}
	//摁住的射击方向 x方向移动了多远 子弹在x方向移动了多远


	public static Vector3 RotateOffset(GameObject target,Vector3 pos,float offset,float angle,float z)
	{
		// Moves the target onto pos in x and y while keeping its own z, then turns it by angle
		// before applying the offset.
		target.transform.localEulerAngles = Vector3.zero;

		target.transform.position = new Vector3(target.transform.position.x,pos.y,target.transform.position.z);
		target.transform.position = new Vector3(pos.x,target.transform.position.y,target.transform.position.z);
		target.transform.Rotate(new Vector3(0,angle,0));

		// The offset follows the static shotAngle, measured from the +y axis toward +x. With
		// offset 3.5 and shotAngle 30°, disX = 3.5 × sin 30° = 1.75 and disY = 3.5 × cos 30° ≈
		// 3.03.
		float rad = shotAngle * Mathf.PI / 180;
		float disX = offset * Mathf.Sin(rad);
		float disY = offset * Mathf.Cos(rad);
		float xOffset = target.transform.position.x + disX;
		float yOffset = target.transform.position.y + disY;
		Vector3 ret = new Vector3(xOffset,yOffset,z); 
		target.transform.position = ret;
		return ret;
	}

	private GameObject m_shotTip;
	public GameObject m_laserTip;
	/// <summary>
	/// World y limit: presses at or below -8 neither fire nor re-aim.
	/// </summary>
	private float shotborder = -8;

	/// <summary>
	/// Runs only while lasercurrent is null, so repeat calls do nothing. Setting m_CurFort to
	/// BT_LASER sends later Update frames down the laser branches.
	/// </summary>
	public void changeToLaser()
	{
		if(lasercurrent == null)
		{
			showNormalFort(false);
			lasercurrent = (GameObject)Instantiate(Resources.Load("Prefabs/LaserChange",typeof(GameObject)));
			lasercurrent.transform.parent = GameObject.Find("/Main").transform;
			lasercurrent.transform.localRotation = Quaternion.identity;
			laserChange lc = (laserChange)lasercurrent.GetComponent(typeof(laserChange));
			lc.setData(true,this);
			GameGlobal.g_statistics.m_CurFort = ZombieMainList.BT_LASER;
		}
	}


	Rect pauseRect;
	Rect mineRect;
	Rect m_ExperienceRect;
	Rect m_ScreenShotRect;


	/// <summary>
	/// Playfield walls for bullet bounces: x runs from -GetBoundXRight to +GetBoundXRight and y
	/// from -10 to 10.
	/// </summary>
	private float left = -Utils.GetBoundXRight();
	private float top = 10.0f;
	private float right = Utils.GetBoundXRight();
	private float bottom = -10.0f;

	public void Update()
	{
		// m_touchTime is capped at 1 once it passes 0.5, so a press is accepted only after the
		// first half second.
		m_touchTime += Time.deltaTime;
		if(m_touchTime > 0.5)
			m_touchTime = 1;

		//只有当点在了显示的炮台上才能射击
		if(m_isDown && m_fortUp.renderer.enabled)
		{
			// While the button is held and the normal turret is visible, the turret follows the
			// pointer every frame and the shot flag stays raised.
			m_isShot = true;
			ResetTipTime();
			Vector2 mousePos = Input.mousePosition;
			mousePos = Camera.main.ScreenToWorldPoint(mousePos);
			//问题出在下方，在线程不同步的情况下在可能出现起始位置不正常的状况
			if(mousePos.y > shotborder )
			{
				// Angle in degrees from vertical: a pointer 2 units right of and 2 units above
				// s_srcPos gives atan(1) = 45°. A pointer level with the source divides by zero,
				// which gives infinity for floats, so Atan yields 90°.
				shotAngle = Mathf.Atan((mousePos.x - ZombieMainList.s_srcPos.x) / (mousePos.y - ZombieMainList.s_srcPos.y)) * 180 / Mathf.PI;
				rotateFort(shotAngle);
			}

		}

		if(Input.GetMouseButtonUp(0))
			m_isDown = false;
		if(Input.GetMouseButtonDown(0))
		{
			Vector2 tempPos= (Vector2)Input.mousePosition;
			tempPos = (Vector2)Camera.main.ScreenToWorldPoint(tempPos);

			Vector2 pos = Input.mousePosition;
			// Input.mousePosition counts y from the bottom of the screen, while Rect.Contains here
			// compares against top-left-origin rectangles, hence the flip.
			pos.y = Screen.height - pos.y;

			// A press fires only when the game is not paused, no laser change is in progress, the
			// point lies above shotborder and it misses every button rectangle.
			if(!ZombieMainList.isPause 
					&& !m_isLaserChange 
					//防止炮台射击是按住位置有控件是也弹出炮台子弹
					&& tempPos.y > shotborder
					//防止遮挡触屏
					&& !(pauseRect.Contains(pos))
					&& !(mineRect.Contains(pos))
					&& !(m_ExperienceRect.Contains(pos))
					&& !(m_ScreenShotRect.Contains(pos)))
			{
				// On an accepted press the shot tip is destroyed and the tip timer reset before
				// the new angle is computed.
				if(m_touchTime > 0.5)
				{
					m_isDown = true;
					ResetTipTime();
					Destroy(m_shotTip);
					m_shotTip = null;
					shotAngle = Mathf.Atan((tempPos.x - ZombieMainList.s_srcPos.x) / (tempPos.y - ZombieMainList.s_srcPos.y)) * 180 / Mathf.PI;
					//激光炮台的逻辑上，显示改为该炮台
					if(GameGlobal.g_statistics.m_CurFort < ZombieMainList.BT_LASER)
						rotateFort(shotAngle);
					else
					{
						// With the laser, the press only turns things if the laser turret exists.
						// Setting m_isLaserChange also blocks further presses in the check above
						// while it stays true.
						if(m_laserFort != null)
						{
							m_laserFort.transform.localEulerAngles = Vector3.zero;
							m_laserFort.transform.Rotate(new Vector3(0,shotAngle,0));
							rotateFort(shotAngle);
							m_isLaserChange = true;
						}

					}
					m_isShot = true;

				}
			}
		}

		// Steps each bullet in the normal state. Each wall test predicts the next position with
		// m_deltaX or m_deltaY; a crossing flips that axis, places the bullet at the wall minus
		// the flipped step, advances the other axis one step, counts a bounce and re-aims the
		// sprite.
		for(int i = 0;i < ZombieMainList.s_BulletList.Count;i++)
		{
			ZombieMainList.Bullet tempBullet = ZombieMainList.s_BulletList[i];
			if((tempBullet.m_status == ZombieMainList.BS_NORMAL) && (tempBullet.m_bullet != null))
			{
				if(tempBullet.m_bullet.transform.position.x + tempBullet.m_directX * tempBullet.m_deltaX > right)
				{
					tempBullet.m_directX *= -1;
					float tempRight = right - tempBullet.m_directX * tempBullet.m_deltaX;
					tempBullet.m_bullet.transform.position = new Vector3(tempRight,tempBullet.m_bullet.transform.position.y,tempBullet.m_bullet.transform.position.z);
					float tempY = tempBullet.m_bullet.transform.position.y + tempBullet.m_directY * tempBullet.m_deltaY;
					tempBullet.m_bullet.transform.position = new Vector3(tempBullet.m_bullet.transform.position.x,tempY,tempBullet.m_bullet.transform.position.z);
					tempBullet.m_curhitCount ++;
					rotateBullet(tempBullet);
				}
				if(tempBullet.m_bullet.transform.position.x + tempBullet.m_directX * tempBullet.m_deltaX < left)
				{
					tempBullet.m_directX *= -1;
					float tempLeft = left - tempBullet.m_directX * tempBullet.m_deltaX;
					tempBullet.m_bullet.transform.position = new Vector3(tempLeft,tempBullet.m_bullet.transform.position.y,tempBullet.m_bullet.transform.position.z);
					float tempY = tempBullet.m_bullet.transform.position.y + tempBullet.m_directY * tempBullet.m_deltaY;
					tempBullet.m_bullet.transform.position = new Vector3(tempBullet.m_bullet.transform.position.x,tempY,tempBullet.m_bullet.transform.position.z);
					tempBullet.m_curhitCount ++;
					rotateBullet(tempBullet);
				}
				if(tempBullet.m_bullet.transform.position.y + tempBullet.m_directY * tempBullet.m_deltaY > top)
				{
					tempBullet.m_directY *= -1;
					float tempTop = top - tempBullet.m_directY * tempBullet.m_deltaY;
					tempBullet.m_bullet.transform.position = new Vector3(tempBullet.m_bullet.transform.position.x,tempTop,tempBullet.m_bullet.transform.position.z);
					float tempX = tempBullet.m_bullet.transform.position.x + tempBullet.m_directX * tempBullet.m_deltaX;
					tempBullet.m_bullet.transform.position = new Vector3(tempX,tempBullet.m_bullet.transform.position.y,tempBullet.m_bullet.transform.position.z);
					tempBullet.m_curhitCount ++;
					rotateBullet(tempBullet);
				}
				if(tempBullet.m_bullet.transform.position.y + tempBullet.m_directY * tempBullet.m_deltaY < bottom)
				{
					tempBullet.m_directY *= -1;
					float tempBottom = bottom - tempBullet.m_directY * tempBullet.m_deltaY;
					tempBullet.m_bullet.transform.position = new Vector3(tempBullet.m_bullet.transform.position.x,tempBottom,tempBullet.m_bullet.transform.position.z);
					float tempX = tempBullet.m_bullet.transform.position.x + tempBullet.m_directX * tempBullet.m_deltaX;
					tempBullet.m_bullet.transform.position = new Vector3(tempX,tempBullet.m_bullet.transform.position.y,tempBullet.m_bullet.transform.position.z);
					tempBullet.m_curhitCount ++;
					rotateBullet(tempBullet);
				}
				// Past the bounce limit the bullet is handed to removeBullet and three task
				// streaks go back to 0, since it ended without a hit.
				if(hitCount < tempBullet.m_curhitCount)
				{
					ZombieMainList.removeBullet(tempBullet);
					GameGlobal.g_statistics.m_PositiveRetaliationCount = 0;
					GameGlobal.g_statistics.m_GoldRetaliationCount = 0;
					GameGlobal.g_statistics.m_FortNotHitCount = 0;
				}
				else
				{
					// Movement is one fixed step per frame from the bullet speeds, not scaled by
					// Time.deltaTime, so bullet speed follows the frame rate.
					float tempY = tempBullet.m_bullet.transform.position.y + tempBullet.m_directY * tempBullet.m_bulletSpeedY;
					tempBullet.m_bullet.transform.position = new Vector3(tempBullet.m_bullet.transform.position.x,tempY,tempBullet.m_bullet.transform.position.z);
					float tempX = tempBullet.m_bullet.transform.position.x + tempBullet.m_directX * tempBullet.m_bulletSpeedX;
					tempBullet.m_bullet.transform.position = new Vector3(tempX,tempBullet.m_bullet.transform.position.y,tempBullet.m_bullet.transform.position.z);
					tempBullet.m_curPos = tempBullet.m_bullet.transform.position;
				}

			}
		}
		// Collisions run after movement so they use this frame's bullet positions.
		HitTest();

		// Turret change animation for normal turrets: only the upper part is shown, a new change
		// frame appears every 0.1 s, and after m_changeCnt frames (about half a second) the three
		// parts return with first frames and the new bullet texture.
		if(m_isChange)
		{
			//判断是否是激光转换成其他
			if(GameGlobal.g_statistics.m_CurFort < ZombieMainList.BT_LASER)
			{
				m_fortDown.renderer.enabled = false;
				m_fortBullet.renderer.enabled = false;
				m_fortUp.renderer.enabled = true;
				m_elapseTime += Time.deltaTime;
				if(m_elapseTime > 0.1)
				{
					m_fortUp.renderer.material.mainTexture = m_slingShotChange[m_FrameIndex];
					m_elapseTime = 0;
					m_FrameIndex ++;
					if(m_FrameIndex == m_changeCnt)
					{
						m_FrameIndex = 0;
						m_isChange = false;
						m_fortDown.renderer.enabled = true;
						m_fortBullet.renderer.enabled = true;
						m_fortBullet.renderer.material.mainTexture = m_bullets[GameGlobal.g_statistics.m_CurFort];
						m_fortDown.renderer.material.mainTexture = m_slingShotDown[0];
						m_fortUp.renderer.material.mainTexture = m_slingShotUp[0];
					}
				}
			}
		}
		else if(m_isShot)
		{
			// Laser shot: the shot flag clears once the button is released, and a single
			// laserGather is spawned 1.6 units out from the laser turret at z -9, nudged 0.12 in
			// x, and given this handler.
			if(GameGlobal.g_statistics.m_CurFort >= ZombieMainList.BT_LASER)
			{
				if(!m_isDown)
					m_isShot = false;
				if(m_laserGather == null)
				{
					GameObject tempGA = (GameObject)Instantiate(Resources.Load("Prefabs/laserGather",typeof(GameObject)));
					m_laserGather = tempGA;
					tempGA.transform.parent = gameObject.transform;
					tempGA.transform.localRotation = Quaternion.identity;
					Vector3 pos = RotateOffset(tempGA,m_laserFort.transform.position,1.6f,shotAngle,-9);
					tempGA.transform.position = new Vector3(pos.x + 0.12f,pos.y,-9);
					laserGather lg = (laserGather)tempGA.GetComponent(typeof(laserGather));
					lg.SetData(this);
				}


			}
			else if(GameGlobal.g_statistics.m_GoldCount > 0)
			{
				// Normal shot: the slingshot frames advance every 0.15 s and the bullet leaves on
				// the m_shotCnt-th step, about 0.45 s after the press.
				m_elapseTime += Time.deltaTime;
				if(m_elapseTime > 0.15)
				{

					m_fortDown.renderer.material.mainTexture = m_slingShotDown[m_FrameIndex];
					m_fortUp.renderer.material.mainTexture = m_slingShotUp[m_FrameIndex];
					m_elapseTime = 0;
					m_FrameIndex ++;
					if(m_FrameIndex == m_shotCnt)
					{
						m_FrameIndex = 0;
						m_isShot = false;

						// A turret costs its index plus one gold, so turret 2 needs 3. With too
						// little gold the animation still ends but nothing fires. A fired bullet
						// spawns 3.5 units out from s_srcPos, and the per-turret count and total
						// consumption rise.
						if(GameGlobal.g_statistics.m_GoldCount >= GameGlobal.g_statistics.m_CurFort + 1)
						{
							GameGlobal.g_statistics.m_GoldCount = GameGlobal.g_statistics.m_GoldCount - (GameGlobal.g_statistics.m_CurFort + 1);
							if(GameGlobal.g_statistics.m_SoundOn != 0 && !m_normalShoot.isPlaying)
								m_normalShoot.Play();
							GameObject bullet = (GameObject)Instantiate(Resources.Load("Prefabs/bullet",typeof(GameObject)));
							bullet.transform.parent = gameObject.transform;
							bullet.transform.localRotation = Quaternion.identity;
							//创建子弹的角度通过方向计算而来
							RotateOffset(bullet,ZombieMainList.s_srcPos,3.5f,shotAngle,ZombieMainList.s_srcPos.z);
							bullet.renderer.material.mainTexture = m_bullets[GameGlobal.g_statistics.m_CurFort];
							int temp = (int)GameGlobal.g_statistics.m_FortCount[GameGlobal.g_statistics.m_CurFort];
							temp ++;

							GameGlobal.g_statistics.m_FortCount[GameGlobal.g_statistics.m_CurFort] = temp;
							GameGlobal.g_statistics.m_Consume = GameGlobal.g_statistics.m_Consume + (GameGlobal.g_statistics.m_CurFort + 1);
							ZombieMainList.addBullet(bullet,shotAngle,GameGlobal.g_statistics.m_CurFort);
							// If gold stays positive but below the next shot's cost, the turret
							// drops to the best one left: gold 2 on turret 2 (cost 3) moves to
							// turret 1 (cost 2). At 0 gold no downgrade happens and the next press
							// reaches the store branch.
							if(GameGlobal.g_statistics.m_GoldCount > 0 && GameGlobal.g_statistics.m_GoldCount < GameGlobal.g_statistics.m_CurFort + 1)
							{
								GameGlobal.g_statistics.m_CurFort = GameGlobal.g_statistics.m_GoldCount - 1;
								m_curFort = GameGlobal.g_statistics.m_CurFort;
								ChangFort();
								m_isChange = true;
							}
						}
					}
				}
				else
				{
					m_fortDown.renderer.material.mainTexture = m_slingShotDown[0];//子弹弹出时焦点图会变掉，不对此方法修改
					m_fortUp.renderer.material.mainTexture = m_slingShotUp[0];
				}
			}
			else
			{
				// Pressing with no coins shows the store prompt once. m_isTipOn blocks repeats
				// until the coroutine clears it. The press fires nothing, then or later.
				if(!m_isTipOn && m_isDown)
				{
					GotoStoreTips();
					m_isTipOn = true;
				}
				m_isShot = false;
				m_fortDown.renderer.material.mainTexture = m_slingShotDown[0];
				m_fortUp.renderer.material.mainTexture = m_slingShotUp[0];
			}
		}
		else
		{
			// Idle: both halves show their first frame.
			m_fortDown.renderer.material.mainTexture = m_slingShotDown[0];
			m_fortUp.renderer.material.mainTexture = m_slingShotUp[0];
		}

	}

	/// <summary>
	/// Raised by an accepted press in Update and cleared when the mouse button goes up; it drives
	/// per-frame aiming and the laser and store branches.
	/// </summary>
	public bool m_isDown = false;
	public bool m_isLaserChange = false;
	public GameObject m_laser;
	public GameObject m_laserGather;
	public bool m_isLaserFin = false;



	//激光炮会用到
	[System.NonSerialized]
	public static GameObject m_laserFort;
	/// <summary>
	/// Current aim in degrees from the +y axis, shared by rotateFort, RotateOffset, the laser
	/// turret and the laser hit test.
	/// </summary>
	[System.NonSerialized]
	public static float shotAngle = 0;


	/// <summary>
	/// Holds the laser change object; while it is set, changeToLaser does nothing.
	/// </summary>
	[System.NonSerialized]
	public static GameObject lasercurrent;//保存现在替代完激光还没cut的Laser


	//射击声音
	public AudioSource m_normalShoot;//普通的
	public AudioSource music;
	public AudioClip musicExplode;

	//理解Gif Tips的逻辑
	private float m_touchTime;
	/// <summary>
	/// Blocks repeat store prompts until WaitForTime clears it, 20 seconds after "yes" or 2 seconds
	/// after "no".
	/// </summary>
	private bool m_isTipOn = false;

	/// <summary>
	/// Shot-id ring: slot id % 128 holds the last id written there, and the min and max ids bound
	/// the range ShootContinuousCheck walks.
	/// </summary>
	public int mShootMinID;
	public int mShootMaxID;
	public int[] mShootRing = new int[128];

	public int mHitCount;
	public int mHitMinID;
	public int mHitMaxID;
	public int[] mHitRing = new int[128];


	public IEnumerator WaitForTime(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		m_isTipOn = false;
	}
	//提示进入工具店
	public void GotoStoreTips()
	{
		// The game stays paused while the dialog is shown. "No" unpauses it; after "yes" the shop
		// keeps it paused until it closes.
		ZombieMainList.isPause = true;
		// A BoolTips component is added to this object on each call and then fetched to set up the
		// prompt text by language and the yes/no callbacks.
		gameObject.AddComponent(typeof(BoolTips));
		BoolTips  scriptNow = (BoolTips)this.GetComponent(typeof(BoolTips));
		//获取当前语言，配置提示信息
		if(GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN)
			scriptNow.setTipsText("金币不足，需要转到商店购买金币吗?",0);
		else
			scriptNow.setTipsText("Coins insufficient. Turn to the store to buy some coins ?",0);
		scriptNow.showTips(gameObject);
		scriptNow.setCallBack(new ActionCallable(GoToStoreYes),new ActionCallable(GoToStoreNo));
	}
	//进入工具店
	public void GoToStoreYes()
	{
		// Opens the shop through the Main component on the object tagged GameController, then
		// starts the 20 second wait before another prompt.
		Main objectTemp = (Main)GameObject.FindWithTag("GameController").GetComponent("Main");
		objectTemp.CreateShop();
		StartCoroutine(WaitForTime(20));
	}
	//取消进入商店
	public void GoToStoreNo()
	{
		// Unpauses at once and allows another prompt after 2 seconds.
		ZombieMainList.isPause = false;
		StartCoroutine(WaitForTime(2));
	}


	/*收集日常
	*/
	public void ResetTaskDate()
	{
		// Zeroes four task streaks; unlike the reset for a bullet bouncing out in Update, this one
		// also clears m_OneFortGoldCount.
		GameGlobal.g_statistics.m_GoldRetaliationCount = 0;
		GameGlobal.g_statistics.m_PositiveRetaliationCount = 0;
		GameGlobal.g_statistics.m_OneFortGoldCount = 0;
		GameGlobal.g_statistics.m_FortNotHitCount = 0;
	}

	public void HitTest()
	{
		// Checks every bullet against the zombie list. Non-laser bullets that are not in the
		// normal state are skipped, while laser bullets are tested whatever their state.
		int i = 0;
		int j = 0;
		int k = 0;
		ZombieMainList.ZombieNormal zr = null;
		int maxCount = 0;
		//遍历子弹池列表
		for(i = 0;i < ZombieMainList.s_BulletList.Count;i ++)
		{
			ZombieMainList.Bullet bt = ZombieMainList.s_BulletList[i];
			//对正常状态下的子弹
			if ((bt.m_type != ZombieMainList.BT_LASER) && (bt.m_status != ZombieMainList.BS_NORMAL))
			{
				continue;
			}

			// A laser kills each walking zombie it touches in one pass and adds that zombie's
			// score directly, without UpdateHitData, so it gives no power.
			if (bt.m_type == ZombieMainList.BT_LASER)
			{
				for (k = 0; k < ZombieMainList.ZombieList.Count; k++)
				{
					zr = ZombieMainList.ZombieList[k];
					if (zr.m_status == ZombieMainList.ZS_WALK)
					{
						if (ZombieHit.LaserHitTest(bt,shotAngle,zr))
						{
							zr.m_status = ZombieMainList.ZS_DEATH;
							ZombieAnimation zombieAnim = null;
							zombieAnim = (ZombieAnimation)zr.m_GameObject.GetComponent(typeof(ZombieAnimation));
							zombieAnim.setZombieStatus(ZombieMainList.ZS_DEATH);
							ZombieMainList.RemoveZombieFromG(zr);
							GameGlobal.g_statistics.m_Score += GameConstants.HitScore[zr.m_ZombieType];
							// Stepping k back means that if the removal shortens ZombieList, the
							// zombie now sitting at index k is still tested.
							k--;
						}
					}
				}
			}
			else
			{
				//遍历僵尸池列表
				for(j = 0; j < ZombieMainList.ZombieList.Count; j ++)
				{
					//处于走路状态下的僵尸
					zr = ZombieMainList.ZombieList[j];
					// bulletCost starts at m_Income and bulletLastGold adds the coins of each
					// kill, so the difference is the coins this one shot earned.
					int bulletCost = 0;
					int bulletLastGold = 0;
					if ((zr.m_status == ZombieMainList.ZS_WALK) && (bt.m_bullet != null))
					{
						//子弹和当前僵尸相碰撞
						if (ZombieHit.bulletHitTest(bt,zr))
						{
							// The first walking zombie struck sets off area damage: every zombie
							// within bulletRangeTest range is hit. Deaths score and pay coins, and
							// ZS_UPDATE zombies move to the mine list.
							bulletCost = GameGlobal.g_statistics.m_Income;
							bulletLastGold = bulletCost;
							//非重载集合循环的时候删除会出问题
							//收集副本
							for(k = 0; k < ZombieMainList.ZombieList.Count; k++)
							{
								ZombieMainList.ZombieNormal temp = ZombieMainList.ZombieList[k];
								if (ZombieHit.bulletRangeTest(bt,temp))
								{
									temp.Hit(bt.m_type);
									ZombieAnimation zombieAnim = null;
									//死状态
									if(temp.m_status == ZombieMainList.ZS_DEATH)
									{
										zombieAnim = (ZombieAnimation)temp.m_GameObject.GetComponent(typeof(ZombieAnimation));
										zombieAnim.setZombieStatus(ZombieMainList.ZS_DEATH);
										ZombieMainList.RemoveZombieFromG(temp);
										UpdateHitData(temp.m_ZombieType, bt.m_type);
										bulletLastGold += GameConstants.ZombieCoins[temp.m_ZombieType];
										// j and k both step back so the outer and inner scans stay
										// aligned with the list after a removal.
										j--;
										k--;
									}
									else if (temp.m_status == ZombieMainList.ZS_UPDATE)
									{
										zombieAnim = (ZombieAnimation)temp.m_GameObject.GetComponent(typeof(ZombieAnimation));
										zombieAnim.setZombieStatus(ZombieMainList.ZS_UPDATE);
										ZombieMainList.RemoveZombieFromG(temp);
										j--;
										k--;

										MineManager.AddMineZombie(temp.m_ZombieType);
									}
								}
							}
							// Streaks from the coins earned: income 10 plus kills worth 5 and 8
							// gives 13, which raises the gold streak. The positive streak only
							// rises if 13 beats BULLETCOST for this bullet type, and
							// m_OneFortGoldCount keeps the best result within this call. The break
							// ends the scan after the first zombie struck.
							Explosion(bt);
							if(GameGlobal.g_statistics.m_SoundOn == 1)
							{
							}
							//战术类任务数据收集
							GameGlobal.g_statistics.m_FortNotHitCount ++;
							//攻击获得
							if(bulletLastGold - bulletCost > 0)
								GameGlobal.g_statistics.m_GoldRetaliationCount ++;
							else
								GameGlobal.g_statistics.m_GoldRetaliationCount = 0;
							//攻击损失
							if(GameConstants.BULLETCOST[bt.m_type] < (bulletLastGold - bulletCost))
								GameGlobal.g_statistics.m_PositiveRetaliationCount ++;
							else
								GameGlobal.g_statistics.m_PositiveRetaliationCount = 0;
							//一炮打死之最
							if(maxCount < bulletLastGold - bulletCost)
							{
								maxCount = bulletLastGold - bulletCost;
								GameGlobal.g_statistics.m_OneFortGoldCount = maxCount;
							}
							//优化性能
							break;
						}
					}
				}
			}
		}
	}


	//射击检查
	public void ShootHitTaskTest(int id)
	{
		// Records a shot id in the ring and widens the min/max range before recounting.
		if(id > mShootMaxID)
		{
			mShootMaxID = id;
		}
		else if(id < mShootMinID)
		{
			mShootMinID = id;
		}

		mShootRing[id % 128] = id;

		ShootContinuousCheck();
	}


	/// <summary>
	/// The id is not used; a failed shot only triggers a recount.
	/// </summary>
	public void ShootHitFailTest(int id)
	{
		ShootContinuousCheck();
	}

	public void ShootContinuousCheck()
	{

		// Counts consecutive ids backwards from the slot below the max. With min 5, max 7 and
		// slots 5 to 7 holding 5, 6 and 7, the walk starts at slot 6, finds 7 − 6 = 1, steps to
		// slot 5 and stops, giving 2.
		int endIndex = mShootMaxID % 128 ;
		int startIndex = mShootMinID % 128;
		//处理
		if(endIndex == startIndex)
		{
			// When min and max fall in the same slot, the stopping slot moves one ahead so the
			// backward walk does not stop where it began.
			startIndex ++;
			startIndex %= 128;
		}

		int i = 0;
		int count = 1;
		endIndex --;
		if(endIndex == -1)
			endIndex = 127;
		i = endIndex;
		while(i != startIndex)
		{

			if(mShootRing[((i + 1) % 128)] - mShootRing[i] == 1)
			{
				count ++;
				i --;
				if(i < 0)
					i = 127;
			}
			else
			{
				break;
			}
		}
		GameGlobal.g_statistics.m_FortNotHitCount = count;
	}

	/// <summary>
	/// Marks slot id % 128 as a hit, widening the hit min/max range first.
	/// </summary>
	public void HitTaskTest(int id)
	{
		if(id > mHitMaxID)
		{	
			mHitMaxID = id;
		}
		else if(id < mHitMinID)
		{
			mHitMinID = id;
		}

		mHitRing[id % 128] = 1;
		HitContinuousCheck();
	} 

	public void HitFailTest(int id)
	{
		//可能会少一次检查ShootContinuousCheck
		if(id > mShootMinID)
			mHitMinID = id;
		// Marks the slot as a miss and recounts.
		mHitRing[id % 128] = 0;
		HitContinuousCheck();
	}

	public void HitContinuousCheck()
	{
		// The walk is bounded by the shot ids, not the hit ids, and starts two slots below the
		// max's slot, wrapping 0 to 127.
		int endIndex = mShootMaxID % 128 ;
		int startIndex = mShootMinID % 128;
		int i = 0;
		int count = 0;
		endIndex --;
		if(endIndex == -1)
			endIndex = 127;
		i = (endIndex + 127) % 128;
		while(i != startIndex)
		{
			// Slots hold only 0 or 1, so a step counts only when the slot above holds 1 and this
			// slot holds 0.
			if(mHitRing[(i + 1) % 128] - mHitRing[i] == 1)
			{
				count ++;
				i --;
				if(i < 0)
					i = 127;
			}
			else
			{
				break;
			}
		}
		//修改任务数据
		GameGlobal.g_statistics.m_GoldRetaliationCount = count;
	}
	//积分，电量的计算
	public void UpdateHitData(int type, int bulletType)
	{	
		// Each kill adds the type's score and one power point, capped at g_MaxEnergyValue: with a
		// cap of 100, 99 becomes 100, and a step past 100 falls back to 100.
		GameGlobal.g_statistics.m_Score += GameConstants.HitScore[type];

		GameGlobal.g_statistics.m_PowerValue ++;
		if (GameGlobal.g_statistics.m_PowerValue >= DataGlobal.g_MaxEnergyValue)
			GameGlobal.g_statistics.m_PowerValue = (int)(DataGlobal.g_MaxEnergyValue);

	}
	public void UpdateEffect()
	{
		// Spawns the upgrade effect under this GameObject.
		UpdateExplode.CreateUpdateEffect(gameObject);
	}

	public void UpdateHitTest(Vector2 hitPoint)
	{
		// Hits every walking zombie at a fixed point with a random bullet type from 0 to 6
		// (Random.Range's int upper bound is exclusive). Killed zombies are removed, and ZS_UPDATE
		// zombies are removed and added to the mine list.
		int i = 0;
		int j = 0;
		//遍历僵尸池列表
		for(j = 0; j < ZombieMainList.ZombieList.Count; j ++)
		{
			//处于走路状态下的僵尸

			ZombieMainList.ZombieNormal tempNormal = ZombieMainList.ZombieList[j];
			//子弹和当前僵尸相碰撞

			if ((tempNormal.m_status == ZombieMainList.ZS_WALK) && ZombieHit.FixPointHitTest(hitPoint,tempNormal))
			{
				tempNormal.Hit(UnityEngine.Random.Range(0,7));
				ZombieAnimation zombieAnim = null;
				//死状态
				//一枪杀死解决reset
				if(tempNormal.m_status == ZombieMainList.ZS_DEATH)
				{
					zombieAnim = (ZombieAnimation)tempNormal.m_GameObject.GetComponent(typeof(ZombieAnimation));
					zombieAnim.setZombieStatus(ZombieMainList.ZS_DEATH);
					ZombieMainList.RemoveZombieFromG(tempNormal);
					// j steps back so that if the removal shortens ZombieList, the next zombie,
					// now at index j, is still checked.
					j--;
				}
				else if (tempNormal.m_status == ZombieMainList.ZS_UPDATE)
				{
					zombieAnim = (ZombieAnimation)tempNormal.m_GameObject.GetComponent(typeof(ZombieAnimation));
					zombieAnim.setZombieStatus(ZombieMainList.ZS_UPDATE);
					ZombieMainList.RemoveZombieFromG(tempNormal);
					//两只分开否则会导致下一个环节计算出错
					j--;

					//将僵尸添加到矿坑僵尸序列中
					MineManager.AddMineZombie(tempNormal.m_ZombieType);
				}
			}

		}
	}
}

/*
 * Plays a twelve-frame animation that assembles a laser fort out of separate pieces (base, wheels,
 * arrows, bones, head and an effect object) or, run backwards, takes it apart. One of the setData
 * overloads picks the direction and the owner before Start runs. Start turns each piece's begin
 * point from screen pixels into world units, rotates begin and end points by the fort's shot angle
 * about a centre taken from ZombieMainList.s_srcPos, works out per-frame steps and places the
 * pieces. Update advances a frame counter every 0.05 s, and each frame shows, shrinks, moves or
 * snaps pieces in a fixed order. On the last frame the object destroys itself and either spawns
 * the laserFort prefab or removes it and restores the normal fort, updating static state on
 * FortHandle and ZombieMainList.
 */
using UnityEngine;

#pragma warning disable CC0014 
#pragma warning disable CC1002 
#pragma warning disable 184, 219, 659, 1718
#pragma warning disable 282

[System.Serializable]
public class laserChange : MonoBehaviour
{
    /// <summary>
    /// Child objects of the LaserChange(Clone) instance, looked up by path in Start. Each float
    /// beside them holds the direction angle, in radians, that GetRotatePos or GetRotatePos2
    /// returned for that piece's begin point; Update steps the piece along Sin/Cos of it.
    /// </summary>
    GameObject m_base;
    float m_baseAngle;
    GameObject m_head;
    float m_headAngle;
    GameObject m_arrowLeft;
    GameObject m_arrowRight;
    float m_arrowLeftAngle;
    float m_arrowRightAngle;
    GameObject m_wheelLB;
    GameObject m_wheelLT;
    float m_wheelLBAngle;
    float m_wheelLTAngle;
    GameObject m_wheelRB;
    GameObject m_wheelRT;
    float m_wheelRBAngle;
    float m_wheelRTAngle;
    GameObject m_effect;
    float m_effectAngle;
    GameObject m_boneLeft;
    GameObject m_boneRight;
    float m_boneLeftAngle;
    float m_boneRightAngle;

    /// <summary>
    /// Frame index, 0 to 12 (totalRoute*4). It counts up from 0 when building and down from 12 when
    /// taking apart, and every branch in Update keys off it.
    /// </summary>
    int m_curFrame = 0;
    
    /// <summary>
    /// Seconds gathered since the last frame step; Update resets it to 0 each time a frame is
    /// taken.
    /// </summary>
    float m_elapseTime = 0;

    //总路点个数
    int totalRoute = 3;
    //路点 
    Vector2 m_basePosBeg = new Vector2(495, 373);
    /// <summary>
    /// End points declared here in screen pixels are overwritten in Start by values already in
    /// world units; only the begin points go through ToWorldPos.
    /// </summary>
    Vector2 m_basePosEnd = new Vector2(495, 735);
    Vector2 m_headPosBeg = new Vector2(499, 280);
    Vector2 m_headPosEnd = new Vector2(499, 580);
    Vector2 m_arrowLeftPosBeg = new Vector2(240, 485);
    Vector2 m_arrowLeftPosEnd = new Vector2(520, 485);
    Vector2 m_arrowRightPosBeg = new Vector2(755, 485);
    Vector2 m_arrowRightPosEnd = new Vector2(551, 485);
    Vector2 m_wheelLBPosBeg = new Vector2(360, 630);
    Vector2 m_wheelLBPosEnd = new Vector2(435, 574);
    Vector2 m_wheelRBPosBeg = new Vector2(635, 630);
    Vector2 m_wheelRBPosEnd = new Vector2(563, 574);
    Vector2 m_wheelLTPosBeg = new Vector2(220, 250);
    Vector2 m_wheelLTPosEnd = new Vector2(573, 573);
    Vector2 m_wheelRTPosBeg = new Vector2(770, 250);
    Vector2 m_wheelRTPosEnd = new Vector2(410, 573);
    Vector2 m_boneLeftPosBeg = new Vector2(228, 450);
    Vector2 m_boneLeftPosEnd = new Vector2(560, 450);
    Vector2 m_boneRightPosBeg = new Vector2(754, 450);
    Vector2 m_boneRightPosEnd = new Vector2(535, 450);

    string m_laserCurrentChangePath = GameGlobal.g_GraveyardPath + "/laser current/lasercurrent_change/";
    /// <summary>
    /// setData fills at most one of these. With m_fortHandle the animation pauses the game and
    /// hands the new fort to the handle; with m_shopHandle it only places the new fort.
    /// </summary>
    FortHandle m_fortHandle = null;
    Main m_shopHandle = null;
    
    /// <summary>
    /// Direction of the animation: true builds the fort, false takes it apart. Start reads it, so
    /// setData must change it before Start runs.
    /// </summary>
    public bool m_isStart = true;
    /// <summary>
    /// Played in Start when sound is on and stopped on the last frame.
    /// </summary>
    public AudioSource m_sound;
	/// <summary>
	/// Played each time a piece snaps to its end point (frames 6, 8, 10 and 12), when sound is on.
	/// </summary>
	public AudioSource m_Reach;
    
	/// <summary>
	/// Signed distance per movement frame for each group, set by GetStep in Start. Right-hand
	/// arrows and bones reuse the left piece's value, and both top wheels share m_stepWheelT and
	/// both bottom wheels share m_stepWheelB.
	/// </summary>
	float m_stepBase = 0.0f;
	float m_stepHead = 0.0f;
	float m_stepArrow = 0.0f;
	float m_stepWheelT = 0.0f;
	float m_stepWheelB = 0.0f;
	float m_stepBone = 0.0f;
	
    /// <summary>
    /// +1 when building, -1 when taking apart. GetStep multiplies by it, so in reverse every step
    /// moves a piece back toward its begin point.
    /// </summary>
    int m_direct = 1;
	/// <summary>
	/// Shot angle in radians, added to each point's own angle by GetRotatePos and GetRotatePos2.
	/// </summary>
	float m_angle = 0.0f;
	
	/// <summary>
	/// Fraction of a piece's base scale removed per movement frame.
	/// </summary>
	float m_stepScale = 0.0f;

    public laserChange()
    {
	    // With totalRoute 3 this is 0.19, so the factor runs 0.81, 0.62 and 0.43 over three
	    // frames. 0.43 is also the factor Start applies when the animation begins taken-apart. The
	    // frame branches in Update are written out for frames 1 to 12, which equals totalRoute*4
	    // only while totalRoute is 3.
	    m_stepScale = 0.57f / totalRoute;
    }
    
    /// <summary>
    /// Fort variant: stores direction and owner and sets m_isChange on the fort at once, before the
    /// first frame. Start later pauses the game through ZombieMainList.isPause, and the last frame
    /// hands over the new fort and clears these flags again.
    /// </summary>
    public virtual void  setData(bool changeStart,FortHandle fortHandle)
    {
	    m_isStart = changeStart;
	    m_fortHandle = fortHandle;
	    m_fortHandle.m_isChange = true;
    }
    
    /// <summary>
    /// Shop variant: stores only direction and owner. No pause, flags or operation tip follow for
    /// this owner; the last frame only places the new fort.
    /// </summary>
    public virtual void  setData(bool changeStart,Main shopHandle)
    {
	    m_isStart = changeStart;
	    m_shopHandle = shopHandle;
    }
    
    /// <summary>
    /// Rotates pos about the centre -s_srcPos by m_angle and returns the new point plus its total
    /// angle. At m_angle 0 it returns pos unchanged only when pos.y is greater than the centre's y.
    /// Atan drops the quadrant, and the + below places the result on that side of the centre.
    /// GetRotatePos is the mirror case, with − signs.
    /// </summary>
    Pos GetRotatePos2(Vector2 pos)
    {
    	Pos ret = new Pos();
    	Vector2 centerPos = new Vector2(-ZombieMainList.s_srcPos.x, -ZombieMainList.s_srcPos.y);
    	// Float division: if pos.y equals the centre's y, this is ±infinity and Atan gives ±π/2.
    	// If pos is the centre itself, it is NaN.
    	float ratio = (centerPos.x - pos.x) / (centerPos.y - pos.y);
    	float pointAngle = Mathf.Atan(ratio);
    	
    	float distance = (centerPos.y - pos.y)*(centerPos.y - pos.y) + (centerPos.x - pos.x)*(centerPos.x - pos.x);
    	distance = Mathf.Pow(distance, 0.5f);
    	ret.angle = m_angle + pointAngle;
    	// With the centre at (0,0) and pos (0,2): ratio 0, angle 0, distance 2, so m_angle 0 gives
    	// back (0,2). Moving a piece by −step·(Sin, Cos) of the returned angle takes it toward the
    	// centre, which is why Update subtracts for the bottom wheels.
    	ret.pos = new Vector2(centerPos.x + distance*Mathf.Sin(ret.angle), centerPos.y + distance*Mathf.Cos(ret.angle));
    	return ret;
    }
    
    /// <summary>
    /// Same rotation as GetRotatePos2, but the result is centre − distance·(Sin, Cos). At m_angle 0
    /// this returns pos unchanged when pos.y is below the centre's y. Example: centre (0,0) and pos
    /// (0,−2) give angle 0, distance 2, and (0,−2) back. Here +step·(Sin, Cos) moves toward the
    /// centre.
    /// </summary>
    Pos GetRotatePos(Vector2 pos)
    {
    	Pos ret = new Pos();
    	Vector2 centerPos = new Vector2(-ZombieMainList.s_srcPos.x, -ZombieMainList.s_srcPos.y);
    	float ratio = (centerPos.x - pos.x) / (centerPos.y - pos.y);
    	float pointAngle = Mathf.Atan(ratio);
    	
    	float distance = (centerPos.y - pos.y)*(centerPos.y - pos.y) + (centerPos.x - pos.x)*(centerPos.x - pos.x);
    	distance = Mathf.Pow(distance, 0.5f);
    	ret.angle = m_angle + pointAngle;
    	ret.pos = new Vector2(centerPos.x - distance*Mathf.Sin(ret.angle), centerPos.y - distance*Mathf.Cos(ret.angle));
    	return ret;
    }
    
    /// <summary>
    /// Straight-line distance from begin to end, signed by m_direct and divided by 4. Update moves
    /// a piece by this amount on one or two frames, then snaps it to its end point, so the snap
    /// covers the rest.
    /// </summary>
    float GetStep(Vector2 begPos, Vector2 endPos)
    {	
    	float distance = (begPos.y - endPos.y)*(begPos.y - endPos.y) + (begPos.x - endPos.x)*(begPos.x - endPos.x);
    	distance =  m_direct * Mathf.Pow(distance, 0.5f);
    	// Base example: begin (-0.46875, 1.65625) and end (-0.5539126, 7.162709) are about 5.507
    	// apart, giving a step of about 1.377, or -1.377 in reverse.
    	return distance/4;
    }
    
    /// <summary>
    /// Screen pixels to world units: 32 pixels per unit, x measured leftward from 480 and y upward
    /// from 320. Example: (495, 373) becomes (-0.46875, 1.65625).
    /// </summary>
    Vector2 ToWorldPos(Vector2 point)
    {
    	return new Vector2((480-point.x)/32, (point.y-320)/32);
    }

    // Use this for initialization
    public virtual void Start (){
        // The build/teardown sound starts only when the global sound setting is nonzero. It is
        // stopped unconditionally on the last frame.
        if (GameGlobal.g_statistics.m_SoundOn!=0)
        {
            if(!m_sound.isPlaying)
                m_sound.Play();
        }
	    
	    // Degrees to radians: a shot angle of 90 gives about 1.5708.
	    m_angle = FortHandle.shotAngle*Mathf.PI/180f;
        // The direction is fixed here; m_direct must be set before any GetStep call below.
        if(m_isStart)
            m_direct = 1;
        else
        {
            m_direct = -1;
            // Taking apart removes the existing laser fort object at once; the pieces animated
            // here stand in for it until frame 0.
            Destroy(FortHandle.m_laserFort);
        }
		// Only a fort owner pauses the game. Update lifts the pause on the last frame in either
		// direction.
		if(m_fortHandle != null)
        {
		    ZombieMainList.isPause = true;
			m_fortHandle.m_isShot = false;
		}
		Pos tempPos = null;
		// Begin point is converted first, and the step is taken between unrotated points. Only
		// afterwards are both points rotated by the shot angle.
		m_basePosBeg = ToWorldPos(m_basePosBeg);
		m_basePosEnd = new Vector2(-0.5539126f, 7.162709f);
		m_stepBase = GetStep(m_basePosBeg, m_basePosEnd);
		tempPos = GetRotatePos(m_basePosBeg);
		m_basePosBeg = tempPos.pos;
		// Only the begin point's angle is kept. It is the direction every later step of this piece
		// follows.
		m_baseAngle = tempPos.angle;
		tempPos = GetRotatePos(m_basePosEnd);
		m_basePosEnd = tempPos.pos;
		
		m_headPosBeg = ToWorldPos(m_headPosBeg);
		m_headPosEnd = new Vector2(-0.6376819f, 5.465405f);
		m_stepHead = GetStep(m_headPosBeg, m_headPosEnd);
		tempPos = GetRotatePos(m_headPosBeg);
		m_headPosBeg = tempPos.pos;
		m_headAngle = tempPos.angle;
		tempPos = GetRotatePos(m_headPosEnd);
		m_headPosEnd = tempPos.pos;
		
		m_arrowLeftPosBeg = ToWorldPos(m_arrowLeftPosBeg);
		m_arrowLeftPosEnd = new Vector2(1.427068f, 7.425828f);
		m_stepArrow = GetStep(m_arrowLeftPosBeg, m_arrowLeftPosEnd);
		tempPos = GetRotatePos(m_arrowLeftPosBeg);
		m_arrowLeftPosBeg = tempPos.pos;
		m_arrowLeftAngle = tempPos.angle;
		tempPos = GetRotatePos(m_arrowLeftPosEnd);
		m_arrowLeftPosEnd = tempPos.pos;
		// The right arrow has no step of its own; Update moves it by m_stepArrow along its own
		// angle.
		m_arrowRightPosBeg = ToWorldPos(m_arrowRightPosBeg);
		m_arrowRightPosEnd = new Vector2(-2.600988f, 7.425828f);
		tempPos = GetRotatePos(m_arrowRightPosBeg);
		m_arrowRightPosBeg = tempPos.pos;
		m_arrowRightAngle = tempPos.angle;
		tempPos = GetRotatePos(m_arrowRightPosEnd);
		m_arrowRightPosEnd = tempPos.pos;
		
		m_wheelLBPosBeg = ToWorldPos(m_wheelLBPosBeg);
		m_wheelLBPosEnd = new Vector2(1.410432f, 8.99961f);
		m_stepWheelB = GetStep(m_wheelLBPosBeg, m_wheelLBPosEnd);
		// Bottom wheels use GetRotatePos2, so their direction angle points the other way and
		// Update subtracts their step.
		tempPos = GetRotatePos2(m_wheelLBPosBeg);
		m_wheelLBPosBeg = tempPos.pos;
		m_wheelLBAngle = tempPos.angle;
		tempPos = GetRotatePos2(m_wheelLBPosEnd);
		m_wheelLBPosEnd = tempPos.pos;
		
		// The bottom-right wheel shares m_stepWheelB with the bottom-left wheel.
		m_wheelRBPosBeg = ToWorldPos(m_wheelRBPosBeg);
		m_wheelRBPosEnd = new Vector2(-2.587595f, 8.99961f);
		tempPos = GetRotatePos2(m_wheelRBPosBeg);
		m_wheelRBPosBeg = tempPos.pos;
		m_wheelRBAngle = tempPos.angle;
		tempPos = GetRotatePos2(m_wheelRBPosEnd);
		m_wheelRBPosEnd = tempPos.pos;
		
		m_wheelLTPosBeg = ToWorldPos(m_wheelLTPosBeg);
		m_wheelLTPosEnd = new Vector2(1.061245f, 6.347902f);
		m_stepWheelT = GetStep(m_wheelLTPosBeg, m_wheelLTPosEnd);
		tempPos = GetRotatePos(m_wheelLTPosBeg);
		m_wheelLTPosBeg = tempPos.pos;
		m_wheelLTAngle = tempPos.angle;
		tempPos = GetRotatePos(m_wheelLTPosEnd);
		m_wheelLTPosEnd = tempPos.pos;
		
		// The top-right wheel shares m_stepWheelT with the top-left wheel.
		m_wheelRTPosBeg = ToWorldPos(m_wheelRTPosBeg);
		m_wheelRTPosEnd = new Vector2(-2.262364f, 6.347902f);
		tempPos = GetRotatePos(m_wheelRTPosBeg);
		m_wheelRTPosBeg = tempPos.pos;
		m_wheelRTAngle = tempPos.angle;
		tempPos = GetRotatePos(m_wheelRTPosEnd);
		m_wheelRTPosEnd = tempPos.pos;

		m_boneLeftPosBeg = ToWorldPos(m_boneLeftPosBeg);
		m_boneLeftPosEnd = new Vector2(0.6607921f, 7.44211f);
		m_stepBone = GetStep(m_boneLeftPosBeg, m_boneLeftPosEnd);
		tempPos = GetRotatePos(m_boneLeftPosBeg);
		m_boneLeftPosBeg = tempPos.pos;
		m_boneLeftAngle = tempPos.angle;
		tempPos = GetRotatePos(m_boneLeftPosEnd);
		m_boneLeftPosEnd = tempPos.pos;
		// The right bone shares m_stepBone with the left bone.
		m_boneRightPosBeg = ToWorldPos(m_boneRightPosBeg);
		m_boneRightPosEnd = new Vector2(-1.801602f, 7.44211f);
		tempPos = GetRotatePos(m_boneRightPosBeg);
		m_boneRightPosBeg = tempPos.pos;
		m_boneRightAngle = tempPos.angle;
		tempPos = GetRotatePos(m_boneRightPosEnd);
		m_boneRightPosEnd = tempPos.pos;
		
		// Absolute path lookup. The animation object must sit under /Main with the name
		// LaserChange(Clone); GameObject.Find returns null otherwise, and the next line would
		// throw.
		m_base = GameObject.Find("/Main/LaserChange(Clone)/base");
		// Rotation is reset before Rotate so the shot angle is applied once, around the Y axis,
		// whatever rotation the piece had before.
		m_base.transform.localRotation = Quaternion.identity;
		m_base.transform.Rotate(0, FortHandle.shotAngle, 0); 
		m_head = GameObject.Find("/Main/LaserChange(Clone)/head");
		m_head.transform.localRotation = Quaternion.identity;
		m_head.transform.Rotate(0, FortHandle.shotAngle, 0); 
		m_arrowLeft = GameObject.Find("/Main/LaserChange(Clone)/arrow_left");
		m_arrowLeft.transform.localRotation = Quaternion.identity;
		m_arrowLeft.transform.Rotate(0, FortHandle.shotAngle, 0); 
		m_arrowRight = GameObject.Find("/Main/LaserChange(Clone)/arrow_right");
		m_arrowRight.transform.localRotation = Quaternion.identity;
		
        // A negative x texture scale mirrors the texture horizontally, so the right arrow shows
        // the left arrow's image flipped.
        m_arrowRight.renderer.material.mainTextureScale = new Vector2(-1,1); 
        
		m_arrowRight.transform.Rotate(0, FortHandle.shotAngle, 0); 
		// Wheels only get their rotation reset; unlike the other pieces, they are not turned by
		// the shot angle.
		m_wheelLB = GameObject.Find("/Main/LaserChange(Clone)/wheel_lb");
		m_wheelLB.transform.localRotation = Quaternion.identity;
		m_wheelLT = GameObject.Find("/Main/LaserChange(Clone)/wheel_lt");
		m_wheelLT.transform.localRotation = Quaternion.identity;
		m_wheelRB = GameObject.Find("/Main/LaserChange(Clone)/wheel_rb");
		m_wheelRB.transform.localRotation = Quaternion.identity;
		m_wheelRT = GameObject.Find("/Main/LaserChange(Clone)/wheel_rt");
		m_wheelRT.transform.localRotation = Quaternion.identity;

		m_boneLeft = GameObject.Find("/Main/LaserChange(Clone)/bone_left");
		m_boneLeft.transform.localRotation = Quaternion.identity;
		m_boneLeft.transform.Rotate(0, FortHandle.shotAngle, 0); 
		m_boneRight = GameObject.Find("/Main/LaserChange(Clone)/bone_right");
		m_boneRight.transform.localRotation = Quaternion.identity;
        // The right bone is mirrored the same way as the right arrow.
        m_boneRight.renderer.material.mainTextureScale = new Vector2(-1,1); 
        
		m_boneRight.transform.Rotate(0, FortHandle.shotAngle, 0);
		
		m_effect = GameObject.Find("/Main/LaserChange(Clone)/effect");
		m_effect.transform.localRotation = Quaternion.identity;
		m_effect.transform.Rotate(0, FortHandle.shotAngle, 0); 
		// The effect gets a fixed local position and the largest height (12). It is not moved by
		// the rotated waypoints.
		m_effect.transform.localPosition = new Vector3(-0.178994f, 12, 7.786152f);
		// Build setup: every piece sits at its begin point. Only the base is visible; the others
		// appear one by one as their frame arrives. The Y values 9 to 11 give wheels, base and
		// arrows, and head and bones different heights.
		if(m_isStart)
		{
			m_curFrame = 0;
			m_base.renderer.enabled = true;
			m_base.transform.localPosition = new Vector3(m_basePosBeg.x, 10, m_basePosBeg.y);
			m_head.renderer.enabled = false;
			m_head.transform.localPosition = new Vector3(m_headPosBeg.x, 11, m_headPosBeg.y); 
			m_arrowLeft.renderer.enabled = false;
			m_arrowLeft.transform.localPosition = new Vector3(m_arrowLeftPosBeg.x, 10, m_arrowLeftPosBeg.y);
			m_arrowRight.renderer.enabled = false;
			m_arrowRight.transform.localPosition = new Vector3(m_arrowRightPosBeg.x, 10, m_arrowRightPosBeg.y);
			m_wheelLB.renderer.enabled = false;
			m_wheelLB.transform.localPosition = new Vector3(m_wheelLBPosBeg.x, 9, m_wheelLBPosBeg.y);
			m_wheelLT.renderer.enabled = false;
			m_wheelLT.transform.localPosition = new Vector3(m_wheelLTPosBeg.x, 9, m_wheelLTPosBeg.y);
			m_wheelRB.renderer.enabled = false;
			m_wheelRB.transform.localPosition = new Vector3(m_wheelRBPosBeg.x, 9, m_wheelRBPosBeg.y);
			m_wheelRT.renderer.enabled = false;
			m_wheelRT.transform.localPosition = new Vector3(m_wheelRTPosBeg.x, 9, m_wheelRTPosBeg.y);
			m_boneLeft.renderer.enabled = false;
			m_boneLeft.transform.localPosition = new Vector3(m_boneLeftPosBeg.x, 11, m_boneLeftPosBeg.y);
			m_boneRight.renderer.enabled = false;
			m_boneRight.transform.localPosition = new Vector3(m_boneRightPosBeg.x, 11, m_boneRightPosBeg.y);
			// The effect stays off until frame 1 of the build.
			m_effect.SetActiveRecursively(false);
		}
		else
		{
			// Teardown setup starts at the last frame, with each piece at its end point and its x
			// and z scale cut to 0.43. That equals the factor the build reaches after three 0.19
			// steps.
			m_curFrame = totalRoute*4;
			m_base.transform.localPosition = new Vector3(m_basePosEnd.x, 10, m_basePosEnd.y);
			m_base.transform.localScale = new Vector3(m_base.transform.localScale.x*0.43f, 1, m_base.transform.localScale.z*0.43f);
			m_head.transform.localPosition = new Vector3(m_headPosEnd.x, 11, m_headPosEnd.y); 
			m_head.transform.localScale = new Vector3(m_head.transform.localScale.x*0.43f, 1, m_head.transform.localScale.z*0.43f);
			m_arrowLeft.transform.localPosition = new Vector3(m_arrowLeftPosEnd.x, 10, m_arrowLeftPosEnd.y);
			m_arrowLeft.transform.localScale = new Vector3(m_arrowLeft.transform.localScale.x*0.43f, 1, m_arrowLeft.transform.localScale.z*0.43f);
			m_arrowRight.transform.localPosition = new Vector3(m_arrowRightPosEnd.x, 10, m_arrowRightPosEnd.y);
			m_arrowRight.transform.localScale = new Vector3(m_arrowRight.transform.localScale.x*0.43f, 1, m_arrowRight.transform.localScale.z*0.43f);
			m_wheelLB.transform.localPosition = new Vector3(m_wheelLBPosEnd.x, 9, m_wheelLBPosEnd.y);
			m_wheelLB.transform.localScale = new Vector3(m_wheelLB.transform.localScale.x*0.43f, 1, m_wheelLB.transform.localScale.z*0.43f);
			m_wheelLT.transform.localPosition = new Vector3(m_wheelLTPosEnd.x, 9, m_wheelLTPosEnd.y);
			m_wheelLT.transform.localScale = new Vector3(m_wheelLT.transform.localScale.x*0.43f, 1, m_wheelLT.transform.localScale.z*0.43f);
			m_wheelRB.transform.localPosition = new Vector3(m_wheelRBPosEnd.x, 9, m_wheelRBPosEnd.y);
			m_wheelRB.transform.localScale = new Vector3(m_wheelRB.transform.localScale.x*0.43f, 1, m_wheelRB.transform.localScale.z*0.43f);
			m_wheelRT.transform.localPosition = new Vector3(m_wheelRTPosEnd.x, 9, m_wheelRTPosEnd.y);
			m_wheelRT.transform.localScale = new Vector3(m_wheelRT.transform.localScale.x*0.43f, 1, m_wheelRT.transform.localScale.z*0.43f);
			m_boneLeft.transform.localPosition = new Vector3(m_boneLeftPosEnd.x, 11, m_boneLeftPosEnd.y);
			m_boneLeft.transform.localScale = new Vector3(m_boneLeft.transform.localScale.x*0.43f, 1, m_boneLeft.transform.localScale.z*0.43f);
			m_boneRight.transform.localPosition = new Vector3(m_boneRightPosEnd.x, 11, m_boneRightPosEnd.y);
			m_boneRight.transform.localScale = new Vector3(m_boneRight.transform.localScale.x*0.43f, 1, m_boneRight.transform.localScale.z*0.43f);
			// In teardown the effect comes on at frame 11.
			m_effect.SetActiveRecursively(false);
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {
        // Frames step only when at least 0.05 s has gathered.
        m_elapseTime += Time.deltaTime;

        if (m_elapseTime < 0.05f)
        {
            return;
        }
        else
        {
     
            // Resetting to 0 drops any remainder and takes at most one frame per Update. At 30 fps
            // (0.033 s per Update), a frame is taken every second Update, so the 12 frames last
            // about 0.8 s rather than 0.6 s.
            m_elapseTime = 0;
			if(m_isStart)
			{
				// Building counts up. Reaching 12 ends the sequence, but the frame 12 branch
				// further down still runs in this same call.
				m_curFrame++;
				if(m_curFrame == totalRoute*4)
				{
                    m_sound.Stop();
					// Destroy takes effect at the end of the frame, so the rest of this Update
					// still runs on this object.
					Destroy(this.gameObject);
					// The new fort is loaded from Resources at Prefabs/laserFort and parented
					// under /Main. FortHandle.m_laserFort points at it, so a later teardown can
					// destroy it.
					GameObject tempObject = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/laserFort", typeof(GameObject)));
					tempObject.transform.parent = GameObject.Find("/Main").transform;
					tempObject.transform.localRotation = Quaternion.identity;
					FortHandle.m_laserFort = tempObject;
					// Fort owner: lift the pause, hand the new fort to the handle and place it one
					// unit above FortHandle.m_fortUp. Then show an operation tip with SetData(1)
					// and clear FortHandle.lasercurrent.
					if (m_fortHandle != null)
					{
						ZombieMainList.isPause = false;
						laserFort script = (laserFort)tempObject.GetComponent(typeof(laserFort));
						script.SetData(m_fortHandle);
						tempObject.transform.position = new Vector3(FortHandle.m_fortUp.transform.position.x, FortHandle.m_fortUp.transform.position.y+1, FortHandle.m_fortUp.transform.position.z);
						m_fortHandle.m_laserTip = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/operation_tip", typeof(GameObject)));
						operationTip script2 = (operationTip)m_fortHandle.m_laserTip.GetComponent(typeof(operationTip));
						script2.SetData(1);
						FortHandle.lasercurrent = null;
					}
					// Shop owner: only the same placement above FortHandle.m_fortUp.
					if (m_shopHandle != null)
						tempObject.transform.position = new Vector3(FortHandle.m_fortUp.transform.position.x, FortHandle.m_fortUp.transform.position.y+1, FortHandle.m_fortUp.transform.position.z);
					// The spawned fort is turned by the same shot angle as the animated pieces.
					tempObject.transform.Rotate(0f, FortHandle.shotAngle, 0f);
				}
			}
			else
			{
				// Taking apart counts down. At 0 the object is removed and the normal fort is
				// shown again.
				m_curFrame--;
				if(m_curFrame == 0)
				{
                    m_sound.Stop();
					// Fort owner: lift the pause and clear the change flags set in setData.
					if (m_fortHandle != null)
					{
						ZombieMainList.isPause = false;
						FortHandle.lasercurrent = null;
						m_fortHandle.m_isChange = false;
						m_fortHandle.m_isLaserChange = false;
					}
					Destroy(this.gameObject);
					// Clears the static reference after destroying it, so no later code finds the
					// removed fort through FortHandle.m_laserFort.
					Destroy(FortHandle.m_laserFort);
					FortHandle.m_laserFort = null;
					FortHandle.showNormalFort(true);	
				}
			}
			// Each piece group follows the same pattern. It is shown one frame before it moves,
			// steps on the next frames while shrinking, then snaps to its end point at 0.43 scale
			// as the next group starts. In teardown the same frames run in reverse order with
			// negative steps, and each renderer.enabled = m_isStart line hides the piece that the
			// build would show there.
			if(m_curFrame == 1)
			{
				if(m_isStart)
					m_effect.SetActiveRecursively(true);
				// Every scale is first reset to a fixed base size and then multiplied, so the
				// factor does not compound across frames. Here the base becomes 0.74375 by 0.7.
				m_base.transform.localScale = new Vector3(1.0625f, 1, 1);
				m_base.transform.localScale = new Vector3(m_base.transform.localScale.x*0.7f, 1, m_base.transform.localScale.z*0.7f);
				// Base moves one step along its angle; the next frame snaps it to its end point.
				m_base.transform.localPosition =  new Vector3(m_base.transform.localPosition.x+m_stepBase*Mathf.Sin(m_baseAngle), m_base.transform.localPosition.y, m_base.transform.localPosition.z);
				m_base.transform.localPosition =  new Vector3(m_base.transform.localPosition.x, m_base.transform.localPosition.y, m_base.transform.localPosition.z+m_stepBase*Mathf.Cos(m_baseAngle));				
				// Top wheels appear now and start moving on frame 2.
				m_wheelLT.renderer.enabled = m_isStart;
				m_wheelRT.renderer.enabled = m_isStart;
			}
			else if(m_curFrame == 2)
			{
				// Base reaches 0.456875 by 0.43 and snaps to its rotated end point. Top wheels
				// take their first step at 0.225 × 0.81 = 0.18225.
				m_base.transform.localScale = new Vector3(1.0625f, 1, 1);
				m_base.transform.localScale = new Vector3(m_base.transform.localScale.x*0.43f, 1, m_base.transform.localScale.z*0.43f);
				m_base.transform.localPosition =  new Vector3(m_basePosEnd.x, m_base.transform.localPosition.y, m_base.transform.localPosition.z);
				m_base.transform.localPosition =  new Vector3(m_base.transform.localPosition.x, m_base.transform.localPosition.y, m_basePosEnd.y);				
				m_wheelLT.transform.localScale = new Vector3(0.225f, 1, 0.225f);
				m_wheelLT.transform.localScale = new Vector3(m_wheelLT.transform.localScale.x*(1 - m_stepScale), 1, m_wheelLT.transform.localScale.z*(1 - m_stepScale));
				m_wheelLT.transform.localPosition =  new Vector3(m_wheelLT.transform.localPosition.x + m_stepWheelT*Mathf.Sin(m_wheelLTAngle), m_wheelLT.transform.localPosition.y, m_wheelLT.transform.localPosition.z);
				m_wheelLT.transform.localPosition =  new Vector3(m_wheelLT.transform.localPosition.x, m_wheelLT.transform.localPosition.y, m_wheelLT.transform.localPosition.z + m_stepWheelT*Mathf.Cos(m_wheelLTAngle));
				m_wheelRT.transform.localScale = new Vector3(0.225f, 1, 0.225f);
				m_wheelRT.transform.localScale = new Vector3(m_wheelRT.transform.localScale.x*(1 - m_stepScale), 1, m_wheelRT.transform.localScale.z*(1 - m_stepScale));
				m_wheelRT.transform.localPosition =  new Vector3(m_wheelRT.transform.localPosition.x+ m_stepWheelT*Mathf.Sin(m_wheelRTAngle), m_wheelRT.transform.localPosition.y, m_wheelRT.transform.localPosition.z);
				m_wheelRT.transform.localPosition =  new Vector3(m_wheelRT.transform.localPosition.x, m_wheelRT.transform.localPosition.y, m_wheelRT.transform.localPosition.z+ m_stepWheelT*Mathf.Cos(m_wheelRTAngle));
			}
			else if(m_curFrame == 3)
			{
				// Top wheels take their second step at 0.225 × 0.62 = 0.1395, and the bottom
				// wheels appear.
				m_wheelLT.transform.localScale = new Vector3(0.225f, 1, 0.225f);
				m_wheelLT.transform.localScale = new Vector3(m_wheelLT.transform.localScale.x*(1 - 2*m_stepScale), 1, m_wheelLT.transform.localScale.z*(1 - 2*m_stepScale));
				m_wheelLT.transform.localPosition =  new Vector3(m_wheelLT.transform.localPosition.x + m_stepWheelT*Mathf.Sin(m_wheelLTAngle), m_wheelLT.transform.localPosition.y, m_wheelLT.transform.localPosition.z);
				m_wheelLT.transform.localPosition =  new Vector3(m_wheelLT.transform.localPosition.x, m_wheelLT.transform.localPosition.y, m_wheelLT.transform.localPosition.z+m_stepWheelT*Mathf.Cos(m_wheelLTAngle));
				m_wheelRT.transform.localScale = new Vector3(0.225f, 1, 0.225f);
				m_wheelRT.transform.localScale = new Vector3(m_wheelRT.transform.localScale.x*(1 - 2*m_stepScale), 1, m_wheelRT.transform.localScale.z*(1 - 2*m_stepScale));
				m_wheelRT.transform.localPosition =  new Vector3(m_wheelRT.transform.localPosition.x + m_stepWheelT*Mathf.Sin(m_wheelRTAngle), m_wheelRT.transform.localPosition.y, m_wheelRT.transform.localPosition.z);
				m_wheelRT.transform.localPosition =  new Vector3(m_wheelRT.transform.localPosition.x, m_wheelRT.transform.localPosition.y, m_wheelRT.transform.localPosition.z + m_stepWheelT*Mathf.Cos(m_wheelRTAngle));
				m_wheelLB.renderer.enabled = m_isStart;
				m_wheelRB.renderer.enabled = m_isStart;
			}
			else if(m_curFrame == 4)
			{
				// Top wheels snap to their end points at 0.225 × 0.43 = 0.09675. Bottom wheels
				// start at 0.42 × 0.81 = 0.3402.
				m_wheelLT.transform.localScale = new Vector3(0.225f, 1, 0.225f);
				m_wheelLT.transform.localScale = new Vector3(m_wheelLT.transform.localScale.x*(1 - 3*m_stepScale), 1, m_wheelLT.transform.localScale.z*(1 - 3*m_stepScale));
				m_wheelLT.transform.localPosition =  new Vector3(m_wheelLTPosEnd.x, m_wheelLT.transform.localPosition.y, m_wheelLT.transform.localPosition.z);
				m_wheelLT.transform.localPosition =  new Vector3(m_wheelLT.transform.localPosition.x, m_wheelLT.transform.localPosition.y, m_wheelLTPosEnd.y);
				m_wheelRT.transform.localScale = new Vector3(0.225f, 1, 0.225f);
				m_wheelRT.transform.localScale = new Vector3(m_wheelRT.transform.localScale.x*(1 - 3*m_stepScale), 1, m_wheelRT.transform.localScale.z*(1 - 3*m_stepScale));
				m_wheelRT.transform.localPosition =  new Vector3(m_wheelRTPosEnd.x, m_wheelRT.transform.localPosition.y, m_wheelRT.transform.localPosition.z);
				m_wheelRT.transform.localPosition =  new Vector3(m_wheelRT.transform.localPosition.x, m_wheelRT.transform.localPosition.y, m_wheelRTPosEnd.y);
				m_wheelLB.transform.localScale = new Vector3(0.42f, 1, 0.42f);
				m_wheelLB.transform.localScale = new Vector3(m_wheelLB.transform.localScale.x*(1 - m_stepScale), 1, m_wheelLB.transform.localScale.z*(1 - m_stepScale));
				// Subtracted because the bottom wheels' angles come from GetRotatePos2, where
				// −step·(Sin, Cos) heads toward the rotation centre.
				m_wheelLB.transform.localPosition =  new Vector3(m_wheelLB.transform.localPosition.x - m_stepWheelB*Mathf.Sin(m_wheelLBAngle), m_wheelLB.transform.localPosition.y, m_wheelLB.transform.localPosition.z);
				m_wheelLB.transform.localPosition =  new Vector3(m_wheelLB.transform.localPosition.x, m_wheelLB.transform.localPosition.y, m_wheelLB.transform.localPosition.z - m_stepWheelB*Mathf.Cos(m_wheelLBAngle));
				m_wheelRB.transform.localScale = new Vector3(0.42f, 1, 0.42f);
				m_wheelRB.transform.localScale = new Vector3(m_wheelRB.transform.localScale.x*(1 - m_stepScale), 1, m_wheelRB.transform.localScale.z*(1 - m_stepScale));
				m_wheelRB.transform.localPosition =  new Vector3(m_wheelRB.transform.localPosition.x - m_stepWheelB*Mathf.Sin(m_wheelRBAngle), m_wheelRB.transform.localPosition.y, m_wheelRB.transform.localPosition.z);
				m_wheelRB.transform.localPosition =  new Vector3(m_wheelRB.transform.localPosition.x, m_wheelRB.transform.localPosition.y, m_wheelRB.transform.localPosition.z - m_stepWheelB*Mathf.Cos(m_wheelRBAngle));
			}
			else if(m_curFrame == 5)
			{
				// Bottom wheels take their second step, and the arrows appear.
				m_wheelLB.transform.localScale = new Vector3(0.42f, 1, 0.42f);
				m_wheelLB.transform.localScale = new Vector3(m_wheelLB.transform.localScale.x*(1 - 2*m_stepScale), 1, m_wheelLB.transform.localScale.z*(1 - 2*m_stepScale));
				m_wheelLB.transform.localPosition =  new Vector3(m_wheelLB.transform.localPosition.x - m_stepWheelB*Mathf.Sin(m_wheelLBAngle), m_wheelLB.transform.localPosition.y, m_wheelLB.transform.localPosition.z);
				m_wheelLB.transform.localPosition =  new Vector3(m_wheelLB.transform.localPosition.x, m_wheelLB.transform.localPosition.y, m_wheelLB.transform.localPosition.z - m_stepWheelB*Mathf.Cos(m_wheelLBAngle));
				m_wheelRB.transform.localScale = new Vector3(0.42f, 1, 0.42f);
				m_wheelRB.transform.localScale = new Vector3(m_wheelRB.transform.localScale.x*(1 - 2*m_stepScale), 1, m_wheelRB.transform.localScale.z*(1 - 2*m_stepScale));
				m_wheelRB.transform.localPosition =  new Vector3(m_wheelRB.transform.localPosition.x - m_stepWheelB*Mathf.Sin(m_wheelRBAngle), m_wheelRB.transform.localPosition.y, m_wheelRB.transform.localPosition.z);
				m_wheelRB.transform.localPosition =  new Vector3(m_wheelRB.transform.localPosition.x, m_wheelRB.transform.localPosition.y, m_wheelRB.transform.localPosition.z - m_stepWheelB*Mathf.Cos(m_wheelRBAngle));
				// Arrows appear now and start moving on frame 6.
				m_arrowLeft.renderer.enabled = m_isStart;
				m_arrowRight.renderer.enabled = m_isStart;
			}
			else if(m_curFrame == 6)
			{
				// Bottom wheels snap to their end points and the reach sound plays. Arrows take
				// their first step from a base size of 0.64375 by 0.3375.
				m_wheelLB.transform.localScale = new Vector3(0.42f, 1, 0.42f);
				m_wheelLB.transform.localScale = new Vector3(m_wheelLB.transform.localScale.x*(1 - 3*m_stepScale), 1, m_wheelLB.transform.localScale.z*(1 - 3*m_stepScale));
				m_wheelLB.transform.localPosition =  new Vector3(m_wheelLBPosEnd.x, m_wheelLB.transform.localPosition.y, m_wheelLB.transform.localPosition.z);
				m_wheelLB.transform.localPosition =  new Vector3(m_wheelLB.transform.localPosition.x, m_wheelLB.transform.localPosition.y, m_wheelLBPosEnd.y);
				m_wheelRB.transform.localScale = new Vector3(0.42f, 1, 0.42f);
				m_wheelRB.transform.localScale = new Vector3(m_wheelRB.transform.localScale.x*(1 - 3*m_stepScale), 1, m_wheelRB.transform.localScale.z*(1 - 3*m_stepScale));
				m_wheelRB.transform.localPosition =  new Vector3(m_wheelRBPosEnd.x, m_wheelRB.transform.localPosition.y, m_wheelRB.transform.localPosition.z);
				m_wheelRB.transform.localPosition =  new Vector3(m_wheelRB.transform.localPosition.x, m_wheelRB.transform.localPosition.y, m_wheelRBPosEnd.y);
                if (GameGlobal.g_statistics.m_SoundOn!=0) m_Reach.Play();
				m_arrowLeft.transform.localScale = new Vector3(0.64375f, 1, 0.3375f);
				m_arrowLeft.transform.localScale = new Vector3(m_arrowLeft.transform.localScale.x*(1 - m_stepScale), 1, m_arrowLeft.transform.localScale.z*(1 - m_stepScale));
				m_arrowLeft.transform.localPosition =  new Vector3(m_arrowLeft.transform.localPosition.x + m_stepArrow*Mathf.Sin(m_arrowLeftAngle), m_arrowLeft.transform.localPosition.y, m_arrowLeft.transform.localPosition.z);
				m_arrowLeft.transform.localPosition =  new Vector3(m_arrowLeft.transform.localPosition.x, m_arrowLeft.transform.localPosition.y, m_arrowLeft.transform.localPosition.z + m_stepArrow*Mathf.Cos(m_arrowLeftAngle));
				m_arrowRight.transform.localScale = new Vector3(0.64375f, 1, 0.3375f);
				m_arrowRight.transform.localScale = new Vector3(m_arrowRight.transform.localScale.x*(1 - m_stepScale), 1, m_arrowRight.transform.localScale.z*(1 - m_stepScale));
				m_arrowRight.transform.localPosition =  new Vector3(m_arrowRight.transform.localPosition.x + m_stepArrow*Mathf.Sin(m_arrowRightAngle), m_arrowRight.transform.localPosition.y, m_arrowRight.transform.localPosition.z);
				m_arrowRight.transform.localPosition =  new Vector3(m_arrowRight.transform.localPosition.x, m_arrowRight.transform.localPosition.y, m_arrowRight.transform.localPosition.z + m_stepArrow*Mathf.Cos(m_arrowRightAngle));
			}
			else if(m_curFrame == 7)
			{
				// Arrows take their second step, and the bones appear.
				m_arrowLeft.transform.localScale = new Vector3(0.64375f, 1, 0.3375f);
				m_arrowLeft.transform.localScale = new Vector3(m_arrowLeft.transform.localScale.x*(1 - 2*m_stepScale), 1, m_arrowLeft.transform.localScale.z*(1 - 2*m_stepScale));
				m_arrowLeft.transform.localPosition =  new Vector3(m_arrowLeft.transform.localPosition.x + m_stepArrow*Mathf.Sin(m_arrowLeftAngle), m_arrowLeft.transform.localPosition.y, m_arrowLeft.transform.localPosition.z);
				m_arrowLeft.transform.localPosition =  new Vector3(m_arrowLeft.transform.localPosition.x, m_arrowLeft.transform.localPosition.y, m_arrowLeft.transform.localPosition.z + m_stepArrow*Mathf.Cos(m_arrowLeftAngle));
				m_arrowRight.transform.localScale = new Vector3(0.64375f, 1, 0.3375f);
				m_arrowRight.transform.localScale = new Vector3(m_arrowRight.transform.localScale.x*(1 - 2*m_stepScale), 1, m_arrowRight.transform.localScale.z*(1 - 2*m_stepScale));
				m_arrowRight.transform.localPosition =  new Vector3(m_arrowRight.transform.localPosition.x + m_stepArrow*Mathf.Sin(m_arrowRightAngle), m_arrowRight.transform.localPosition.y, m_arrowRight.transform.localPosition.z);
				m_arrowRight.transform.localPosition =  new Vector3(m_arrowRight.transform.localPosition.x, m_arrowRight.transform.localPosition.y, m_arrowRight.transform.localPosition.z + m_stepArrow*Mathf.Cos(m_arrowRightAngle));
				m_boneLeft.renderer.enabled = m_isStart;
				m_boneRight.renderer.enabled = m_isStart;
			}
			else if(m_curFrame == 8)
			{
				// Arrows snap to their end points, the reach sound plays, and the bones take their
				// first step from 0.315 by 0.46875.
				m_arrowLeft.transform.localScale = new Vector3(0.64375f, 1, 0.3375f);
				m_arrowLeft.transform.localScale = new Vector3(m_arrowLeft.transform.localScale.x*(1 - 3*m_stepScale), 1, m_arrowLeft.transform.localScale.z*(1 - 3*m_stepScale));
				m_arrowLeft.transform.localPosition =  new Vector3(m_arrowLeftPosEnd.x, m_arrowLeft.transform.localPosition.y, m_arrowLeft.transform.localPosition.z);
				m_arrowLeft.transform.localPosition =  new Vector3(m_arrowLeft.transform.localPosition.x, m_arrowLeft.transform.localPosition.y, m_arrowLeftPosEnd.y);
				m_arrowRight.transform.localScale = new Vector3(0.64375f, 1, 0.3375f);
				m_arrowRight.transform.localScale = new Vector3(m_arrowRight.transform.localScale.x*(1 - 3*m_stepScale), 1, m_arrowRight.transform.localScale.z*(1 - 3*m_stepScale));
				m_arrowRight.transform.localPosition =  new Vector3(m_arrowRightPosEnd.x, m_arrowRight.transform.localPosition.y, m_arrowRight.transform.localPosition.z);
				m_arrowRight.transform.localPosition =  new Vector3(m_arrowRight.transform.localPosition.x, m_arrowRight.transform.localPosition.y, m_arrowRightPosEnd.y);
				if (GameGlobal.g_statistics.m_SoundOn!=0) m_Reach.Play();
				m_boneLeft.transform.localScale = new Vector3(0.315f, 1, 0.46875f);
				m_boneLeft.transform.localScale = new Vector3(m_boneLeft.transform.localScale.x*(1 - m_stepScale), 1, m_boneLeft.transform.localScale.z*(1 - m_stepScale));
				m_boneLeft.transform.localPosition =  new Vector3(m_boneLeft.transform.localPosition.x + m_stepBone*Mathf.Sin(m_boneLeftAngle), m_boneLeft.transform.localPosition.y, m_boneLeft.transform.localPosition.z);
				m_boneLeft.transform.localPosition =  new Vector3(m_boneLeft.transform.localPosition.x, m_boneLeft.transform.localPosition.y, m_boneLeft.transform.localPosition.z + m_stepBone*Mathf.Cos(m_boneLeftAngle));
				m_boneRight.transform.localScale = new Vector3(0.315f, 1, 0.46875f);
				m_boneRight.transform.localScale = new Vector3(m_boneRight.transform.localScale.x*(1 - m_stepScale), 1, m_boneRight.transform.localScale.z*(1 - m_stepScale));
				m_boneRight.transform.localPosition =  new Vector3(m_boneRight.transform.localPosition.x + m_stepBone*Mathf.Sin(m_boneRightAngle), m_boneRight.transform.localPosition.y, m_boneRight.transform.localPosition.z);
				m_boneRight.transform.localPosition =  new Vector3(m_boneRight.transform.localPosition.x, m_boneRight.transform.localPosition.y, m_boneRight.transform.localPosition.z + m_stepBone*Mathf.Cos(m_boneRightAngle));
			}
			else if(m_curFrame == 9)
			{
				// Bones take their second step, and the head appears.
				m_boneLeft.transform.localScale = new Vector3(0.315f, 1, 0.46875f);
				m_boneLeft.transform.localScale = new Vector3(m_boneLeft.transform.localScale.x*(1 - 2*m_stepScale), 1, m_boneLeft.transform.localScale.z*(1 - 2*m_stepScale));
				m_boneLeft.transform.localPosition =  new Vector3(m_boneLeft.transform.localPosition.x + m_stepBone*Mathf.Sin(m_boneLeftAngle), m_boneLeft.transform.localPosition.y, m_boneLeft.transform.localPosition.z);
				m_boneLeft.transform.localPosition =  new Vector3(m_boneLeft.transform.localPosition.x, m_boneLeft.transform.localPosition.y, m_boneLeft.transform.localPosition.z + m_stepBone*Mathf.Cos(m_boneLeftAngle));
				m_boneRight.transform.localScale = new Vector3(0.315f, 1, 0.46875f);
				m_boneRight.transform.localScale = new Vector3(m_boneRight.transform.localScale.x*(1 - 2*m_stepScale), 1, m_boneRight.transform.localScale.z*(1 - 2*m_stepScale));
				m_boneRight.transform.localPosition =  new Vector3(m_boneRight.transform.localPosition.x + m_stepBone*Mathf.Sin(m_boneRightAngle), m_boneRight.transform.localPosition.y, m_boneRight.transform.localPosition.z);
				m_boneRight.transform.localPosition =  new Vector3(m_boneRight.transform.localPosition.x, m_boneRight.transform.localPosition.y, m_boneRight.transform.localPosition.z + m_stepBone*Mathf.Cos(m_boneRightAngle));
				m_head.renderer.enabled = m_isStart;
			}
			else if(m_curFrame == 10)
			{
				// Bones snap to their end points, the reach sound plays, and the head takes its
				// first step from 0.375 by 0.2375.
				m_boneLeft.transform.localScale = new Vector3(0.315f, 1, 0.46875f);
				m_boneLeft.transform.localScale = new Vector3(m_boneLeft.transform.localScale.x*(1 - 3*m_stepScale), 1, m_boneLeft.transform.localScale.z*(1 - 3*m_stepScale));
				m_boneLeft.transform.localPosition =  new Vector3(m_boneLeftPosEnd.x, m_boneLeft.transform.localPosition.y, m_boneLeft.transform.localPosition.z);
				m_boneLeft.transform.localPosition =  new Vector3(m_boneLeft.transform.localPosition.x, m_boneLeft.transform.localPosition.y, m_boneLeftPosEnd.y);
				m_boneRight.transform.localScale = new Vector3(0.315f, 1, 0.46875f);
				m_boneRight.transform.localScale = new Vector3(m_boneRight.transform.localScale.x*(1 - 3*m_stepScale), 1, m_boneRight.transform.localScale.z*(1 - 3*m_stepScale));
				m_boneRight.transform.localPosition =  new Vector3(m_boneRightPosEnd.x, m_boneRight.transform.localPosition.y, m_boneRight.transform.localPosition.z);
				m_boneRight.transform.localPosition =  new Vector3(m_boneRight.transform.localPosition.x, m_boneRight.transform.localPosition.y, m_boneRightPosEnd.y);
                if (GameGlobal.g_statistics.m_SoundOn!=0) m_Reach.Play();
				m_head.transform.localScale = new Vector3(0.375f, 1, 0.2375f);
				m_head.transform.localScale = new Vector3(m_head.transform.localScale.x*(1 - m_stepScale), 1, m_head.transform.localScale.z*(1 - m_stepScale));
				m_head.transform.localPosition =  new Vector3(m_head.transform.localPosition.x + m_stepHead*Mathf.Sin(m_headAngle), m_head.transform.localPosition.y, m_head.transform.localPosition.z);
				m_head.transform.localPosition =  new Vector3(m_head.transform.localPosition.x, m_head.transform.localPosition.y, m_head.transform.localPosition.z + m_stepHead*Mathf.Cos(m_headAngle));
			}
			else if(m_curFrame == 11)
			{
				// In teardown this is the first frame shown, and the effect turns on here. In the
				// build it has been on since frame 1.
				if(!m_isStart)
					m_effect.SetActiveRecursively(true);
				m_head.transform.localScale = new Vector3(0.375f, 1, 0.2375f);
				m_head.transform.localScale = new Vector3(m_head.transform.localScale.x*(1 - 2*m_stepScale), 1, m_head.transform.localScale.z*(1 - 2*m_stepScale));
				m_head.transform.localPosition =  new Vector3(m_head.transform.localPosition.x + m_stepHead*Mathf.Sin(m_headAngle), m_head.transform.localPosition.y, m_head.transform.localPosition.z);
				m_head.transform.localPosition =  new Vector3(m_head.transform.localPosition.x, m_head.transform.localPosition.y, m_head.transform.localPosition.z + m_stepHead*Mathf.Cos(m_headAngle));
			}
			else if(m_curFrame == 12)
			{
				// Head snaps to its end point at 0.43 scale and the last reach sound plays. Only
				// the build reaches this branch, because teardown's first Update already counts
				// down to 11.
				m_head.transform.localScale = new Vector3(0.375f, 1, 0.2375f);
				m_head.transform.localScale = new Vector3(m_head.transform.localScale.x*(1 - 3*m_stepScale), 1, m_head.transform.localScale.z*(1 - 3*m_stepScale));
				m_head.transform.localPosition =  new Vector3(m_headPosEnd.x, m_head.transform.localPosition.y, m_head.transform.localPosition.z);
				m_head.transform.localPosition =  new Vector3(m_head.transform.localPosition.x, m_head.transform.localPosition.y, m_headPosEnd.y);
                if (GameGlobal.g_statistics.m_SoundOn!=0) m_Reach.Play();
			}
        }
	}
}

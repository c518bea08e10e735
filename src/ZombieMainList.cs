using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle's live zombies and bullets. Every member is static; the nested classes are the
/// records kept in the lists.
/// </summary>
[System.Serializable]
public class ZombieMainList : System.Object
{
	// Zombie states, the same numbers as ZombieAnimation.setZombieStatus takes.
	public const int ZS_WALK = 4;
	public const int ZS_DEATH = 5;
	public const int ZS_UPDATE = 6;

	// Bullet states: flying, or exploding.
	public const int BS_NORMAL = 0;
	public const int BS_EXPLOD = 1;

	// Bullet type of a laser shot: the laser fort's m_CurFort.
	public const int BT_LASER = 7;

	/// <summary>
	/// World units a bullet moves each frame. FortHandle moves bullets per frame, not per second.
	/// </summary>
	private const float BULLET_SPEED = 0.5f;

	[System.Serializable]
	public class ZombieNormal : System.Object
	{
		public int m_status;
		public GameObject m_GameObject;
		public int m_ZombieType;
		public float m_HP;
		// The route it walks (a RouteType) and how far along it is, 0 to 1; MoveOnCurve keeps it.
		public int m_RouteType;
		public float m_RouteTime;

		/// <summary>
		/// One hit from fort bulletType (0..6): it takes that fort's HitHP, then may be caught, with the
		/// zombie's CatchRate times the fort's CatchRateMuti, or else purified, with its PurifyRate plus
		/// PurifyRateAdd for each hit point lost; with no hit points left it is purified.
		/// </summary>
		public virtual void Hit(int bulletType)
		{
			m_HP -= GameConstants.HitHP[bulletType];
			float lost = GameConstants.ZombieHP[m_ZombieType] - m_HP;
			if(UnityEngine.Random.Range(0f, 1f) < GameConstants.CatchRate[m_ZombieType] * GameConstants.CatchRateMuti[bulletType])
				m_status = ZS_UPDATE;
			else if(m_HP <= 0 || UnityEngine.Random.Range(0f, 1f) < GameConstants.PurifyRate[m_ZombieType] + GameConstants.PurifyRateAdd[m_ZombieType] * lost)
				m_status = ZS_DEATH;
		}
	}

	[System.Serializable]
	public class Bullet : System.Object
	{
		public GameObject m_bullet;
		public GameObject m_explosion;
		public int m_type;
		public int m_status;
		public int m_frameIndex;
		public int m_curhitCount;
		public float m_shotAngle;
		public float m_curAngle;
		// Direction on each axis, 1 or -1.
		public float m_directX;
		public float m_directY;
		// Step on each axis in one frame.
		public float m_deltaX;
		public float m_deltaY;
		public float m_bulletSpeedX;
		public float m_bulletSpeedY;
		public Vector3 m_curPos;
	}

	[System.Serializable]
	public class DestroyZombie : System.Object
	{
		public Vector3 m_position;
	}

	[System.NonSerialized]
	public static List<ZombieNormal> ZombieList = new List<ZombieNormal>();
	[System.NonSerialized]
	public static List<Bullet> s_BulletList = new List<Bullet>();
	[System.NonSerialized]
	public static List<DestroyZombie> s_DestroyList = new List<DestroyZombie>();
	// Walking zombies kept by SaveZombieList while the battle screen is away; MainZombie brings them back.
	[System.NonSerialized]
	public static List<ZombieNormal> s_SaveList = new List<ZombieNormal>();
	// Where bullets start; also the centre of the aim angle.
	[System.NonSerialized]
	public static Vector3 s_srcPos;
	[System.NonSerialized]
	public static bool isPause = false;
	[System.NonSerialized]
	public static bool isStop = false;
	// Speed factor of each zombie type (12 entries).
	[System.NonSerialized]
	public static float[] s_speeds;

	/// <summary>
	/// shotAngle is in degrees from straight up, as FortHandle measures it: the bullet moves
	/// sin(angle) in x and cos(angle) in y for each unit of speed.
	/// </summary>
	public static Bullet addBullet(GameObject bullet, float shotAngle, int fortType)
	{
		Bullet b = new Bullet();
		float rad = shotAngle * Mathf.PI / 180;
		float sin = Mathf.Sin(rad);
		float cos = Mathf.Cos(rad);
		b.m_bullet = bullet;
		b.m_explosion = null;
		b.m_type = fortType;
		b.m_status = BS_NORMAL;
		b.m_frameIndex = 0;
		b.m_curhitCount = 0;
		b.m_shotAngle = shotAngle;
		b.m_curAngle = shotAngle;
		b.m_directX = (sin >= 0) ? 1 : -1;
		b.m_directY = (cos >= 0) ? 1 : -1;
		b.m_bulletSpeedX = Mathf.Abs(sin) * BULLET_SPEED;
		b.m_bulletSpeedY = Mathf.Abs(cos) * BULLET_SPEED;
		b.m_deltaX = b.m_bulletSpeedX;
		b.m_deltaY = b.m_bulletSpeedY;
		b.m_curPos = bullet.transform.position;
		s_BulletList.Add(b);
		return b;
	}

	public static void removeBullet(Bullet b)
	{
		s_BulletList.Remove(b);
		if(b.m_bullet != null)
			UnityEngine.Object.Destroy(b.m_bullet);
		if(b.m_explosion != null)
			UnityEngine.Object.Destroy(b.m_explosion);
		b.m_bullet = null;
		b.m_explosion = null;
	}

	// Destroys only the bullet sprite; the record stays in the list while its explosion plays.
	public static void destroyBullet(Bullet b)
	{
		if(b.m_bullet != null)
			UnityEngine.Object.Destroy(b.m_bullet);
		b.m_bullet = null;
	}

	// The zombie object stays, to play its purify or net animation.
	public static void RemoveZombieFromG(ZombieNormal z)
	{
		ZombieList.Remove(z);
	}

	// The wave is cleared when no zombie walks, none is kept away and none is still to come.
	public static bool IsClear()
	{
		return ZombieList.Count == 0 && s_SaveList.Count == 0 && !MainZombie.IsWaiting();
	}

	public static void SetSpeed(float[] speeds)
	{
		s_speeds = speeds;
	}

	public static void AddDestroyZombie(DestroyZombie d)
	{
		s_DestroyList.Add(d);
	}

	/// <summary>
	/// The battle screen is going away: the walking zombies are kept (type, hit points, route and the
	/// place on it) to come back with it, and the list and the bullets, whose objects go with the
	/// screen, are emptied. A second call before the return adds nothing.
	/// </summary>
	public static void SaveZombieList()
	{
		for(int i = 0; i < ZombieList.Count; i++)
		{
			ZombieNormal z = ZombieList[i];
			if(z.m_status != ZS_WALK)
				continue;
			ZombieNormal keep = new ZombieNormal();
			keep.m_status = z.m_status;
			keep.m_ZombieType = z.m_ZombieType;
			keep.m_HP = z.m_HP;
			keep.m_RouteType = z.m_RouteType;
			keep.m_RouteTime = z.m_RouteTime;
			s_SaveList.Add(keep);
		}
		ZombieList.Clear();
		s_BulletList.Clear();
	}
}

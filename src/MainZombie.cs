using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The zombie waves of the battle, on "/graveyard" beside Graveyard. m_isQueue alternates the two
/// kinds of wave: when set, a queued wave of several groups comes at once and clearing it starts the
/// background transition; when not, a timed wave sends one group after another until
/// GameGlobal.g_isTimeUp (the transition, or the return to the cover) stops it.
/// </summary>
[System.Serializable]
public class MainZombie : MonoBehaviour
{
	[System.NonSerialized]
	public static bool m_isQueue;

	// Seconds between two zombies of a group, before the next group of a timed wave, and between
	// the starts of the groups of a queued wave.
	public float m_ChildInterval = 1.5f;
	public float m_GroupInterval = 4f;
	public float m_QueueInterval = 3f;
	public int m_QueueGroups = 5;
	public int m_MaxChild = 4;

	// The groups of the wave still to come; static, so a wave goes on after the mine.
	[System.NonSerialized]
	private static List<ZombieGroup> m_Groups = new List<ZombieGroup>();
	private ZombieRoute m_Route;

	public static bool IsWaiting()
	{
		return m_Groups.Count > 0;
	}

	/// <summary>
	/// The slingshot is where bullets start; the zombies kept when the screen went away come back on
	/// their routes, and walk again.
	/// </summary>
	public virtual void Start()
	{
		m_Route = (ZombieRoute)GetComponent(typeof(ZombieRoute));
		ZombieMainList.s_srcPos = FortHandle.m_fortUp.transform.position;
		ZombieMainList.isStop = false;
		for(int i = 0; i < ZombieMainList.s_SaveList.Count; i++)
			CreateZombie(ZombieMainList.s_SaveList[i]);
		ZombieMainList.s_SaveList.Clear();
	}

	/// <summary>
	/// Called when the background transition ends: the next wave walks at normal speed again,
	/// after StartTransformBG raised it to 5 for the transition.
	/// </summary>
	public virtual void IniZombieOnly()
	{
		float[] speeds = new float[]{1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f};
		ZombieMainList.SetSpeed(speeds);
		m_Groups.Clear();
		if(m_isQueue)
		{
			for(int i = 0; i < m_QueueGroups; i++)
				AddGroup(i * m_QueueInterval);
		}
		else
			AddGroup(0);
	}

	public virtual void Update()
	{
		// Time up: nothing more comes, so the field can clear.
		if(GameGlobal.g_isTimeUp)
			m_Groups.Clear();
		else if(!m_isQueue && m_Groups.Count == 0)
			AddGroup(m_GroupInterval);
		if(ZombieMainList.isPause || ZombieMainList.isStop)
			return;
		for(int i = 0; i < m_Groups.Count; i++)
		{
			ZombieGroup group = m_Groups[i];
			if(group.m_offsetStart > 0)
			{
				group.m_offsetStart -= Time.deltaTime;
				continue;
			}
			float elapsed = (float)group.m_elapsedTimes[group.m_curChild] + Time.deltaTime;
			group.m_elapsedTimes[group.m_curChild] = elapsed;
			if(elapsed >= (float)group.m_totalTimes[group.m_curChild])
			{
				ZombieMainList.ZombieNormal zombie = new ZombieMainList.ZombieNormal();
				zombie.m_ZombieType = group.m_zombieType;
				zombie.m_RouteType = group.m_routeType;
				zombie.m_HP = GameConstants.ZombieHP[group.m_zombieType];
				zombie.m_status = ZombieMainList.ZS_WALK;
				zombie.m_RouteTime = 0;
				CreateZombie(zombie);
				group.m_curChild++;
				if(group.m_curChild == group.m_totalChild)
				{
					m_Groups.RemoveAt(i);
					i--;
				}
			}
		}
	}

	/// <summary>
	/// A group of one kind on one route; the player's level opens the stronger kinds (level 1: the
	/// first three). Its first zombie comes after offset seconds, the others m_ChildInterval apart.
	/// </summary>
	public virtual void AddGroup(float offset)
	{
		int maxType = Mathf.Min(11, GameGlobal.g_statistics.m_PlayerLevel + 1);
		ZombieGroup group = new ZombieGroup(Random.Range(0, maxType + 1), Random.Range(1, m_MaxChild + 1), Random.Range(0, 10));
		group.m_offsetStart = offset;
		group.m_totalTimes = new UnityScript.Lang.Array();
		group.m_elapsedTimes = new UnityScript.Lang.Array();
		for(int i = 0; i < group.m_totalChild; i++)
		{
			group.m_totalTimes.Add(i == 0 ? 0f : m_ChildInterval);
			group.m_elapsedTimes.Add(0f);
		}
		m_Groups.Add(group);
	}

	// A zombie of the battle: walking, on /graveyard, on its route.
	public virtual void CreateZombie(ZombieMainList.ZombieNormal zombie)
	{
		zombie.m_GameObject = ZombieAnimation.createZombie(gameObject, zombie.m_ZombieType, ZombieMainList.ZS_WALK);
		ZombieMainList.ZombieList.Add(zombie);
		m_Route.InitRoute(zombie);
	}
}

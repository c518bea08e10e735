using UnityEngine;

/// <summary>
/// On Prefabs/Route, one for each battle zombie (ZombieRoute.InitRoute sends it SetZombieNormal):
/// walks the zombie along the curve of its RouteType, from off one side of the screen to off the
/// other, at m_Speed world units a second times its type's factor from ZombieMainList.SetSpeed. A
/// zombie that walks off the end leaves the battle. The route ends with its zombie: purified,
/// netted, walked off, or gone with the battle screen.
/// </summary>
[System.Serializable]
public class MoveOnCurve : MonoBehaviour
{
	public float m_Speed = 1.5f;

	private ZombieMainList.ZombieNormal m_Zombie;

	// Four points of a Bezier curve for each RouteType, in world x and y; the field lies between
	// the top bar and the slingshot row.
	private static Vector2[][] m_Routes = new Vector2[][]{
		new Vector2[]{new Vector2(-17, 5), new Vector2(-6, 1), new Vector2(6, 8), new Vector2(17, 4)},
		new Vector2[]{new Vector2(17, 5), new Vector2(6, 1), new Vector2(-6, 8), new Vector2(-17, 4)},
		new Vector2[]{new Vector2(-17, 0), new Vector2(-5, 6), new Vector2(5, -5), new Vector2(17, 1)},
		new Vector2[]{new Vector2(17, 0), new Vector2(5, 6), new Vector2(-5, -5), new Vector2(-17, 1)},
		new Vector2[]{new Vector2(-17, -3), new Vector2(-8, 3), new Vector2(8, 3), new Vector2(17, -3)},
		new Vector2[]{new Vector2(17, -3), new Vector2(8, 3), new Vector2(-8, 3), new Vector2(-17, -3)},
		new Vector2[]{new Vector2(-17, 6), new Vector2(-3, -6), new Vector2(3, -6), new Vector2(17, 6)},
		new Vector2[]{new Vector2(17, 6), new Vector2(3, -6), new Vector2(-3, -6), new Vector2(-17, 6)},
		new Vector2[]{new Vector2(-17, 2), new Vector2(-6, 2), new Vector2(6, 2), new Vector2(17, 2)},
		new Vector2[]{new Vector2(17, -1), new Vector2(6, -1), new Vector2(-6, -1), new Vector2(-17, -1)}
	};

	public virtual void SetZombieNormal(ZombieMainList.ZombieNormal zombie)
	{
		m_Zombie = zombie;
		PlaceZombie();
	}

	public virtual void Update()
	{
		if(m_Zombie == null)
			return;
		if(m_Zombie.m_GameObject == null || m_Zombie.m_status != ZombieMainList.ZS_WALK)
		{
			Destroy(gameObject);
			return;
		}
		// The pause menu's return sends the zombies off, though the battle stays paused.
		if((ZombieMainList.isPause && !GameGlobal.g_isTimeUp) || ZombieMainList.isStop)
			return;
		Vector2[] p = m_Routes[m_Zombie.m_RouteType];
		float t = m_Zombie.m_RouteTime;
		float u = 1 - t;
		// The curve's slope at t, so that the zombie keeps its speed along the curve.
		Vector2 d = (p[1] - p[0]) * (3 * u * u) + (p[2] - p[1]) * (6 * u * t) + (p[3] - p[2]) * (3 * t * t);
		float step = m_Speed * ZombieMainList.s_speeds[m_Zombie.m_ZombieType] * Time.deltaTime;
		m_Zombie.m_RouteTime = t + step / d.magnitude;
		if(m_Zombie.m_RouteTime >= 1)
		{
			ZombieMainList.RemoveZombieFromG(m_Zombie);
			Destroy(m_Zombie.m_GameObject);
			Destroy(gameObject);
			return;
		}
		PlaceZombie();
	}

	private void PlaceZombie()
	{
		Vector2[] p = m_Routes[m_Zombie.m_RouteType];
		float t = m_Zombie.m_RouteTime;
		float u = 1 - t;
		Vector2 pos = p[0] * (u * u * u) + p[1] * (3 * u * u * t) + p[2] * (3 * u * t * t) + p[3] * (t * t * t);
		Transform zombie = m_Zombie.m_GameObject.transform;
		zombie.position = new Vector3(pos.x, pos.y, zombie.position.z);
	}
}

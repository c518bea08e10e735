/*
 * Decides whether a bullet, a laser or a fixed point hits a zombie. Each target is modelled as a
 * 2D circle in plane coordinates, with a radius of half its texture width, and Collide2D checks
 * whether the circles overlap. The laser test instead measures how far the zombie's center is from
 * the beam's line. Every laser test overwrites the static fields with its inputs.
 */
using System;
using UnityEngine;

[Serializable]
public class ZombieHit : MonoBehaviour
{
	[NonSerialized]
	public static bool isLaser;

	[NonSerialized]
	public static Vector2 pointTest;

	[NonSerialized]
	public static Vector2 pointZombie;

	public virtual void Update()
	{
	}

	public static bool bulletHitTest(ZombieMainList.Bullet bullet, ZombieMainList.ZombieNormal zombie)
	{
		GameObject bulletObject = bullet.m_bullet;
		GameObject zombieObject = zombie.m_GameObject;
		SharpCircle bulletCircle = new SharpCircle();
		SharpCircle zombieCircle = new SharpCircle();
		bulletCircle.center = PlaneUtils.getPlane2DPosition(bulletObject, null);
		// Texture width is an int, so the division truncates; a width of 31 gives radius 15.
		bulletCircle.radius = bulletObject.renderer.material.mainTexture.width / 2;
		zombieCircle.center = PlaneUtils.getPlane2DPosition(zombieObject, null);
		zombieCircle.radius = zombieObject.renderer.material.mainTexture.width / 2;
		return Collide2D.circleTestCollide(bulletCircle, zombieCircle);
	}

	public static bool bulletRangeTest(ZombieMainList.Bullet bullet, ZombieMainList.ZombieNormal zombie)
	{
		GameObject bulletObject = bullet.m_bullet;
		GameObject zombieObject = zombie.m_GameObject;
		SharpCircle rangeCircle = new SharpCircle();
		SharpCircle zombieCircle = new SharpCircle();
		// The product is truncated before halving, so 101.6 becomes 101 and the radius becomes 50.
		int range = (int)(GameConstants.HitRange[bullet.m_type] * GameConstants.HitRangeMuti);
		rangeCircle.center = PlaneUtils.getPlane2DPosition(bulletObject, null);
		rangeCircle.radius = range / 2;
		zombieCircle.center = PlaneUtils.getPlane2DPosition(zombieObject, null);
		zombieCircle.radius = zombieObject.renderer.material.mainTexture.width / 2;
		return Collide2D.circleTestCollide(rangeCircle, zombieCircle);
	}

	public static bool LaserHitTest(ZombieMainList.Bullet laser, float angle, ZombieMainList.ZombieNormal zombie)
	{
		float halfWidth = 100f;
		float distance = 0f;
		GameObject laserObject = laser.m_bullet;
		GameObject zombieObject = zombie.m_GameObject;
		SharpCircle zombieCircle = new SharpCircle();
		Vector2 laserPosition = PlaneUtils.getPlane2DPosition(laserObject, null);
		pointTest = new Vector2(laserPosition.x, laserPosition.y);
		// Nothing here resets this flag to false.
		isLaser = true;
		zombieCircle.center = PlaneUtils.getPlane2DPosition(zombieObject, null);
		zombieCircle.radius = zombieObject.renderer.material.mainTexture.width / 2;
		pointZombie = new Vector2(zombieCircle.center.x, zombieCircle.center.y);
		// A zombie whose center lies on or beyond any screen edge never counts as hit.
		if (zombieCircle.center.x >= Screen.width || zombieCircle.center.x <= 0f || zombieCircle.center.y >= Screen.height || zombieCircle.center.y <= 0f)
		{
			return false;
		}
		// This is true only when angle is 0. The tangent below would then be unbounded, so the
		// horizontal gap is used instead.
		if (90f - angle == 90f)
		{
			distance = Mathf.Abs(laserPosition.x - zombieCircle.center.x);
			return distance < halfWidth;
		}
		float slope = Mathf.Tan(Mathf.PI * (90f - angle) / 180f);
		float offset = -laserPosition.y - slope * laserPosition.x;
		// Evaluates the line slope·x + y + offset = 0, which passes through the laser position.
		float lineValue = slope * zombieCircle.center.x + zombieCircle.center.y + offset;
		// Compares squared distances to avoid a square root. The zombie's radius is ignored, so
		// only its center must fall within 100 units.
		return lineValue * lineValue / (slope * slope + 1f) <= halfWidth * halfWidth;
	}

	public static bool FixPointHitTest(Vector2 point, ZombieMainList.ZombieNormal zombie)
	{
		GameObject zombieObject = zombie.m_GameObject;
		if (zombieObject == null)
		{
			return false;
		}
		SharpCircle pointCircle = new SharpCircle();
		SharpCircle zombieCircle = new SharpCircle();
		// The integer Random.Range excludes its max, so the index is 0 to 6. The hit radius
		// therefore varies on each call.
		int range = GameConstants.HitRange[UnityEngine.Random.Range(0, 7)];
		pointCircle.center = point;
		pointCircle.radius = range / 2;
		zombieCircle.center = PlaneUtils.getPlane2DPosition(zombieObject, null);
		zombieCircle.radius = zombieObject.renderer.material.mainTexture.width / 2;
		return Collide2D.circleTestCollide(pointCircle, zombieCircle);
	}
}

using UnityEngine;

/// <summary>
/// The zombie waves of the battle, on "/graveyard" beside Graveyard. m_isQueue alternates the two
/// kinds of wave: when set, a cleared wave starts the background transition at once; when not, the
/// transition also waits for GameGlobal.g_isTimeUp.
/// </summary>
[System.Serializable]
public class MainZombie : MonoBehaviour
{
	[System.NonSerialized]
	public static bool m_isQueue;

	/// <summary>
	/// Called when the background transition ends: the next wave walks at normal speed again,
	/// after StartTransformBG raised it to 5 for the transition.
	/// </summary>
	public virtual void IniZombieOnly()
	{
		float[] speeds = new float[]{1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f};
		ZombieMainList.SetSpeed(speeds);
	}
}

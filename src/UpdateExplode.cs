/*
 * Sets off ten explosions in a row on an object that has a FortHandle and damages zombies under
 * each one. CreateUpdateEffect adds the component and switches it on. Every 0.3 s Update asks the
 * FortHandle for an explosion at a random spot and passes its 2D position to UpdateHitTest. After
 * the tenth explosion the component removes itself.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class UpdateExplode : MonoBehaviour
{
    public float intervalTime = 0.3f;

    public float deltaTime;

    public int count;

    public FortHandle mFortHandle;

    /// <summary>
    /// False by default, so the component runs only when added by CreateUpdateEffect or switched on
    /// elsewhere.
    /// </summary>
    public bool isStart;

    public static void CreateUpdateEffect(GameObject parent)
    {
        parent.AddComponent(typeof(UpdateExplode));
        UpdateExplode updateExplode = ((UpdateExplode)(parent.GetComponent(typeof(UpdateExplode))));
        updateExplode.mFortHandle = ((FortHandle)(parent.GetComponent(typeof(FortHandle))));
        updateExplode.isStart = true;
    }

    public virtual void UpdateHitTest(Vector2 hitPoint)
    {
        int j = 0;
        // After a removal, j-- revisits the same index, which is correct only if RemoveZombieFromG
        // takes the entry out of ZombieList.
        for (j = 0; j < ZombieMainList.ZombieList.Count; j++)
        {
            ZombieMainList.ZombieNormal zm = ZombieMainList.ZombieList[j];
            if (zm.m_status == GameConstants.ZombieActionStatus.ZOMBIE_ANI && ZombieHit.FixPointHitTest(hitPoint, zm))
            {
                // Integer Range excludes the upper bound, so damage is 0 to 6. A zombie that dies
                // pays coins; one caught in MINE_ANI status is handed to MineManager instead.
                zm.Hit(UnityEngine.Random.Range(0, 7));
                ZombieAnimation zl = null;
                if (zm.m_status == GameConstants.ZombieActionStatus.ZOMBIE_DIE)
                {
                    zl = ((ZombieAnimation)(zm.m_GameObject.GetComponent(typeof(ZombieAnimation))));
                    zl.setZombieStatus((int)ZombieActionStatus.zombie_action_over);
                    ZombieMainList.RemoveZombieFromG(zm);
                    GameGlobal.g_statistics.m_Income = GameGlobal.g_statistics.m_Income + GameConstants.ZombieCoins[zm.m_ZombieType];
                    j--;
                }
                else
                {
                    if (zm.m_status == GameConstants.ZombieActionStatus.MINE_ANI)
                    {
                        zl = ((ZombieAnimation)(zm.m_GameObject.GetComponent(typeof(ZombieAnimation))));
                        zl.setZombieStatus((int)ZombieActionStatus.zombie_action_catch);
                        ZombieMainList.RemoveZombieFromG(zm);
                        MineManager.AddMineZombie(zm.m_ZombieType);
                        j--;
                    }
                }
            }
        }
    }

    public virtual void Update()
    {
        if (!isStart)
        {
            return;
        }
        deltaTime += Time.deltaTime;
        if (!(deltaTime < intervalTime))
        {
            // Integer Range gives x from -11 to 10 and y from -5 to 8, with z fixed at -7.
            GameObject o = mFortHandle.ExplosionWithPos(new Vector3(UnityEngine.Random.Range(-11, 11), UnityEngine.Random.Range(-5, 9), -7f), gameObject.transform);
            UpdateHitTest(PlaneUtils.getPlane2DPosition(o, null));
            count++;
            deltaTime = 0;
            // Ten explosions at least 0.3 s apart last about 3 seconds.
            if (count >= 10)
            {
                Destroy(this);
            }
        }
    }

    public virtual void Main()
    {
    }
}

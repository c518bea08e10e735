/*
 * Shows a charging animation for a laser fort and, after two seconds, replaces itself with a
 * laserShoot prefab that is registered as a bullet. SetData must supply the FortHandle before
 * Start, because Start destroys the handle's m_laserTip and Update later writes m_laser and
 * m_laserGather on it. The new shot gets a lasershoot script primed with frame 0, the bullet and
 * the same handle.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using Object = UnityEngine.Object;

[System.Serializable]
public class laserGather : MonoBehaviour {
    private int frameCnt = 6;
    private Texture2D[] m_gatherAnimation;
    private int m_frameIndex;
    private float m_elapsedTime;
    private string m_resPath;
    private float m_totalTime;
    private FortHandle m_fortHandle;

    public laserGather() {
        m_gatherAnimation = new Texture2D[frameCnt];
        m_resPath = GameGlobal.g_GraveyardPath + "/laser current/lasercurrent_prepare/";
    }

    public virtual void Start() {
        m_elapsedTime = 0;
        Destroy(m_fortHandle.m_laserTip);
        GameGlobal.LoadBtnRes(m_gatherAnimation, m_resPath, "lasercurrent_prepare_000%d");
        gameObject.renderer.material.mainTexture = m_gatherAnimation[0];
    }

    public virtual void SetData(FortHandle fortHandle) {
        m_fortHandle = fortHandle;
    }

    public virtual void Update() {
        m_elapsedTime += Time.deltaTime;
        // Total time grows on every frame, even frames that return early, so the two-second limit
        // measures real elapsed time rather than animation steps.
        m_totalTime += Time.deltaTime;
        if (m_elapsedTime <= 0.15f) return;
        m_elapsedTime = 0;
        m_frameIndex++;

        // The six frames cycle from 0 to 5 while charging.
        if (m_frameIndex == frameCnt) m_frameIndex = 0;

        if (m_totalTime < 2.0f)
            gameObject.renderer.material.mainTexture = m_gatherAnimation[m_frameIndex];
        else {
            GameObject go =
                (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/laserShoot", typeof(GameObject)));
            go.transform.parent = gameObject.transform.parent;
            go.transform.localRotation = Quaternion.identity;
            // The position comes from the shared source point and FortHandle.shotAngle with an
            // offset of 16.5. The result is raised by 1 on y and pinned to z -9.
            Vector3 vt = FortHandle.RotateOffset(go, ZombieMainList.s_srcPos, 16.5f, FortHandle.shotAngle, -9);
            go.transform.position = new Vector3(vt.x, vt.y + 1, -9);

            m_fortHandle.m_laser = go;
            // The use count for the current fort is incremented before the bullet is added.
            int val = (int)GameGlobal.g_statistics.m_FortCount[GameGlobal.g_statistics.m_CurFort];
            val++;
            GameGlobal.g_statistics.m_FortCount[GameGlobal.g_statistics.m_CurFort] = val;
            ZombieMainList.Bullet bullet = ZombieMainList.addBullet(go, FortHandle.shotAngle,
                GameGlobal.g_statistics.m_CurFort);
            bullet.m_status = ZombieMainList.BS_EXPLOD;
            bullet.m_curPos.x = vt.x;
            bullet.m_curPos.y = vt.y;

            lasershoot script = (lasershoot)go.GetComponent(typeof(lasershoot));
            script.setData(0, bullet, m_fortHandle);

            // Destroying this object and clearing m_laserGather ends its updates, so each gather
            // spawns only one shot.
            Destroy(gameObject);
            m_fortHandle.m_laserGather = null;
        }
    }

    public virtual void Main() { }
}

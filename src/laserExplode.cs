/*
 * Plays a twelve-frame explosion on this object's material, then destroys the object after the
 * last frame. Start loads the frames from the laser current explode folder, and Update steps one
 * frame each time more than 0.15 seconds have built up.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using Object = UnityEngine.Object;

[System.Serializable]
public class laserExplode : MonoBehaviour {
    private int frameCnt = 12;
    private Texture2D[] m_explosionAnimation;

    private int m_frameIndex;
    private float m_elapsedTime;
    private ZombieMainList.Bullet m_bullet;
    private string m_resPath;

    public laserExplode() {
        m_explosionAnimation = new Texture2D[frameCnt];
        m_resPath = GameGlobal.g_GraveyardPath + "/laser current/lasercurrent_explode/";
    }

    public virtual void Start() {
        m_elapsedTime = 0;
        GameGlobal.LoadBtnRes(m_explosionAnimation, m_resPath, "lasercurrent_explode_000%d");
    }

    public virtual void Update() {
        m_elapsedTime += Time.deltaTime;
        if (m_elapsedTime <= 0.15f) return;
        m_elapsedTime = 0;
        m_frameIndex++;

        // Twelve steps of just over 0.15 seconds each remove the object after about 1.8 seconds.
        if (m_frameIndex >= frameCnt)
            Destroy(gameObject);
        else
            gameObject.renderer.material.mainTexture = m_explosionAnimation[m_frameIndex];
    }

    public virtual void Main() { }
}

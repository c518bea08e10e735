/*
 * Plays a seven-frame change animation from a static texture table shared by all instances. It
 * runs forward when the parent's laserChange has m_isStart set, runs backward otherwise, and then
 * destroys itself. The object must sit under a parent that carries laserChange, and the table must
 * be filled before Start reads it.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using Object = UnityEngine.Object;

[System.Serializable]
public class laserLingh : MonoBehaviour {
    [NonSerialized] public static int frameCnt = 7;
    [NonSerialized] public static Texture2D[] m_changeAnimation = new Texture2D[frameCnt];
    [NonSerialized] public static string m_resPath = GameGlobal.g_GraveyardPath + "/laser current/lasercurrent_change/";

    private int m_frameIndex;
    private float m_elapsedTime;
    private laserChange m_change;

    public virtual void Start() {
        m_elapsedTime = 0;

        m_change = (laserChange)gameObject.transform.parent.gameObject.GetComponent(typeof(laserChange));

        if (m_change.m_isStart)
            gameObject.renderer.material.mainTexture = m_changeAnimation[0];
        else
            gameObject.renderer.material.mainTexture = m_changeAnimation[frameCnt - 1];
    }

    public virtual void Update() {
        m_elapsedTime += Time.deltaTime;
        if (m_elapsedTime <= 0.3f) return;
        m_elapsedTime = 0;
        m_frameIndex++;

        // Backward order maps step i to frame frameCnt - i - 1, so step 1 shows frame 5 and step 6
        // shows frame 0.
        if (m_frameIndex >= frameCnt)
            Destroy(gameObject);
        else if (m_change.m_isStart)
            gameObject.renderer.material.mainTexture = m_changeAnimation[m_frameIndex];
        else
            gameObject.renderer.material.mainTexture = m_changeAnimation[frameCnt - m_frameIndex - 1];
    }

    public virtual void Main() { }
}

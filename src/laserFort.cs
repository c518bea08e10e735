/*
 * Loops a laser fort animation on two materials, using frame tables held statically on Graveyard.
 * If a FortHandle was given through SetData before Start, a coroutine clears that handle's change
 * flags one second later.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class laserFort : MonoBehaviour {
    private int m_frameIndex;
    private float m_elapsedTime;
    private FortHandle m_fortHandle;

    public virtual System.Collections.IEnumerator WaitForTime(float waitTime) {
        yield return new WaitForSeconds(waitTime);

        m_fortHandle.m_isChange = false;
        m_fortHandle.m_isLaserChange = false;
        m_fortHandle.m_isChange = false;
    }

    public virtual void SetData(FortHandle fortHandle) {
        m_fortHandle = fortHandle;
    }

    public virtual void Start() {
        if (m_fortHandle != null)
            StartCoroutine(WaitForTime(1.0f));

        m_elapsedTime = 0;
        m_frameIndex = 0;
    }

    public virtual void Update() {
        m_elapsedTime += Time.deltaTime;
        if (m_elapsedTime <= 0.05f) return;
        m_elapsedTime = 0;
        m_frameIndex++;

        // Material 0 takes the down frame and material 1 the up frame. Once the index reaches
        // Graveyard.m_frameCnt it wraps to 0, and the texture does not change on that step.
        if (m_frameIndex < Graveyard.m_frameCnt) {
            gameObject.renderer.materials[0].mainTexture = Graveyard.m_laserFortDown[m_frameIndex];
            gameObject.renderer.materials[1].mainTexture = Graveyard.m_laserFortUp[m_frameIndex];
        }
        else
            m_frameIndex = 0;
    }

    public virtual void Main() { }
}

/*
 * Makes the object's material pulse by stepping its alpha through 20 steps down from 1, then 20
 * steps up from 0, and repeating.
 */
using System;
using UnityEngine;

[Serializable]
public class StartFlash : MonoBehaviour
{
    private float m_elapseTime;

    private int m_Increase;

    private float m_Start;

    private int m_curframe;

    private int m_frameCnt;

    private int m_totalTime;

    private float m_stepAlpha;

    private float m_intervalTime;

    public StartFlash()
    {
        this.m_Increase = -1;
        this.m_Start = 1f;
        this.m_frameCnt = 20;
        this.m_totalTime = 11;
        // Each step changes alpha by 1/20 = 0.05.
        this.m_stepAlpha = 1f / this.m_frameCnt;
        this.m_intervalTime = this.m_totalTime / this.m_frameCnt;
    }

    public virtual void Update()
    {
        this.m_elapseTime = this.m_elapseTime + Time.deltaTime;
        if (this.m_elapseTime >= this.m_intervalTime)
        {
            this.m_elapseTime = 0f;
            this.m_curframe++;
            if (this.m_curframe == this.m_frameCnt)
            {
                this.m_curframe = 0;
                // At the end of a ramp, the direction flips and the base alpha jumps to the new
                // starting end.
                if (this.m_Increase != -1)
                {
                    this.m_Increase = -1;
                    this.m_Start = 1f;
                }
                else
                {
                    this.m_Increase = 1;
                    this.m_Start = 0f;
                }
            }
            // Falling: frame 19 gives 1 - 19*0.05 = 0.05. The frame then wraps to 0 with direction
            // +1 and base 0, so alpha is 0 and rises to 0.95 before flipping back to 1.
            float num = this.m_Start + this.m_Increase * this.m_curframe * this.m_stepAlpha;
            Color color = base.gameObject.renderer.material.color;
            color.a = num;
            base.gameObject.renderer.material.color = color;
        }
    }

    public virtual void Main()
    {
    }
}

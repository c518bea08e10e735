/*
 * Shows one of two reminder textures, chosen by the type passed to SetData before Start and by the
 * current language. The tip pulses by stepping the material's alpha between fully visible and
 * clear. Update takes one step every 0.125 seconds, and after 20 steps it flips direction and
 * restarts from the opposite end.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class operationTip : MonoBehaviour {
    private Texture2D m_show;
    private string m_resPath;
    private string m_resPathCn;
    private string m_name;
    private int m_tipType;
    private float m_elapseTime;
    private int m_Increase = -1;
    private float m_Start = 1.0f;
    private int m_curframe;
    private int m_frameCnt = 20;
    private float m_totalTime = 2.5f;
    private float m_stepAlpha;
    private float m_intervalTime;

    public operationTip() {
        m_resPath = GameGlobal.g_GraveyardPath + "/";
        m_resPathCn = GameGlobal.g_GraveyardPath + "/cn/";

        // 1 / 20 gives an alpha step of 0.05.
        m_stepAlpha = 1.0f / m_frameCnt;
        // 2.5 / 20 gives 0.125 seconds between alpha steps, so a fade takes about 2.5 seconds.
        m_intervalTime = m_totalTime / m_frameCnt;
    }

    public virtual void SetData(int type) {
        m_tipType = type;
    }

    public virtual void Start() {
        string path = null;
        string name = null;

        // Types other than 0 and 1 leave name null, so the path is only the folder prefix.
        switch (m_tipType) {
            case 0:
                name = "remind_0001";
                break;
            case 1:
                name = "remind_0002";
                break;
        }

        // Only Chinese uses the cn subfolder. Every other language, including unlisted ones, loads
        // from the root folder.
        switch (GameGlobal.g_statistics.m_Language) {
            case (int)Language.E_LanguageCN:
                path = m_resPathCn + name;
                break;
            case (int)Language.E_LanguageEN:
                path = m_resPath + name;
                break;
            case (int)Language.E_LanguageJP:
                path = m_resPath + name;
                break;
            case (int)Language.E_LanguageKO:
                path = m_resPath + name;
                break;
            default:
                path = m_resPath + name;
                break;
        }

        m_show = Resources.Load(path) as Texture2D;
        //运行时动态加载资源
        gameObject.renderer.material.mainTexture = m_show;
    }

    public virtual void Update() {
        m_elapseTime += Time.deltaTime;
        if (m_elapseTime < m_intervalTime) return;
        m_elapseTime = 0;
        m_curframe++;
        // When the count reaches 20 it resets and the direction flips. A fade that ended at 0.05
        // restarts at alpha 0 and rises, and a rise that ended at 0.95 restarts at 1 and falls.
        if (m_curframe == m_frameCnt) {
            m_curframe = 0;

            if (m_Increase == -1) {
                m_Increase = 1;
                m_Start = 0;
            }
            else {
                m_Increase = -1;
                m_Start = 1.0f;
            }
        }

        // For example, at step 10 of a fade-out, alpha is 1 + (-1) * 10 * 0.05 = 0.5.
        var alpha = m_Start + m_Increase * m_curframe * m_stepAlpha;

        var color = gameObject.renderer.material.color;
        color.a = alpha;
        gameObject.renderer.material.color = color;
    }

    public virtual void Main() { }
}

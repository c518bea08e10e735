/*
 * Animates a stove built from four scene objects under /mine/stove: a background, a wheel, a fire
 * and a language-specific holy-fire sign. Start moves the stove to the right edge, gives the fire
 * area to the mine component as StoveRect, loads two frames per part and hides the fire. Once
 * fireOn is called, Update cycles all four parts between their two frames every 0.15 s. fireOff
 * stops the cycle, hides the fire and returns the other three parts to their first frame. Start
 * must have run before either switch is called, since both use the objects it finds.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class Stove : MonoBehaviour
{
    /// <summary>
    /// Each list holds exactly two textures, the _0001 asset at index 0 and the _0002 asset at
    /// index 1. Update depends on this when it wraps the index modulo 2.
    /// </summary>
    private Array m_bgFrames = new Array();

    private Array m_wheelFrames = new Array();

    private Array m_fireFrames = new Array();

    private Array m_holyfireFrames = new Array();

    /// <summary>
    /// Guards fireOn and fireOff, so calling either one twice does nothing and a running cycle is
    /// not restarted.
    /// </summary>
    private bool m_isFireOn;

    private int m_frameIndex;

    private float m_deltaTime;

    private string STOVE_DIR = "image/640x960/scene/interface/diggings/stove/";

    private string STOVE_WHEEL_DIR = "wheel_run/";

    private string STOVE_FIRE_DIR = "stove_fire/";

    /// <summary>
    /// Holy-fire folders per language. Chinese, Japanese and Korean share "cn/", and any unlisted
    /// language value falls back to the Chinese folder.
    /// </summary>
    private string STOVE_HOLYFIRE_CN_DIR = "cn/";

    private string STOVE_HOLYFIRE_EN_DIR = string.Empty;

    private string STOVE_HOLYFIRE_JP_DIR = "cn/";

    private string STOVE_HOLYFIRE_KO_DIR = "cn/";

    private GameObject bgObj;

    private GameObject wheelObj;

    private GameObject fireObj;

    private GameObject holyfireObj;

    /// <summary>
    /// Scratch slot reused for every load; afterwards it holds the last holy-fire texture loaded.
    /// </summary>
    public Texture2D texture;

    public AudioSource m_Audio;

    public mine mMine;

    /// <summary>
    /// Shows fire frame 0 with the timer and index cleared. After 0.15 s the first Update tick
    /// moves all four parts to index 1; until then the other parts keep their current frame.
    /// </summary>
    public virtual void fireOn()
    {
        if (m_isFireOn)
        {
            return;
        }
        m_isFireOn = true;
        m_deltaTime = 0;
        m_frameIndex = 0;
        fireObj.renderer.enabled = true;
        fireObj.renderer.material.mainTexture = (m_fireFrames[0] as Texture);
    }

    public virtual void fireOff()
    {
        if (!m_isFireOn)
        {
            return;
        }
        m_isFireOn = false;
        fireObj.renderer.enabled = false;
        // Reloads first frames by asset name; these are the same assets Start stored at index 0.
        texture = (Resources.Load(RuntimeServices.op_Addition(STOVE_DIR, "stove_0001")) as Texture2D);
        bgObj.renderer.material.mainTexture = texture;
        texture = (Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(STOVE_DIR, STOVE_WHEEL_DIR), "wheel_run_0001")) as Texture2D);
        wheelObj.renderer.material.mainTexture = texture;
        // Same language choice as Start, so the reset sign frame matches the cycled ones.
        int language = GameGlobal.g_statistics.m_Language;
        if (RuntimeServices.EqualityOperator(language, (int)Language.E_LanguageCN))
        {
            texture = (Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(STOVE_DIR, STOVE_HOLYFIRE_CN_DIR), "holyfire_0001")) as Texture2D);
        }
        else
        {
            if (RuntimeServices.EqualityOperator(language, (int)Language.E_LanguageEN))
            {
                texture = (Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(STOVE_DIR, STOVE_HOLYFIRE_EN_DIR), "holyfire_0001")) as Texture2D);
            }
            else
            {
                if (RuntimeServices.EqualityOperator(language, (int)Language.E_LanguageJP))
                {
                    texture = (Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(STOVE_DIR, STOVE_HOLYFIRE_JP_DIR), "holyfire_0001")) as Texture2D);
                }
                else
                {
                    if (RuntimeServices.EqualityOperator(language, (int)Language.E_LanguageKO))
                    {
                        texture = (Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(STOVE_DIR, STOVE_HOLYFIRE_KO_DIR), "holyfire_0001")) as Texture2D);
                    }
                    else
                    {
                        texture = (Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(STOVE_DIR, STOVE_HOLYFIRE_CN_DIR), "holyfire_0001")) as Texture2D);
                    }
                }
            }
        }
        holyfireObj.renderer.material.mainTexture = texture;
    }

    public virtual void Start()
    {
        m_isFireOn = false;
        // Paths start at the scene root, so Start needs the stove at /mine/stove with these four
        // children.
        bgObj = GameObject.Find("/mine/stove/stove_bg");
        wheelObj = GameObject.Find("/mine/stove/stove_wheel");
        fireObj = GameObject.Find("/mine/stove/stove_fire");
        holyfireObj = GameObject.Find("/mine/stove/stove_holyfire");
        GameObject stove = GameObject.Find("/mine/stove");
        // Only x is replaced, with the edge position Utils returns for the background's width; y
        // and z stay as placed.
        float rightX = Utils.MoveToBounderRight(bgObj.transform.localScale.x, 0);
        Vector3 stovePosition = stove.transform.position;
        stovePosition.x = rightX;
        stove.transform.position = stovePosition;
        GameObject go = GameObject.Find("/mine");
        mMine = ((mine)(go.GetComponent(typeof(mine))));
        // Runs after the move, so any position it reads is the moved one. No frame has been
        // assigned yet, so the size comes from the fire plane's texture in the scene.
        mMine.StoveRect = Utils.Map3DPlaneTo2D(fireObj, stove, fireObj.renderer.material.mainTexture.width, fireObj.renderer.material.mainTexture.height);
        texture = (Resources.Load(RuntimeServices.op_Addition(STOVE_DIR, "stove_0001")) as Texture2D);
        m_bgFrames.Add(texture);
        texture = (Resources.Load(RuntimeServices.op_Addition(STOVE_DIR, "stove_0002")) as Texture2D);
        m_bgFrames.Add(texture);
        texture = (Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(STOVE_DIR, STOVE_WHEEL_DIR), "wheel_run_0001")) as Texture2D);
        m_wheelFrames.Add(texture);
        texture = (Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(STOVE_DIR, STOVE_WHEEL_DIR), "wheel_run_0002")) as Texture2D);
        m_wheelFrames.Add(texture);
        texture = (Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(STOVE_DIR, STOVE_FIRE_DIR), "stove_fire_0001")) as Texture2D);
        m_fireFrames.Add(texture);
        texture = (Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(STOVE_DIR, STOVE_FIRE_DIR), "stove_fire_0002")) as Texture2D);
        m_fireFrames.Add(texture);
        // The language is read once here for the cycle frames; fireOff reads it again.
        int language = GameGlobal.g_statistics.m_Language;
        if (RuntimeServices.EqualityOperator(language, (int)Language.E_LanguageCN))
        {
            texture = (Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(STOVE_DIR, STOVE_HOLYFIRE_CN_DIR), "holyfire_0001")) as Texture2D);
            m_holyfireFrames.Add(texture);
            texture = (Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(STOVE_DIR, STOVE_HOLYFIRE_CN_DIR), "holyfire_0002")) as Texture2D);
            m_holyfireFrames.Add(texture);
        }
        else
        {
            if (RuntimeServices.EqualityOperator(language, (int)Language.E_LanguageEN))
            {
                texture = (Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(STOVE_DIR, STOVE_HOLYFIRE_EN_DIR), "holyfire_0001")) as Texture2D);
                m_holyfireFrames.Add(texture);
                texture = (Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(STOVE_DIR, STOVE_HOLYFIRE_EN_DIR), "holyfire_0002")) as Texture2D);
                m_holyfireFrames.Add(texture);
            }
            else
            {
                if (RuntimeServices.EqualityOperator(language, (int)Language.E_LanguageJP))
                {
                    texture = (Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(STOVE_DIR, STOVE_HOLYFIRE_JP_DIR), "holyfire_0001")) as Texture2D);
                    m_holyfireFrames.Add(texture);
                    texture = (Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(STOVE_DIR, STOVE_HOLYFIRE_JP_DIR), "holyfire_0002")) as Texture2D);
                    m_holyfireFrames.Add(texture);
                }
                else
                {
                    if (RuntimeServices.EqualityOperator(language, (int)Language.E_LanguageKO))
                    {
                        texture = (Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(STOVE_DIR, STOVE_HOLYFIRE_KO_DIR), "holyfire_0001")) as Texture2D);
                        m_holyfireFrames.Add(texture);
                        texture = (Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(STOVE_DIR, STOVE_HOLYFIRE_KO_DIR), "holyfire_0002")) as Texture2D);
                        m_holyfireFrames.Add(texture);
                    }
                    else
                    {
                        texture = (Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(STOVE_DIR, STOVE_HOLYFIRE_CN_DIR), "holyfire_0001")) as Texture2D);
                        m_holyfireFrames.Add(texture);
                        texture = (Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(STOVE_DIR, STOVE_HOLYFIRE_CN_DIR), "holyfire_0002")) as Texture2D);
                        m_holyfireFrames.Add(texture);
                    }
                }
            }
        }
        // The fire stays hidden until fireOn, while the other three parts keep their scene
        // textures.
        fireObj.renderer.enabled = false;
    }

    public virtual void Update()
    {
        if (m_isFireOn)
        {
            m_deltaTime += Time.deltaTime;
            // Resetting to 0 after each change makes every frame last at least 0.15 s.
            if (!(m_deltaTime < 0.15f))
            {
                m_frameIndex++;
                // Increment then wrap, so 0 becomes 1 and 1 becomes 0, and all parts alternate
                // together.
                m_frameIndex %= 2;
                // Unity's == also treats destroyed objects as null, so this skips parts removed
                // since Start; the timer still resets either way.
                if ((((bgObj != null) && (wheelObj != null)) && (fireObj != null)) && (holyfireObj != null))
                {
                    bgObj.renderer.material.mainTexture = (m_bgFrames[m_frameIndex] as Texture2D);
                    wheelObj.renderer.material.mainTexture = (m_wheelFrames[m_frameIndex] as Texture2D);
                    fireObj.renderer.material.mainTexture = (m_fireFrames[m_frameIndex] as Texture2D);
                    holyfireObj.renderer.material.mainTexture = (m_holyfireFrames[m_frameIndex] as Texture2D);
                }
                m_deltaTime = 0;
            }
        }
    }

    public virtual void Main()
    {
    }
}

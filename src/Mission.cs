/*
 * Builds a three-row task board. Awake loads three icon textures and picks a GUI skin by screen
 * size. Start fills icon sprites, description labels and percentage labels found under
 * /Cover/Mission_board, and adds each one to the CCLayer on the same object. OnGUI draws that
 * layer with the chosen skin. Rows are stacked by shifting each copy of a base rect downward by
 * its index, and the row texts come from the CheckTask component on the same object, queried by
 * task types 11, 12 and 13.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class mission : MonoBehaviour {
    /// <summary>
    /// Found in Awake, filled with the board's sprites and labels in Start, and drawn on every GUI
    /// pass, so it must exist before either of those runs.
    /// </summary>
    private CCLayer m_PauseDrawLayer;
    private CCSprite[] m_TaskIcons;
    private Texture[] m_IconTexture;
    private CCLabel[] m_TaskDess;
    private CCLabel[] m_Ratio;
    private int m_ContinueTag = 11;
    public GUISkin m_TaskSkin;
    /// <summary>
    /// Base rects in design coordinates, passed through SetRectAuto. Row 0 uses the adjusted rect
    /// as it is, and later rows are shifted from that result.
    /// </summary>
    private Rect m_BGRect = new Rect(211.04f, 171.53f, 474.0f, 294.0f);
    private Rect m_IconRect = new Rect(252.871f, 202.92f, 70.0f, 70.0f);
    private Rect m_DesRect = new Rect(330.94f, 195.3f, 234.0f, 88.0f);
    private Rect m_RatioRect = new Rect(580.29f, 197.71f, 70.0f, 88.0f);

    public mission() {
        // All four arrays hold three entries, one per task row, and each loop in Start is bounded
        // by one of them, so they must keep the same length.
        m_TaskIcons = new CCSprite[3];
        m_IconTexture = new Texture[3];
        m_TaskDess = new CCLabel[3];
        m_Ratio = new CCLabel[3];
    }

    public virtual void Awake() {
        m_PauseDrawLayer = (CCLayer)gameObject.GetComponent(typeof(CCLayer));

        int index = 0;
        string iconName = string.Empty;

        for (index = 0; index < m_IconTexture.Length; index++) {
            // Index 0 gives a name ending in misson_iocn0001 and index 2 one ending in
            // misson_iocn0003. A resource that is missing or not a texture leaves null in that
            // slot.
            iconName = GameGlobal.g_CoverPath + "/misson_iocn000" + (index + 1);
            m_IconTexture[index] = Resources.Load(iconName) as Texture2D;
        }

        if (Utils.IsSmallScreen())
            m_TaskSkin = Resources.Load("skin/TaskSkin1") as GUISkin;
        else
            m_TaskSkin = Resources.Load("skin/TaskSkin") as GUISkin;
    }

    public virtual void Start() {
        GameObject iconObj = null;
        CCSprite icon = null;
        CCLabel des = null;
        int index = 0;
        Rect rect = default(Rect);

        CheckTask checkTask = (CheckTask)gameObject.GetComponent("CheckTask");
        // Sets CheckTask's m_Playing flag before its descriptions and ratios are read below.
        // GetComponent by name gives null if that component is absent.
        checkTask.m_Playing = true;

        iconObj = GameObject.Find("/Cover/Mission_board/Mission_board_bg");

        icon = (CCSprite)iconObj.GetComponent(typeof(CCSprite));
        icon.SetRectAuto(new Rect(m_BGRect.x, m_BGRect.y, m_BGRect.width, m_BGRect.height));
        m_PauseDrawLayer.AddChild(icon);


        for (index = 0; index < m_TaskIcons.Length; index++) {
            iconObj = GameObject.Find("/Cover/Mission_board/icon" + (index + 1));
            icon = (CCSprite)iconObj.GetComponent(typeof(CCSprite));
            icon.SetTexture(m_IconTexture[index]);
            icon.SetRectAuto(new Rect(m_IconRect.x, m_IconRect.y, m_IconRect.width, m_IconRect.height));
            rect = icon.GetRect();
            // The shift is applied after SetRectAuto so the 78-unit row spacing goes through
            // ChangeHeightToOtherScreen. Row 1 sits one converted step below row 0, and row 2 sits
            // two steps below.
            icon.SetRect(new Rect(rect.x, rect.y + index * Utils.ChangeHeightToOtherScreen(78), rect.width,
                rect.height));
            m_PauseDrawLayer.AddChild(icon);
        }

        for (index = 0; index < m_TaskDess.Length; index++) {
            iconObj = GameObject.Find("/Cover/Mission_board/des" + (index + 1));
            des = (CCLabel)iconObj.GetComponent(typeof(CCLabel));
            des.SetRectAuto(new Rect(m_DesRect.x, m_DesRect.y, m_DesRect.width, m_DesRect.height));
            rect = des.GetRect();
            Debug.Log(rect.x + " " + rect.y + " " + rect.width + " " + rect.height + " i = " + index);
            des.SetRect(new Rect(rect.x, rect.y + index * Utils.ChangeHeightToOtherScreen(75), rect.width,
                rect.height));
            // The task type is 10 plus the row number, so rows 0, 1 and 2 ask for types 11, 12 and
            // 13. GetIndexByType turns the type into the index that GetDesByIndex takes.
            des.SetText(checkTask.GetDesByIndex(checkTask.GetIndexByType(10 + (index + 1))));
            m_PauseDrawLayer.AddChild(des);
        }

        // The bound uses m_TaskDess, which has the same length of three as the ratio rows.
        for (index = 0; index < m_TaskDess.Length; index++) {
            iconObj = GameObject.Find("/Cover/Mission_board/ratio" + (index + 1));
            des = (CCLabel)iconObj.GetComponent(typeof(CCLabel));
            des.SetRectAuto(new Rect(m_RatioRect.x, m_RatioRect.y, m_RatioRect.width, m_RatioRect.height));
            rect = des.GetRect();
            des.SetRect(new Rect(rect.x, rect.y + index * Utils.ChangeHeightToOtherScreen(75), rect.width,
                rect.height));
            // The ratio is scaled to a percent and truncated toward zero, so 0.456 becomes 45 and
            // is shown as 45%.
            int ratio = (int)(checkTask.GetRatioByIndex(checkTask.GetIndexByType(10 + (index + 1))) * 100);
            des.SetText(ratio + "%");
            m_PauseDrawLayer.AddChild(des);
        }
    }

    public virtual void OnGUI() {
        // The skin is assigned on every call because GUI.skin is global GUI state and must be set
        // before the layer draws.
        GUI.skin = m_TaskSkin;
        m_PauseDrawLayer.OnDraw();
    }

    public virtual void Update() { }

    public virtual void Main() { }
}

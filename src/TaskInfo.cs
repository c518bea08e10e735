/*
 * Draws one row of a task list: a background, an icon, a description label and a status flag, all
 * on the CCLayer of the same object. Awake loads every texture the row can show, picking flag
 * textures by the current language. Start finds the child objects by absolute path under
 * /taskinfo, sizes them from fixed rects and adds them to the layer. Start must therefore run
 * before SetTaskInfo or SetAchievementDoneInfo. These two setters switch the row between a task
 * entry with a complete or new flag and an achievement entry with the flag hidden.
 */
using UnityEngine;

[System.Serializable]
public class TaskInfo : MonoBehaviour
{
    private CCLayer m_TaskInfoDrawLayer;
    
    private CCSprite m_Icon;
    private CCLabel m_Des;
    private CCSprite m_Flag;
    
    private Texture[] m_IconTexture = new Texture[3];
    private Texture[] m_TaskDoneTexture = new Texture[2];
    private Texture[] m_AchievementTexture = new Texture[15];
    
    private Rect m_Rect;
    /// <summary>
    /// Fixed layout rects for the background, icon, description and flag.
    /// </summary>
    private Rect m_BGRect = new Rect(69.650f, 0.490f, 765, 80);
    private Rect m_IconRect = new Rect(103.440f, 5.389f, 70, 70);
    private Rect m_DesRect = new Rect(179.210f, 16.430f, 440f, 50);
    private Rect m_FlagRect = new Rect(616.380f, 0.717f, 231f, 81f);

    public virtual void Awake()
    {
        m_TaskInfoDrawLayer = (CCLayer)gameObject.GetComponent(typeof(CCLayer));
        //Setup Texture
        int cnt = 0;
        string path = string.Empty;
        //Icon
        for (cnt = 0; cnt < m_IconTexture.Length; cnt++)
        {
            // Icon textures use one-based suffixes: index 0 loads misson_iocn0001.
            path = GameGlobal.g_CoverPath + "/misson_iocn000" + (cnt+1);
            m_IconTexture[cnt] = Resources.Load(path) as Texture2D;
        }
        //Flag
        if (GameGlobal.g_statistics.m_Language == (int)Language.E_LanguageCN)
        {
            m_TaskDoneTexture[0] = Resources.Load(GameGlobal.g_GraveyardPath + "/cn/mission_complete") as Texture2D;
            m_TaskDoneTexture[1] = Resources.Load(GameGlobal.g_GraveyardPath + "/cn/mission_new") as Texture2D;
        }
        else
        {
            m_TaskDoneTexture[0] = Resources.Load(GameGlobal.g_GraveyardPath + "/mission_complete") as Texture2D;
            m_TaskDoneTexture[1] = Resources.Load(GameGlobal.g_GraveyardPath + "/mission_new") as Texture2D;
        }
        //Achievement
        for (cnt=0; cnt<m_AchievementTexture.Length; cnt++)
        {
            // The index is written as two digits. For example, cnt = 3 loads medalofhonor_0003 and
            // cnt = 12 loads medalofhonor_0012.
            path = GameGlobal.g_RootPath + "/interface/medalofhonor/medalofhonor_00" + (cnt / 10) + (cnt % 10);
            m_AchievementTexture[cnt] = Resources.Load(path) as Texture2D;
        }
    }

    public virtual void Start()
    {
        GameObject go = null;
        CCSprite sprite = null;
        Rect rect = new Rect();

        go = GameObject.Find("/taskinfo/bg");
        sprite = (CCSprite)go.GetComponent(typeof(CCSprite));
        sprite.SetRectAuto(new Rect(m_BGRect.x,m_BGRect.y,m_BGRect.width,m_BGRect.height));
        // Keeps the background rect as the sprite reports it after sizing. GetRect returns this
        // value.
        m_Rect = sprite.GetRect();
        m_TaskInfoDrawLayer.AddChild(sprite);

        go = GameObject.Find("/taskinfo/icon");
        m_Icon = (CCSprite)go.GetComponent(typeof(CCSprite));
        m_Icon.SetRectAuto(new Rect(m_IconRect.x, m_IconRect.y, m_IconRect.width, m_IconRect.height));
        m_TaskInfoDrawLayer.AddChild(m_Icon);

        go = GameObject.Find("/taskinfo/des");
        m_Des = (CCLabel)go.GetComponent(typeof(CCLabel));
        m_Des.SetRectAuto(new Rect(m_DesRect.x,m_DesRect.y,m_DesRect.width,m_DesRect.height));
        m_TaskInfoDrawLayer.AddChild(m_Des);

        go = GameObject.Find("/taskinfo/flag");
        m_Flag = (CCSprite)go.GetComponent(typeof(CCSprite));
        rect = m_Flag.GetRect();
        m_Flag.SetRectAuto(new Rect(m_FlagRect.x,m_FlagRect.y,m_FlagRect.width,m_FlagRect.height));
        m_TaskInfoDrawLayer.AddChild(m_Flag);
    }

	public virtual Rect GetRect()
    {
        return m_Rect;
    }

    public virtual void SetTaskInfo(string des,int type,bool done)
    {
        m_Des.SetText(des);
        // The flag is shown again because SetAchievementDoneInfo hides it.
        m_Flag.SetVisible(true);
        Rect rect = new Rect();
        //Icon
        rect = m_Icon.GetRect();
        m_Icon.SetRectAuto(new Rect(m_IconRect.x, m_IconRect.y, m_IconRect.width, m_IconRect.height));
        // A type that matches none of the three task tags leaves the icon's previous texture in
        // place.
        if (type == CheckTask.m_Task1Tag)
            m_Icon.SetTextureOnly(m_IconTexture[0]);
        else if (type == CheckTask.m_Task2Tag)
            m_Icon.SetTextureOnly(m_IconTexture[1]);
        else if (type == CheckTask.m_Task3Tag)
            m_Icon.SetTextureOnly(m_IconTexture[2]);
        rect = m_Flag.GetRect();
        // The flag is sized to the chosen texture's own width and height, not to the fixed
        // m_FlagRect size used in Start. Only its position comes from m_FlagRect.
        if (done == true)
        {
            m_Flag.SetTextureOnly(m_TaskDoneTexture[0]);
            m_Flag.SetRectAuto(new Rect(m_FlagRect.x,m_FlagRect.y,m_TaskDoneTexture[0].width,m_TaskDoneTexture[0].height));
        }
        else
        {
            m_Flag.SetTextureOnly(m_TaskDoneTexture[1]);
            m_Flag.SetRectAuto(new Rect(m_FlagRect.x,m_FlagRect.y,m_TaskDoneTexture[1].width,m_TaskDoneTexture[1].height));
        }
    }

    /// <summary>
    /// index must be within 0..14 to fit m_AchievementTexture and also valid for
    /// the title table of DataGlobal.GetAchievementTitle.
    /// </summary>
    public virtual void SetAchievementDoneInfo(int index)
    {
        m_Icon.SetTextureOnly(m_AchievementTexture[index]);
        Rect rect = m_Icon.GetRect();
        m_Icon.SetRectAuto(new Rect(m_IconRect.x,m_IconRect.y,m_IconRect.width,m_IconRect.height));
        m_Des.SetText(DataGlobal.GetAchievementTitle()[index]);
        // Achievement rows have no status flag. The next SetTaskInfo makes it visible again.
        m_Flag.SetVisible(false);
    }
	
	public virtual void Update () {
	}

    public virtual void Main() { }
}

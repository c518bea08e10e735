/*
 * Shows a title and a one-line description for the item that the parent's mine component is
 * currently using. The text is in Chinese or English, depending on the global language setting.
 * Start finds the title and content objects and hides children 1 and 3. Update re-reads usingUtil
 * every frame and chooses both strings. OnGUI turns the title and content objects into screen
 * rectangles and draws the strings there.
 */
using UnityEngine;  
using System;  
  

[System.Serializable]
public class UtilsDialog : MonoBehaviour
{
    private GameObject title;
    private GameObject content;
    private GameObject fq;

    private string m_title;
    private string m_content;

    public void Update()
    {
		// Once Start has found the title object, children 1 and 3 are hidden again every frame, so
		// a renderer turned on elsewhere goes off at the next Update.
		if(null!=title)
        {
            gameObject.transform.GetChild(1).renderer.enabled = false;
            gameObject.transform.GetChild(3).renderer.enabled = false;
        }
        // The parent must carry a mine component. Its usingUtil is read each frame, so the text
        // follows whichever item is currently chosen.
        GameObject temp=gameObject.transform.parent.gameObject;
        mine m_mine = (mine)temp.GetComponent(typeof(mine));
        int util = m_mine.usingUtil;
        if ((int)PropsType.water == util)
        {
            if((int)Language.E_LanguageCN==GameGlobal.g_statistics.m_Language)
			{
	            m_title = "滴你吖的！试看我的魔力";
	            m_content = "消耗：较高 成功率：较高 产出：较快";
			}
			else
			{
	            m_title = "Have a taste of my magic medicine!";
	            m_content = "Consume: High Success rate: High Produce: Fast";
			}
        }
        else if ((int)PropsType.thong == util)
        {
            if((int)Language.E_LanguageCN==GameGlobal.g_statistics.m_Language)
			{
	            m_title = "丫的找抽呢？";
	            m_content = "消耗：中 成功率：中 产出：中";
			}
			else
			{
	            m_title = "You need a beating!";
	            m_content = "Consume: Medium Success rate: Medium Produce: Medium";
			}
        }
        else if ((int)PropsType.papaw == util)
        {
            if((int)Language.E_LanguageCN==GameGlobal.g_statistics.m_Language)
			{
	            m_title = "鱼木脑袋不敲不开窍？";
	            m_content = "消耗：低 成功率：低 产出：慢";
			}
			else
			{
	            m_title = "Maybe the crabstick will make you work hardly!";
	            m_content = "Consume: Low Success rate: Low Produce: Slow";
			}
        }
        else if ((int)PropsType.gun == util)
        {
            if((int)Language.E_LanguageCN==GameGlobal.g_statistics.m_Language)
			{
	            m_title = "这是被你逼的，不好好干活就是这下场";
	            m_content = "消耗：高 成功率：高 产出：快";
			}
			else
			{
	            m_title = "You asked for it! Go to work immediately!";
	            m_content = "Consume: Higher Success rate: Higher Produce: Faster";
			}
        }
        else
        {
            // A value that matches none of the four item types clears both strings, so OnGUI draws
            // empty labels.
            m_title = string.Empty;
            m_content = string.Empty;
        }
    }

    public void Start()
    {
		// These paths are absolute, so the lookups find nothing unless this instance is the clone
		// placed directly under a root object named mine.
		title = GameObject.Find("/mine/utilsDialog(Clone)/dialog_title");
		content = GameObject.Find("/mine/utilsDialog(Clone)/dialog_content");
        gameObject.transform.GetChild(1).renderer.enabled = false;
        gameObject.transform.GetChild(3).renderer.enabled = false;
    }
    
    public void OnGUI()
    {  
		// Each label is drawn with its own skin, and both skins are reloaded from Resources on
		// every OnGUI call.
		GUI.skin = Resources.Load("skin/DialogTitleSkin") as GUISkin;
    	Rect m_rect1 = Utils.Map3DPlaneTo2D(title,gameObject,500,500);
        GUI.Label(m_rect1, m_title);
   	
   		GUI.skin = Resources.Load("skin/DialogContentSkin") as GUISkin;
		Rect m_rect2 = Utils.Map3DPlaneTo2D(content,gameObject,500,500);
        GUI.Label(m_rect2, m_content);
    }  

    public void Main() { }
}

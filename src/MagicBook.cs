/*
 * Shows a bestiary of twelve zombie types as a two-page 3D book that turns two pages at a time.
 * Awake loads each type's front texture, picks GUI skins for the screen size, finds the book's
 * child planes and maps each one to a screen rectangle in guiRect. Update hit-tests the three
 * buttons and sends presses to HandleDown and releases to HandleUp. OnGUI draws the labels for
 * pages curPage and curPage + 1 from parallel per-page arrays. HandleDown changes curPage and
 * swaps the page textures, and OnGUI reads it to pick the text, so the pictures and the labels
 * stay on the same pair of pages.
 */
using System;
using UnityEngine;

[Serializable]
public class MagicBook : MonoBehaviour
{
    /// <summary>
    /// Fixed slots used by HandleUp and HandleDown: 0 is the previous-page button, 1 is next-page
    /// and 2 is close.
    /// </summary>
    private AnimPlane[] commands = new AnimPlane[3];
    /// <summary>
    /// Index 0 is the released image and index 1 the pressed one; HandleDown sets [1] and HandleUp
    /// sets [0].
    /// </summary>
    public Texture2D[] btnLeft = new Texture2D[2];
    public Texture2D[] btnRight = new Texture2D[2];
    public Texture2D[] btnClose = new Texture2D[2];
    /// <summary>
    /// One front texture per page, filled by loadImg in the order of fliename; its length must be
    /// at least totalPage.
    /// </summary>
    private Texture2D[] img = new Texture2D[12];
    public AudioSource m_Audio;

    /// <summary>
    /// Screen rectangles for the labels: 0 to 5 are the left page (title, kill label, kill count,
    /// catch label, catch count, content), and 6 to 11 are the same slots on the right page.
    /// </summary>
    private Rect[] guiRect = new Rect[12];
    private GameObject page1_title;
    private GameObject page1_overRecord;
    private GameObject page1_overCount;
    private GameObject page1_catchRecord;
    private GameObject page1_catchCount;
    private GameObject page1_content;
    private GameObject page1_img;

    private GameObject page2_title;
    private GameObject page2_overRecord;
    private GameObject page2_overCount;
    private GameObject page2_catchRecord;
    private GameObject page2_catchCount;
    private GameObject page2_content;
    private GameObject page2_img;

    private GameObject bookObject;
    private GameObject bookBgObject;

    private string root_en = GameGlobal.g_RootPath + "/interface/diggings/";
    /// <summary>
    /// 0.5 on the 320x480 resolution profile, otherwise 1; it multiplies every rectangle size
    /// passed to Map3DPlaneTo2D.
    /// </summary>
    private float scale;

    public GUISkin titleSkin;

    public GUISkin recordSkin;

    public GUISkin countSkin;

    public GUISkin contentSkin;
    /// <summary>
    /// Must be even: pages are shown in pairs, and the wrap logic in HandleDown assumes curPage + 1
    /// is always a valid index.
    /// </summary>
    private int totalPage = 12;
    /// <summary>
    /// Index of the left-hand page; it only takes the even values 0 to totalPage - 2, so it runs
    /// from 0 to 10 here.
    /// </summary>
    private int curPage = 0;
    /// <summary>
    /// Order matters: indices in fliename, title and content must all refer to the same monster, and
    /// the count must match img (12) and totalPage. overCount and catchCount are read through
    /// pageType, the zombie type of each page.
    /// </summary>
    private string[] fliename =
        new string[]
        {
            "littleghost", "pumpjack", "umbrella", "officezomb", "mummy", "jumpjumpzomb", "dracula", "death", "wolverine",
            "franklyn", "snowman", "akuma"
        };
    /// <summary>
    /// Maps page index to statistics index, so the order of the statistics differs from the page
    /// order. For example, page 7 reads overCount[10] and catchCount[10], and page 8 reads index 7.
    /// </summary>
    private int[] pageType = new int[] {0, 1, 2, 3, 4, 5, 6, 10, 7, 8, 9, 11};

    private string[] title =
        new string[] {"幽灵", "南瓜", "独脚怪", "丧尸", "木乃伊", "跳跳僵尸", "吸血男爵", "死神", "狼人", "科学怪人", "雪男", "红恶鬼"};
    /// <summary>
    /// Same label for every page; kept per page so that switchLan can replace all of them at once.
    /// </summary>
    private string[] overRecord =
        new string[]
        {
            "净化数：", "净化数：", "净化数：", "净化数：", "净化数：", "净化数：", "净化数：", "净化数：", "净化数：", "净化数：", "净化数：", "净化数："
        };
    private string[] catchRecord =
        new string[]
        {
            "捕捉数：", "捕捉数：", "捕捉数：", "捕捉数：", "捕捉数：", "捕捉数：", "捕捉数：", "捕捉数：", "捕捉数：", "捕捉数：", "捕捉数：", "捕捉数："
        };
    /// <summary>
    /// These arrays are read from the global statistics when the field initializes. They must hold
    /// at least totalPage entries indexed by zombie type, or the labels will index out of range.
    /// </summary>
    private UnityScript.Lang.Array overCount = GameGlobal.g_statistics.m_KillCount;
    private UnityScript.Lang.Array catchCount = GameGlobal.g_statistics.m_CatchCount;
    private string[] content =
        new string[]
        {
            "最不具威胁的一种货，但猛看一眼还真能吓死不少人", "万圣节的代表物，在魔界占具着重要的一席之位",
            "被科学怪人制作出来的怪物，真不知道他为什么看中了一把伞。难道他是肉做的？居然穿了鞋", "听说它的成名是通过一款游戏，看来游戏的渗透力真是强大",
            "不知道哪国的脑残行为艺术人，把自己裹起来去参观金字塔，结果被伊王相中了", "穿越啊！你能看出来这货是从什么时代穿过来的吗",
            "收起它的獠牙，还真能迷倒不少女孩，外型还真绅士", "其实它手里拿的不是武器，在它们嘴里好像是叫拐杖的东西",
            "这货本来是条正常的母狼，只因为把僵尸看成了猴子。哎！眼神决定一切啊", "创造力极强，智商不低于人类。知情人透露，它是自己把自己给造出来的。",
            "世界上是否存在雪人，始终是个不解的迷，也是科学家永不落幕的课题", "不得了！这玩艺力大无穷，据说他肩上的狼牙锤重达3吨"
        };
    private GameObject zombieFrontObj;
    /// <summary>
    /// Folder for the front textures; loadImg appends "&lt;name&gt;/&lt;name&gt;_front" to it.
    /// </summary>
    private string m_ImgDir = "image/640x960/scene/corpse/";
    private string m_zombieType;
    public Texture2D texture;

    /// <summary>
    /// Must run before Awake sets the first two page textures from img[0] and img[1].
    /// </summary>
    public virtual void loadImg()
    {
        var i = 0;
        for (i = 0; i < fliename.Length; i++)
        {
            m_zombieType = fliename[i];
            // For example, "mummy" loads "image/640x960/scene/corpse/mummy/mummy_front"; the "as"
            // cast leaves the slot null if the asset is missing or is not a Texture2D.
            img[i] = Resources.Load(m_ImgDir + m_zombieType + "/" + m_zombieType + "_front") as Texture2D;
        }
    }

    /// <summary>
    /// Only the English value replaces the label arrays; any other value leaves them as they are.
    /// OnGUI calls this on every GUI event, so the language setting takes effect without reopening
    /// the book.
    /// </summary>
    public virtual void switchLan(int lanType)
    {
        switch (lanType)
        {
            case (int)Language.E_LanguageEN:
                // The English titles reuse the texture folder names and keep the same page order
                // as fliename.
                title = new string[] {"littleghost", "pumpjack", "umbrella", "officezomb", "mummy", "jumpjumpzomb", "dracula", "death", "wolverine", "franklyn", "snowman", "akuma"};

                overRecord =
                    (new string[]
                     {
                         "death number：",
                         "death number：",
                         "death number：",
                         "death number：",
                         "death number：",
                         "death number：",
                         "death number：",
                         "death number：",
                         "death number：",
                         "death number：",
                         "death number：",
                         "death number："
                     });
                catchRecord =
                    (new string[]
                     {
                         "capture number：",
                         "capture number：",
                         "capture number：",
                         "capture number：",
                         "capture number：",
                         "capture number：",
                         "capture number：",
                         "capture number：",
                         "capture number：",
                         "capture number：",
                         "capture number：",
                         "capture number："
                     });
                content =
                    (new string[]
                     {
                         "Looking horriable but autually weak",
                         "it's an important part on halloween !",
                         "made by Frankenstein,I really don't know why he wears shoes and an unbrella",
                         "maybe he   comes from a popular game ?",
                         "strange artist who wraps himself like a silkworm",
                         "do you know what dynasty he  comes from ?",
                         "he looked gentleman when conceal  his  fangs",
                         "he said the weapon what he hold is a cane",
                         "it used to be a normal wolf until  ate a zombie",
                         "he have a high IQ and strong creativity can even made his body",
                         "we still don't know whether yetis exist",
                         "how powerful he is !he said his mace weighs three tons!"
                     });
                break;
            default:
                break;
        }
    }

    public virtual void LoadRes()
    {
        loadImg();
    }

    /// <summary>
    /// Expects an instance of the book prefab at the scene root named "MagicBook(Clone)" with all
    /// the named children; if a child is missing, Find returns null and the next line that uses it
    /// throws.
    /// </summary>
    public virtual void Awake()
    {
        // Loads textures first because page1_img and page2_img take img[0] and img[1] further
        // down.
        LoadRes();

        // The skins with the "1" suffix are used on small screens, so that the text fits the
        // smaller rectangles.
        if (Utils.IsSmallScreen())
        {
            titleSkin = Resources.Load("skin/BookTitleSkin1") as GUISkin;
            recordSkin = Resources.Load("skin/BookRecordSkin1") as GUISkin;
            countSkin = Resources.Load("skin/BookCountSkin1") as GUISkin;
            contentSkin = Resources.Load("skin/BookContentSkin1") as GUISkin;
        }
        else
        {
            titleSkin = Resources.Load("skin/BookTitleSkin") as GUISkin;
            recordSkin = Resources.Load("skin/BookRecordSkin") as GUISkin;
            countSkin = Resources.Load("skin/BookCountSkin") as GUISkin;
            contentSkin = Resources.Load("skin/BookContentSkin") as GUISkin;
        }

        // For example, a title plane with localScale 0.5 by 0.2 gets a 160 by 64 rectangle at
        // scale 1, and an 80 by 32 rectangle on the 320x480 profile.
        scale = (Utils.GetScreenResProfile() != GameConstants.KScreenRes320480 ? 1f : 0.5f);

        bookObject = GameObject.Find("/MagicBook(Clone)");
        bookBgObject = GameObject.Find("/MagicBook(Clone)/MagicBook_bg");

        page1_img = GameObject.Find("/MagicBook(Clone)/page1_img");
        page1_img.renderer.material.mainTexture = img[0];
        page2_img = GameObject.Find("/MagicBook(Clone)/page2_img");
        page2_img.renderer.material.mainTexture = img[1];
        //left page.
        //title
        page1_title = GameObject.Find("/MagicBook(Clone)/page1_title");
        // The rectangle size is the plane's local x and z scale times 320 times scale; the same
        // formula is used for every label plane below.
        guiRect[0] = Utils.Map3DPlaneTo2D(page1_title, null, page1_title.transform.localScale.x * 320 * scale, page1_title.transform.localScale.z * 320 * scale);

        //record
        page1_overRecord = GameObject.Find("/MagicBook(Clone)/page1_overRecord");
        guiRect[1] = Utils.Map3DPlaneTo2D(page1_overRecord, null, page1_overRecord.transform.localScale.x * 320 * scale, page1_overRecord.transform.localScale.z * 320 * scale);

        //count 
        page1_overCount = GameObject.Find("/MagicBook(Clone)/page1_overCount");
        guiRect[2] = Utils.Map3DPlaneTo2D(page1_overCount, null, page1_overCount.transform.localScale.x * 320 * scale, page1_overCount.transform.localScale.z * 320 * scale);

        //record
        page1_catchRecord = GameObject.Find("/MagicBook(Clone)/page1_catchRecord");
        guiRect[3] = Utils.Map3DPlaneTo2D(page1_catchRecord, null, page1_catchRecord.transform.localScale.x * 320 * scale, page1_catchRecord.transform.localScale.z * 320 * scale);

        //count 
        page1_catchCount = GameObject.Find("/MagicBook(Clone)/page1_catchCount");
        guiRect[4] = Utils.Map3DPlaneTo2D(page1_catchCount, null, page1_catchCount.transform.localScale.x * 320 * scale, page1_catchCount.transform.localScale.z * 320 * scale);

        //content
        page1_content = GameObject.Find("/MagicBook(Clone)/page1_content");
        Vector3 content1Scale = page1_content.transform.localScale;
        // Content width is half the background width minus 0.5, so each content block fits its own
        // half of the book; for example, a background scaled 6 wide gives 2.5. The plane is
        // resized first so that the rectangle mapped below uses the new width.
        content1Scale.x = bookBgObject.transform.localScale.x / 2 - 0.5f;
        page1_content.transform.localScale = content1Scale;
        guiRect[5] = Utils.Map3DPlaneTo2D(page1_content, null, page1_content.transform.localScale.x * 320 * scale, page1_content.transform.localScale.z * 320 * scale);

        //right page.

        //title
        page2_title = GameObject.Find("/MagicBook(Clone)/page2_title");
        guiRect[6] = Utils.Map3DPlaneTo2D(page2_title, null, page2_title.transform.localScale.x * 320 * scale, page2_title.transform.localScale.z * 320 * scale);

        //record
        page2_overRecord = GameObject.Find("/MagicBook(Clone)/page2_overRecord");
        guiRect[7] = Utils.Map3DPlaneTo2D(page2_overRecord, null, page2_overRecord.transform.localScale.x * 320 * scale, page2_overRecord.transform.localScale.z * 320 * scale);

        //count 
        page2_overCount = GameObject.Find("/MagicBook(Clone)/page2_overCount");
        guiRect[8] = Utils.Map3DPlaneTo2D(page2_overCount, null, page2_overCount.transform.localScale.x * 320 * scale, page2_overCount.transform.localScale.z * 320 * scale);

        //record  
        page2_catchRecord = GameObject.Find("/MagicBook(Clone)/page2_catchRecord");
        guiRect[9] = Utils.Map3DPlaneTo2D(page2_catchRecord, null, page2_catchRecord.transform.localScale.x * 320 * scale, page2_catchRecord.transform.localScale.z * 320 * scale);

        //count 
        page2_catchCount = GameObject.Find("/MagicBook(Clone)/page2_catchCount");
        guiRect[10] = Utils.Map3DPlaneTo2D(page2_catchCount, null, page2_catchCount.transform.localScale.x * 320 * scale, page2_catchCount.transform.localScale.z * 320 * scale);

        //content
        page2_content = GameObject.Find("/MagicBook(Clone)/page2_content");
        Vector3 content2Scale = page2_content.transform.localScale;
        content2Scale.x = bookBgObject.transform.localScale.x / 2 - 0.5f;
        page2_content.transform.localScale = content2Scale;
        guiRect[11] = Utils.Map3DPlaneTo2D(page2_content, null, page2_content.transform.localScale.x * 320 * scale, page2_content.transform.localScale.z * 320 * scale);

        //previous page
        commands[0] = (AnimPlane)GameObject.Find("/MagicBook(Clone)/btn_left").GetComponent(typeof(AnimPlane));

        // The id set here is what HandleUp and HandleDown compare against; the array slot alone
        // does not decide the action.
        commands[0].SetId(GameConstants.KMenuMagicBook_left);
        commands[0].SetImage(btnLeft[0]);
        // The page buttons use a fixed 40 by 30 hit area and the close button 63 by 53, both
        // multiplied by scale.
        commands[0].SetHitRect(Utils.Map3DPlaneTo2D(commands[0].gameObject, null, 40 * scale, 30 * scale));

        //following page
        commands[1] = (AnimPlane)GameObject.Find("/MagicBook(Clone)/btn_right").GetComponent(typeof(AnimPlane));

        commands[1].SetId(GameConstants.KMenuMagicBook_right);
        commands[1].SetImage(btnRight[0]);
        commands[1].SetHitRect(Utils.Map3DPlaneTo2D(commands[1].gameObject, null, 40 * scale, 30 * scale));

        //close
        commands[2] = (AnimPlane)GameObject.Find("/MagicBook(Clone)/btn_close").GetComponent(typeof(AnimPlane));

        commands[2].SetId(GameConstants.KMenuMagicBook_close);
        commands[2].SetImage(btnClose[0]);
        commands[2].SetHitRect(Utils.Map3DPlaneTo2D(commands[2].gameObject, null, 63 * scale, 53 * scale));
    }

    /// <summary>
    /// Runs on release for the button that was pressed, even if the pointer has moved off it. It
    /// restores the released image and, when sound is on, plays the click; the page turn itself has
    /// already happened in HandleDown.
    /// </summary>
    private void HandleUp(int idx)
    {
        var id = commands[idx].GetId();
        if (id == GameConstants.KMenuMagicBook_left)
        {
            commands[0].SetImage(btnLeft[0]);
            if (GameGlobal.g_statistics.m_SoundOn == 1)
            {
                m_Audio.Play();
            }
        }
        else if (id == GameConstants.KMenuMagicBook_right)
        {
            if (GameGlobal.g_statistics.m_SoundOn == 1)
            {
                m_Audio.Play();
            }
            commands[1].SetImage(btnRight[0]);
        }
        else if (id == GameConstants.KMenuMagicBook_close)
        {
            commands[2].SetImage(btnClose[0]);

            // Destroys the whole book prefab instance, including this component, and then closes
            // the popup.
            GameObject.Destroy(bookObject);
            mine.ClosePopup();
        }
    }

    /// <summary>
    /// Runs on press: it shows the pressed image and, for the page buttons, turns two pages at once
    /// and updates both page textures.
    /// </summary>
    private void HandleDown(int idx)
    {
        var id = commands[idx].GetId();
        if (id == GameConstants.KMenuMagicBook_left)
        {
            commands[0].SetImage(btnLeft[1]);
            if (curPage >= 0)
            {
                // Going back from the first pair wraps to the last: curPage 0 becomes -2, which is
                // below zero, so it is set to totalPage - 2 = 10.
                curPage = curPage - 2;
                if (curPage < 0)
                {
                    curPage = totalPage - 2;
                }
                page1_img.renderer.material.mainTexture = img[curPage];
                page2_img.renderer.material.mainTexture = img[curPage + 1];
            }
        }
        else if (id == GameConstants.KMenuMagicBook_right)
        {
            commands[1].SetImage(btnRight[1]);
            if (curPage <= totalPage - 2)
            {
                // Going forward past the last pair wraps to the start: curPage 10 becomes 12,
                // which is above 10, so it is set to 0. The result is always even and at most 10,
                // so img[curPage + 1] stays within range.
                curPage = curPage + 2;
                if (curPage > totalPage - 2)
                {
                    curPage = 0;
                }
                page1_img.renderer.material.mainTexture = img[curPage];
                page2_img.renderer.material.mainTexture = img[curPage + 1];
            }
        }
        else if (id == GameConstants.KMenuMagicBook_close)
        {
            commands[2].SetImage(btnClose[1]);
        }
    }

    /// <summary>
    /// Index of the button pressed on the last mouse-down, or -1 if the press missed every button;
    /// the release handler reuses it.
    /// </summary>
    private int hit = -1;

    /** Input handling */
    public virtual void Update()
    {
        var mousePos = (Vector2) Input.mousePosition;
        // Input.mousePosition has its origin at the bottom left, while the GUI rectangles start at
        // the top left, so y is flipped before the hit test.
        mousePos.y = Screen.height - mousePos.y;

        var i = 0;
        // Built again every frame from each button's current hit rectangle; a slot whose command
        // is null keeps a zero-sized Rect.
        var hitRects = new Rect[3];
        for (; i < hitRects.Length; i++)
        {
            if ((null != commands[i]))
            {
                hitRects[i] = commands[i].GetHitRect();
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
            // The hit index is stored here, so the following mouse-up is sent to the same button
            // even when it is released elsewhere.
            hit = Utils.HitTest(mousePos, hitRects);
            if (hit >= 0)
            {
                HandleDown(hit);
            }
        }
        else
        {
            if (Input.GetMouseButtonUp(0) && hit >= 0)
            {
                HandleUp(hit);
            }
        }
    }

    public virtual void OnGUI()
    {
        switchLan(GameGlobal.g_statistics.m_Language);
        // Both guards pass for every even curPage up to 10; they keep the array reads in range if
        // curPage ever reaches the last page.
        if (curPage < totalPage)
        {
            GUI.skin = titleSkin;
            GUI.Label(guiRect[0], title[curPage]);
            GUI.skin = recordSkin;
            GUI.Label(guiRect[1], overRecord[curPage]);
            GUI.skin = countSkin;
            // Adding "" turns the element of the statistics array into a string; pageType picks
            // the statistics slot for this page.
            GUI.Label(guiRect[2], overCount[pageType[curPage]] + "");
            GUI.skin = recordSkin;
            GUI.Label(guiRect[3], catchRecord[curPage]);
            GUI.skin = countSkin;
            GUI.Label(guiRect[4], catchCount[pageType[curPage]] + "");
            GUI.skin = contentSkin;
            GUI.Label(guiRect[5], content[curPage]);
        }
        if (curPage + 1 < totalPage)
        {
            GUI.skin = titleSkin;
            GUI.Label(guiRect[6], title[curPage + 1]);
            GUI.skin = recordSkin;
            GUI.Label(guiRect[7], overRecord[curPage + 1]);
            GUI.skin = countSkin;
            GUI.Label(guiRect[8], string.Empty + overCount[pageType[curPage + 1]] + "");
            GUI.skin = recordSkin;
            GUI.Label(guiRect[9], catchRecord[curPage + 1]);
            GUI.skin = countSkin;
            GUI.Label(guiRect[10], catchCount[pageType[curPage + 1]] + "");
            GUI.skin = contentSkin;
            GUI.Label(guiRect[11], content[curPage + 1]);
        }
    }

    public virtual void Main()
    {
    }
}

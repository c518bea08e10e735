/*
 * Shows the zombies held in the cage as a paged row of five image slots and lets the player drag
 * one out of a slot. A drop on the stove asks the mine to remove it, a drop back on the panel
 * returns it, and a drop elsewhere places it into the mine unless the mine is full. Awake builds
 * the cage list from MineManager.g_mineScene, loads one front texture per entry into img, and
 * wires the page and close buttons to icon_callback. Update turns clicks on a slot's door into a
 * drag run by the OnTouchDown coroutine, and turns the release into OnTouchUp. After any change,
 * the list, img, occupyPos and the five slot renderers are kept in step by loadImg, a slot texture
 * refresh and hideObj, in that order.
 */
using System;
using UnityEngine;
using System.Collections;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class zombieCollect : MonoBehaviour
{
    private AnimPlane[] commands = new AnimPlane[3];
    public Texture2D[] btnLeft = new Texture2D[2];
    public Texture2D[] btnRight = new Texture2D[2];
    public Texture2D[] btnClose = new Texture2D[2];

    /// <summary>
    /// Holds one texture per cage entry, in the same order as collectZombieList, so the entry at
    /// list index i is drawn from img[i]; its 20 entries match the 20-entry cap in loadList.
    /// </summary>
    private Texture2D[] img = new Texture2D[20];
    private Rect[] guiRect = new Rect[20];

    /// <summary>
    /// The five slot planes of the current page; slot k (1 to 5) shows img[curPage * 5 - 6 + k], so
    /// page 2 shows img[5] to img[9].
    /// </summary>
    private GameObject img1;
    private GameObject img2;
    private GameObject img3;
    private GameObject img4;
    private GameObject img5;
    /// <summary>
    /// Door planes in front of each slot; a click only starts a drag when the ray hits a door whose
    /// matching image plane is visible.
    /// </summary>
    private GameObject door1;
    private GameObject door2;
    private GameObject door3;
    private GameObject door4;
    private GameObject door5;
    private GameObject objLeft;
    private GameObject objRight;

    public AudioSource m_Audio;

    /// <summary>
    /// True from the start of OnTouchDown until OnTouchUp; while set, new presses are ignored and a
    /// release is routed to OnTouchUp.
    /// </summary>
    public bool isZombieDown = false;
    private GameObject moveObj;
    private GameObject rootObject;

    private string m_ImgDir = "image/640x960/scene/corpse/";
    private string m_zombieType;

    /// <summary>
    /// Cage entries of type MineZombie, filled by loadList, shrunk by Update to totalPos, and
    /// reduced when a zombie is placed or removed.
    /// </summary>
    private UnityScript.Lang.Array collectZombieList = new UnityScript.Lang.Array();

    private Texture2D textureAkuma;
    private Texture2D textureAkuma2;

    private string root_en = GameGlobal.g_RootPath + "/interface/diggings/";

    /// <summary>
    /// totalPage and mineLevle both come from the scene rank; totalPos is five slots per page and
    /// occupyPos the current list length, which hideObj uses to hide empty slots.
    /// </summary>
    private int totalPage = 1;
    private int curPage = 1;
    private int totalPos;
    private int occupyPos;
    private int mineLevle = 1;

    private string COLLECT_BG_DIR = "image/640x960/scene/interface/diggings/";
    private string COLLECT_BG_CN_DIR = "cn/";

    public RaycastHit hitRay;
    public MineZombie mMoveZombie;
    public mine mMine;

    /// <summary>
    /// Set when the dragged entry is of the akuma type, so the drag texture is swapped to
    /// textureAkuma and restored to textureAkuma2 on every way the drag ends.
    /// </summary>
    private bool isAkuma = false;
    /// <summary>
    /// World position of the dragged plane when the drag began, used to snap it back after a drop.
    /// </summary>
    private Vector3 m_lastPos;

    /// <summary>
    /// With an empty list this gives totalPos 5 and occupyPos 0 until loadList runs.
    /// </summary>
    public zombieCollect()
    {
        totalPos = totalPage * 5;
        occupyPos = collectZombieList.length;
    }

    /// <summary>
    /// Rebuilds the cage list from scratch by copying each scene record whose isInCage is 1, in
    /// record order, stopping once the list holds 20 entries.
    /// </summary>
    public virtual void loadList()
    {
        collectZombieList.clear();

        // Pages follow the scene rank, so rank 2 gives two pages and ten slot positions.
        totalPage = MineManager.g_mineScene.rank;
        totalPos = totalPage * 5;
        mineLevle = MineManager.g_mineScene.rank;

        for (int i = 0; i < MineManager.g_mineScene.zombieCount; i++)
        {
            if (MineManager.g_mineScene.records[i].isInCage == 1)
            {
                int j = 0;
                // Once the list already holds 20 entries the condition fails and the loop ends, so
                // later caged records are not added.
                if (j < curPage * 5 && collectZombieList.length < 20 && collectZombieList.length >= 0)
                {
                    collectZombieList.Add(MineManager.g_mineScene.records[i]);
                    j++;
                }
                else
                {
                    break;
                }
                // Kept equal to the list length after every add so hideObj sees the current count.
                occupyPos = collectZombieList.length;
            }
        }
    }

    /// <summary>
    /// Clears all 20 texture slots first, so that after an entry is removed the slots past the new
    /// end are null and not a leftover texture.
    /// </summary>
    public virtual void loadImg()
    {
        for (int i = 0; i < img.Length; i++)
        {
            img[i] = null;
        }

        for (int i = 0; i < collectZombieList.length; i++)
        {
            MineZombie mZombie = (MineZombie)collectZombieList[i];
            m_zombieType = switchList(mZombie.zombieType);
            // switchList turns the type number into a folder name, so type 4 loads m_ImgDir +
            // "mummy/mummy_front"; an unmapped type gives null and a path with no folder name in
            // it.
            img[i] = Resources.Load(m_ImgDir + m_zombieType + "/" + m_zombieType + "_front") as Texture2D;
        }
    }

    public virtual void LoadRes()
    {
        loadImg();
    }

    /// <summary>
    /// Shared click handler for the three buttons, told apart by the clicked object's name.
    /// </summary>
    public virtual void icon_callback(GameObject go)
    {
		if(go.name == "btn_left")
        {
                // Going back re-enables all five slots before hideObj, because the previous page
                // may have had some hidden and an earlier page is filled further.
                if (curPage > 1 && curPage <= totalPage)
                {
                    curPage--;
                    img1.renderer.enabled = true;
                    img2.renderer.enabled = true;
                    img3.renderer.enabled = true;
                    img4.renderer.enabled = true;
                    img5.renderer.enabled = true;
                    // Page 2 back to page 1 assigns img[0] to img[4].
                    img1.renderer.material.mainTexture = img[curPage * 5 - 5];
                    img2.renderer.material.mainTexture = img[curPage * 5 - 4];
                    img3.renderer.material.mainTexture = img[curPage * 5 - 3];
                    img4.renderer.material.mainTexture = img[curPage * 5 - 2];
                    img5.renderer.material.mainTexture = img[curPage * 5 - 1];
                    hideObj();
                }
          
		}
		else if(go.name == "btn_right")
		{
                // Unlike btn_left this does not first re-enable the slots, so hideObj alone
                // decides which slots show on the new page.
                if (curPage < totalPage)
                {
                    curPage++;
                    img1.renderer.material.mainTexture = img[curPage * 5 - 5];
                    img2.renderer.material.mainTexture = img[curPage * 5 - 4];
                    img3.renderer.material.mainTexture = img[curPage * 5 - 3];
                    img4.renderer.material.mainTexture = img[curPage * 5 - 2];
                    img5.renderer.material.mainTexture = img[curPage * 5 - 1];
                    hideObj();
                }
		}
		else if(go.name == "btn_close")
		{
			// Clears the open flag on mine, destroys the whole popup hierarchy and then lets mine
			// close its popup.
			mine.isOpenCollect = false;
			Destroy(rootObject);
			mine.ClosePopup();
		}
    }

    /// <summary>
    /// The order matters: the list must be loaded before the arrow visibility and textures are set,
    /// and img must be filled by LoadRes before the slot planes receive their textures.
    /// </summary>
    public virtual void Awake()
    {
        objLeft = GameObject.Find("/Collect(Clone)/btn_left");
        objRight = GameObject.Find("/Collect(Clone)/btn_right");

        loadList();

        // The left arrow is hidden on the first page and the right arrow on the last; with one
        // page both are hidden.
        if (curPage == 1)
            objLeft.renderer.enabled = false;
        else
            objLeft.renderer.enabled = true;

        if (curPage == totalPage)
            objRight.renderer.enabled = false;
        else
            objRight.renderer.enabled = true;

        // For a mine level outside 0 to 4 the method stops here, so textures, slots, doors and
        // button callbacks are not set up.
        if (GameGlobal.g_statistics.m_MineLevle < 0 || GameGlobal.g_statistics.m_MineLevle > 4)
            return;

        totalPage = MineManager.g_mineScene.rank;
        totalPos = totalPage * 5;
        occupyPos = collectZombieList.length;
        mineLevle = MineManager.g_mineScene.rank;

        LoadRes();

        rootObject = GameObject.Find("/Collect(Clone)");

        GameObject panelBKGround = GameObject.Find("/Collect(Clone)/collect_bg");
        Texture2D img_bk = null;

        int language = GameGlobal.g_statistics.m_Language;

        // English uses the base background folder; Chinese, Japanese and Korean all load from the
        // cn subfolder, and any other language leaves img_bk null.
        if (language == (int)Language.E_LanguageCN)
        {
            img_bk = Resources.Load(COLLECT_BG_DIR + COLLECT_BG_CN_DIR + "collect_bg") as Texture2D;
        }
        else if (language == (int)Language.E_LanguageEN)
        {
            img_bk = Resources.Load(COLLECT_BG_DIR + "collect_bg") as Texture2D;
        }
        else if (language == (int)Language.E_LanguageJP)
        {
            img_bk = Resources.Load(COLLECT_BG_DIR + COLLECT_BG_CN_DIR + "collect_bg") as Texture2D;
        }
        else if (language == (int)Language.E_LanguageKO)
        {
            img_bk = Resources.Load(COLLECT_BG_DIR + COLLECT_BG_CN_DIR + "collect_bg") as Texture2D;
        }

        panelBKGround.renderer.material.mainTexture = img_bk;

        img1 = GameObject.Find("/Collect(Clone)/collect_img1");
        img1.renderer.material.shader = Shader.Find("Unlit/Transparent");
        // On the first page the slots receive img[0] to img[4].
        img1.renderer.material.mainTexture = img[curPage * 5 - 5];

        img2 = GameObject.Find("/Collect(Clone)/collect_img2");
        img2.renderer.material.shader = Shader.Find("Unlit/Transparent");
        img2.renderer.material.mainTexture = img[curPage * 5 - 4];

        img3 = GameObject.Find("/Collect(Clone)/collect_img3");
        img3.renderer.material.shader = Shader.Find("Unlit/Transparent");
        img3.renderer.material.mainTexture = img[curPage * 5 - 3];

        img4 = GameObject.Find("/Collect(Clone)/collect_img4");
        img4.renderer.material.shader = Shader.Find("Unlit/Transparent");
        img4.renderer.material.mainTexture = img[curPage * 5 - 2];

        img5 = GameObject.Find("/Collect(Clone)/collect_img5");
        img5.renderer.material.shader = Shader.Find("Unlit/Transparent");
        img5.renderer.material.mainTexture = img[curPage * 5 - 1];

        // Hides the trailing slots that have no entry, based on curPage and occupyPos.
        hideObj();

        door1 = GameObject.Find("/Collect(Clone)/collect_door1");
        door2 = GameObject.Find("/Collect(Clone)/collect_door2");
        door3 = GameObject.Find("/Collect(Clone)/collect_door3");
        door4 = GameObject.Find("/Collect(Clone)/collect_door4");
        door5 = GameObject.Find("/Collect(Clone)/collect_door5");

        GameObject btn = null;
        ClickEvent click = null;

        btn = GameObject.Find("/Collect(Clone)/btn_left");
        click = (ClickEvent)btn.GetComponent(typeof(ClickEvent));
        click.setBtnTexture(btnLeft[0], btnLeft[1]);
        if (curPage == 1)
            btn.renderer.material.mainTexture = btnLeft[0];
        // Each button gets its two textures from the inspector arrays and routes clicks to
        // icon_callback through the GameObjectCallable adapter.
        click.setClickFunc(new GameObjectCallable(icon_callback));
        btn = GameObject.Find("/Collect(Clone)/btn_right");
        click = (ClickEvent)btn.GetComponent(typeof(ClickEvent));
        click.setBtnTexture(btnRight[0], btnRight[1]);
        if (curPage == totalPage)
            btn.renderer.material.mainTexture = btnRight[0];
        click.setClickFunc(new GameObjectCallable(icon_callback));
        btn = GameObject.Find("/Collect(Clone)/btn_close");
        click = (ClickEvent)btn.GetComponent(typeof(ClickEvent));
        click.setBtnTexture(btnClose[0], btnClose[1]);

        click.setClickFunc(new GameObjectCallable(icon_callback));

        // The first texture is shown while an akuma entry is dragged; the second is put back when
        // the drag ends.
        textureAkuma = Resources.Load(m_ImgDir + "akuma/akuma_front_a") as Texture2D;
        textureAkuma2 = Resources.Load(m_ImgDir + "akuma/akuma_front") as Texture2D;
    }

    /// <summary>
    /// Runs every frame: it refreshes arrow visibility and page counts, then handles press and
    /// release of the primary mouse button.
    /// </summary>
    public virtual void Update()
    {
        if (curPage == 1)
            objLeft.renderer.enabled = false;
        else
            objLeft.renderer.enabled = true;

        if (curPage == totalPage)
            objRight.renderer.enabled = false;
        else
            objRight.renderer.enabled = true;

        // The same mine level range check as in Awake; outside 0 to 4, page data and input are not
        // processed.
        if (GameGlobal.g_statistics.m_MineLevle < 0 || GameGlobal.g_statistics.m_MineLevle > 4)
            return;

        if (MineManager.g_mineScene != null)
        {
            totalPage = MineManager.g_mineScene.rank;
            totalPos = totalPage * 5;
            occupyPos = collectZombieList.length;
            mineLevle = MineManager.g_mineScene.rank;
    
            // If the rank gives fewer positions than entries, the list is cut to the first
            // totalPos entries, for example rank 1 keeps at most 5.
            if (collectZombieList.length > totalPos)
            {
                collectZombieList.length = totalPos;
            }
        }

        Ray ray;
        int pos = 0;

        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            // The entry count is used below to guard each list index, so a click on a slot past
            // the end of the list does not read the list.
            pos = collectZombieList.length;

            // The ray reaches 100 units; only a door hit whose image plane is visible counts, so
            // doors of hidden empty slots do nothing.
            if (Physics.Raycast(ray, out hitRay, 100))
                if (((hitRay.transform.name == door1.name) && img1.renderer.enabled) || ((hitRay.transform.name == door2.name) && img2.renderer.enabled) || ((hitRay.transform.name == door3.name) && img3.renderer.enabled) || ((hitRay.transform.name == door4.name) && img4.renderer.enabled) || ((hitRay.transform.name == door5.name) && img5.renderer.enabled))
                {
                    // A new drag is refused while one is running or while a tip is shown.
                    if (!isZombieDown && !BoolTips.isShowTips)
                    {
                        if (hitRay.transform.name == door1.name)
                        {
                            moveObj = img1;
                            // Door 1 maps to list index curPage * 5 - 5, so on page 2 it is entry
                            // 5, read only when the list has at least six entries.
                            if (pos > curPage * 5 - 5 && curPage * 5 - 5 >= 0)
                            {
                                mMoveZombie = (MineZombie)collectZombieList[curPage * 5 - 5];
                                if (mMoveZombie.zombieType == (int)ZombieType.zombie_akuma)
                                    isAkuma = true;
                                else
                                    isAkuma = false;
                            }
                        }
                        else if (hitRay.transform.name == door2.name)
                        {
                            moveObj = img2;
                            if (pos > curPage * 5 - 4 && curPage * 5 - 4 >= 0)
                            {
                                mMoveZombie = (MineZombie)collectZombieList[curPage * 5 - 4];
                                if (mMoveZombie.zombieType == (int)ZombieType.zombie_akuma)
                                    isAkuma = true;
                                else
                                    isAkuma = false;
                            }
                        }
                        else if (hitRay.transform.name == door3.name)
                        {
                            moveObj = img3;
                            if (pos > curPage * 5 - 3 && curPage * 5 - 3 >= 0)
                            {
                                mMoveZombie = (MineZombie)collectZombieList[curPage * 5 - 3];
                                if (mMoveZombie.zombieType == (int)ZombieType.zombie_akuma)
                                    isAkuma = true;
                                else
                                    isAkuma = false;
                            }
                        }
                        else if (hitRay.transform.name == door4.name)
                        {
                            moveObj = img4;
                            if (pos > curPage * 5 - 2 && curPage * 5 - 2 >= 0)
                            {
                                mMoveZombie = (MineZombie)collectZombieList[curPage * 5 - 2];
                                if (mMoveZombie.zombieType == (int)ZombieType.zombie_akuma)
                                    isAkuma = true;
                                else
                                    isAkuma = false;
                            }
                        }
                        else if (hitRay.transform.name == door5.name)
                        {
                            moveObj = img5;
                            if (pos > curPage * 5 - 1 && curPage * 5 - 1 >= 0)
                            {
                                mMoveZombie = (MineZombie)collectZombieList[curPage * 5 - 1];
                                if (mMoveZombie.zombieType == (int)ZombieType.zombie_akuma)
                                    isAkuma = true;
                                else
                                    isAkuma = false;
                            }
                        }
                        // Starts the drag coroutine, which keeps running each frame while the
                        // button stays down.
                        StartCoroutine_Auto(OnTouchDown());
                    }
                }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hitRay, 100))
            {
                // A release only does work while a drag is active; the hit slot's name chooses
                // moveObj and, when the index is in range, mMoveZombie before OnTouchUp decides
                // where the drop went.
                if (isZombieDown)
                {
                    if (hitRay.transform.name == img1.name)
                    {
                        moveObj = img1;
                        if (pos > curPage * 5 - 5 && curPage * 5 - 5 >= 0)
                        {
                            mMoveZombie = (MineZombie)collectZombieList[curPage * 5 - 5];
                        }
                    }
                    else if (hitRay.transform.name == img2.name)
                    {
                        moveObj = img2;
                        if (pos > curPage * 5 - 4 && curPage * 5 - 4 >= 0)
                        {
                            mMoveZombie = (MineZombie)collectZombieList[curPage * 5 - 4];
                        }
                    }
                    else if (hitRay.transform.name == img3.name)
                    {
                        moveObj = img3;
                        if (pos > curPage * 5 - 3 && curPage * 5 - 3 >= 0)
                        {
                            mMoveZombie = (MineZombie)collectZombieList[curPage * 5 - 3];
                        }
                    }
                    else if (hitRay.transform.name == img4.name)
                    {
                        moveObj = img4;
                        if (pos > curPage * 5 - 2 && curPage * 5 - 2 >= 0)
                        {
                            mMoveZombie = (MineZombie)collectZombieList[curPage * 5 - 2];
                        }
                    }
                    else if (hitRay.transform.name == img5.name)
                    {
                        moveObj = img5;
                        if (pos > curPage * 5 - 1 && curPage * 5 - 1 >= 0)
                        {
                            mMoveZombie = (MineZombie)collectZombieList[curPage * 5 - 1];
                        }
                    }
                    // Releasing over no collider also ends the drag through OnTouchUp, so the
                    // plane is never left lifted.
                    OnTouchUp();
                }
            }
            else if (isZombieDown)
                OnTouchUp();
        }
    }
    /// <summary>
    /// Caches the mine component from this object's parent, raises the dragged plane to local y 23
    /// above the other slots, and moves it with the pointer each frame until the button is
    /// released.
    /// </summary>
    public virtual IEnumerator OnTouchDown()
    {
        isZombieDown = true;
        GameObject ComObj = null;
        ComObj = gameObject.transform.parent.gameObject;
        mMine = (mine)ComObj.GetComponent(typeof(mine));

        if (isAkuma)
            moveObj.renderer.material.mainTexture = textureAkuma;

        Vector3 localPos = moveObj.transform.localPosition;
        // 23 is the lifted height; every way the drag ends sets it back to the rest height 15.05.
        localPos.y = 23;
        moveObj.transform.localPosition = localPos;

        Vector3 screenSpace = Camera.main.WorldToScreenPoint(moveObj.transform.position);
        // The offset between the plane and the pointer's world point at the plane's depth keeps
        // the grab point under the pointer instead of snapping the plane's centre to it.
        Vector3 offset = moveObj.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
        m_lastPos = moveObj.transform.position;

        while (Input.GetMouseButton(0))
        {
            // The stove check uses GUI coordinates with the origin at the top, so y is flipped; on
            // a 960-pixel-high screen a pointer at y 100 becomes 860.
            Vector2 point = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
            if (mMine.isZombieInStove(point))
                mMine.StoveFireOn();
            else
                mMine.StoveFireOff();
            Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
            Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenSpace) + offset;
            moveObj.transform.position = curPosition;
            yield return null;
        }
    }
    /// <summary>
    /// Checks the drop point in order: stove, then collect panel, then whether the mine is full,
    /// and otherwise places the zombie into the mine; only the first matching case runs.
    /// </summary>
    public virtual void OnTouchUp()
    {
        isZombieDown = false;
        // Both vectors are the pointer in top-left-origin coordinates, matching the rectangle
        // returned for the panel and the stove check.
        Vector2 mousePostoF = (Vector2)Input.mousePosition;
        mousePostoF.y = Screen.height - mousePostoF.y;
        Vector2 point = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);

        GameObject CollectPanel = null;
        CollectPanel = GameObject.Find("/mine/Collect(Clone)/collect_bg");

        // Maps the background plane to a screen rectangle using its texture size, so a drop inside
        // the panel counts as putting the zombie back.
        Rect panelRect = Utils.Map3DPlaneTo2D(CollectPanel, CollectPanel.transform.parent.gameObject, CollectPanel.renderer.material.mainTexture.width, CollectPanel.renderer.material.mainTexture.height);


        // The plane returns to rest height, but its position and texture stay as they are until
        // removeZombie calls removeYes or removeNo.
        if (mMine.isZombieInStove(point))
        {//Remove

            Vector3 localPos = moveObj.transform.localPosition;
            localPos.y = 15.05f;
            moveObj.transform.localPosition = localPos;

            mMine.removeZombie(mMoveZombie, new VoidCallable(removeYes), new VoidCallable(removeNo));
        }
        else if(panelRect.Contains(mousePostoF))
        {//Back
            // Back: restore the start position, the normal akuma texture if needed and the rest
            // height.
            moveObj.transform.position = m_lastPos;
            if (isAkuma)
            {
                moveObj.renderer.material.mainTexture = textureAkuma2;
                isAkuma = false;
            }
            Vector3 localPos = moveObj.transform.localPosition;
            localPos.y = 15.05f;
            moveObj.transform.localPosition = localPos;


        }
        else if(MineManager.isMineFull())
        {//FullTips
            // Full mine: the zombie goes back to its slot and a full-mine tip is shown.
            moveObj.transform.position = m_lastPos;
            if (isAkuma)
            {
                moveObj.renderer.material.mainTexture = textureAkuma2;
                isAkuma = false;
            }
            Vector3 localPos = moveObj.transform.localPosition;
            localPos.y = 15.05f;
            moveObj.transform.localPosition = localPos;

           fullTips(new VoidCallable(zombieCollect.sureFunc));
        }
        else if(!MineManager.isMineFull())
        {//Load
            // Load: the mine component is found by path, the zombie is placed and the mine's
            // zombie count display is updated from the scene's current and maximum counts.
            GameObject MineObj = null;
            MineObj = GameObject.Find("/mine");
            mine mine = (mine)MineObj.GetComponent(typeof(mine));

            mine.PlaceZombieIntoMine(mMoveZombie);
            mine.setMineZombieCount(MineManager.g_mineScene.zombieMineCount,MineManager.g_mineScene.zombieMineMax);
            collectZombieList.Remove(mMoveZombie);
            occupyPos = collectZombieList.length;

            // After removal the later entries shift down one index, so img is rebuilt before the
            // five slots are reassigned; with 3 entries on page 1, dropping entry 0 leaves img[0]
            // to img[1] filled and hideObj hides slots 3 to 5.
            loadImg();
          
            moveObj.transform.position = m_lastPos;
            if (isAkuma)
            {
                moveObj.renderer.material.mainTexture = textureAkuma2;
                isAkuma = false;
            }
            Vector3 localPos = moveObj.transform.localPosition;
            localPos.y = 15.05f;
            moveObj.transform.localPosition = localPos;

            img1.renderer.material.mainTexture = img[curPage * 5 - 5];
            img2.renderer.material.mainTexture = img[curPage * 5 - 4];
            img3.renderer.material.mainTexture = img[curPage * 5 - 3];
            img4.renderer.material.mainTexture = img[curPage * 5 - 2];
            img5.renderer.material.mainTexture = img[curPage * 5 - 1];

            hideObj();
        }
    }
    /// <summary>
    /// Appends the current drag target to the end of the cage list; img and occupyPos are not
    /// updated here.
    /// </summary>
    public virtual void addCollectZombieList()
    {
        collectZombieList.Add(mMoveZombie);
    }

   /// <summary>
   /// Empty callback given to the full-mine tip, so confirming it has no further effect.
   /// </summary>
   public static void sureFunc()
    {}

    /// <summary>
    /// Adds a FullTips component to the /mine object, shows it on that object and registers
    /// sureFunc as its confirm callback.
    /// </summary>
    public static void fullTips(Boo.Lang.ICallable sureFunc)
    {
        GameObject MineObj = null;
        MineObj = GameObject.Find("/mine");

        MineObj.AddComponent(typeof(FullTips));
        FullTips tips = (FullTips)MineObj.GetComponent(typeof(FullTips));
        tips.showTips(MineObj);

        tips.setCallBack(new VoidCallable(zombieCollect.sureFunc));
    }

    /// <summary>
    /// Called when removal at the stove is confirmed: the zombie leaves the mine data and the cage
    /// list, the slots are rebuilt as after a load, the stove fire is turned off and a removal
    /// sound is played.
    /// </summary>
    public virtual void removeYes()
    {
        MineManager.RemoveZombieFromMine(mMoveZombie);
        collectZombieList.Remove(mMoveZombie);
        occupyPos = collectZombieList.length;
        // Rebuilds img so the entries after the removed one shift down by one slot.
        loadImg();

        moveObj.transform.position = m_lastPos;
        if (isAkuma)
        {
            moveObj.renderer.material.mainTexture = textureAkuma2;
            isAkuma = false;
        }
        Vector3 localPos = moveObj.transform.localPosition;
        localPos.y = 15.05f;
        moveObj.transform.localPosition = localPos;

        // Reassigns the five visible slots, which may now show null textures at the end; hideObj
        // then hides those.
        img1.renderer.material.mainTexture = img[curPage * 5 - 5];
        img2.renderer.material.mainTexture = img[curPage * 5 - 4];
        img3.renderer.material.mainTexture = img[curPage * 5 - 3];
        img4.renderer.material.mainTexture = img[curPage * 5 - 2];
        img5.renderer.material.mainTexture = img[curPage * 5 - 1];

        hideObj();

        mMine.StoveFireOff();

        //-----------------------------------sound
        m_Audio = (AudioSource)GameObject.FindGameObjectWithTag("GameController").GetComponent(typeof(AudioSource));

        // The clip comes from Resources and is played only when the sound setting is 1.
        m_Audio.clip = Resources.Load("Music/ogg格式/5其他画面音效/火炉烧僵尸/火炉删除角色") as AudioClip;

        if (GameGlobal.g_statistics.m_SoundOn == 1)
            m_Audio.Play();
    }

    /// <summary>
    /// Called when removal is declined: the plane goes back to its start position and rest height,
    /// the normal akuma texture is restored if needed, and the fire goes off.
    /// </summary>
    public virtual void removeNo()
    {
        moveObj.transform.position = m_lastPos;
        if (isAkuma)
        {
            moveObj.renderer.material.mainTexture = textureAkuma2;
            isAkuma = false;
        }
        Vector3 localPos = moveObj.transform.localPosition;
        localPos.y = 15.05f;
        moveObj.transform.localPosition = localPos;

        mMine.StoveFireOff();
    }

    /// <summary>
    /// Puts all five planes back at rest height with the current page's textures, and shows exactly
    /// the slots whose texture is not null.
    /// </summary>
    public virtual void showPic()
    {
        Vector3 localPos1 = img1.transform.localPosition;
        localPos1.y = 15.05f;
        img1.transform.localPosition = localPos1;

        Vector3 localPos2 = img2.transform.localPosition;
        localPos2.y = 15.05f;
        img2.transform.localPosition = localPos2;

        Vector3 localPos3 = img3.transform.localPosition;
        localPos3.y = 15.05f;
        img3.transform.localPosition = localPos3;

        Vector3 localPos4 = img4.transform.localPosition;
        localPos4.y = 15.05f;
        img4.transform.localPosition = localPos4;

        Vector3 localPos5 = img5.transform.localPosition;
        localPos5.y = 15.05f;
        img5.transform.localPosition = localPos5;

        img1.renderer.material.mainTexture = img[curPage * 5 - 5];
        img2.renderer.material.mainTexture = img[curPage * 5 - 4];
        img3.renderer.material.mainTexture = img[curPage * 5 - 3];
        img4.renderer.material.mainTexture = img[curPage * 5 - 2];
        img5.renderer.material.mainTexture = img[curPage * 5 - 1];

        // Visibility follows the texture, so a slot past the end of the list, whose img entry was
        // cleared by loadImg, is hidden.
        if (img[curPage * 5 - 5] != null)
            img1.renderer.enabled = true;
        else
            img1.renderer.enabled = false;

        if (img[curPage * 5 - 4] != null)
            img2.renderer.enabled = true;
        else
            img2.renderer.enabled = false;

        if (img[curPage * 5 - 3] != null)
            img3.renderer.enabled = true;
        else
            img3.renderer.enabled = false;

        if (img[curPage * 5 - 2] != null)
            img4.renderer.enabled = true;
        else
            img4.renderer.enabled = false;

        if (img[curPage * 5 - 1] != null)
            img5.renderer.enabled = true;
        else
            img5.renderer.enabled = false;
    }

    /// <summary>
    /// Maps a zombie type number to its image folder name; numbers outside 0 to 11 give null.
    /// </summary>
    public virtual string switchList(int ztype)
    {
        switch (ztype)
        {
            case 11: return "akuma";
            case 10: return "death";
            case 6: return "dracula";
            case 8: return "franklyn";
            case 5: return "jumpjumpzomb";
            case 0: return "littleghost";
            case 4: return "mummy";
            case 3: return "officezomb";
            case 1: return "pumpjack";
            case 9: return "snowman";
            case 2: return "umbrella";
            case 7: return "wolverine";
            default: return null;
        }

    }

    /// <summary>
    /// Hides trailing slots based on how many positions of pages 1 to curPage are empty, curPage *
    /// 5 - occupyPos.
    /// </summary>
    public virtual void hideObj()
    {
        // Page 1 with 4 entries gives 1, so only slot 5 is hidden; with 3 entries it gives 2 and
        // slots 4 and 5 are hidden. A result of 0 or less matches no branch, so the renderers are
        // left as they were.
        if (curPage * 5 - occupyPos == 1)
        {
            img1.renderer.enabled = true;
            img2.renderer.enabled = true;
            img3.renderer.enabled = true;
            img4.renderer.enabled = true;
            img5.renderer.enabled = false;
        }
        else if (curPage * 5 - occupyPos == 2)
        {
            img1.renderer.enabled = true;
            img2.renderer.enabled = true;
            img3.renderer.enabled = true;
            img4.renderer.enabled = false;
            img5.renderer.enabled = false;
        }
        else if (curPage * 5 - occupyPos == 3)
        {
            img1.renderer.enabled = true;
            img2.renderer.enabled = true;
            img3.renderer.enabled = false;
            img4.renderer.enabled = false;
            img5.renderer.enabled = false;
        }
        else if (curPage * 5 - occupyPos == 4)
        {
            img1.renderer.enabled = true;
            img2.renderer.enabled = false;
            img3.renderer.enabled = false;
            img4.renderer.enabled = false;
            img5.renderer.enabled = false;
        }
        else if (curPage * 5 - occupyPos >= 5)
        {
            // Five or more empty positions means this page holds no entry, so all slots are
            // hidden.
            img1.renderer.enabled = false;
            img2.renderer.enabled = false;
            img3.renderer.enabled = false;
            img4.renderer.enabled = false;
            img5.renderer.enabled = false;
        }
    }

    public virtual void Main()
    {}

    /// <summary>
    /// Adapts an Action taking a GameObject to Boo's ICallable, so ClickEvent can call
    /// icon_callback with the clicked object.
    /// </summary>
    private sealed class GameObjectCallable : Boo.Lang.ICallable
    {
        private readonly Action<GameObject> target;

        public GameObjectCallable(Action<GameObject> target)
        {
            this.target = target;
        }

        /// <summary>
        /// Expects the clicked object as the first argument and always returns null.
        /// </summary>
        public object Call(object[] args)
        {
            target((GameObject)args[0]);
            return null;
        }
    }

    /// <summary>
    /// Adapts a parameterless Action to ICallable for the remove confirm, remove decline and tip
    /// callbacks.
    /// </summary>
    private sealed class VoidCallable : Boo.Lang.ICallable
    {
        private readonly Action target;

        public VoidCallable(Action target)
        {
            this.target = target;
        }

        /// <summary>
        /// Any arguments passed in are ignored; the call always returns null.
        /// </summary>
        public object Call(object[] args)
        {
            target();
            return null;
        }
    }
}

/*
 * Plays a one-shot effect in phases and removes the zombies that are in ZOMBIE_ANI status. Start
 * loads a shared asset bundle once and fills the two frame lists. It then shows the first opening
 * frame and sets step to 1. Update plays the opening frames, sweeps two light beams across in
 * turn, then plays the closing frames while PurifyAllZombies pays out for each removed zombie. At
 * the end it destroys the component and releases the bundle. CreateSacredstoneEffect should be the
 * entry point, because it sets the static parent that PurifyAllZombies checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class SacredstoneEffect : MonoBehaviour
{
    /// <summary>
    /// Opening-burst frames in load order; Update reads indices 0 to TEXTURE_A_COUNT - 1.
    /// </summary>
    private Array TextureAnimA = new Array();

    private Array TextureAnimC = new Array();

    private string TEXTURE_DIR_A = RuntimeServices.op_Addition(GameGlobal.IMG_DIR, "interface/graveyard/properties/sacredstones_use/sacredstones_use_a/");

    private string TEXTURE_DIR_C = RuntimeServices.op_Addition(GameGlobal.IMG_DIR, "interface/graveyard/properties/sacredstones_use/sacredstones_use_c/");

    /// <summary>
    /// Frame counts: LoadTextures loads exactly this many, and Update ends a phase when the index
    /// reaches the count, so a change here needs that many assets in the bundle.
    /// </summary>
    private int TEXTURE_A_COUNT = 9;

    private int TEXTURE_C_COUNT = 6;

    /// <summary>
    /// Next frame to show, one ahead of the frame on screen, because each assignment is followed by
    /// an increment.
    /// </summary>
    private int mFrameIndex;

    private float mDeltaTime;

    private int mCount;

    private float mTan;

    private GameObject mRightLight;

    private GameObject mLeftLight;

    private GameObject mExplod;

    /// <summary>
    /// Phase: 0 while Start still waits on the download, then 1 opening frames, 2 beams, 3 closing
    /// frames, 4 done. Update has no branch for 0, so it idles until Start finishes.
    /// </summary>
    private int step;

    [NonSerialized]
    public static float scale_div = 320f;

    public AudioSource music;

    [NonSerialized]
    private static GameObject m_Parent;

    [NonSerialized]
    public static string MUSIC_DIR = "Music/ogg格式/";

    [NonSerialized]
    public static WWW download;

    [NonSerialized]
    public static AssetBundle assetBundle;

    private Texture2D Sacredstone_b;

    public static void CreateSacredstoneEffect(GameObject go)
    {
        go.AddComponent(typeof(SacredstoneEffect));
        m_Parent = go;
    }

    public virtual IEnumerator Start()
    {
        // Start is a coroutine, so Update keeps being called during this yield; step staying 0 is
        // what keeps it idle.
        if (assetBundle == null && RuntimeServices.EqualityOperator(download, null))
        {
            string path = "sacredstones_use.unity3D";
            download = new WWW(Utils.GetAssetBundlePath(path));
            yield return download;

            assetBundle = download.assetBundle;
        }
        // Must follow the bundle assignment, since every frame is read from assetBundle.
        LoadTextures();
        mExplod = GameObject.CreatePrimitive(PrimitiveType.Plane);
        mExplod.renderer.material.shader = Shader.Find("Unlit/Transparent");
        mFrameIndex = 0;
        mExplod.transform.parent = gameObject.transform;
        mExplod.transform.position = new Vector3(0, 0, -2f);
        mExplod.transform.Rotate(new Vector3(90f, 180f, 0));
        mExplod.renderer.material.mainTexture = TextureAnimA[mFrameIndex] as Texture;
        mExplod.transform.localScale = new Vector3(510f / scale_div, 1f, 420f / scale_div);
        // Frame 0 is already shown, so index 1 is next.
        mFrameIndex++;
        step = 1;
        // The AudioSource is only added while sound is on, and PlayMusicEffect plays it only when
        // it was added and the sound is still on.
        if (GameGlobal.g_statistics.m_SoundOn != 0)
        {
            gameObject.AddComponent(typeof(AudioSource));
            music = gameObject.GetComponent(typeof(AudioSource)) as AudioSource;
            music.clip = (Resources.Load(RuntimeServices.op_Addition(MUSIC_DIR, "2正常游戏/11神圣石/激光 (3)")) as AudioClip);
            music.loop = false;
        }
    }

    /// <summary>
    /// Called when the beams appear and again when the closing burst starts; the sound setting is
    /// checked on each call, as well as when the clip is set up.
    /// </summary>
    public virtual void PlayMusicEffect()
    {
        if (GameGlobal.g_statistics.m_SoundOn != 0 && music != null)
        {
            music.Play();
        }
    }

    public virtual void LoadTextures()
    {
        int index = 0;
        Texture2D texture = null;
        index = 1;
        // Indices 1 to 9 produce sacredstones_use_a_0001 to sacredstones_use_a_0009; a count of 10
        // would ask for sacredstones_use_a_00010.
        while (index < TEXTURE_A_COUNT + 1)
        {
            texture = (assetBundle.Load(RuntimeServices.op_Addition("sacredstones_use_a_000", index)) as Texture2D);
            TextureAnimA.Add(texture);
            index++;
        }
        index = 1;
        while (index < TEXTURE_C_COUNT + 1)
        {
            texture = (assetBundle.Load(RuntimeServices.op_Addition("sacredstones_use_c_000", index)) as Texture2D);
            TextureAnimC.Add(texture);
            index++;
        }
        Sacredstone_b = (assetBundle.Load("sacredstones_use_b_") as Texture2D);
    }

    public static void DisposeRes()
    {
        // Acts only when both statics are set. Unload(true) also destroys the textures loaded from
        // the bundle, so it should run only once no effect still shows them. It then clears Main's
        // m_SdEffect flag.
        if ((assetBundle != null) && !RuntimeServices.EqualityOperator(download, null))
        {
            download.Dispose();
            download = null;
            assetBundle.Unload(true);
            assetBundle = null;
            Main main = (Main)GameObject.FindWithTag("GameController").GetComponent("Main");
            main.m_SdEffect = false;
        }
    }

    public virtual void Update()
    {
        if (step == 1)
        {
            mDeltaTime += Time.deltaTime;
            // A frame changes once more than 0.15 s has built up; resetting to 0 drops the
            // overshoot, so 9 frames take a little over 1.35 s.
            if (!(mDeltaTime <= 0.15f))
            {
                // Checked before indexing, so index 9 is never read; instead the burst is
                // destroyed, the sound plays and both beams spawn.
                if (mFrameIndex == TEXTURE_A_COUNT)
                {
                    mFrameIndex = 0;
                    Destroy(mExplod);
                    step = 2;
                    PlayMusicEffect();
                    GameObject lightPrefab = Resources.Load("Prefabs/Sacredstone_Pref", typeof(GameObject)) as GameObject;
                    mRightLight = Instantiate(lightPrefab, new Vector3(26.94919f, 17.14328f, -2f), Quaternion.identity) as GameObject;
                    mRightLight.renderer.material.mainTexture = Sacredstone_b;

                    // 0.5235988 radians gives a slope of about 0.577, so each 3-unit horizontal
                    // move drops a beam about 1.73 units.
                    mTan = Mathf.Tan(0.5235988f);
                    mRightLight.transform.parent = gameObject.transform;
                    mRightLight.transform.Rotate(new Vector3(60, 90, 270));
                    mLeftLight = Instantiate(lightPrefab, new Vector3(-26.94919f, 17.14328f, -2f), Quaternion.identity) as GameObject;
                    mLeftLight.renderer.material.mainTexture = Sacredstone_b;
                    mLeftLight.transform.parent = gameObject.transform;
                    mLeftLight.transform.Rotate(new Vector3(300, 90, 270));
                }
                mExplod.renderer.material.mainTexture = TextureAnimA[mFrameIndex] as Texture;
                mFrameIndex++;
                mDeltaTime = 0;
            }
        }
        else
        {
            if (step == 2)
            {
                // Beams move 3 units per rendered frame, not per second, so sweep speed follows
                // the frame rate.
                float x = -3f;
                // The test is x > -32.047974. From 26.94919 the right beam moves 20 times and ends
                // near -33.05.
                if (mRightLight.transform.position.x > (-35.047974f - x))
                {
                    mRightLight.transform.position = new Vector3(mRightLight.transform.position.x + x, mRightLight.transform.position.y + (x * mTan), mRightLight.transform.position.z);
                }
                else
                {
                    // The left beam then moves right while below 35.047974: from -26.94919 that is
                    // 21 moves, ending near 36.05.
                    if (mRightLight.transform.position.x <= -32.047974f && mLeftLight.transform.position.x < 35.047974f)
                    {
                        mLeftLight.transform.position = new Vector3(mLeftLight.transform.position.x - x, mLeftLight.transform.position.y + (x * mTan), mLeftLight.transform.position.z);
                    }
                    else
                    {
                        mExplod = GameObject.CreatePrimitive(PrimitiveType.Plane);
                        mExplod.renderer.material.shader = Shader.Find("Unlit/Transparent");
                        mFrameIndex = 0;
                        mExplod.transform.position = new Vector3(0, 0, -2f);
                        mExplod.transform.parent = gameObject.transform;
                        mExplod.transform.Rotate(new Vector3(90f, 180f, 0));
                        mExplod.renderer.material.mainTexture = TextureAnimC[mFrameIndex] as Texture;
                        // 585 is an int but scale_div is a float, so this is float division: about
                        // 1.83 by 1.39.
                        mExplod.transform.localScale = new Vector3(585 / scale_div, 1f, 445f / scale_div);
                        mFrameIndex++;
                        Destroy(mRightLight);
                        Destroy(mLeftLight);
                        step = 3;
                        PlayMusicEffect();
                        // Zombies are removed when the closing burst first appears, not when it
                        // ends.
                        PurifyAllZombies();
                    }
                }
            }
            else
            {
                if (step == 3)
                {
                    mDeltaTime += Time.deltaTime;
                    if (!(mDeltaTime <= 0.15f))
                    {
                        // Destroy takes effect at the end of the frame, so the rest of this call
                        // still runs, including DisposeRes and the final texture assignment.
                        if (mFrameIndex == TEXTURE_C_COUNT)
                        {
                            mFrameIndex = 0;
                            Destroy(mExplod);
                            step = 4;
                            Destroy(this);
                            SacredstoneEffect.DisposeRes();
                        }
                        mExplod.renderer.material.mainTexture = TextureAnimC[mFrameIndex] as Texture;
                        mFrameIndex++;
                        mDeltaTime = 0;
                    }
                }
            }
        }
    }

    public virtual void PurifyAllZombies()
    {
        if (m_Parent != null)
        {
            int i = 0;
            // After a removal, i-- makes the next pass look at index i again. This walks the list
            // correctly only if RemoveZombieFromG takes the entry out of ZombieList.
            for (i = 0; i < ZombieMainList.ZombieList.Count; i++)
            {
                ZombieMainList.ZombieNormal n = ZombieMainList.ZombieList[i];
                ZombieAnimation zl = null;
                // Null entries are skipped. Each removed zombie adds its type's coin and hit-score
                // values and 1 power.
                if ((!RuntimeServices.EqualityOperator(n, null)) && n.m_status == GameConstants.ZombieActionStatus.ZOMBIE_ANI)
                {
                    zl = (ZombieAnimation)n.m_GameObject.GetComponent(typeof(ZombieAnimation));
                    zl.setZombieStatus((int)ZombieActionStatus.zombie_action_over);
                    ZombieMainList.RemoveZombieFromG(n);
                    GameGlobal.g_statistics.m_Income = GameGlobal.g_statistics.m_Income + GameConstants.ZombieCoins[n.m_ZombieType];
                    GameGlobal.g_statistics.m_Score += GameConstants.HitScore[n.m_ZombieType];
                    GameGlobal.g_statistics.m_PowerValue += 1;
                    i--;
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}

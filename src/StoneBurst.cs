/*
 * Plays short frame-by-frame gem effects on textured planes: a one-shot burst, a looping shield,
 * and an ice scene of fog, growing arcs and falling snowflakes. Each loader coroutine downloads an
 * asset bundle, parents a plane to this object, fills a texture array from the bundle and raises a
 * play flag. Update then advances the first raised flag, checked in burst, shield, ice order. The
 * burst and shield share the elapse timer and the m_PlayIndex frame counter. The burst ends itself
 * by freeing the bundle, sending StoneBurstEnd to the object tagged GameController and destroying
 * this object, while the ice scene runs until DestroyAllObject removes its planes, this object and
 * the bundle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class StoneBurst : MonoBehaviour
{
    /// <summary>
    /// Bundle file names. Each loader replaces download and assetBundle with its own request, so
    /// DisposeRes frees only the most recently loaded bundle.
    /// </summary>
    [NonSerialized]
    private static string ICE_NAME = "icegems_use.unity3D";

    [NonSerialized]
    private static string HERO_NAME = "herostones_use.unity3D";

    [NonSerialized]
    private static string SULF_NAME = "sulfurgem_use.unity3D";

    private string m_StonePath;

    private Texture[] m_StoneTexture;

    private Texture[] m_ProtectiveTexture;

    private Texture[] m_IceEffectTexture;

    /// <summary>
    /// Update plays only the first of these flags that is true, in burst, shield, ice order.
    /// </summary>
    private bool m_PlayBurst;

    private bool m_PlayProtectiv;

    private bool m_IceEffect;

    /// <summary>
    /// elapse collects Time.deltaTime between frame steps, and m_PlayIndex is the next frame to
    /// show.
    /// </summary>
    private float elapse;

    private int m_PlayIndex;

    private StoneType m_StoneType;

    private GameObject m_Plane;

    private float m_ScaleIndex;

    private float m_Scale;

    private GameObject[] m_Planes;

    private GameObject[] m_SnowFlakes;

    private float[] m_DisX;

    private bool m_One;

    private float m_AddValue;

    public AudioSource m_Audio;

    public WWW download;

    public AssetBundle assetBundle;

    public GameObject instanced;

    public StoneBurst()
    {
        this.m_StonePath = RuntimeServices.op_Addition(GameGlobal.g_GraveyardPath, "/properties");
        // The array lengths fix the frame counts: six burst frames, four shield frames, and three
        // ice textures indexed 0 arc, 1 fog, 2 snowflake.
        this.m_StoneTexture = new Texture[6];
        this.m_ProtectiveTexture = new Texture[4];
        this.m_IceEffectTexture = new Texture[3];
        // m_ScaleIndex is the growth step as a fraction of the arc's base width, so each 0.1 s
        // tick adds 1.097263 × 0.2 ≈ 0.2195 to its x scale. m_Scale 1.8425 is about the base ratio
        // 1.097263 / 0.5955054, so dividing x by it keeps the arc's proportions.
        this.m_ScaleIndex = 0.2f;
        this.m_Scale = 1.8425f;
        // Seven arcs and eight snowflakes. m_DisX holds each flake's sway amplitude. m_One stays
        // true until the first arc reaches full size, and while it holds the arcs start one after
        // another.
        this.m_Planes = new GameObject[7];

        this.m_SnowFlakes = new GameObject[8];
        this.m_DisX = new float[8];
        this.m_One = true;
    }

    public virtual void Start()
    {
    }

    /// <summary>
    /// Loads the bundle for the given stone type and starts the one-shot burst. E_STONE_FOUR plays
    /// the sulfur frames, so it loads the sulfur bundle.
    /// </summary>
    public virtual IEnumerator LoadDifferenceStone(StoneType type)
    {
        string frameName = string.Empty;
        string bundleName = string.Empty;
        int i = 0;
        this.m_StoneType = type;
        if (type == StoneType.E_STONE_ONE)
        {
            bundleName = StoneBurst.HERO_NAME;
        }
        else
        {
            if (type == StoneType.E_STONE_TWO)
            {
                bundleName = StoneBurst.ICE_NAME;
            }
            else
            {
                if (type == StoneType.E_STONE_THREE)
                {
                    bundleName = StoneBurst.SULF_NAME;
                }
                else
                {
                    if (type == StoneType.E_STONE_FOUR)
                    {
                        bundleName = StoneBurst.SULF_NAME;
                    }
                }
            }
        }
        // The URL points into the assets folder inside the application archive at
        // Application.dataPath. The yield resumes only when the request has finished.
        this.download = new WWW(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("jar:file://", Application.dataPath), "!/assets/"), bundleName));
        yield return this.download;
        this.assetBundle = this.download.assetBundle;

        // The plane is parented so it is destroyed with this object, and Rotate(90,180,0) stands
        // the flat primitive upright.
        this.instanced = GameObject.CreatePrimitive(PrimitiveType.Plane);
        instanced.transform.parent = gameObject.transform;
        instanced.transform.localEulerAngles = Vector3.zero;
        instanced.transform.Rotate(new Vector3(90, 180, 0));

        // This is set after parenting, so it is a world position and does not depend on where this
        // object sits.
        instanced.transform.position = new Vector3(0.7802918f, -1.084477f, 6);
        instanced.transform.localScale = new Vector3(1.46875f, 1f, 1.25f);

        instanced.renderer.material.shader = Shader.Find("Unlit/Transparent");
        for (i = 0; i < this.m_StoneTexture.Length; i++)
        {
            if (type == StoneType.E_STONE_ONE)
            {
                // Frame names append i + 1 to the prefix, so i from 0 to 5 gives
                // herostones_use_a_0001 to herostones_use_a_0006.
                frameName = RuntimeServices.op_Addition("herostones_use_a_000", i + 1);
            }
            else
            {
                if (type == StoneType.E_STONE_TWO)
                {
                    frameName = RuntimeServices.op_Addition("icegems_use_a_000", i + 1);
                }
                else
                {
                    if (type == StoneType.E_STONE_THREE)
                    {
                        // The last slot uses i instead of i + 1, so slots 4 and 5 both load
                        // sulfurgem_use_0005 and the sixth frame repeats the fifth.
                        if (i == this.m_StoneTexture.Length - 1)
                        {
                            frameName = RuntimeServices.op_Addition("sulfurgem_use_000", i);
                        }
                        else
                        {
                            frameName = RuntimeServices.op_Addition("sulfurgem_use_000", i + 1);
                        }
                    }
                    else
                    {
                        if (type == StoneType.E_STONE_FOUR)
                        {
                            frameName = RuntimeServices.op_Addition("sulfurgem_use_000", i + 1);
                        }
                    }
                }
            }
            // With no bundle, each slot stays null and one log line is written per frame, but the
            // burst still runs its full length.
            if (null != this.assetBundle)
            {
                this.m_StoneTexture[i] = this.assetBundle.Load(frameName) as Texture;
            }
            else
            {
                UnityEngine.Debug.Log("Couldnt load resource");
            }
        }
        // m_PlayIndex is 0 on a fresh component, so frame 0 shows at once. Update shows frame 0
        // again on its first step before it advances.
        instanced.renderer.material.mainTexture = this.m_StoneTexture[this.m_PlayIndex];

        this.m_PlayBurst = true;

        // m_Audio is used without a check, so it must already be assigned. The clip plays only
        // when the global sound setting equals 1.
        this.m_Audio.clip = Resources.Load("Music/ogg格式/2正常游戏/8冰晶石/stoneburst") as AudioClip;
        if (GameGlobal.g_statistics.m_SoundOn == 1)
        {
            this.m_Audio.Play();
        }
    }

    public virtual IEnumerator LoadStoneProtective()
    {
        int i = 0;
        // This loads the hero bundle through Utils.GetAssetBundlePath, the same bundle that
        // E_STONE_ONE's burst uses.
        this.download = new WWW(Utils.GetAssetBundlePath(StoneBurst.HERO_NAME));
        yield return this.download;
        this.assetBundle = this.download.assetBundle;

        this.instanced = GameObject.CreatePrimitive(PrimitiveType.Plane);
        instanced.transform.parent = gameObject.transform;
        instanced.transform.localEulerAngles = Vector3.zero;
        instanced.transform.Rotate(new Vector3(90, 180, 0));

        instanced.transform.position = new Vector3(0.4469048f, -8.752381f, -9);
        instanced.transform.localScale = new Vector3(0.55937f, 0f, 0.50312f);

        instanced.renderer.material.shader = Shader.Find("Unlit/Transparent");
        // With no bundle the frames stay null and the shield still plays, as the burst and ice do.
        if (null != this.assetBundle)
        {
            for (i = 0; i < this.m_ProtectiveTexture.Length; i++)
            {
                // The shield frames are herostones_use_b_0001 to herostones_use_b_0004.
                this.m_ProtectiveTexture[i] = this.assetBundle.Load(RuntimeServices.op_Addition("herostones_use_b_000", i + 1)) as Texture;
            }
        }
        instanced.renderer.material.mainTexture = this.m_ProtectiveTexture[this.m_PlayIndex];

        // Update wraps the shield's index back to 0, so the shield loops until this object is
        // destroyed.
        this.m_PlayProtectiv = true;
    }

    public virtual IEnumerator LoadIceEffect()
    {
        this.download = new WWW(Utils.GetAssetBundlePath(StoneBurst.ICE_NAME));
        yield return this.download;
        this.assetBundle = this.download.assetBundle;       

        // Unlike the other planes, this fog plane is not rotated and keeps the primitive's flat
        // orientation.
        this.instanced = GameObject.CreatePrimitive(PrimitiveType.Plane);
        instanced.transform.parent = gameObject.transform;
        instanced.transform.localEulerAngles = Vector3.zero;

        instanced.transform.position = new Vector3(0, 0, 2);
        instanced.transform.localScale = new Vector3(1, 1, 1);

        instanced.renderer.material.shader = Shader.Find("Unlit/Transparent");
        if (null != this.assetBundle)
        {
            this.m_IceEffectTexture[0] = this.assetBundle.Load("icegems_use_arc") as Texture;
            this.m_IceEffectTexture[1] = this.assetBundle.Load("icegems_use_fog") as Texture;
            this.m_IceEffectTexture[2] = this.assetBundle.Load("icegems_use_snowflake") as Texture;
        }

        instanced.renderer.material.mainTexture = this.m_IceEffectTexture[1];


        // A second fog plane sits at the same spot, turned 180° about Y. It is kept in no field,
        // so it is removed only as a child of this object.
        GameObject plane = null;
        plane = GameObject.CreatePrimitive(PrimitiveType.Plane);
        plane.transform.parent = gameObject.transform;
        plane.transform.localEulerAngles = Vector3.zero;
        plane.transform.Rotate(new Vector3(0, 180, 0));

        plane.transform.position = new Vector3(0, 0, 2);
        plane.transform.localScale = new Vector3(1, 1, 1);
        plane.renderer.material.mainTexture = this.m_IceEffectTexture[1];
        plane.renderer.material.shader = Shader.Find("Unlit/Transparent");

        // The flag is raised before the arcs and flakes exist, but this coroutine step runs to its
        // end before the next Update, so Update finds both arrays filled. The two Init calls must
        // follow the texture loads because they read slots 0 and 2.
        this.m_IceEffect = true;
        InitPlane();
        InitSnoeFlake();

        this.m_Audio.clip = Resources.Load("Music/ogg格式/2正常游戏/8冰晶石/iceeffect") as AudioClip;
        if (GameGlobal.g_statistics.m_SoundOn == 1)
        {
            this.m_Audio.Play();
        }
    }

    /// <summary>
    /// Builds the seven arcs hidden at base scale 1.097263 × 0.5955054. They are not parented to
    /// this object, so DestroyAllObject destroys each one itself. m_Plane serves only as a working
    /// variable.
    /// </summary>
    private void InitPlane()
    {
        for (int i = 0; i < this.m_Planes.Length; i++)
        {
            this.m_Plane = GameObject.CreatePrimitive(PrimitiveType.Plane);
            m_Plane.transform.Rotate(new Vector3(90, 180, 0));
            m_Plane.transform.position = new Vector3(0.5834271f, -7.917945f, -3);
            m_Plane.transform.localScale = new Vector3(1.097263f, 1f, 0.5955054f);

            m_Plane.renderer.material.mainTexture = this.m_IceEffectTexture[0];
            m_Plane.renderer.material.shader = Shader.Find("Unlit/Transparent");
            m_Plane.SetActiveRecursively(false);
            this.m_Planes[i] = m_Plane;
        }
    }

    /// <summary>
    /// Object.Destroy is deferred to the end of the frame, so DisposeRes still runs after it. The
    /// arcs and flakes are destroyed one by one because they are not children of this object.
    /// </summary>
    public virtual void DestroyAllObject()
    {
        int i = 0;
        for (i = 0; i < this.m_Planes.Length; i++)
        {
            this.m_Plane = this.m_Planes[i];
            UnityEngine.Object.Destroy(this.m_Plane);
        }
        for (i = 0; i < this.m_SnowFlakes.Length; i++)
        {
            this.m_Plane = this.m_SnowFlakes[i];
            UnityEngine.Object.Destroy(this.m_Plane);
        }

        UnityEngine.Object.Destroy(gameObject);
        DisposeRes();
    }

    /// <summary>
    /// Flakes start hidden at y 8.501371 with a random x in [-15, 15], which is also stored as the
    /// sway amplitude. Each flake gets a random scale from 0.1 to 0.14375, with z divided by
    /// 1.09523.
    /// </summary>
    private void InitSnoeFlake()
    {
        for (int i = 0; i < this.m_SnowFlakes.Length; i++)
        {
            this.m_Plane = GameObject.CreatePrimitive(PrimitiveType.Plane);
            m_Plane.transform.Rotate(new Vector3(90, 180, 0));

            float x = UnityEngine.Random.Range(-15f, 15f);
            this.m_DisX[i] = x;
            float scale = UnityEngine.Random.Range(0.1f, 0.14375f);
            // On the first Update this x is overwritten by m_DisX[i] × sin(0°) = 0, so every flake
            // starts on the centre line.
            m_Plane.transform.position = new Vector3(x, 8.501371f, -3);
            m_Plane.transform.localScale = new Vector3(scale, 1f, scale / 1.09523f);
            m_Plane.renderer.material.mainTexture = this.m_IceEffectTexture[2];
            m_Plane.renderer.material.shader = Shader.Find("Unlit/Transparent");

            m_Plane.SetActiveRecursively(false);
            this.m_SnowFlakes[i] = m_Plane;
        }
    }
	
	//最后释放本场景的资源
	public virtual void DisposeRes()
	{
		// The request is disposed even when it gave no bundle. Unload(true) also frees the textures
		// already loaded from the bundle, so any material still using them loses its image.
		if(download != null)
		{
			download.Dispose();
			download = null;
			
			//释放一个资源
			if(null != this.assetBundle)
				assetBundle.Unload(true);
            assetBundle = null;			
		}
	}
	
    public virtual void Update()
    {
        if (this.m_PlayBurst)
        {
            this.elapse += Time.deltaTime;
            // A frame steps once elapse reaches 0.08 s. The remainder is dropped, so slow frames
            // do not catch up.
            if (!(this.elapse < 0.08f))
            {
                this.elapse = 0;
                // With six frames, steps one to six show frames 0 to 5, and the seventh step,
                // about 0.56 s in, ends the burst.
                if (this.m_PlayIndex >= this.m_StoneTexture.Length)
                {
                    this.m_PlayBurst = false;

					DisposeRes();
					
                    // The bundle is freed before the notice is sent. The notice passes m_StoneType
                    // to StoneBurstEnd on the tagged controller, and destroying this object also
                    // removes the burst plane, which is a child.
                    GameObject controller = GameObject.FindWithTag("GameController");
                    controller.SendMessage("StoneBurstEnd", this.m_StoneType);
                    UnityEngine.Object.Destroy(gameObject);
                }
                else
                {
                    instanced.renderer.material.mainTexture = this.m_StoneTexture[this.m_PlayIndex];
                    this.m_PlayIndex++;
                }
            }
        }
        else
        {
            if (this.m_PlayProtectiv)
            {
                this.elapse += Time.deltaTime;
                if (!(this.elapse < 0.08f))
                {
                    this.elapse = 0;
                    // The index wraps before it is read, so 4 becomes 0 and the frames cycle 0, 1,
                    // 2, 3 every 0.32 s.
                    if (this.m_PlayIndex >= this.m_ProtectiveTexture.Length)
                    {
                        this.m_PlayIndex = 0;
                    }
                    instanced.renderer.material.mainTexture = this.m_ProtectiveTexture[this.m_PlayIndex];
                    this.m_PlayIndex++;
                }
            }
            else
            {
                if (this.m_IceEffect)
                {
                    this.elapse += Time.deltaTime;
                    if (!(this.elapse < 0.1f))
                    {
                        this.elapse = 0;
                        // While m_One is true, the loop stops at the first arc still at or below
                        // 2.25, so the arcs grow one at a time. Starting from 1.097263, an arc
                        // passes 2.25 after six steps (2.414), so the next arc starts about 0.6 s
                        // later.
                        for (int i = 0; i < this.m_Planes.Length; i++)
                        {
                            this.m_Plane = this.m_Planes[i];
                            this.m_Plane.SetActiveRecursively(true);
                            float num = this.m_Plane.transform.localScale.x + 1.097263f * this.m_ScaleIndex;
                            this.m_Plane.transform.localScale = new Vector3(num, 1, num / this.m_Scale);
                            if (!(num > 2.25f))
                            {
                                if (this.m_One)
                                {
                                    break;
                                }
                            }
                            // At 9 or more, reached after 37 steps at x ≈ 9.217, the arc snaps
                            // back to base size and m_One turns false. From then on every arc
                            // grows on each tick and restarts from base size when it passes 9.
                            if (!(num < 9))
                            {
                                this.m_One = false;
                                this.m_Plane.transform.localScale = new Vector3(1.097263f, 1, 0.5955054f);
                            }
                        }
                    }
                    // Snowflakes move on every frame, not on the 0.1 s tick. Each falls 2 units
                    // per second and swings as m_DisX[i] × sin(m_AddValue degrees).
                    for (int i = 0; i < this.m_SnowFlakes.Length; i++)
                    {
                        this.m_Plane = this.m_SnowFlakes[i];
                        this.m_Plane.SetActiveRecursively(true);
                        float y = this.m_Plane.transform.position.y - 2 * Time.deltaTime;
                        Vector3 position = this.m_Plane.transform.position;
                        position.y = y;
                        this.m_Plane.transform.position = position;
                        float x = this.m_DisX[i] * Mathf.Sin(this.m_AddValue * Mathf.PI / 180);
                        position = this.m_Plane.transform.position;
                        position.x = x;
                        this.m_Plane.transform.position = position;
                        // A flake still at or above 7.5 stops the loop. The next flake is released
                        // only after this one has fallen about 1 unit, roughly 0.5 s at 2 units
                        // per second, and nothing here resets a flake's height.
                        if (!(this.m_Plane.transform.position.y < 7.5f))
                        {
                            break;
                        }
                    }
                    // m_AddValue rises by one degree per frame, so one full sway takes 360 frames,
                    // however long those frames are.
                    this.m_AddValue++;
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}

/*
 * Animates a six-frame laser shot from a static texture table and keeps its bullet's m_frameIndex
 * in step with the frame shown. setData must be called right after instantiation, before Start
 * runs. Start plays the sound, resets power to zero, records the current fort and calls
 * ChangeAllButtonState(true). After the last frame, Update removes the bullet, clears the handle's
 * m_laser, spawns a LaserChange prefab under /Main with setData(false, handle) and calls
 * ChangeAllButtonState(false).
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using Object = UnityEngine.Object;

[System.Serializable]
public class lasershoot : MonoBehaviour {
    [NonSerialized]
    public static int frameCnt = 6;
    [NonSerialized]
    public static Texture2D[] m_shootAnimation = new Texture2D[frameCnt];
    [NonSerialized]
    public static string m_resPath = GameGlobal.g_GraveyardPath + "/laser current/lasercurrent_shoot/";

    private int m_frameIndex;
    private float m_elapsedTime;
    private ZombieMainList.Bullet m_bullet;
    private FortHandle m_fortHandle;

    public AudioSource m_sound;

    public virtual void setData(int frameIndex, ZombieMainList.Bullet bullet, FortHandle fortHandle) {
        m_frameIndex = frameIndex;
        m_bullet = bullet;
        m_fortHandle = fortHandle;
    }

    public virtual void Start() {
        // Any non-zero m_SoundOn counts as on. The isPlaying check avoids restarting a sound that
        // is already playing.
        if (GameGlobal.g_statistics.m_SoundOn != 0 && !m_sound.isPlaying)
            m_sound.Play();

        m_elapsedTime = 0;

        GameObject main = GameObject.FindWithTag("GameController");

        Main _mainJS = (Main)main.GetComponent("Main");

        GameGlobal.g_statistics.m_PowerValue = 0;
        GameGlobal.g_statistics.m_CurFort = FortHandle.m_curFort;
        // The bar is redrawn from the power value that was just set to zero.
        _mainJS.SetBlood(GameGlobal.g_statistics.m_PowerValue, false);
        _mainJS.ChangeAllButtonState(true);
    }

    public virtual void Update() {
        m_elapsedTime += Time.deltaTime;
        if (m_elapsedTime <= 0.15f) return;
        m_elapsedTime = 0;
        m_frameIndex++;

        if (m_frameIndex >= frameCnt) {
            ZombieMainList.removeBullet(m_bullet);
            m_fortHandle.m_laser = null;

            GameObject go =
                (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/LaserChange", typeof(GameObject)));
            go.transform.parent = GameObject.Find("/Main").transform;
            go.transform.localRotation = Quaternion.identity;

            laserChange change_script = (laserChange)go.GetComponent(typeof(laserChange));
            change_script.setData(false, m_fortHandle);

            Main _mainJS = (Main)GameObject.FindWithTag("GameController").GetComponent("Main");
            _mainJS.ChangeAllButtonState(false);
        }
        else {
            m_bullet.m_frameIndex = m_frameIndex;
            gameObject.renderer.material.mainTexture = m_shootAnimation[m_frameIndex];
        }
    }

    public virtual void Main() { }
}

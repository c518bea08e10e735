/*
 * Plays a five-frame bullet explosion on the object's material, one frame every 0.15 s, starting
 * at the index given to setTexture. When the frames run out, it destroys its own object if it has
 * no bullet; otherwise it hands the bullet to ZombieMainList.removeBullet.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class bulletAnimation : MonoBehaviour
{
    private int framCnt;

    private Texture2D[] explosionAnimation;

    private int frameIndex;

    private float elapsedTime;

    private ZombieMainList.Bullet bullet;

    private string m_animationPath;

    public bulletAnimation()
    {
        this.framCnt = 5;
        this.explosionAnimation = new Texture2D[this.framCnt];
        this.m_animationPath = RuntimeServices.op_Addition(GameGlobal.g_GraveyardPath, "/bullet_explode/");
    }

    /// <summary>
    /// Call this before Start. The index must be 0 to 4, because Start indexes the frame array with
    /// it.
    /// </summary>
    public virtual void setTexture(int index, ZombieMainList.Bullet b)
    {
        this.frameIndex = index;
        this.bullet = b;
    }

    public virtual void Start()
    {
        GameGlobal.LoadBtnRes(this.explosionAnimation, this.m_animationPath, "bullet_explode000%d");
        this.elapsedTime = 0f;
        base.gameObject.renderer.material.mainTexture = this.explosionAnimation[this.frameIndex];
    }

    public virtual void Update()
    {
        this.elapsedTime = this.elapsedTime + Time.deltaTime;
        if (this.elapsedTime > 0.15f)
        {
            this.elapsedTime = 0f;
            this.frameIndex++;
            // Index 5 ends the animation. For example, a start at 2 ends on the third step, after
            // about 0.45 s.
            if (this.frameIndex >= this.framCnt)
            {
                if (RuntimeServices.EqualityOperator(this.bullet, null))
                {
                    UnityEngine.Object.Destroy(base.gameObject);
                }
                else
                {
                    ZombieMainList.removeBullet(this.bullet);
                }
            }
            else
            {
                if (!RuntimeServices.EqualityOperator(this.bullet, null))
                {
                    // Keeps the bullet's frame index in step with the frame being shown.
                    this.bullet.m_frameIndex = this.frameIndex;
                }
                base.gameObject.renderer.material.mainTexture = this.explosionAnimation[this.frameIndex];
            }
        }
    }

    public virtual void Main()
    {
    }
}

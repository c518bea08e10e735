/*
 * Swaps the renderer's main texture while the left mouse button goes down inside a screen
 * rectangle. On release inside that rectangle it sends a stored message to a receiver object.
 * SetTexture, SetRect and AddListenerMethod must run before clicks arrive, because Update reads
 * their fields every frame.
 */
using System;
using UnityEngine;

/*
 	描述：点击时替换贴图并绑定要回调的方法
 */
[Serializable]
public class ClickEffect : MonoBehaviour
{
    private Rect m_Rect;
    private Texture m_ClickTexture;
    private Texture m_DefaultTexture;
    private string m_MethodName;
    private GameObject m_Receiver;
    private object m_Object;

    public ClickEffect()
    {
    }

    public virtual void Awake()
    {
    }

    public virtual void SetRect(Rect rect)
    {
        m_Rect = rect;
    }

    public virtual Rect GetRect()
    {
        return m_Rect;
    }

    public virtual void SetTexture(Texture de, Texture click)
    {
        m_ClickTexture = click;
        m_DefaultTexture = de;
    }

    public virtual void AddListenerMethod(GameObject receiver, string methodName, object @object)
    {
        m_Receiver = receiver;
        m_MethodName = methodName;
        m_Object = @object;
    }

    public virtual void Update()
    {
        Vector2 vector = Input.mousePosition;
        // Input.mousePosition counts y up from the bottom, so flipping it lets m_Rect use a
        // top-left origin, as GUI rects do.
        vector.y = Screen.height - vector.y;
        if (Input.GetMouseButtonDown(0))
        {
            if (m_Rect.Contains(vector))
            {
                gameObject.renderer.material.mainTexture = m_ClickTexture;
            }
            else
            {
                gameObject.renderer.material.mainTexture = m_DefaultTexture;
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // Only the release position is tested, so releasing inside sends the message even when
            // the press began outside.
            if (m_Rect.Contains(vector))
            {
                m_Receiver.SendMessage(m_MethodName, m_Object);
            }
            gameObject.renderer.material.mainTexture = m_DefaultTexture;
        }
    }

    public virtual void Main()
    {
    }

}

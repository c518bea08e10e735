/*
 * CCNode subclass whose virtual OnDraw has an empty body.
 */
using UnityEngine;
using System;

[Serializable]
public class DrawPlane1 : CCNode
{
    public DrawPlane1()
    {
    }

    public virtual void OnDraw()
    {
    }

}

/*
 * Serializable holder pairing a 2D position with an angle value.
 */
using System;
using UnityEngine;

[Serializable]
internal class Pos
{
    public Vector2 pos;

    public float angle;

    public Pos()
    {
    }
}

/*
 * A component whose Update and Main methods both do nothing.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TimeUtil : MonoBehaviour
{
    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}

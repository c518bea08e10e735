/*
 * Holds one group of zombies of a single type on a route; the constructor sets the type, child
 * total and route, and starts the current child index at zero.
 */
using System;
using UnityEngine;

[Serializable]
class ZombieGroup
{
    public int m_zombieType;
    public int m_routeType;
    public UnityScript.Lang.Array m_totalTimes;
    public UnityScript.Lang.Array m_elapsedTimes;
    public int m_totalChild;
    public int m_curChild;
    public float m_offsetStart;

    public ZombieGroup(int zombieType, int totalChild, int routType)
    {
        m_zombieType = zombieType;
        m_totalChild = totalChild;
        m_routeType = routType;
        m_curChild = 0;
    }
}

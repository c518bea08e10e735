/*
 * Defines the twelve zombie kinds as an enum, numbered from zero in the order listed.
 */
using System;
using UnityEngine;

[Serializable]
public enum ZombieType
{
    /// <summary>
    /// Values are implicit, so inserting or reordering members shifts the number of every later
    /// member.
    /// </summary>
    zombie_littleghost,
    zombie_pumpjack,
    zombie_umbrella,
    zombie_officezomb,
    zombie_mummy,
    zombie_jumpjumpzomb,
    zombie_dracula,
    zombie_wolverine,
    zombie_franklyn,
    zombie_snowman,
    zombie_death,
    zombie_akuma
}

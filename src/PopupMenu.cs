/*
 * Empty MonoBehaviour whose Update and Main do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class PopupMenu
	: MonoBehaviour
{

	public PopupMenu()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}

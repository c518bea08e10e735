// The start: plays the phone and the Unity player around the game (DESIGN.md section 5).
using System;
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		Player.Output = Console.WriteLine;
		return 0;
	}
}

// The host's part for the cave scene: builds it, calls ActivaBandera as the intro does, holds the pointer full up
// on the left stick and plays frames until a scene loads, 30 s of game time at the most.
using System;
using UnityEngine;

static class Program
{
	static void Main()
	{
		Host.SetScreen(960, 600);
		var nave = Escena.Cueva();
		Host.Frame(0.1f);
		nave.ActivaBandera();
		Host.Pointer(new Vector3(150, 250, 0), true);
		for (int second = 1; second <= 30 && Host.loadedScene == null; second++)
		{
			Host.Play(1f, 0.1f);
			Console.WriteLine($"t={Time.time:F1}s craft at {nave.transform.position}");
		}
		Console.WriteLine($"scene loaded: {Host.loadedScene}");
	}
}

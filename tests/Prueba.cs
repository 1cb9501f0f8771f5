using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and empty PlayerPrefs, and reads what the scene prints.</summary>
public abstract class Prueba : IDisposable
{
	readonly StringWriter salida = new StringWriter();
	readonly TextWriter consola = Console.Out;

	protected Prueba()
	{
		Host.Reset();
		PlayerPrefs.DeleteAll();
		Host.SetScreen(960, 600);
		Console.SetOut(salida);
	}

	public void Dispose() => Console.SetOut(consola);

	/// <summary>What was printed since the last call.</summary>
	protected string Oido()
	{
		var texto = salida.ToString();
		salida.GetStringBuilder().Clear();
		return texto;
	}

}

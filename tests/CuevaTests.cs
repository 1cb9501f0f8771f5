/*
 * Covers the cave flight scene built by Escena.Cueva: steering, touching named objects, lives and
 * levels kept in PlayerPrefs, and the cave animator's speed. Toca drives each collision, and the
 * long Play calls walk through every timed sequence up to the scene that loads.
 */
using UnityEngine;
using Xunit;

public class CuevaTests : Prueba
{
	readonly ControlNave nave;

	public CuevaTests() => nave = Escena.Cueva();

	/// <summary>Puts the object of that name, or a new one, on the craft; the next frame's physics makes them touch.</summary>
	void Toca(string nombre)
	{
		(GameObject.Find(nombre) ?? Escena.Caja(nombre, default, 5).gameObject).transform.position = nave.transform.position;
		Host.Frame(0.1f);
	}

	Animator Cueva => nave.cueva.GetComponent<Animator>();

	[Fact]
	public void FlightMovesOnlyAfterActivaBandera()
	{
		// The first frame runs Start, and the held pointer then moves nothing for a second because
		// flight is still off.
		Host.Frame(0.1f);
		Host.Pointer(new Vector3(150, 250, 0), true);
		Host.Play(1f, 0.1f);
		Assert.Equal(Vector3.zero, nave.transform.position);

		// Once ActivaBandera runs, the same pointer carries the craft up to y 185.5 in one second.
		nave.ActivaBandera();
		Host.Play(1f, 0.1f);
		Assert.Equal(185.5f, nave.transform.position.y, 2);
		// The second pointer position changes only x, leaving y where the first one put it.
		Host.Pointer(new Vector3(250, 150, 0), true);
		Host.Play(1f, 0.1f);
		Assert.Equal(-215f, nave.transform.position.x, 2);
		Assert.Equal(185.5f, nave.transform.position.y, 2);
	}

	[Fact]
	public void PrizeWinsTheSphereAndLoadsCommercial()
	{
		// A HeartEnergy contact turns the sphere green and raises esferasPoder and nivel from 0 to
		// 1. It also hides the sphere and its particles and runs the cave backwards at −0.5.
		Toca("HeartEnergy");
		var heard = Oido();
		Assert.Equal(Color.green.g, nave.esfera.GetComponent<Renderer>().material.color.g);
		Assert.Equal(Color.green.r, nave.esfera.GetComponent<Renderer>().material.color.r);
		Assert.Equal(1, PlayerPrefs.GetInt("esferasPoder"));
		Assert.Equal(1, PlayerPrefs.GetInt("nivel"));
		Assert.Contains("Bocina plays victoria", heard);
		Assert.True(GameObject.Find("ExplosionMuerte(Clone)"));
		Assert.False(nave.esfera.GetComponent<Collider>().enabled);
		Assert.False(nave.esfera.GetComponent<Renderer>().enabled);
		Assert.False(nave.luzParticulas.GetComponent<Renderer>().enabled);
		Assert.False(nave.humoParticulas.GetComponent<Renderer>().enabled);
		Assert.Equal(-0.5f, Cueva.speed);

		// Counting Toca's frame, the death sound is not heard at 1.0 s after contact but is heard
		// at 1.1 s, together with the win sprite.
		Host.Play(0.9f, 0.1f);
		Assert.DoesNotContain("muerte", Oido());
		Host.Frame(0.1f);
		Assert.Contains("Enemigo plays muerte", Oido());
		Assert.Equal("win", nave.texturaWin.sprite.name);

		// Commercial loads 11.1 s after contact, on the same frame that removes the death
		// explosion.
		Host.Play(9.9f, 0.1f);
		Assert.True(GameObject.Find("ExplosionMuerte(Clone)"));
		Assert.Null(Host.loadedScene);
		Host.Frame(0.1f);
		Assert.Equal("Commercial", Host.loadedScene);
		Assert.False(GameObject.Find("ExplosionMuerte(Clone)"));
	}

	[Fact]
	public void TheTenthLevelLoadsWinner()
	{
		// Starting from nivel 9, the prize raises it to 10, and Winner loads in place of
		// Commercial at the same 11.1 s.
		PlayerPrefs.SetInt("nivel", 9);
		Toca("HeartEnergy");
		Host.Play(11f, 0.1f);
		Assert.Equal(10, PlayerPrefs.GetInt("nivel"));
		Assert.Equal("Winner", Host.loadedScene);
	}

	[Fact]
	public void CuesPlayTheirSoundAndTheRestDoNothing()
	{
		// Three lives are set so that any lost life would show in the count checked below.
		PlayerPrefs.SetInt("esferasPoder", 3);
		foreach (var cue in new[] { "Find", "Tambor", "Suspenso" })
		{
			// Each cue plays a clip through Bocina that carries its own name in lower case.
			Toca(cue);
			Assert.Contains("Bocina plays " + cue.ToLower(), Oido());
		}
		// ActivaCola and ColisionPorton give no sound, cost no life and load nothing over eight
		// seconds.
		Toca("ActivaCola");
		Toca("ColisionPorton");
		Host.Play(8f, 0.1f);
		Assert.DoesNotContain("plays", Oido());
		Assert.Equal(3, PlayerPrefs.GetInt("esferasPoder"));
		Assert.Null(Host.loadedScene);
	}

	/// <summary>
	/// Troll and Final laugh through Enemigo, while Roca plays golpe through Bocina. A crash with
	/// one life left ends in Gameover instead of Fail.
	/// </summary>
	[Theory]
	[InlineData("Troll", 2, "Enemigo plays risa", 6f, "Fail")]
	[InlineData("Final", 2, "Enemigo plays risa", 6f, "Fail")]
	[InlineData("Roca", 2, "Bocina plays golpe", 12f, "Fail")]
	[InlineData("Troll", 1, "Enemigo plays risa", 6f, "Gameover")]
	public void CrashCostsALife(string nombre, int vidas, string sonido, float explota, string escena)
	{
		// Each crash takes one life, shows the loser logo with the count that is left and reverses
		// the cave.
		PlayerPrefs.SetInt("esferasPoder", vidas);
		Toca(nombre);
		var heard = Oido();
		Assert.Contains(sonido, heard);
		Assert.Contains("Bocina plays explosion", heard);
		Assert.Equal(vidas - 1, PlayerPrefs.GetInt("esferasPoder"));
		Assert.True(nave.logoLoser.activeSelf);
		Assert.Equal((vidas - 1).ToString(), nave.textoLoser.text);
		Assert.Equal(-0.5f, Cueva.speed);

		// From contact, fail is heard by 1.1 s, the light particles are off by 3.1 s and the
		// explosion is present at 6.0 s.
		Host.Play(1f, 0.1f);
		Assert.Contains("Bocina plays fail", Oido());
		Assert.False(nave.esfera.GetComponent<Renderer>().enabled);
		Assert.True(nave.luzParticulas.GetComponent<Renderer>().enabled);
		Host.Play(2f, 0.1f);
		Assert.False(nave.luzParticulas.GetComponent<Renderer>().enabled);
		Assert.False(nave.humoParticulas.GetComponent<Renderer>().enabled);
		Host.Play(2.9f, 0.1f);
		Assert.True(GameObject.Find("Explosion(Clone)"));
		Host.Frame(0.1f);
		// At 6.1 s the explosion is gone when its lifetime is 6 and still present when it is 12,
		// which is what explota > 6 expects.
		Assert.Equal(explota > 6, (bool)GameObject.Find("Explosion(Clone)"));
		Host.Play(0.9f, 0.1f);
		Assert.Null(Host.loadedScene);
		// The scene loads at 7.1 s: Fail while lives remain, Gameover once they reach zero.
		Host.Frame(0.1f);
		Assert.Equal(escena, Host.loadedScene);
	}

	[Fact]
	public void CaveAnimationHoldsThenPlaysAndReverses()
	{
		Host.Frame(0.1f);
		Assert.Equal((0f, "cueva"), (Cueva.speed, Cueva.state));
		// Inicia plays forward at speed 1 and Reversa runs backward at −0.5. Falla gives −0.5 with
		// the state cueva even right after Inicia.
		nave.cueva.SendMessage("Inicia");
		Assert.Equal(1f, Cueva.speed);
		nave.cueva.SendMessage("Reversa");
		Assert.Equal(-0.5f, Cueva.speed);
		nave.cueva.SendMessage("Inicia");
		nave.cueva.SendMessage("Falla");
		Assert.Equal((-0.5f, "cueva"), (Cueva.speed, Cueva.state));
	}
}

/*
 * Tests the kaiju fight. A gun is aimed by moving a crosshair with the left joystick, and shots
 * are cast from the camera through it. The kaiju's body, teeth, spikes and horns each add damage
 * to a life bar, followed by the Win and score screens. The constructor builds one shared scene
 * and runs a frame so Start has run, and Dano reads damage as the bar's x scale, which PlayerPrefs
 * "score" mirrors.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class KaijuTests : Prueba
{
	readonly GiraArma arma;
	readonly VidaKaiju kaiju;
	readonly barraVida barra;

	/// <summary>The kaiju scene: the gun aiming from the crosshair, the kaiju 50 units ahead of the camera, its bar.</summary>
	public KaijuTests()
	{
		Escena.Add<Camera>("Main Camera", new Vector3(0, 0, -10)).tag = "MainCamera";
		barra = Escena.Add<RectTransform>("BarraVida").gameObject.AddComponent<barraVida>();
		barra.kaijuAnimaciones = Escena.Add<Animator>("Kaiju").gameObject;
		barra.kaijuAnimaciones.AddComponent<AnimacionesKaiju>();
		barra.gameBrain = new GameObject("GameBrain");
		arma = Escena.Add<AudioSource>("Arma").gameObject.AddComponent<GiraArma>();
		arma.mira = Escena.Add<Image>("Mira", new Vector3(480, 300, 0));
		arma.balasText = Escena.Add<Text>("Balas");
		arma.barraVida = barra.gameObject;
		arma.explosionSound = new AudioClip { name = "disparo" };
		arma.target = new GameObject("Target");
		arma.particulasSangre = new GameObject("Sangre");
		arma.joystickLeft = Escena.Add<JoystickJAVA>("JoystickLeft", new Vector3(150, 150, 0));
		arma.joystickRight = Escena.Add<JoystickJAVA>("JoystickRight", new Vector3(810, 150, 0));
		kaiju = Escena.Caja("Cuerpo", new Vector3(0, 0, 50), 10).gameObject.AddComponent<VidaKaiju>();
		kaiju.barraVida = barra.gameObject;
		kaiju.arma = arma.gameObject;
		kaiju.explotaDiente = new GameObject("Chispas");
		// Teeth and spikes are set by reflection for whichever numbered fields exist, and the
		// first three teeth get SpawnLaser.
		for (int i = 1; i <= 29; i++)
		{
			var diente = typeof(VidaKaiju).GetField("diente" + i);
			diente?.SetValue(kaiju, Parte("bd" + i, i <= 3));
			typeof(VidaKaiju).GetField("pico" + i)?.SetValue(kaiju, Parte("b" + i, false));
		}
		Host.Frame(0.1f);
	}

	GameObject Parte(string nombre, bool spawnLaser)
	{
		// Every part sits at (0, 4, 50), in front of the kaiju.
		var parte = Escena.Add<Renderer>(nombre, new Vector3(0, 4, 50)).gameObject;
		if (spawnLaser) parte.AddComponent<SpawnLaser>();
		return parte;
	}

	float Dano => barra.GetComponent<RectTransform>().localScale.x;

	/// <summary>Holds the left stick at (x, y) of its radius for one frame of 0.1 s.</summary>
	void Palanca(float x, float y)
	{
		// The left stick is centred at (150, 150) with a radius of 100 pixels. Releasing after the
		// frame keeps later frames from moving the crosshair.
		Host.Pointer(new Vector3(150 + 100 * x, 150 + 100 * y, 0), true);
		Host.Frame(0.1f);
		Host.Pointer(Vector3.zero, false);
	}

	[Fact]
	public void AimFollowsTheLeftStick()
	{
		// A stick offset of (0.6, 0.8) held for 0.2 s moves the crosshair 0.2 × 0.6 × 450 = 54
		// pixels right and 0.2 × 0.8 × 0.7 × 450 = 50.4 up, to (534, 350.4).
		Host.Pointer(new Vector3(150 + 60, 150 + 80, 0), true);
		Host.Play(0.2f, 0.1f);
		Assert.Equal(480 + 0.2f * 0.6f * 450, arma.mira.transform.position.x, 2);
		Assert.Equal(300 + 0.2f * 0.8f * 0.7f * 450, arma.mira.transform.position.y, 2);
	}

	[Theory]
	[InlineData(10f, 300f, -1f, 0f, 1f, 300f)]
	[InlineData(950f, 300f, 1f, 0f, 950.4f, 300f)]
	[InlineData(480f, 250f, 0f, -1f, 480f, 234f)]
	[InlineData(480f, 590f, 0f, 1f, 480f, 594f)]
	public void CrosshairStaysOnScreen(float x, float y, float stickX, float stickY, float toX, float toY)
	{
		arma.mira.transform.position = new Vector3(x, y, 0);
		arma.Start();
		// Left unbounded, one full-stick frame would take x from 10 to −35 or from 950 to 995, and
		// y from 250 to 218.5 or from 590 to 621.5. The expected values are the limits the
		// crosshair is held at instead.
		Palanca(stickX, stickY);
		Assert.Equal(toX, arma.mira.transform.position.x, 2);
		Assert.Equal(toY, arma.mira.transform.position.y, 2);
	}

	[Fact]
	public void ShotHitsTheKaijuThroughTheCrosshair()
	{
		Host.Press(KeyCode.Space);
		Host.Frame(0.1f);
		// Ammo starts at 200.
		Assert.Equal("AMMO: 199", arma.balasText.text);
		Assert.Contains("Arma plays disparo", Oido());
		// The ray through the centred crosshair meets the kaiju's near face at z 45, and the
		// target and blood go one unit before it.
		Assert.Equal(new Vector3(0, 0, 44), arma.target.transform.position);
		Assert.Equal(new Vector3(0, 0, 44), GameObject.Find("Sangre(Clone)").transform.position);
		// A direct shot adds 0.01 damage and saves the same value as the score, and the blood
		// disappears within two seconds.
		Assert.Equal(0.01f, Dano, 4);
		Assert.Equal(0.01f, PlayerPrefs.GetFloat("score"), 4);
		Host.Play(2f, 0.1f);
		Assert.False(GameObject.Find("Sangre(Clone)"));
	}

	[Fact]
	public void AMissDealsNoDamage()
	{
		// With the crosshair off the kaiju, the shot still spends a bullet but deals no damage and
		// spawns no blood.
		arma.mira.transform.position = new Vector3(900, 500, 0);
		arma.Start();
		Host.Press(KeyCode.Space);
		Host.Frame(0.1f);
		Assert.Equal("AMMO: 199", arma.balasText.text);
		Assert.Equal(0f, Dano);
		Assert.False(GameObject.Find("Sangre(Clone)"));
	}

	[Fact]
	public void EveryToothAndSpikeBreaks()
	{
		for (int i = 1; i <= 29; i++)
		{
			// Teeth with SpawnLaser (bd1 to bd3) stay active with their renderer off, while the
			// rest are deactivated with the renderer left on. Every spike is deactivated.
			if (GameObject.Find("bd" + i) is GameObject diente)
			{
				kaiju.SendMessage("ExplotaDiente", diente);
				Assert.Equal(i > 3, !diente.activeSelf);
				Assert.Equal(i > 3, diente.GetComponent<Renderer>().enabled);
			}
			if (GameObject.Find("b" + i) is GameObject pico)
			{
				kaiju.SendMessage("ExplotaPico", pico);
				Assert.False(pico.activeSelf);
			}
		}
		// 15 teeth at 0.02 and 23 spikes at 0.03 add up to 0.99, so the reflection loop finds that
		// many tooth and spike fields.
		Assert.Equal(15 * 0.02f + 23 * 0.03f, Dano, 4);
		Assert.Equal(new Vector3(0, 2, 25), GameObject.Find("Chispas(Clone)").transform.position);
		Host.Play(2f, 0.1f);
		Assert.False(GameObject.Find("Chispas(Clone)"));
	}

	[Theory]
	[InlineData("ExplotaDiente", "bd99", 0.02f)]
	[InlineData("ExplotaPico", "b8", 0.03f)]
	[InlineData("ExplotaCuernoIzquierdo", null, 0.1f)]
	[InlineData("ExplotaCuernoDerecho", null, 0.1f)]
	[InlineData("ExplotaCuerpo", null, 0.005f)]
	public void EachZoneDealsItsDamage(string zona, string parte, float dano)
	{
		// The part passed need not be on the kaiju: each zone adds its fixed damage, 0.02 per
		// tooth, 0.03 per spike, 0.1 per horn and 0.005 for the body.
		kaiju.SendMessage(zona, parte == null ? null : new GameObject(parte));
		Assert.Equal(dano, Dano, 4);
	}

	[Fact]
	public void AFullBarStopsTheKaijuAndLoadsWin()
	{
		// A total of 0.99 leaves the kaiju animating. The last 0.01 fills the bar to 1, stops the
		// animator and sends Win to GameBrain, which logs that it has no receiver.
		barra.SendMessage("Damage", 0.5f);
		barra.SendMessage("Damage", 0.49f);
		Assert.Equal(1f, barra.kaijuAnimaciones.GetComponent<Animator>().speed);
		barra.SendMessage("Damage", 0.01f);
		Assert.Equal(1f, Dano, 4);
		Assert.Equal(1f, PlayerPrefs.GetFloat("score"), 4);
		Assert.Equal(0f, barra.kaijuAnimaciones.GetComponent<Animator>().speed);
		Assert.Contains("SendMessage Win has no receiver! (GameBrain)", Oido());
		// Win loads five seconds after the bar fills.
		Host.Play(4.9f, 0.1f);
		Assert.Null(Host.loadedScene);
		Host.Frame(0.1f);
		Assert.Equal("Win", Host.loadedScene);
	}

	[Fact]
	public void DamageScreenShowsTheSavedScore()
	{
		// 0.237 shows as 23 %, so the fraction of a percent is dropped rather than rounded up to
		// 24.
		PlayerPrefs.SetFloat("score", 0.237f);
		var texto = Escena.Add<Text>("Score");
		texto.gameObject.AddComponent<LoadScorePrefab>().scoreText = texto;
		Host.Frame(0.1f);
		Assert.Equal("Damage: 23 %", texto.text);
	}
}

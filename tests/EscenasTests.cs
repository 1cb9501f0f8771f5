/*
 * Checks small scene scripts one at a time: collision handlers, menu buttons, timed loaders, the
 * intro panel animation, the smoothing camera and a debug ray. Each step reads the loaded scene
 * name or the printed log, with frames stepped up to the moment something should change.
 */
using UnityEngine;
using Xunit;

public class EscenasTests : Prueba
{
	[Fact]
	public void CollisionsExplodeForAvionAndEndTheGameForHelicoptero()
	{
		var avion = Escena.Caja("Hangar", new Vector3(0, 5, 0), 2).gameObject.AddComponent<ColisionAvion>();
		avion.explota = new GameObject("Explota");
		// A box named avioneta touching the hangar does nothing, while one named exactly avion
		// spawns the explosion at the hangar's spot.
		Escena.Caja("avioneta", new Vector3(0, 5, 0), 1);
		Host.Frame(0.1f);
		Assert.False(GameObject.Find("Explota(Clone)"));
		Escena.Caja("avion", new Vector3(0, 5, 0), 1);
		Host.Frame(0.1f);
		Assert.Equal(new Vector3(0, 5, 0), GameObject.Find("Explota(Clone)").transform.position);
		// The explosion is gone about three seconds after it appears.
		Host.Play(2.9f, 0.1f);
		Assert.True(GameObject.Find("Explota(Clone)"));
		Host.Frame(0.1f);
		Assert.False(GameObject.Find("Explota(Clone)"));

		Escena.Caja("Piso", new Vector3(50, 0, 0), 2).gameObject.AddComponent<EventosColisiones>();
		// On the floor, a box named Avion does not end the game, but the Helicoptero tag does,
		// whatever the name.
		Escena.Caja("Avion", new Vector3(50, 0, 0), 1);
		Host.Frame(0.1f);
		Assert.Null(Host.loadedScene);
		Escena.Caja("Cualquiera", new Vector3(50, 0, 0), 1).tag = "Helicoptero";
		Host.Frame(0.1f);
		Assert.Equal("GameOver", Host.loadedScene);
	}

	[Fact]
	public void MenuButtonsLoadOpenAndQuit()
	{
		var menu = Escena.Add<MenuButtons>("Menu");
		var botones = menu.gameObject.AddComponent<ButtonEvents>();
		// MenuButtons.Replay goes to Potion while ButtonEvents.Replay goes to Loading. Both Creepy
		// calls open the same store page and both Quit calls quit.
		menu.Play();
		Assert.Equal("Loading", Host.loadedScene);
		menu.Replay();
		Assert.Equal("Potion", Host.loadedScene);
		botones.Replay();
		Assert.Equal("Loading", Host.loadedScene);
		menu.Creepy();
		botones.Creepy();
		menu.Quit();
		botones.Quit();
		var url = "OpenURL https://play.google.com/store/apps/details?id=com.example.companiongame";
		// Carriage returns are stripped so the expected log matches under either line-ending
		// convention.
		Assert.Equal($"LoadScene Loading\nLoadScene Potion\nLoadScene Loading\n{url}\n{url}\nQuit\nQuit\n", Oido().Replace("\r", ""));
	}

	[Fact]
	public void LoadingScreensWaitTheirTurn()
	{
		// Start hides the indicator, and Loading shows it and loads Kaiju at once.
		var loading = Escena.Add<LoadingGame>("Loading");
		loading.load = new GameObject("Indicador");
		Host.Frame(0.1f);
		Assert.False(loading.load.activeSelf);
		loading.Loading();
		Assert.True(loading.load.activeSelf);
		Assert.Equal("Kaiju", Host.loadedScene);

		foreach (var (tipo, segundos, escena) in new[] { (typeof(LoadGame), 1f, "Potion"), (typeof(IntroBunker), 2f, "Intro") })
		{
			// Reset clears the previously loaded scene, so each loader's Null check starts clean.
			Host.Reset();
			new GameObject(escena).AddComponent(tipo);
			// LoadGame waits one second before Potion and IntroBunker waits two before Intro, each
			// loading on the frame after that time.
			Host.Play(segundos, 0.1f);
			Assert.Null(Host.loadedScene);
			Host.Frame(0.1f);
			Assert.Equal(escena, Host.loadedScene);
		}
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void IntroMovesThePanelInAndOutThenLoads(bool conPanel)
	{
		var gui = Escena.Add<GUIAnimSystemFREE>("GUIAnim");
		var panel = new GameObject("Panel (Middle Center)");
		panel.SetActive(conPanel);
		Escena.Add<GA_FREE_JS_Demo00>("Demo");
		// Adding the demo turns off the GUI system's auto animation before any frame runs.
		Assert.False(gui.m_AutoAnimation);
		Host.Frame(0.1f);
		// The first frame moves the panel in only if it is active; an inactive panel produces no
		// log.
		Assert.Equal(conPanel ? "MoveIn Panel (Middle Center)\n" : "", Oido());
		// The panel is hidden at 3.1 s, and the next scene loads at 3.6 s.
		Host.Play(2.9f, 0.1f);
		Assert.Equal(conPanel, panel.activeSelf);
		Host.Frame(0.1f);
		Assert.False(panel.activeSelf);
		Host.Play(0.4f, 0.1f);
		Assert.Null(Host.loadedScene);
		Host.Frame(0.1f);
		Assert.Equal("GA FREE JS - Demo01 (960x600px)", Host.loadedScene);
	}

	[Theory]
	[InlineData(typeof(SmoothLookAt))]
	[InlineData(typeof(SmoothLookAtAlt))]
	public void CameraTurnsTowardItsTarget(System.Type tipo)
	{
		var cuerpo = Escena.Add<Rigidbody>("Camara");
		dynamic mira = cuerpo.gameObject.AddComponent(tipo);
		Host.Frame(0.1f);
		Assert.True(cuerpo.freezeRotation);
		Assert.Equal(Vector3.forward, cuerpo.transform.forward);

		mira.target = new GameObject("Objetivo").transform;
		mira.target.position = new Vector3(10, 0, 0);
		Host.Frame(0.1f);
		// One 0.1 s frame with a factor of 6 turns the camera through 0.6 of the 90° gap toward
		// the target at x 10, about 54°. With smoothing off it faces the target at once.
		var giro = 0.1 * 6 * System.Math.PI / 2;
		Assert.Equal(new Vector3((float)System.Math.Sin(giro), 0, (float)System.Math.Cos(giro)), cuerpo.transform.forward);
		mira.smooth = false;
		Host.Frame(0.1f);
		Assert.Equal(Vector3.right, cuerpo.transform.forward);
	}

	[Fact]
	public void PruebaCamDrawsItsDebugRayEachFrame()
	{
		Escena.Add<Camera>("Camara").gameObject.AddComponent<PruebaCam>();
		// Two frames of 0.1 s give two identical DrawRay lines in Color.yellow.
		Host.Play(0.2f, 0.1f);
		var linea = "DrawRay (0.00, 0.00, 0.00) (-4.68, -1.67, 8.68) RGBA(1.000, 0.920, 0.016, 1.000)\n";
		Assert.Equal(linea + linea, Oido().Replace("\r", ""));
	}
}

/*
 * Covers the mineral ray, fired from a hand toward the target, which reacts to a hit according to
 * the active mineral and the hit object's name or tag. Dispara builds a size-4 box 50 units ahead,
 * aims the target at it and calls RayoRaycast. The log of undelivered SendMessage calls shows
 * which object each message went to.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RayoTests : Prueba
{
	readonly RayoExplota rayo;
	readonly GameObject mano;

	/// <summary>The mineral ray: the right hand at the origin, the ray's line, sight, target and the game manager.</summary>
	public RayoTests()
	{
		rayo = Escena.Add<LineRenderer>("Rayo").gameObject.AddComponent<RayoExplota>();
		rayo.gameObject.AddComponent<AudioSource>();
		rayo.explosion = new GameObject("Explosion");
		rayo.chispasMagia = new GameObject("Chispas");
		rayo.sonidoExplosion = new AudioClip { name = "rayo" };
		rayo.manejadorJuego = new GameObject("Manejador");
		rayo.lineMaterial = new Material();
		mano = rayo.emisorDerecho = new GameObject("ManoDerecha");
		rayo.emisorIzquierdo = new GameObject("ManoIzquierda");
		rayo.target = new GameObject("Target");
		rayo.imageMira = Escena.Add<Image>("Mira").gameObject;
		Host.Frame(0.1f);
	}

	/// <summary>Puts an object of that name 50 units ahead (x along the side), aims the target at it and fires.</summary>
	GameObject Dispara(string nombre, float x = 0, string tag = "Untagged")
	{
		var objeto = Escena.Caja(nombre, new Vector3(x, 0, 50), 4).gameObject;
		objeto.tag = tag;
		objeto.AddComponent<Renderer>();
		objeto.AddComponent<SpawnLaser>();
		rayo.target.transform.position = objeto.transform.position;
		rayo.RayoRaycast(mano);
		return objeto;
	}

	[Fact]
	public void MineralRayHitsAndReactsByName()
	{
		// The iron mineral shows the sight image and hides the target.
		rayo.MineralActivo("MarcaHierro");
		Assert.True(rayo.imageMira.activeSelf);
		Assert.False(rayo.target.activeSelf);
		var hierro = Dispara("EsferaHierro");
		var oido = Oido();
		// The box's near face is at z 48, so the explosion and sparks go one unit before it, at
		// 47, and the iron sphere's renderer is turned off.
		Assert.Equal(new Vector3(0, 0, 47), GameObject.Find("Explosion(Clone)").transform.position);
		Assert.Contains("SendMessage RecibeRaycast has no receiver! (Manejador)", oido);
		Assert.Contains("Rayo plays rayo", oido);
		Assert.False(hierro.GetComponent<Renderer>().enabled);
		Assert.Equal(new Vector3(0, 0, 47), GameObject.Find("Chispas(Clone)").transform.position);
		var line = rayo.GetComponent<LineRenderer>();
		Assert.True(line.enabled);
		// The line runs from the hand at the origin to the target at z 50 and shows for one frame
		// only.
		Assert.Equal((Vector3.zero, new Vector3(0, 0, 50)), (line.GetPosition(0), line.GetPosition(1)));
		Host.Frame(0.1f);
		Assert.False(line.enabled);
		// The explosion is gone within four seconds.
		Host.Play(3.9f, 0.1f);
		Assert.False(GameObject.Find("Explosion(Clone)"));

		// With graphite the target shows again. A sulfur sphere then stays visible but still
		// throws sparks, a silver coin is hidden and a Ladrillo-tagged wall is destroyed by the
		// next frame.
		rayo.MineralActivo("MarcaGrafito");
		Assert.True(rayo.target.activeSelf);
		var azufre = Dispara("EsferaAzufre", 10);
		Assert.True(azufre.GetComponent<Renderer>().enabled);
		Assert.True(GameObject.Find("Chispas(Clone)"));
		var moneda = Dispara("MonedaPlataAire", 20);
		Assert.False(moneda.GetComponent<Renderer>().enabled);
		var ladrillo = Dispara("Muro", 30, "Ladrillo");
		Host.Frame(0.1f);
		Assert.False(ladrillo);
		foreach (var (nombre, x) in new[] { ("EsferaCadmio", 40f), ("EsferaLitio", 50f) })
		{
			// Cadmium and lithium spheres drop their red channel to 0 when hit and get it back to
			// 1 on the frame after 0.2 s more.
			var material = Dispara(nombre, x).GetComponent<Renderer>().material;
			Assert.Equal(0f, material.color.r);
			Host.Play(0.2f, 0.1f);
			Assert.Equal(0f, material.color.r);
			Host.Frame(0.1f);
			Assert.Equal(1f, material.color.r);
		}
	}

	[Theory]
	[InlineData("EsferaCarbon", "Reinicia", "EsferaCarbon")]
	[InlineData("EsferaTitanio", "Golpeado", "EsferaTitanio")]
	[InlineData("EsferaPlata", "Aniquilado", "EsferaPlata")]
	[InlineData("Piedra", "Aniquilado", "Piedra")]
	[InlineData("Barrera", "Aniquilado", "Barrera")]
	[InlineData("PlanoPacman", "PinGrafito", "Manejador")]
	public void MineralRayTellsTheRightObject(string nombre, string mensaje, string destino)
	{
		// With titanium active, carbon gets Reinicia, titanium gets Golpeado, and silver, stone
		// and barrier get Aniquilado, each sent to the hit object. A PlanoPacman hit sends
		// PinGrafito to the manager instead.
		rayo.MineralActivo("MarcaTitanio");
		Dispara(nombre);
		Assert.Contains($"SendMessage {mensaje} has no receiver! ({destino})", Oido());
	}

	[Fact]
	public void AMissTellsTheManagerAndAStillMineralDoesNothing()
	{
		// Carbon hides the sight image. Firing with nothing ahead prints the miss with the
		// mineral's name and sends FallaRaycast to the manager.
		rayo.MineralActivo("MarcaCarbon");
		Assert.False(rayo.imageMira.activeSelf);
		rayo.RayoRaycast(mano);
		var oido = Oido();
		Assert.Contains("falla raycast MarcaCarbon", oido);
		Assert.Contains("SendMessage FallaRaycast has no receiver! (Manejador)", oido);

		// With gold active, a hit on an iron sphere prints nothing and spawns no explosion.
		rayo.MineralActivo("MarcaOro");
		Dispara("EsferaHierro");
		Assert.Equal("", Oido());
		Assert.False(GameObject.Find("Explosion(Clone)"));
	}
}

/*
 * Exercises the shooting components by building small scenes, stepping them through simulated
 * frames, pointer taps and key presses, and checking positions, UI text, saved prefs and the
 * printed log. Each builder gives its gun named clips and objects, so a log line such as "X plays
 * clip" shows who made which sound. Each builder also runs one frame, so Start has run before a
 * test acts. Clic and the Space presses drive every gun the same way.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ArmasTests : Prueba
{
	static AudioClip Clip(string nombre) => new AudioClip { name = nombre };

	/// <summary>
	/// Press and release each get their own frame, so a gun that reacts on button down or on
	/// release sees the change.
	/// </summary>
	static void Clic(float x, float y)
	{
		Host.Pointer(new Vector3(x, y, 0), true);
		Host.Frame(0.1f);
		Host.Pointer(new Vector3(x, y, 0), false);
		Host.Frame(0.1f);
	}

	PlayerBallGun BallGun()
	{
		// The player is a size-2 box at (0, 1, 0) and the sight sits at (0, 2, 10), so the aim
		// direction is (0, 1, 10).
		var gun = Escena.Caja("Player", new Vector3(0, 1, 0), 2).gameObject.AddComponent<PlayerBallGun>();
		gun.gameObject.AddComponent<AudioSource>();
		gun.shootSound = Clip("shoot");
		gun.sight = new GameObject("Sight");
		gun.sight.transform.position = new Vector3(0, 2, 10);
		// The bomb template is parked at y −100, away from the player, so only its clone lands
		// near the action.
		gun.bomb = Escena.Add<Rigidbody>("Bomb", new Vector3(0, -100, 0)).gameObject;
		gun.GameBrain = Escena.Add<EnemyScoreKeeper>("GameBrain").gameObject;
		Host.Frame(0.1f);
		return gun;
	}

	[Fact]
	public void BallGunLaunchesABombAndARedBallEndsTheGame()
	{
		BallGun();
		Clic(480, 300);
		Assert.Contains("Player plays shoot", Oido());
		var bomb = GameObject.Find("Bomb(Clone)");
		// Direction (0, 1, 10) times 5000 times 0.02 gives a velocity of (0, 100, 1000), and the
		// clone appears ten direction lengths out, at (0, 11, 100).
		Assert.Equal(new Vector3(0, 1, 10) * 5000 * 0.02f, bomb.GetComponent<Rigidbody>().velocity);
		Assert.Equal(new Vector3(0, 1, 0) + new Vector3(0, 1, 10) * 10f, bomb.transform.position);
		// The bomb survives 9.8 s of further frames and is gone one frame later, so it is removed
		// about ten seconds after launch.
		Host.Play(9.8f, 0.1f);
		Assert.True(GameObject.Find("Bomb(Clone)"));
		Host.Frame(0.1f);
		Assert.False(GameObject.Find("Bomb(Clone)"));

		// A RedBall placed on the player is destroyed within one frame, and the GameOver scene
		// loads.
		var bola = Escena.Caja("Bola", new Vector3(0, 1, 0), 1);
		bola.tag = "RedBall";
		Host.Frame(0.1f);
		Assert.False(bola.gameObject);
		Assert.Equal("GameOver", Host.loadedScene);
	}

	[Fact]
	public void OtherTagsTouchingThePlayerDoNothing()
	{
		BallGun();
		var bola = Escena.Caja("Bola", new Vector3(0, 1, 0), 1);
		// A Bot-tagged box in the same spot stays for a full second and no scene loads, so only
		// the RedBall tag ends the game.
		bola.tag = "Bot";
		Host.Play(1f, 0.1f);
		Assert.True(bola.gameObject);
		Assert.Null(Host.loadedScene);
	}

	[Fact]
	public void EnemyDownCountsAndSavesTheScore()
	{
		var keeper = Escena.Add<EnemyScoreKeeper>("GameBrain");
		keeper.scoreText = Escena.Add<Text>("Score");
		// SendMessage is handled at once, so no frame is needed between the two calls and the
		// asserts.
		keeper.SendMessage("EnemyDown");
		keeper.SendMessage("EnemyDown");
		Assert.Equal("Score: 2", keeper.scoreText.text);
		Assert.Equal(2, PlayerPrefs.GetInt("Score"));
	}

	RaycastGun RaycastGun()
	{
		Escena.Add<Camera>("Main Camera", new Vector3(0, 0, -10)).tag = "MainCamera";
		var gun = Escena.Add<AudioSource>("Gun").gameObject.AddComponent<RaycastGun>();
		gun.explosion = new GameObject("Explosion");
		gun.explosionSound = Clip("boom");
		return gun;
	}

	[Fact]
	public void RaycastGunRespawnsTheBotItHits()
	{
		RaycastGun();
		var bot = Escena.Caja("Bot", new Vector3(0, 0, 50), 10);
		bot.tag = "Bot";
		bot.gameObject.AddComponent<SpawnBot>();
		// This frame lets SpawnBot take the bot's spot at z 50 before it moves to z 40, and the
		// hit below puts it back there.
		Host.Frame(0.1f);
		bot.transform.position = new Vector3(0, 0, 40);
		Clic(480, 300);
		var oido = Oido();
		Assert.Contains("Gun plays boom", oido);
		Assert.Contains("hit", oido);
		// The camera at z −10 looks along +z through the screen centre. The size-10 box centred at
		// z 40 has its near face at z 35, and the explosion is placed one unit before it, at 34.
		Assert.Equal(new Vector3(0, 0, 34), GameObject.Find("Explosion(Clone)").transform.position);
		Assert.Equal(new Vector3(0, 0, 50), bot.transform.position);
		// The explosion lasts about four seconds: it is still present after 3.8 s more and gone
		// one frame later.
		Host.Play(3.8f, 0.1f);
		Assert.True(GameObject.Find("Explosion(Clone)"));
		Host.Frame(0.1f);
		Assert.False(GameObject.Find("Explosion(Clone)"));
	}

	[Fact]
	public void RaycastGunOnlyRespawnsBotsAndAMissDoesNothing()
	{
		RaycastGun();
		Escena.Caja("Roca", new Vector3(0, 0, 50), 10);
		// A tap near the corner misses the rock, so nothing is printed and no explosion spawns.
		Clic(900, 500);
		Assert.Equal("", Oido());
		Assert.False(GameObject.Find("Explosion(Clone)"));
		// A centre tap hits the untagged rock. The sound and explosion follow any hit, while "hit"
		// and the respawn need the Bot tag.
		Clic(480, 300);
		var oido = Oido();
		Assert.Contains("Gun plays boom", oido);
		Assert.DoesNotContain("hit", oido);
		Assert.True(GameObject.Find("Explosion(Clone)"));
	}

	ZombieLaserGun Zombie()
	{
		var gun = Escena.Caja("Zombie", Vector3.zero, 2).gameObject.AddComponent<ZombieLaserGun>();
		gun.gameObject.AddComponent<AudioSource>();
		gun.objetivo = new GameObject("Objetivo");
		gun.objetivo.transform.position = new Vector3(0, 0, 30);
		gun.particulasSangre = new GameObject("Sangre");
		gun.TextBalas = Escena.Add<Text>("Balas");
		gun.sonidoDisparo = Clip("disparo");
		gun.sonidoMuerte = Clip("muerte");
		gun.sonidoSinBalas = Clip("vacio");
		gun.sonidoMunicion = Clip("municion");
		gun.lineMaterial = new Material();
		// The building at z 50 lies past the target at z 30, on the same line out from the zombie.
		Escena.Caja("Edificio", new Vector3(0, 0, 50), 10);
		Host.Frame(0.1f);
		return gun;
	}

	[Fact]
	public void ZombieLaserFiresAlongTheGunAndKillsOnEdificio()
	{
		var gun = Zombie();
		var line = gun.GetComponent<LineRenderer>();
		Host.Press(KeyCode.Space);
		Host.Frame(0.1f);
		var oido = Oido();
		Assert.Equal("Balas:99", gun.TextBalas.text);
		Assert.True(line.enabled);
		Assert.Same(gun.lineMaterial, line.material);
		// The laser is drawn from the gun at the origin to the target at z 30. The ray goes on,
		// hits the building and leaves blood at z 44, one unit before its face at 45.
		Assert.Equal((Vector3.zero, new Vector3(0, 0, 30)), (line.GetPosition(0), line.GetPosition(1)));
		Assert.Contains("Zombie plays disparo", oido);
		Assert.Contains("Zombie plays muerte", oido);
		Assert.Equal(new Vector3(0, 0, 44), GameObject.Find("Sangre(Clone)").transform.position);
		// The line shows for one frame only, and the blood is gone within two seconds.
		Host.Frame(0.1f);
		Assert.False(line.enabled);
		Host.Play(1.9f, 0.1f);
		Assert.False(GameObject.Find("Sangre(Clone)"));

		// A box at the zombie's position touches it: the refill sound plays, the count returns to
		// 100 and the box is destroyed.
		var carro = Escena.Caja("Carro", Vector3.zero, 1);
		Host.Frame(0.1f);
		Assert.Contains("Zombie plays municion", Oido());
		Assert.Equal("Balas:100", gun.TextBalas.text);
		Assert.False(carro.gameObject);
	}

	[Fact]
	public void ZombieLaserWithAnEmptyMagazinePlaysTheEmptySound()
	{
		var gun = Zombie();
		// A hundred shots, one per frame, empty the full magazine.
		for (int i = 0; i < 100; i++)
		{
			Host.Press(KeyCode.Space);
			Host.Frame(0.1f);
		}
		Assert.Equal("Balas:0", gun.TextBalas.text);
		Oido();
		Host.Press(KeyCode.Space);
		Host.Frame(0.1f);
		Assert.Contains("Zombie plays vacio", Oido());
		// A mouse tap also fires, and with no bullets it too plays only the empty sound.
		Clic(480, 300);
		Assert.Contains("Zombie plays vacio", Oido());
	}

	[Fact]
	public void RaycastPlayerFiresItsLastBulletAndAMissLeavesNoMuzzleEffect()
	{
		Escena.Add<Camera>("Main Camera", new Vector3(0, 0, -10)).tag = "MainCamera";
		var jugador = Escena.Add<AudioSource>("Jugador").gameObject.AddComponent<RaycastPlayer>();
		jugador.imageWinner = new GameObject("Winner");
		jugador.mira = Escena.Add<Image>("Mira", new Vector3(480, 300, 0));
		jugador.finger = Escena.Add<Image>("Finger");
		jugador.balasText = Escena.Add<Text>("Ammo");
		jugador.arma = new GameObject("Escopeta");
		jugador.disparo = new GameObject("Disparo");
		jugador.explosionSound = Clip("disparo");
		jugador.noAmmoSound = Clip("vacio");
		// Fifty presses spend every bullet without the empty sound; only the fifty-first press
		// plays it.
		for (int i = 0; i < 50; i++)
		{
			Host.Press(KeyCode.Space);
			Host.Frame(0.1f);
		}
		Assert.Equal("Ammo: 0", jugador.balasText.text);
		Assert.DoesNotContain("vacio", Oido());
		Host.Press(KeyCode.Space);
		Host.Frame(0.1f);
		Assert.Contains("Jugador plays vacio", Oido());
		// Nothing stands in front of the camera, so every shot misses and no Disparo clone exists
		// after two more seconds.
		Host.Play(2f, 0.1f);
		Assert.False(GameObject.Find("Disparo(Clone)"));
	}
}

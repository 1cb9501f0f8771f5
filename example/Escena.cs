// What the cave scene's file would hold, built in code: the objects, their components and the wiring between them.
using UnityEngine;
using UnityEngine.UI;

public static class Escena
{
	/// <summary>A new object in the scene, at a position, with one component.</summary>
	public static T Add<T>(string name, Vector3 position = default) where T : Component
	{
		var go = new GameObject(name);
		go.transform.position = position;
		return go.AddComponent<T>();
	}

	/// <summary>A new object with a box collider of the given size.</summary>
	public static Collider Caja(string name, Vector3 position, float size)
	{
		var c = Add<Collider>(name, position);
		c.transform.localScale = new Vector3(size, size, size);
		return c;
	}

	static Bocina Altavoz(string name, params string[] clips)
	{
		var bocina = Add<AudioSource>(name).gameObject.AddComponent<Bocina>();
		foreach (var clip in clips)
			typeof(Bocina).GetField("audio" + char.ToUpper(clip[0]) + clip.Substring(1)).SetValue(bocina, new AudioClip { name = clip });
		return bocina;
	}

	/// <summary>The cave: the craft at the origin, both sticks on screen, the HeartEnergy sphere 400 units above.</summary>
	public static ControlNave Cueva()
	{
		var nave = Caja("Nave", Vector3.zero, 10).gameObject.AddComponent<ControlNave>();
		nave.joystickLeft = Add<JoystickJAVA>("JoystickLeft", new Vector3(150, 150, 0));
		nave.joystickRight = Add<JoystickJAVA>("JoystickRight", new Vector3(810, 150, 0));
		nave.cueva = Add<Animator>("Cueva").gameObject;
		nave.cueva.AddComponent<AnimacionesCuevas>();
		nave.bocina = Altavoz("Bocina", "find", "tambor", "suspenso", "victoria", "golpe", "explosion", "fail").gameObject;
		nave.enemigo = Altavoz("Enemigo", "muerte", "risa").gameObject;
		nave.esfera = Caja("HeartEnergy", new Vector3(0, 400, 0), 20).gameObject;
		nave.esfera.AddComponent<Renderer>();
		nave.luzParticulas = Add<Renderer>("Luz").gameObject;
		nave.humoParticulas = Add<Renderer>("Humo").gameObject;
		nave.logoLoser = new GameObject("LogoLoser");
		nave.logoLoser.SetActive(false);
		nave.textoLoser = Add<Text>("TextoLoser");
		nave.textoLoser.gameObject.SetActive(false);
		nave.texturaWin = Add<Image>("ImagenWin");
		nave.explosion = new GameObject("Explosion");
		nave.explosionMuerte = new GameObject("ExplosionMuerte");
		Add<Camera>("Main Camera", new Vector3(0, 0, -500)).tag = "MainCamera";
		return nave;
	}
}

using UnityEngine;

/// <summary>
/// The speaker: ControlNave sends these messages to the bocina and to the enemigo, and each one plays its own
/// clip on the object's AudioSource.
/// </summary>
[System.Serializable]
public class Bocina : MonoBehaviour
{
	public AudioClip audioFind;
	public AudioClip audioTambor;
	public AudioClip audioSuspenso;
	public AudioClip audioVictoria;
	public AudioClip audioGolpe;
	public AudioClip audioExplosion;
	public AudioClip audioFail;
	public AudioClip audioMuerte;
	public AudioClip audioRisa;

	public virtual void PlayAudioFind () { GetComponent<AudioSource>().PlayOneShot(audioFind); }
	public virtual void PlayAudioTambor () { GetComponent<AudioSource>().PlayOneShot(audioTambor); }
	public virtual void PlayAudioSuspenso () { GetComponent<AudioSource>().PlayOneShot(audioSuspenso); }
	public virtual void PlayAudioVictoria () { GetComponent<AudioSource>().PlayOneShot(audioVictoria); }
	public virtual void PlayAudioGolpe () { GetComponent<AudioSource>().PlayOneShot(audioGolpe); }
	public virtual void PlayAudioExplosion () { GetComponent<AudioSource>().PlayOneShot(audioExplosion); }
	public virtual void PlayAudioFail () { GetComponent<AudioSource>().PlayOneShot(audioFail); }
	public virtual void PlayAudioMuerte () { GetComponent<AudioSource>().PlayOneShot(audioMuerte); }
	public virtual void PlayAudioRisa () { GetComponent<AudioSource>().PlayOneShot(audioRisa); }
}

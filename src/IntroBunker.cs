/*
 * On start, a coroutine waits two seconds and then replaces the current scene with the Intro
 * scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

[System.Serializable]
public class IntroBunker : MonoBehaviour
{

	

	public virtual void Start()
	{
		StartCoroutine(Loading());
	}

	public virtual IEnumerator Loading()
	{

		
		yield return new WaitForSeconds(2);
		SceneManager.LoadScene("Intro");
	}
}

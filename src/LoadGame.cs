/*
 * On start, a coroutine waits one second and then loads the Potion scene in place of the current
 * one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

[System.Serializable]
public class LoadGame : MonoBehaviour
{

	public virtual void Start()
	{
		StartCoroutine (Retardo());
	}

	public virtual IEnumerator Retardo()
	{
		
		yield return new WaitForSeconds (1);
		SceneManager.LoadScene ("Potion");
		}

	
	
}

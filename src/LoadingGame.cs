/*
 * Keeps the load object hidden until Loading is called, which shows it and then loads the Kaiju
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class LoadingGame : MonoBehaviour
{
	public GameObject load;

	public virtual void Start()
	{

		load.gameObject.SetActive(false);
	}


	public virtual void Loading()
	{
		load.gameObject.SetActive(true);
		SceneManager.LoadScene("Kaiju");
	}
}

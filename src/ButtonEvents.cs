/*
 * Button handlers that reload the Loading scene, open a fixed store page in the system browser, or
 * quit the application.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class ButtonEvents : MonoBehaviour
{
    public virtual void Replay() => SceneManager.LoadScene("Loading");

    public virtual void Creepy() => Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.companiongame");

    public virtual void Quit() => Application.Quit();
}

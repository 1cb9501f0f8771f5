/*
 * Menu handlers: Play loads the Loading scene, Replay goes straight to the Potion scene, Creepy
 * opens a fixed store page, and Quit exits the application.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class MenuButtons : MonoBehaviour
{
    public virtual void Play() => SceneManager.LoadScene("Loading");

    public virtual void Creepy() => Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.companiongame");

    public virtual void Replay() => SceneManager.LoadScene("Potion");

    public virtual void Quit() => Application.Quit();
}

/*
 * Loads the GameOver scene as soon as any trigger collider tagged Helicoptero enters this object.
 */
using System;
using UnityEngine.SceneManagement;
using UnityEngine;

[Serializable]
public class EventosColisiones : MonoBehaviour
{
    public virtual void OnTriggerEnter(Collider colObj)
    {
        if (colObj.gameObject.tag == "Helicoptero") SceneManager.LoadScene("GameOver");
    }
}

/*
 * Plays the single "cueva" clip at different speeds: frozen at start, forward at full speed from
 * Inicia, and backward at half speed from Reversa and Falla.
 */
using System;
using UnityEngine;

[Serializable]
public class AnimacionesCuevas : MonoBehaviour
{
    private Animator animadorPersonaje;

    public virtual void Start()
    {
        animadorPersonaje = (Animator)GetComponent("Animator");
        // Zero speed holds the clip on its first frame until Inicia runs.
        animadorPersonaje.speed = 0f;
        animadorPersonaje.Play("cueva");
    }

    public virtual void Inicia()
    {
        animadorPersonaje.speed = 1f;
        animadorPersonaje.Play("cueva");
    }

    public virtual void Reversa()
    {
        animadorPersonaje.speed = -0.5f;
        animadorPersonaje.Play("cueva");
    }

    public virtual void Falla()
    {
        animadorPersonaje.speed = -0.5f;
        animadorPersonaje.Play("cueva");
    }
}

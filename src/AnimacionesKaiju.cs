/*
 * Caches the Animator at Start so that Stop can freeze the animation by setting its speed to zero.
 */
using System;
using UnityEngine;

[Serializable]
public class AnimacionesKaiju : MonoBehaviour
{
    private Animator animadorPersonaje;

    public virtual void Start() => animadorPersonaje = (Animator)GetComponent("Animator");

    public virtual void Stop() => animadorPersonaje.speed = 0f;
}

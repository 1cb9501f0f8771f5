/*
 * Spawns a copy of the explosion prefab at this object's position when a trigger collider named
 * "avion" enters, then destroys that copy after three seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class ColisionAvion : MonoBehaviour
{
    public GameObject explota;
    private GameObject newExplota;

    public virtual void OnTriggerEnter(Collider colObj)
    {
        print("avion");
        if (colObj.gameObject.name == "avion")
        {
            newExplota = Instantiate(explota, transform.position, Quaternion.identity);
            Destroy(newExplota, 3);
        }
    }
}

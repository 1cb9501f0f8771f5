/*
 * On Desactiva, hides this object's renderer; the object itself stays active.
 */
using UnityEngine;
using System;

[Serializable]
public class SpawnLaser : MonoBehaviour
{
	Renderer rend;
	Collider col;	

	//PlanosPacman
	public virtual  void Desactiva () {

		rend = GetComponent<Renderer>();
		rend.enabled = false;
	}

	
	public virtual  void Main (){
	}

}

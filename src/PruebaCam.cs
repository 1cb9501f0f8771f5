/*
 * Each frame draws a yellow ten-unit debug ray from this object's camera through screen pixel
 * (200, 200).
 */
using UnityEngine;

[System.Serializable]
public class PruebaCam : MonoBehaviour
{
	public Camera cam;
	public virtual void Start ()
	{
		// Start replaces whatever camera was assigned in the inspector with the Camera on this
		// object.
		cam = GetComponent<Camera> ();
	}
	public virtual void Update ()
	{
		
		
		
		Ray ray = cam.ScreenPointToRay(new Vector3(200, 200, 0));
		Debug.DrawRay (ray.origin, ray.direction*10, Color.yellow);
	}
}

/*
 * On each left click, casts a ray from the main camera through the mouse position out to 1000
 * units, and on a hit plays a sound, spawns an explosion that lasts four seconds, and sends Spawn
 * to the object if it is tagged Bot.
 */
using UnityEngine;

[System.Serializable]
public class RaycastGun : MonoBehaviour
{
		public GameObject explosion;
		GameObject newExplosion;
		public AudioClip explosionSound;
		Ray ray;
		Vector3 hitPoint;
		GameObject hitObject;
		RaycastHit hit;
		
		public virtual void Update ()
		{
				
				if (Input.GetMouseButtonDown (0)) {
						ray = Camera.main.ScreenPointToRay (Input.mousePosition);
						
						if (Physics.Raycast (ray, out hit, 1000)) {
								
								GetComponent<AudioSource>().PlayOneShot (explosionSound);
								// Scaling by Vector3.one leaves the normal unchanged, so the
								// explosion sits one unit off the hit surface.
								hitPoint = hit.point + Vector3.Scale (hit.normal, Vector3.one);
								newExplosion = Instantiate (explosion, hitPoint, Quaternion.identity);
								Destroy (newExplosion, 4);
								hitObject = hit.transform.gameObject;
								if (hitObject.transform.tag == "Bot") {
										print ("hit");
										hitObject = hit.transform.gameObject;
										hitObject.SendMessage ("Spawn");
								}

						}
				}
		}
}

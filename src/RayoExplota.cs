/*
 * Fires a hit-scan ray from a given emitter toward target when activaRayo is on. On a hit it
 * spawns an explosion one unit off the surface, reports the hit or miss to manejadorJuego by
 * SendMessage, and runs a reaction chosen by the hit object's name or tag. MineralActivo sets
 * activaRayo, mineral and the visibility of imageMira and target, which RayoRaycast later reads.
 * Each hit starts Retardo, which shows the LineRenderer prepared in Start for 0.1 s.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class RayoExplota : MonoBehaviour{

		public GameObject explosion; 
		public GameObject chispasMagia; 
		public AudioClip sonidoExplosion; 
		public GameObject manejadorJuego; 

		//Ray-shoot
		//Raycast + LineRenderer
		private LineRenderer line; 			//dibuja la linea
		public Material lineMaterial;		//material para LineRenderer
		public GameObject emisorDerecho;		//Empieza el rayo
		public GameObject emisorIzquierdo;		//Empieza el rayo	
		/// <summary>
		/// Set on every RayoRaycast call so that Retardo, which runs later as a coroutine, still
		/// knows which emitter to draw the line from.
		/// </summary>
		public GameObject emisorTemporal;		//Temporalmente guardamos de qué mano sale el rayo
		public GameObject target;				//Termina el rayo
		public bool activaRayo; //Los rayos 
		public GameObject imageMira; //Los rayos 

		public Vector3 direccion;
		public Transform posicion;
		GameObject pez;
		public String mineral;

		public virtual  void RayoRaycast (GameObject emisor){

			emisorTemporal = emisor; 


			// With the ray off, the call does nothing at all, not even the miss report.
			if (activaRayo) {	//este if tiene que ver con el tipo de rayo activo

				direccion = target.transform.position - emisor.transform.position;

				Ray li = new Ray (emisor.transform.position, direccion);
				RaycastHit h = new RaycastHit ();

				if (Physics.Raycast (li, out h, 1000)) {

					// Scaling by Vector3.one leaves the normal unchanged, so the effect sits one
					// unit off the surface: a hit at (0,0,5) with normal (0,0,-1) gives (0,0,4).
					Vector3 contactoRayo = h.point + Vector3.Scale (h.normal, Vector3.one);

					Debug.DrawLine (li.origin, h.point, Color.green);
					GameObject instExplosion = Instantiate (explosion, contactoRayo, Quaternion.identity);
					Destroy (instExplosion, 4.0f);

					// The hit name is reported before the branches below, so the game manager
					// hears of every hit, including hits with no special reaction.
					manejadorJuego.SendMessage ("RecibeRaycast",h.transform.gameObject.name);

					GetComponent<AudioSource>().PlayOneShot(sonidoExplosion);

					// Only the first matching branch runs; Ladrillo is matched by tag, the rest by
					// exact object name.
					if(h.transform.gameObject.name == "EsferaHierro")
					{
						//Activa cuando el rayo pega en el gameobject

						GameObject objeto = h.transform.gameObject;
						objeto.SendMessage ("Desactiva");

						GameObject instChispas = Instantiate (chispasMagia, contactoRayo, Quaternion.identity);
						Destroy (instChispas, 4.0f);
					}		
					else 
					if(h.transform.gameObject.name == "EsferaCarbon")
					{
						pez = h.transform.gameObject;
						pez.SendMessage ("Reinicia");
					}		
					else if(h.transform.gameObject.name == "PlanoPacman")
						{
							manejadorJuego.SendMessage ("PinGrafito", contactoRayo);						
					}
					else if(h.transform.gameObject.tag == "Ladrillo")
						Destroy(h.transform.gameObject);
						

					else if(h.transform.gameObject.name == "EsferaAzufre")
					{
						GameObject instChispas = Instantiate (chispasMagia, contactoRayo, Quaternion.identity);
						Destroy (instChispas, 4.0f);
					}
						
					else if( h.transform.gameObject.name == "EsferaCadmio" ||
						h.transform.gameObject.name == "EsferaLitio")
					{
						h.transform.gameObject.GetComponent<Renderer>().material.color = Color.black;
						// RecuperaColor sets the color to white after 0.3 s.
						StartCoroutine (RecuperaColor ( h.transform.gameObject));
					}

					else if(h.transform.gameObject.name == "EsferaTitanio")
						{
							GameObject objeto = h.transform.gameObject;
							objeto.SendMessage ("Golpeado");	
					}
					else if(h.transform.gameObject.name == "MonedaPlataAire")
						{
							GameObject objeto = h.transform.gameObject;
							objeto.SendMessage("Desactiva");
						}
					else if (h.transform.gameObject.name == "EsferaPlata" || h.transform.gameObject.name == "Piedra" || h.transform.gameObject.name == "Barrera")
						{
							GameObject objeto = h.transform.gameObject;
							objeto.SendMessage ("Aniquilado");	
					}

					//Lanzado del código para gestionar la linea
					StartCoroutine(Retardo()); 

				} else {

					// A miss reports the mineral last set by MineralActivo instead of an object
					// name.
					print("falla raycast "+mineral);
					manejadorJuego.SendMessage ("FallaRaycast",mineral);
				}
			}
		}
		public virtual  IEnumerator RecuperaColor(GameObject GO)
		{
			yield return new WaitForSeconds(0.3f);
			GO.transform.gameObject.GetComponent<Renderer> ().material.color = Color.white;
		}

		public virtual  IEnumerator Retardo () {

		line.enabled = true; 
		// Both ends are fixed when the coroutine starts and do not follow the emitter or target
		// during the 0.1 s.
		line.SetPosition (0, emisorTemporal.transform.position);
		line.SetPosition (1, target.transform.position);
		yield return new WaitForSeconds (0.1f);
		line.enabled = false; 
		}

		
		//**Interface - mineral

		public virtual  void MineralActivo(String m){

			mineral = m;
			// The target is hidden before the switch, so only MarcaGrafito and MarcaTitanio leave
			// it visible.
			target.gameObject.SetActive(false);

			switch (m){

			case "MarcaOro": 
				activaRayo = false;
				imageMira.gameObject.SetActive(false);

				break;

			case "MarcaZinc": 
				activaRayo = false;
				imageMira.gameObject.SetActive(false);

				break;

			case "MarcaHierro":
				activaRayo = true;
				imageMira.gameObject.SetActive(true);

				break;

			case "MarcaAzufre":
				activaRayo=false;
				imageMira.gameObject.SetActive(false);
				break;

			case "MarcaCuarzo":
				activaRayo = false;
				imageMira.gameObject.SetActive(false);
				break;

			case "MarcaCobre":
				activaRayo = false;
				imageMira.gameObject.SetActive(false);
				target.gameObject.SetActive(false);
				break;

			// Carbon turns the ray on but hides the aim image, unlike the other minerals that
			// enable the ray.
			case "MarcaCarbon":
				activaRayo = true;
				imageMira.gameObject.SetActive(false);
				target.gameObject.SetActive(false);
				break;

			case "MarcaCadmio":
				activaRayo=true;
				imageMira.gameObject.SetActive(true);
				break;

			case "MarcaPlata":
				activaRayo=true;
				imageMira.gameObject.SetActive(true);
				break;

			case "MarcaLitio":
				activaRayo=true;
				imageMira.gameObject.SetActive(true);
				break;

			case "MarcaGrafito":
				activaRayo=true;
				imageMira.gameObject.SetActive(true);
				target.gameObject.SetActive(true);
				break;

			case "MarcaTitanio":
				activaRayo=true;
				imageMira.gameObject.SetActive(true);
				target.gameObject.SetActive(true);
				break;

			// An unknown mineral changes only mineral and the target's visibility; activaRayo and
			// the aim image keep their previous state.
			default:

				break;
			}

		}


		//----- start----
		public virtual  void Start () 
		{						

			//Linea que une las marcas de los ray-shoots
			line = GetComponent(typeof(LineRenderer)) as LineRenderer;
			line.SetVertexCount(2); 
			line.GetComponent<Renderer> ().material = lineMaterial;
			line.SetWidth (0.03f, 0.03f);

			// Both start hidden until MineralActivo selects a mineral that shows them.
			imageMira.gameObject.SetActive(false);
			target.gameObject.SetActive(false);
		}
		public virtual  void Main (){
		}
}

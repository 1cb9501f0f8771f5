/*
 * Every frame Update starts a coroutine that casts a ray from this object along its forward axis.
 * When that ray hits something and Space is pressed with bullets left, one bullet is spent, a line
 * to objetivo is shown for 0.05 seconds, and a hit on an object named Edificio adds a kill, spawns
 * blood particles and plays a death sound. Pressing Space or clicking with no bullets plays the
 * empty sound instead. Touching an object named Carro adds one bullet.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
[System.Serializable]
[RequireComponent(typeof(LineRenderer))]
public class ZombieLaserGun : MonoBehaviour
{
	private RaycastHit hit;
	public GameObject objetivo;
	private GameObject objetoSeleccionado;
	private Transform posicion;
	public GameObject particulasSangre;
	private int zombiesMuertos;
	private Transform arma;
	public Text TextBalas;
	public AudioClip sonidoMunicion;
	private int balas;
	private LineRenderer line;
	public AudioClip sonidoDisparo;
	public AudioClip sonidoSinBalas;
	public AudioClip sonidoMuerte;
	public Material lineMaterial;
	private Ray ray;
	public virtual IEnumerator buscarZombie(){
		
		Ray ray = new Ray (arma.position,arma.forward);
		// Both shooting and the empty sound are checked only inside this branch, so a press with
		// nothing within 3000 units of the aim does nothing at all.
		if (Physics.Raycast (ray, out hit,3000)) {
			Debug.DrawLine (ray.origin, hit.point, Color.red);
			objetoSeleccionado = hit.transform.gameObject;
			posicion = objetoSeleccionado.transform;
			
			// GetKeyDown is true only on the frame the key goes down, so holding Space fires a
			// single shot.
			if(Input.GetKeyDown ("space") && balas != 0){
				line.enabled = true;
				print ("shoot");
				balas--;
				TextBalas.text = "Balas:" + balas;
				line.SetPosition(0,transform.position);
				// The line is drawn to objetivo's position, not to the point the ray hit.
				line.SetPosition(1, objetivo.transform.position);
				GetComponent<AudioSource>().PlayOneShot (sonidoDisparo);
				if(objetoSeleccionado.name=="Edificio"){ 
					
					zombiesMuertos++;
					
					// Adding the unscaled normal places the particles one unit off the surface
					// that was hit.
					Vector3 hitPoint = hit.point + Vector3.Scale(hit.normal,Vector3.one);
					GameObject explo = Instantiate(particulasSangre, hitPoint, Quaternion.identity);
					Destroy(explo,2);
					GetComponent<AudioSource>().PlayOneShot(sonidoMuerte);
					
				}
				
				// Only the firing path yields, so the coroutine resumes here to hide the line;
				// every other run ends within its starting frame.
				yield return new WaitForSeconds(.05f);
				line.enabled = false;
			}
			else if((Input.GetKeyDown ("space") || Input.GetMouseButtonDown (0)) && balas == 0){
				GetComponent<AudioSource>().PlayOneShot (sonidoSinBalas);
			}
		}
		
	}
	public virtual void Update(){
		// A new coroutine is started every frame, so aiming and input are checked once per frame.
		StartCoroutine(buscarZombie()); 
		}
	
	public virtual void Start () {
		
		print ("entra");
		
		balas = 100;
		TextBalas.text = "Balas:" + balas;
		
		// RequireComponent on the class ensures this LineRenderer is present.
		line = (LineRenderer)GetComponent(typeof(LineRenderer));
		line.SetVertexCount(2);
		line.GetComponent<Renderer>().material=lineMaterial;
		line.SetWidth(0.3f, 0.2f);
		
		// Aiming uses this object's own transform, so the ray turns as the object rotates.
		arma = transform;
	}
	
	public virtual void OnTriggerEnter (Collider colisionador)
	{
		
		// Pickups are matched by exact object name, and each one adds a single bullet before being
		// destroyed.
		if (colisionador.name == "Carro") {
			
			GetComponent<AudioSource>().PlayOneShot (sonidoMunicion);
			balas++;
			TextBalas.text = "Balas:" + balas;
			Destroy (colisionador.gameObject);
		
		
			
		}
	}
}

using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class GiraArma : MonoBehaviour
{
	float inerciaY;   //dependiendo del eje Y
	float inerciaX;	   //dependiendo del eje X
	public Image mira;
	public GameObject barraVida;
	public Text balasText;
	public string nombre;
	public GameObject elegido;
	public AudioClip explosionSound;
	public GameObject target;
	public GameObject particulasSangre;
	public GameObject particulasChispas;
	GameObject newParticulasSangre;
	GameObject newParticulasChispas;
	Rect padRec;
	public JoystickJAVA joystickLeft;
	public JoystickJAVA joystickRight;
	float cx;
	float cy;
	byte balas;

	public virtual void Start ()
	{
		cx = mira.transform.position.x;//x
		cy = mira.transform.position.y;//y
		balas = 200;
		balasText.text = "AMMO: " + balas;
	}
	
	public virtual void Update () {
		Vector2 joystickLPosition = joystickLeft.JoystickPosition;
		Vector2 joystickRPosition = joystickRight.JoystickPosition;

		// Vertical stick input is damped to 70% of the horizontal speed before scaling.
		inerciaY = joystickLPosition.y * 0.7f;     //inicializando la inercia en y
		inerciaX = joystickLPosition.x;	   //inicializando la inercia en x
		inerciaY = inerciaY * 450 * Time.deltaTime;

		// Scaling by 450 * Time.deltaTime turns stick deflection into pixels per second, so speed
		// does not depend on frame rate; full deflection at 60 fps moves 7.5 px per frame.
		inerciaX = inerciaX * 450 * Time.deltaTime;     //convirtiendo la inercia a grados frame dependente
		cx += inerciaX;     //la rotación del arma siguiendo la inercia en eje X.
		cy += inerciaY;     //lo mismo con el eje Y;

		// Clamping keeps the crosshair on screen; the lower vertical limit of 0.39 of the screen
		// height keeps it out of the bottom part of the screen.
		if (cx < 0) {  //comienzo a la derecha
			cx =  1;
		}
		if (cx > Screen.width) {  //comienzo a la izquierda
			cx = Screen.width * 0.99f;
		}
		if (cy < Screen.height * 0.4f){    //comienzo al tope
			cy = Screen.height * 0.39f;
		}
		if (cy > Screen.height) {    //comienzo abajo
			cy = Screen.height * 0.99f;
		}
		mira.transform.position = new Vector3 (cx, cy, 0);


		if (Input.GetKeyDown (KeyCode.Space))
			Shoot ();

	}

	public virtual void Shoot ()
	{
		
		// balas is a byte, so the gun stops firing at 0 instead of wrapping around to 255.
		if (balas == 0) return;
		balas--;
		balasText.text = "AMMO: " + balas;
		GetComponent<AudioSource>().PlayOneShot(explosionSound);
		Ray ray = Camera.main.ScreenPointToRay (mira.transform.position);
		RaycastHit hit;
		hit = new RaycastHit();
		Debug.DrawLine (ray.origin, hit.point, Color.red);
		if (Physics.Raycast (ray,out hit, 3000))
		{
			// The hit point is pushed one unit along the surface normal so the effects spawn just
			// outside the surface.
			Vector3 hitPoint = hit.point + Vector3.Scale(hit.normal,Vector3.one);
			
			elegido = hit.transform.gameObject;
			nombre = elegido.transform.name;
			
			target.transform.position=hitPoint;


			newParticulasSangre = Instantiate(particulasSangre, hitPoint, Quaternion.identity);
			Destroy(newParticulasSangre,2);

			// Damage is only sent when the ray hits something within 3000 units.
			barraVida.SendMessage( "Damage", 0.01f );
		}
	}
}

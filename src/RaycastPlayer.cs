/*
 * Drives a first-person shooting game. Each frame, Update reads the mouse and touch input and
 * moves a UI crosshair inside fixed screen margins. The space key fires through Shoot, which
 * spends ammo, casts a ray from the main camera through the crosshair and aims the gun at the hit
 * point. It then sends the hit object, by tag or name, to a handler that hides that part, disables
 * its collider, spawns effects and sends "Damage" messages to the health bar. Horns and the heart
 * need several hits, counted in byte fields. Once Win sets winner, Shoot and AddAmmo do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

[System.Serializable]
public class RaycastPlayer : MonoBehaviour
{
	/// <summary>
	/// Receives every "Damage" message the hit handlers send, with amounts 0.005, 0.01 or 0.2.
	/// </summary>
	public GameObject barraVida;
	/// <summary>
	/// Visible meshes for the teeth. ExplotaDiente hides the renderer of dienteN when the collider
	/// named bdN is hit, so the collider and the hidden mesh are different objects.
	/// </summary>
	public GameObject diente1;
	public GameObject diente2;
	public GameObject diente3;
	public GameObject diente4;
	public GameObject diente5;
	public GameObject diente6;
	public GameObject diente7;
	public GameObject diente8;
	public GameObject diente9;
	public GameObject diente10;
	public GameObject diente11;
	public GameObject diente12;
	public GameObject diente13;
	public GameObject diente14;
	public GameObject diente15;
	/// <summary>
	/// Visible meshes that ExplotaPico matches to collider names b5 to b29. A hit name with no
	/// field here, such as b8 or b19, still has its collider disabled and still deals damage.
	/// </summary>
	public GameObject pico5;
	public GameObject pico6;
	public GameObject pico7;
	public GameObject pico9;
	public GameObject pico10;
	public GameObject pico11;
	public GameObject pico12;
	public GameObject pico13;
	public GameObject pico14;
	public GameObject pico15;
	public GameObject pico16;
	public GameObject pico17;
	public GameObject pico18;
	public GameObject pico20;
	public GameObject pico21;
	public GameObject pico22;
	public GameObject pico23;
	public GameObject pico24;
	public GameObject pico25;
	public GameObject pico26;
	public GameObject pico27;
	public GameObject pico28;
	public GameObject pico29;
	public GameObject corazon;
	/// <summary>
	/// Holds the collider the latest handler disabled and is overwritten on each destroying hit.
	/// </summary>
	Collider col;

	public GameObject arma; //Objeto de la escopeta:
	public GameObject explotaDiente;
	public GameObject newExplotaDiente;
	public GameObject disparo;
	public GameObject newDisparo;
	/// <summary>
	/// Half the vector from the hit part to the gun, recomputed by every part handler. The tooth
	/// and pico handlers add it to the part position so the explosion appears halfway toward the
	/// gun.
	/// </summary>
	public Vector3 punto;
	public Image mira;
	public Image finger;
	public Text balasText;
	public string nombre;
	GameObject elegido;
	public AudioClip explosionSound;
	public AudioClip cuernoSound;
	public AudioClip corazonSound;
	public AudioClip addAmmoSound;
	public AudioClip noAmmoSound;
	public AudioClip winSound;
	//Objeto chispa del arma cuando se dispara:
	public GameObject chispaArma;
	//Cursor del raton en el espacio:
	float cx;
	float cy;
	/// <summary>
	/// Ammo count. Start sets it to 50, and Shoot never leaves it below 0.
	/// </summary>
	int balas;
	/// <summary>
	/// Moved to each hit point so that arma.LookAt can aim the gun there.
	/// </summary>
	public GameObject target;
	//Variables para proteger el panel de touch base en la pantalla:
	float esquinaXI;
	float esquinaXD;
	float esquinaYT;
	float esquinaYD;
	float ancho;
	float alto;
	float miniAncho;
	float miniAlto;
	//Particulas de explosion:
	public GameObject particulasSangre;
	Rect padRec;
	/// <summary>
	/// Drag pad bounds in pixels, set in Start.
	/// </summary>
	float swi;
	float swd;
	float sht;
	float shb;
	Renderer rend;
	Renderer rend6;
	Renderer rend7;
	Renderer rend9;
	/// <summary>
	/// Touch drag state: fp is where the touch began, lp is where it is now, ax and ay hold the
	/// crosshair position when the drag began, and dx and dy are the drag distance.
	/// </summary>
	Vector2 fp;
	Vector2 lp;
	float dx;
	float dy;
	float ax;
	float ay;
	/// <summary>
	/// Hit counters for the left horn, right horn and heart. Only reaching the exact threshold
	/// destroys the part, and its collider is then disabled so later rays pass it.
	/// </summary>
	byte damageCI;
	byte damageCD;
	byte damageH;
	public GameObject huesoH;
	public GameObject heart;
	public GameObject sangre;
	private GameObject newSangre;
	public GameObject huesoI;
	public GameObject huesoD;
	public GameObject cuernoI;
	public GameObject cuernoD;
	public GameObject explotaCuerno;
	/// <summary>
	/// Set only by Win. Once true, Shoot and AddAmmo do nothing.
	/// </summary>
	bool winner;

	private GameObject newExplotaCuerno;

	public GameObject imageWinner;

	public virtual void Start()
	{
		imageWinner.gameObject.SetActive(false);
		// On a 1920x1080 screen the pad spans x 1152 to 1900.8 and y 162 to 540, because screen y
		// grows upward from the bottom.
		swi = Screen.width*0.6f;
		swd = Screen.width*0.99f;
		
		sht = Screen.height*0.15f;
		shb = Screen.height*0.5f;

		esquinaXI = Screen.width*0.05f;
		esquinaXD = Screen.width*0.95f;
		esquinaYT = Screen.width*0.95f;
		esquinaYD = Screen.width*0.05f;
		ancho = esquinaXD - esquinaXI;
		alto = esquinaYT - esquinaYD;
		
		miniAncho = Screen.width*0.99f - Screen.width*0.6f;
		miniAlto = Screen.height*0.5f - Screen.height*0.15f;
		balas = 50;
		balasText.text = "Ammo: " + balas;
		// Seeds the drag origin so that a Moved touch without a recorded Began still offsets from
		// the crosshair's real position.
		ax = mira.transform.position.x;
		ay = mira.transform.position.y;
		// Sets the local y angle and then the x angle in two read-modify-write steps. The angles
		// are read back between steps.
		Vector3 angulosArma = arma.transform.localEulerAngles;
		angulosArma.y = 180;
		arma.transform.localEulerAngles = angulosArma;
		angulosArma = arma.transform.localEulerAngles;
		angulosArma.x = 180;
		arma.transform.localEulerAngles = angulosArma;
		// Each axis cancels out to a fixed scale: ancho/(ancho*1.5) is about 0.667 and
		// alto/(alto*1.8) is about 0.556, whatever the screen size, as long as ancho and alto are
		// nonzero.
		finger.transform.localScale = new Vector3(ancho/(ancho*1.5f), alto/(alto*1.8f), 0);
		// Places the finger image at the pad's left edge (swi) and upper edge (shb).
		Vector3 posicionFinger = finger.transform.position;
		posicionFinger.x = swi;
		posicionFinger.y = shb;
		finger.transform.position = posicionFinger;
	}

	/// <summary>
	/// Adds one round per call, updates the label and plays the pickup sound. Calls after a win are
	/// ignored.
	/// </summary>
	public virtual void AddAmmo()
	{
		if (!winner)
		{
			balas++;
			balasText.text = "Ammo: " + balas;
			this.GetComponent<AudioSource>().PlayOneShot(addAmmoSound);
		}
	}

	/// <summary>
	/// Stop cuts off whatever the shared AudioSource is playing before the win clip starts. winner
	/// blocks firing and ammo pickup from then on.
	/// </summary>
	public virtual void Win()
	{
		winner = true;
		imageWinner.gameObject.SetActive(true);
		this.GetComponent<AudioSource>().Stop();
		this.GetComponent<AudioSource>().PlayOneShot(winSound);
	}

	/// <summary>
	/// Public, so it can be called from elsewhere as well as from Update on the space key.
	/// </summary>
	public virtual void Shoot()
	{
		if (!winner)
		{
			// The bullet is spent before the check, so a shot at 1 ammo drops it to 0 and still
			// fires; at 0 it goes to -1, fails with the empty sound and is reset to 0.
			balas--;
			if (balas < 0)
			{
				this.GetComponent<AudioSource>().PlayOneShot(noAmmoSound);
				balas = 0;
				balasText.text = "Ammo: " + balas;
			}
			else
			{
				balasText.text = "Ammo: " + balas;
				this.GetComponent<AudioSource>().PlayOneShot(explosionSound);
				cx = Input.mousePosition.x;
				// The muzzle effect is created at the gun, made its child and snapped to local
				// zero. Its local y angle is set to 0, so it faces along the gun.
				newDisparo = Instantiate(disparo, arma.transform.position, Quaternion.identity);
				newDisparo.transform.parent = arma.transform;
				newDisparo.transform.localPosition = Vector3.zero;
				Vector3 angulosDisparo = newDisparo.transform.localEulerAngles;
				angulosDisparo.y = 0;
				newDisparo.transform.localEulerAngles = angulosDisparo;
				// Uses the crosshair's transform position as a screen point, the same pixel space
				// Update clamps it in.
				Ray ray = Camera.main.ScreenPointToRay(mira.transform.position);
				RaycastHit hit = default(RaycastHit);
				Debug.DrawLine(ray.origin, hit.point, Color.red);
				// Only the nearest collider within 3000 units is hit; a miss still spends the
				// bullet.
				if (Physics.Raycast(ray, out hit, 3000))
				{
					// Scaling by Vector3.one leaves the normal unchanged, so the point sits one
					// unit off the surface. For example, a hit at (0,2,5) with normal (0,0,-1)
					// gives (0,2,4).
					Vector3 posicion;
					// Compute position:
					posicion = hit.point + Vector3.Scale(hit.normal, Vector3.one);
					// Reference the hit object and set the name:
					elegido = hit.transform.gameObject;
					// The checks below run one after another and are not exclusive. An object
					// whose tag and name both match would go to two handlers.
					nombre = elegido.transform.name; // El raycast crea un vector que apunta hacia donde señala la focal (la mira) y se expande
					// hasta encontrar un objeto. El raycast tiene en cuenta el objeto mas cercano a la camara (focal) en caso de haber varios
					// objetos que co acasaran con el vector. El vector es el "hit". posicion es la variable que guarda ese punto.
					target.transform.position = posicion; // lo mueve a la posición de impacto final del raycast.
					arma.transform.LookAt(target.transform); // apunta arma.						
					// Blood particles are spawned at the offset point and removed after two
					// seconds.
					GameObject particulaSangre;
					particulaSangre = Instantiate(particulasSangre, posicion, Quaternion.identity);
					Object.Destroy(particulaSangre, 2);
					// The muzzle effect is parented to the gun, so it follows the gun until it is
					// destroyed two seconds later; a miss destroys it after the same time.
					Object.Destroy(newDisparo, 2);
					// SI DAMOS A UN DIENTE:
					if (elegido.gameObject.tag == "Diente")
						ExplotaDiente(elegido);
					// SI DAMOS A UN CUERNO:
					if (elegido.gameObject.name == "bcuernod")
						ExplotaCuernoDerecho(elegido);
					// SI DAMOS AL OTRO CUERNO:
					if (elegido.gameObject.name == "bcuernoi")
						ExplotaCuernoIzquierdo(elegido);
					// SI DAMOS A UN COLMILLO:
					if (elegido.gameObject.tag == "Pico")
						ExplotaPico(elegido);
					// SI DAMOS AL CUERPO:
					if (elegido.gameObject.tag == "Cuerpo")
						ExplotaCuerpo();
					// SI DAMOS AL CORAZON:
					if (elegido.gameObject.tag == "Corazon")
						ExplotaCorazon(elegido);
				}
				else
					Object.Destroy(newDisparo, 2);
			}
		}
	}

	/// <summary>
	/// Polls input every frame, so the crosshair moves and the space key fires even when Shoot
	/// would do nothing after a win.
	/// </summary>
	public virtual void Update()
	{
		cx = Input.mousePosition.x;
		cy = Input.mousePosition.y;
		if (Input.GetKeyDown("space"))
			Shoot();
		// The gate tests Input.mousePosition, not each touch's own position. The bounds are
		// strict, so a pointer exactly on an edge is outside.
		if (!(cx <= swi) && !(cx >= swd) && !(cy <= sht) && !(cy >= shb))
		{
			foreach (Touch touch in Input.touches)
			{
				// Each touch in the frame is handled in order, and all of them share fp, ax and
				// ay, so with several fingers the last one processed wins.
				if (touch.phase == TouchPhase.Began)
				{
					fp = touch.position;
					ax = mira.transform.position.x;
					ay = mira.transform.position.y;
				}
				// The crosshair follows the drag at 1.5 times its length. Dragging 100 px right
				// from a start at x=500 puts it at x=650.
				if (touch.phase == TouchPhase.Moved)
				{
					lp = touch.position;
					dx = lp.x - fp.x;
					dy = lp.y - fp.y;
					mira.transform.position = new Vector3(ax + dx*1.5f, ay + dy*1.5f, 0);
				}
				// Stores the final position so that the next drag starts from where this one left
				// the crosshair.
				if (touch.phase == TouchPhase.Ended)
				{
					ax = mira.transform.position.x;
					ay = mira.transform.position.y;
				}
			}
		}
		// Clamps the crosshair inside 10–95% of width and 20–95% of height. The else chain fixes
		// only one bound per frame, so a corner overshoot takes two frames. Each snap lands 1.5%
		// or 0.5% inside the margin, so a width of 1000 and x=50 gives x=115.
		if (!(mira.transform.position.x >= Screen.width*0.1f))
		{
			Vector3 posicionMira = mira.transform.position;
			posicionMira.x = Screen.width*0.115f;
			mira.transform.position = posicionMira;
		}
		else
		{
			if (!(mira.transform.position.x <= Screen.width*0.95f))
			{
				Vector3 posicionMira = mira.transform.position;
				posicionMira.x = Screen.width*0.945f;
				mira.transform.position = posicionMira;
			}
			else
			{
				if (!(mira.transform.position.y >= Screen.height*0.2f))
				{
					Vector3 posicionMira = mira.transform.position;
					posicionMira.y = Screen.height*0.215f;
					mira.transform.position = posicionMira;
				}
				else
				{
					if (!(mira.transform.position.y <= Screen.height*0.95f))
					{
						Vector3 posicionMira = mira.transform.position;
						posicionMira.y = Screen.height*0.945f;
						mira.transform.position = posicionMira;
					}
				}
			}
		}
	}

	/// <summary>
	/// Disables the hit collider first so the tooth cannot be hit again. Every name check runs, and
	/// a name that matches none still spawns the explosion and deals damage. A tooth at (0,0,10)
	/// with the gun at the origin gives punto (0,0,-5), so the explosion appears at (0,0,5). Each
	/// tooth hit deals 0.01.
	/// </summary>
	public virtual void ExplotaDiente(GameObject colObj)
	{
		this.GetComponent<AudioSource>().PlayOneShot(corazonSound);
		col = colObj.GetComponent<Collider>();
		col.enabled = false;
		if (colObj.gameObject.name == "bd1")
		{
			rend = diente1.GetComponent<Renderer>();
			rend.enabled = false;
		}
		if (colObj.gameObject.name == "bd2")
		{
			rend = diente2.GetComponent<Renderer>();
			rend.enabled = false;
		}
		if (colObj.gameObject.name == "bd3")
		{
			rend = diente3.GetComponent<Renderer>();
			rend.enabled = false;
		}
		if (colObj.gameObject.name == "bd4")
		{
			rend = diente4.GetComponent<Renderer>();
			rend.enabled = false;
		}
		if (colObj.gameObject.name == "bd5")
		{
			rend = diente5.GetComponent<Renderer>();
			rend.enabled = false;
		}
		if (colObj.gameObject.name == "bd6")
		{
			rend = diente6.GetComponent<Renderer>();
			rend.enabled = false;
		}
		if (colObj.gameObject.name == "bd7")
		{
			rend = diente7.GetComponent<Renderer>();
			rend.enabled = false;
		}
		if (colObj.gameObject.name == "bd8")
		{
			rend = diente8.GetComponent<Renderer>();
			rend.enabled = false;
		}
		if (colObj.gameObject.name == "bd9")
		{
			rend = diente9.GetComponent<Renderer>();
			rend.enabled = false;
		}
		if (colObj.gameObject.name == "bd10")
		{
			rend = diente10.GetComponent<Renderer>();
			rend.enabled = false;
		}
		if (colObj.gameObject.name == "bd11")
		{
			rend = diente11.GetComponent<Renderer>();
			rend.enabled = false;
		}
		if (colObj.gameObject.name == "bd12")
		{
			rend = diente12.GetComponent<Renderer>();
			rend.enabled = false;
		}
		if (colObj.gameObject.name == "bd13")
		{
			rend = diente13.GetComponent<Renderer>();
			rend.enabled = false;
		}
		if (colObj.gameObject.name == "bd14")
		{
			rend = diente14.GetComponent<Renderer>();
			rend.enabled = false;
		}
		if (colObj.gameObject.name == "bd15")
		{
			rend = diente15.GetComponent<Renderer>();
			rend.enabled = false;
		}
		Vector3 haciaArma = arma.transform.position - colObj.transform.position;
		punto.x = haciaArma.x*0.5f;
		punto.y = haciaArma.y*0.5f;
		punto.z = haciaArma.z*0.5f;
		newExplotaDiente = Instantiate(explotaDiente, colObj.transform.position + punto, Quaternion.identity);
		Object.Destroy(newExplotaDiente, 2);
		this.barraVida.SendMessage("Damage", 0.01f);
	}

	/// <summary>
	/// Works like ExplotaDiente, with the pico meshes and names. It reuses the tooth explosion
	/// prefab and its field.
	/// </summary>
	public virtual void ExplotaPico(GameObject colObj)
	{
		this.GetComponent<AudioSource>().PlayOneShot(corazonSound);
		col = colObj.GetComponent<Collider>();
		col.enabled = false;
		if (colObj.gameObject.name == "b5")
		{
			rend = pico5.GetComponent<Renderer>();
			rend.enabled = false;
		}

		if (colObj.gameObject.name == "b6")
		{
			rend = pico6.GetComponent<Renderer>();
			rend.enabled = false;
		}

		if (colObj.gameObject.name == "b7")
		{
			rend = pico7.GetComponent<Renderer>();
			rend.enabled = false;
		}

		if (colObj.gameObject.name == "b9")
		{
			rend = pico9.GetComponent<Renderer>();
			rend.enabled = false;
		}

		if (colObj.gameObject.name == "b10")
		{
			rend = pico10.GetComponent<Renderer>();
			rend.enabled = false;
		}

		if (colObj.gameObject.name == "b11")
		{
			rend = pico11.GetComponent<Renderer>();
			rend.enabled = false;
		}

		if (colObj.gameObject.name == "b12")
		{
			rend = pico12.GetComponent<Renderer>();
			rend.enabled = false;
		}

		if (colObj.gameObject.name == "b13")
		{
			rend = pico13.GetComponent<Renderer>();
			rend.enabled = false;
		}

		if (colObj.gameObject.name == "b14")
		{
			rend = pico14.GetComponent<Renderer>();
			rend.enabled = false;
		}

		if (colObj.gameObject.name == "b15")
		{
			rend = pico15.GetComponent<Renderer>();
			rend.enabled = false;
		}

		if (colObj.gameObject.name == "b16")
		{
			rend = pico16.GetComponent<Renderer>();
			rend.enabled = false;
		}

		if (colObj.gameObject.name == "b17")
		{
			rend = pico17.GetComponent<Renderer>();
			rend.enabled = false;
		}

		if (colObj.gameObject.name == "b18")
		{
			rend = pico18.GetComponent<Renderer>();
			rend.enabled = false;
		}

		if (colObj.gameObject.name == "b20")
		{
			rend = pico20.GetComponent<Renderer>();
			rend.enabled = false;
		}

		if (colObj.gameObject.name == "b21")
		{
			rend = pico21.GetComponent<Renderer>();
			rend.enabled = false;
		}

		if (colObj.gameObject.name == "b22")
		{
			rend = pico22.GetComponent<Renderer>();
			rend.enabled = false;
		}

		if (colObj.gameObject.name == "b23")
		{
			rend = pico23.GetComponent<Renderer>();
			rend.enabled = false;
		}

		if (colObj.gameObject.name == "b24")
		{
			rend = pico24.GetComponent<Renderer>();
			rend.enabled = false;
		}

		if (colObj.gameObject.name == "b25")
		{
			rend = pico25.GetComponent<Renderer>();
			rend.enabled = false;
		}

		if (colObj.gameObject.name == "b26")
		{
			rend = pico26.GetComponent<Renderer>();
			rend.enabled = false;
		}

		if (colObj.gameObject.name == "b27")
		{
			rend = pico27.GetComponent<Renderer>();
			rend.enabled = false;
		}

		if (colObj.gameObject.name == "b28")
		{
			rend = pico28.GetComponent<Renderer>();
			rend.enabled = false;
		}

		if (colObj.gameObject.name == "b29")
		{
			rend = pico29.GetComponent<Renderer>();
			rend.enabled = false;
		}

		Vector3 haciaArma = arma.transform.position - colObj.transform.position;
		punto.x = haciaArma.x*0.5f;
		punto.y = haciaArma.y*0.5f;
		punto.z = haciaArma.z*0.5f;
		newExplotaDiente = Instantiate(explotaDiente, colObj.transform.position + punto, Quaternion.identity);
		Object.Destroy(newExplotaDiente, 2);
		this.barraVida.SendMessage("Damage", 0.01f);
	}

	/// <summary>
	/// Every hit plays the horn sound and deals 0.005. The eighth hit adds 0.2 more, for a total of
	/// 8*0.005+0.2 = 0.24, then hides cuernoI and disables the collider.
	/// </summary>
	public virtual void ExplotaCuernoIzquierdo(GameObject colObj)
	{
		this.GetComponent<AudioSource>().PlayOneShot(cuernoSound);
		Vector3 haciaArma = arma.transform.position - colObj.transform.position;
		punto.x = haciaArma.x*0.5f;
		punto.y = haciaArma.y*0.5f;
		punto.z = haciaArma.z*0.5f;
		this.barraVida.SendMessage("Damage", 0.005f);
		damageCI++;
		if (damageCI == 8)
		{
			this.GetComponent<AudioSource>().PlayOneShot(corazonSound);
			col = colObj.GetComponent<Collider>();
			col.enabled = false;
			this.barraVida.SendMessage("Damage", 0.2f);
			// The blood is kept, not destroyed, and parented to the bone so it follows it. It is
			// turned 180 degrees about y, which the right horn does not do.
			newSangre = Instantiate(sangre, huesoI.transform.position,
			                        Quaternion.identity);
			newSangre.transform.Rotate(0, 180, 0);
			newSangre.transform.parent = huesoI.transform;
			rend = cuernoI.GetComponent<Renderer>();
			rend.enabled = false;
			newExplotaCuerno = Instantiate(explotaCuerno, huesoI.transform.position,
			                               Quaternion.identity);
			// The horn explosion lasts three seconds, one longer than the tooth explosions.
			Object.Destroy(newExplotaCuerno, 3);
		}
	}

	/// <summary>
	/// Same as the left horn, but destruction comes on the seventh hit, for a total of 7*0.005+0.2
	/// = 0.235. The blood keeps its spawn rotation.
	/// </summary>
	public virtual void ExplotaCuernoDerecho(GameObject colObj)
	{
		this.GetComponent<AudioSource>().PlayOneShot(cuernoSound);
		Vector3 haciaArma = arma.transform.position - colObj.transform.position;
		punto.x = haciaArma.x*0.5f;
		punto.y = haciaArma.y*0.5f;
		punto.z = haciaArma.z*0.5f;
		this.barraVida.SendMessage("Damage", 0.005f);
		damageCD++;
		if (damageCD == 7)
		{
			this.GetComponent<AudioSource>().PlayOneShot(corazonSound);
			col = colObj.GetComponent<Collider>();
			col.enabled = false;
			this.barraVida.SendMessage("Damage", 0.2f);
			newSangre = Instantiate(sangre, huesoD.transform.position,
			                        Quaternion.identity);
			newSangre.transform.parent = huesoD.transform;
			rend = cuernoD.GetComponent<Renderer>();
			rend.enabled = false;
			newExplotaCuerno = Instantiate(explotaCuerno, huesoD.transform.position,
			                               Quaternion.identity);
			Object.Destroy(newExplotaCuerno, 3);
		}
	}

	/// <summary>
	/// Deals 0.005 with no sound, effect or collider change, so the body can be hit any number of
	/// times.
	/// </summary>
	public virtual void ExplotaCuerpo()
	{
		this.barraVida.SendMessage("Damage", 0.005f);
	}

	/// <summary>
	/// The heart follows the horn pattern and uses the horn sound and explosion. The sixth hit
	/// destroys it for a total of 6*0.005+0.2 = 0.23, and it hides the renderer on heart, not on
	/// corazon.
	/// </summary>
	public virtual void ExplotaCorazon(GameObject colObj)
	{
		this.GetComponent<AudioSource>().PlayOneShot(cuernoSound);
		Vector3 haciaArma = arma.transform.position - colObj.transform.position;
		punto.x = haciaArma.x*0.5f;
		punto.y = haciaArma.y*0.5f;
		punto.z = haciaArma.z*0.5f;
		this.barraVida.SendMessage("Damage", 0.005f);
		damageH++;
		if (damageH == 6)
		{
			this.GetComponent<AudioSource>().PlayOneShot(corazonSound);
			col = colObj.GetComponent<Collider>();
			col.enabled = false;
			this.barraVida.SendMessage("Damage", 0.2f);
			newSangre = Instantiate(sangre, huesoH.transform.position, Quaternion.identity);
			newSangre.transform.parent = huesoH.transform;
			rend = heart.GetComponent<Renderer>();
			rend.enabled = false;
			newExplotaCuerno = Instantiate(explotaCuerno, huesoH.transform.position,
			                               Quaternion.identity);
			Object.Destroy(newExplotaCuerno, 3);
		}
	}
}

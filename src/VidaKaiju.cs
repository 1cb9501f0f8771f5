/*
 * Turns hits on the monster's parts into damage by sending Damage with an amount to barraVida.
 * ExplotaDiente and ExplotaPico first hide the diente or pico field that matches the hit object's
 * name. They then spawn the explotaDiente effect halfway between the hit object and arma, and send
 * the damage. The cuerno and cuerpo methods only send damage: 0.02 per diente, 0.03 per pico, 0.1
 * per cuerno and 0.005 for the body.
 */
using UnityEngine;
using System;

[Serializable]
public class VidaKaiju : MonoBehaviour
{
	//**Dientes
		public GameObject barraVida;
		public GameObject diente1, diente2, diente3, diente4, diente5;
		public GameObject diente6, diente7, diente8, diente9, diente10;
		public GameObject diente11, diente12, diente13, diente14, diente15;
		
		//**Picos
		public GameObject pico5, pico6, pico7, pico9, pico10;
	/// <summary>
	/// The pico fields skip numbers 8 and 19, matching the b names tested in ExplotaPico.
	/// </summary>
	public GameObject pico11, pico12, pico13, pico14, pico15;
	public GameObject pico16, pico17, pico18, pico20, pico21;
	public GameObject pico22, pico23, pico24, pico25, pico26;
	public GameObject pico27, pico28, pico29;

	public GameObject corazon;

	Renderer rend;
	Collider col;
	
	//pez
	public GameObject arma;
	public GameObject explotaDiente; //prefab
	/// <summary>
	/// Holds only the most recent effect instance; each call overwrites it, and the 2 s Destroy
	/// already scheduled still removes the earlier one.
	/// </summary>
	public GameObject newExplotaDiente;
	/// <summary>
	/// Reused as scratch by both Explota methods; it holds half the vector from the hit object to
	/// arma.
	/// </summary>
	public Vector3 punto;
	
	//********************
	public virtual  void ExplotaDiente(GameObject colObj){
		
		// The tests are separate ifs, not else-if, but each literal differs, so at most one
		// matches; bd1 to bd3 receive a Desactiva message, while bd4 to bd15 deactivate the whole
		// object.
		if (colObj.gameObject.name == "bd1")
			diente1.SendMessage ("Desactiva");

		if (colObj.gameObject.name == "bd2")
			diente2.SendMessage ("Desactiva");

		if (colObj.gameObject.name == "bd3")
			diente3.SendMessage ("Desactiva");

		if (colObj.gameObject.name == "bd4")
			diente4.gameObject.SetActive (false);
		
		if (colObj.gameObject.name == "bd5")
			diente5.gameObject.SetActive (false);


		if (colObj.gameObject.name == "bd6")
			diente6.gameObject.SetActive (false);

		if (colObj.gameObject.name == "bd7")
			diente7.gameObject.SetActive (false);

		if (colObj.gameObject.name == "bd8")
			diente8.gameObject.SetActive (false);

		if (colObj.gameObject.name == "bd9")
			diente9.gameObject.SetActive (false);

		if (colObj.gameObject.name == "bd10")
			diente10.gameObject.SetActive (false);

		if (colObj.gameObject.name == "bd11")
			diente11.gameObject.SetActive (false);

		if (colObj.gameObject.name == "bd12")
			diente12.gameObject.SetActive (false);

		if (colObj.gameObject.name == "bd13")
			diente13.gameObject.SetActive (false);

		if (colObj.gameObject.name == "bd14")
			diente14.gameObject.SetActive (false);

		if (colObj.gameObject.name == "bd15")
			diente15.gameObject.SetActive (false);

		// The effect lands midway toward arma: a hit at (0,0,0) with arma at (4,2,0) gives punto
		// (2,1,0) and a spawn point of (2,1,0).
		Vector3 haciaArma = arma.transform.position - colObj.transform.position;
		punto.x = haciaArma.x * 0.5f;
		punto.y = haciaArma.y * 0.5f;
		punto.z = haciaArma.z * 0.5f;
		
		// This and the damage below run even when the name matched no branch.
		newExplotaDiente = Instantiate(explotaDiente, colObj.transform.position+punto , Quaternion.identity);
		Destroy (newExplotaDiente, 2.0f);
		
		barraVida.SendMessage ("Damage",0.02f);
		}

	/// <summary>
	/// Same steps as ExplotaDiente, with b names and a damage of 0.03.
	/// </summary>
	public virtual  void ExplotaPico(GameObject colObj){
		
		if (colObj.gameObject.name == "b5")
			pico5.gameObject.SetActive (false);

		if (colObj.gameObject.name == "b6")
			pico6.gameObject.SetActive (false);

		if (colObj.gameObject.name == "b7")
			pico7.gameObject.SetActive (false);

		if (colObj.gameObject.name == "b9")
			pico9.gameObject.SetActive (false);

		if (colObj.gameObject.name == "b10")
		{
			pico10.gameObject.SetActive (false);
		}

		if (colObj.gameObject.name == "b11")
			pico11.gameObject.SetActive (false);

		if (colObj.gameObject.name == "b12")
			pico12.gameObject.SetActive (false);

		if (colObj.gameObject.name == "b13")
			pico13.gameObject.SetActive (false);

		if (colObj.gameObject.name == "b14")
			pico14.gameObject.SetActive (false);

		if (colObj.gameObject.name == "b15")
			pico15.gameObject.SetActive (false);

		if (colObj.gameObject.name == "b16")
			pico16.gameObject.SetActive (false);

		if (colObj.gameObject.name == "b17")
			pico17.gameObject.SetActive (false);

		if (colObj.gameObject.name == "b18")
			pico18.gameObject.SetActive (false);

		if (colObj.gameObject.name == "b20")
		{
			pico20.gameObject.SetActive (false);
		}

		if (colObj.gameObject.name == "b21")
			pico21.gameObject.SetActive (false);

		if (colObj.gameObject.name == "b22")
			pico22.gameObject.SetActive (false);

		if (colObj.gameObject.name == "b23")
			pico23.gameObject.SetActive (false);

		if (colObj.gameObject.name == "b24")
			pico24.gameObject.SetActive (false);

		if (colObj.gameObject.name == "b25")
			pico25.gameObject.SetActive (false);

		if (colObj.gameObject.name == "b26")
			pico26.gameObject.SetActive (false);

		if (colObj.gameObject.name == "b27")
			pico27.gameObject.SetActive (false);

		if (colObj.gameObject.name == "b28")
			pico28.gameObject.SetActive (false);

		if (colObj.gameObject.name == "b29")
			pico29.gameObject.SetActive (false);
		


		Vector3 haciaArma = arma.transform.position - colObj.transform.position;
		punto.x = haciaArma.x * 0.5f;
		punto.y = haciaArma.y * 0.5f;
		punto.z = haciaArma.z * 0.5f;
		
		newExplotaDiente = Instantiate(explotaDiente, colObj.transform.position+punto , Quaternion.identity);
		Destroy (newExplotaDiente, 2.0f);
		
		barraVida.SendMessage ("Damage",0.03f);
		
	}



	/// <summary>
	/// Both cuerno methods send the same 0.1, five times a diente hit.
	/// </summary>
	public virtual  void ExplotaCuernoIzquierdo(){

		//balas en el cuerno izquierdo: hacen 0.1 de daño
		// desde barraVida se llama al método Damage

		barraVida.SendMessage ("Damage",0.1f);

		
	}
	
	public virtual  void ExplotaCuernoDerecho(){
		
		
		barraVida.SendMessage ("Damage",0.1f);


		
	}

	//Recibe ataques del cuerpo
	//perfilPez
	public virtual  void ExplotaCuerpo(){
		
		// At 0.005, a body hit does a quarter of a diente hit's damage.
		barraVida.SendMessage ("Damage",0.005f);
		
	}
	
	public virtual  void Main (){
	}
}

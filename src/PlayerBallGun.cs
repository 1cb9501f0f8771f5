/*
 * Each left click fires a bomb from this object toward the sight object, and entering a trigger
 * with a RedBall-tagged object sends GameOver to GameBrain and removes that ball.
 */
using UnityEngine;

[System.Serializable]
public class PlayerBallGun : MonoBehaviour
{
	public GameObject sight;
	public GameObject bomb;
	public AudioClip shootSound;
	public GameObject GameBrain;
	GameObject newBomb;
	Vector3 direction;
	
	public virtual void Update ()
	{
		
		direction = sight.transform.position - transform.position;
		
		if (Input.GetMouseButtonDown(0))
		{
			GetComponent<AudioSource>().PlayOneShot(shootSound);
			newBomb = Instantiate(bomb, transform.position, Quaternion.identity);
			newBomb.GetComponent<Rigidbody>().AddForce(direction*5000);
			Destroy(newBomb,10);
		}
	}


	public virtual void OnTriggerEnter(Collider colObj)
	{
		
		if (colObj.gameObject.tag == "RedBall")
		{
			GameBrain.SendMessage("GameOver");
			Destroy(colObj.gameObject);
		}
	}
	
	
}

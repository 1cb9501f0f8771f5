using UnityEngine;

/// <summary>
/// RaycastGun sends Spawn to each object tagged Bot that it hits: the bot goes back to where it stood at Start.
/// </summary>
[System.Serializable]
public class SpawnBot : MonoBehaviour
{
	Vector3 posicionInicial;

	public virtual void Start ()
	{
		posicionInicial = transform.position;
	}

	public virtual void Spawn ()
	{
		transform.position = posicionInicial;
	}
}

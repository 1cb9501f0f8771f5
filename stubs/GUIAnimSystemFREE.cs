// Small working replacement of the GUIAnimSystemFREE store asset, a GUI animation system: only the members the
// scripts call. The one in the scene is Instance; a move in shows a panel at once and a move out hides it.
using UnityEngine;

[System.Serializable]
public class GUIAnimSystemFREE : MonoBehaviour
{
	public static GUIAnimSystemFREE Instance;
	public bool m_AutoAnimation = true;

	void Awake() => Instance = this;

	public virtual void MoveIn(Transform trans, bool isRecursive)
	{
		trans.gameObject.SetActive(true);
		print("MoveIn " + trans.name);
	}

	public virtual void MoveOut(Transform trans, bool isRecursive)
	{
		trans.gameObject.SetActive(false);
		print("MoveOut " + trans.name);
	}
}

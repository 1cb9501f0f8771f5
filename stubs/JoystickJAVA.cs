// Small working replacement of the JoystickJAVA store asset, an on-screen touch joystick: only the member the
// scripts call. The stick sits at its transform's screen position.
using UnityEngine;

[System.Serializable]
public class JoystickJAVA : MonoBehaviour
{
	/// <summary>The stick's radius in screen pixels.</summary>
	public float radio = 100f;

	/// <summary>The pointer's offset from the stick over its radius while held down within it; zero otherwise.</summary>
	public virtual Vector2 JoystickPosition
	{
		get
		{
			Vector2 offset = Input.mousePosition - transform.position;
			if (!Input.GetMouseButton(0) || offset.magnitude > radio) return Vector2.zero;
			return offset / radio;
		}
	}
}

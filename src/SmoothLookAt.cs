using UnityEngine;
using System;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Look At")]
public class SmoothLookAt : MonoBehaviour {
	
	public Transform target;
	public float damping = 6.0f;
	public bool smooth = true;
	
	
	/// <summary>
	/// Runs in LateUpdate so the target has finished moving this frame.
	/// </summary>
	public virtual void LateUpdate () {
		if (target) {
			// Slerp by deltaTime times damping eases in; at 30 fps with damping 6 each frame
			// covers a fifth of the remaining angle.
			if (smooth) {
				// Look at and dampen the rotation
				Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
					transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
			}
			else {
				// Just lookat
				transform.LookAt(target);			
				
			}
		}
	}
	
	public virtual void Start () {
		// Make the rigid body not change rotation
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
	}

	public virtual void Main (){
	}
}

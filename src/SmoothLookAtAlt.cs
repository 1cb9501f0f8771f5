/*
 * Each LateUpdate turns this object toward target, easing by Slerp at damping times frame time, or
 * snapping when smooth is off.
 */
using UnityEngine;
using System;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Look At")]
public class SmoothLookAtAlt : MonoBehaviour
{
	public Transform target;
	public float damping = 6.0f;
	public bool smooth = true;

	public virtual  void LateUpdate () {
	if (target)
	{
	if (smooth)
	{
	Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
	transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
	}
	else
	{
	transform.LookAt(target);
	}
	}
	}

	/// <summary>
	/// A Rigidbody's rotation is frozen so physics does not fight this turning.
	/// </summary>
	public virtual  void Start () {
	if (GetComponent<Rigidbody>())
	GetComponent<Rigidbody>().freezeRotation = true;
	}
	
	public virtual  void Main (){
	}
}

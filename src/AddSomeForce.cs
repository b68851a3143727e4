/*
 * Gives the rigidbody one random spin, at most 10 radians per second, on its first physics step.
 */
using UnityEngine;

/// <summary>
/// Test colliding object
/// </summary>
public class AddSomeForce : MonoBehaviour
{
	private bool done;

	public Transform aChild;

	void Awake ()
	{
		Transform[] children = GetComponentsInChildren<Transform>();
		// Throws unless at least two Transforms are found.
		aChild = children[1];
	}
	
	void FixedUpdate ()
	{
		if (done) return;
		
		done = true;
		rigidbody.angularVelocity = Random.insideUnitSphere * 10.0f;
	}
}

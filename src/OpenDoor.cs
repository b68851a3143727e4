using UnityEngine;

public class OpenDoor : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.B)){
			// The impulse lands 0.3 units right of centre, so the push also spins the body.
			rigidbody.AddForceAtPosition(Vector3.forward * 10f, transform.position + new Vector3(0.3f, 0, 0), ForceMode.Impulse);
		}
	}
}

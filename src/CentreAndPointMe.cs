using UnityEngine;

public class CentreAndPointMe : MonoBehaviour {
	
	public Transform ball1;
	public Transform ball2;
		
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 postemp = ball1.position-ball2.position;
		transform.position = ball2.position + 0.5f*postemp;
		Vector3 up = Vector3.up;
		// Centred between the balls, facing 90 degrees round world up from the line joining them.
		transform.rotation = Quaternion.LookRotation (Quaternion.AngleAxis(90,up)*postemp, up);
	}
}

using UnityEngine;

public class MainGUI : MonoBehaviour {

	public Texture2D officeImg2;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnGUI() {
		// On a 1920x1080 screen the rect is x 192, y 54, width 1536, height 540.
		GUI.Label(new Rect( Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.8f, Screen.height * 0.5f ), officeImg2 );
	}
}

using UnityEngine;

public class DestroySound : MonoBehaviour {
    float leng;
    AudioSource au;


	// Use this for initialization
	void Start () {
        au = GetComponent<AudioSource>();

        // With no clip the object still goes away, after a one second fallback.
        if (au.clip != null)
        {
            leng = au.clip.length;
            // Invoke finds the method by name, so renaming Destroy() silently stops the cleanup.
            Invoke("Destroy", leng);
        }
        else Invoke("Destroy", 1);

    }

    void Destroy()
    {
         Destroy(this.gameObject);
    }
	// Update is called once per frame
	void Update () {

    }
}

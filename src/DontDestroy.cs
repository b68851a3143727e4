/*
 * Keeps one DontDestroy object alive across scene loads: the first to wake becomes the shared
 * instance, and a later copy on another GameObject is destroyed.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour {
    static DontDestroy instance;
	// Use this for initialization
	void Awake () {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != null && (instance.gameObject !=this.gameObject)) 
        {
            Destroy(this.gameObject);
        }
        DontDestroyOnLoad(this.gameObject);
	}

    /// <summary>
    /// Returns null until some instance has run Awake.
    /// </summary>
    public static DontDestroy Instance()
    {
        return instance;
    }

	void Start () {

	}

	// Update is called once per frame
	void Update () {
	
	}
}

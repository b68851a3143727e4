using UnityEngine;

public class EventManager : MonoBehaviour
{
    /// <summary>
    /// Filled in the Inspector; the array is empty if nothing is assigned.
    /// </summary>
    public string[] eventMessages;
	// Use this for initialization
	void Start ()
	    {
	
	    }

	// Update is called once per frame
	void Update ()
	    {

	    }
}

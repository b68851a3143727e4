using UnityEngine;

/// <summary>
/// Is deserializing Awake test script
/// </summary>
public class IsDeserializing : MonoBehaviour
{
	// Use this for initialization
	void Awake ()
	{
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}

using UnityEngine;

public class RenameObject : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		if (LevelSerializer.IsDeserializing == false) //just for the test
		{
			// Names run from 0 to 99999; Range excludes the upper int bound.
			name = Random.Range(0, 100000).ToString();
		}
	}
}

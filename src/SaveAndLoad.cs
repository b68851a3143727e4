using UnityEngine;

/// <summary>
/// Save and load example script
/// </summary>
public class SaveAndLoad : MonoBehaviour
{
	public int[] array;
	public object arrayObject;
	public GameObject theObject; //To save only this game object
	public byte[] data; //for saving what ever
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.S))
		{
			// S saves only theObject, by its UniqueIdentifier Id, into data; theObject needs that
			// component.
			data = LevelSerializer.SerializeLevel(false, theObject.GetComponent<UniqueIdentifier>().Id);
		}
		
		if (Input.GetKeyDown(KeyCode.L))
		{
			// L loads whatever S last stored in data.
			LevelSerializer.LoadNow(data, false, false);
		}
	}
}

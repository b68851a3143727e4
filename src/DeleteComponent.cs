using UnityEngine;

[AddComponentMenu( "Storage/Tests/Delete Component" )]
public class DeleteComponent : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		// Only on a fresh start, not when the scene is being loaded.
		if (LevelSerializer.IsDeserializing == false)
		{
			//Attempt to delete
			Destroy(GetComponent<DeletedComponent>());
		}
	}
}

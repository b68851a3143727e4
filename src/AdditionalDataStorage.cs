using UnityEngine;

/// <summary>
/// Additional data storage.
/// </summary>
[AddComponentMenu("Storage/Tests/Additional Data Storage")]
public class AdditionalDataStorage : MonoBehaviour {

	/// <summary>
	/// Created in Start only when not loading and still null, so loaded data is kept.
	/// </summary>
	public AdditionalData data;

	// Use this for initialization
	void Start () {
		
		//Check if is creating
		if (LevelSerializer.IsDeserializing) return;
		
		//Create only if nothing
		if (data == null) {
			data = AdditionalData.CreateInstance<AdditionalData>();
		}
	}
}

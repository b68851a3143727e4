using UnityEngine;

public class ArrayOfPrefabs : MonoBehaviour
{
	public GUIStyle style;
	public Transform[] prefabs;
	public TextAsset aTextAsset;
	
	// Use this for initialization
	void Start ()
	{
		//Check if is creating
		if (LevelSerializer.IsDeserializing) return;
		
		// When loading, Start returns first and the style colour is left as it is.
		style.normal.textColor = Color.red;
	}
	
	void OnGUI()
	{
		GUILayout.FlexibleSpace();
		GUILayout.Label("Hello", style);
		GUILayout.FlexibleSpace();
	}
}

using UnityEngine;

/// <summary>
/// Additional data script.
/// </summary>
[AddComponentMenu("Storage/Tests/AdditionalData")]
public class AdditionalData : ScriptableObject
{
	/// <summary>
	/// Each new instance gets a random value from 0 to 1.
	/// </summary>
	public float value = Random.value;
}

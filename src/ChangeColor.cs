using UnityEngine;

//Serialized by reflection not to serialize this.color
public class ChangeColor : MonoBehaviour
{
	[SerializeThis]
	Color color;

	// Use this for initialization
	void Start ()
	{
		color.r = Random.value;
		color.g = Random.value;
		color.b = Random.value;
		color.a = 1.0f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Channels only grow, by about 0.005 per frame on average, and nothing here clamps them.
		color.r += Random.value/100.0f;
		color.g += Random.value/100.0f;
		color.b += Random.value/100.0f;
		renderer.material.color = color;
	}
}

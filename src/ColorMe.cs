/*
 * Fades the material colour from its starting colour to blue and back, forever, unless its
 * UniqueIdentifier reports it is deserializing.
 */
using UnityEngine;
using System.Collections;

public class ColorMe : MonoBehaviourEx
{
	// Use this for initialization
	void Start ()
	{

		if(GetComponent<UniqueIdentifier>().IsDeserializing == false) StartCoroutine("DoColorMe");
	}
	
	IEnumerator DoColorMe()
	{
		Color start = renderer.material.color;
		Color end   = Color.blue;
		while(true)
		{
			float t = 0.0f;
			while(t < 1.0f)
			{
				renderer.material.color = Color.Lerp(start, end, t);
				// Each leg takes about 3 seconds, because t grows by deltaTime/3 per frame.
				t+=Time.deltaTime/3.0f;
				yield return null;
			}
			
			t = 0.0f;
			while(t < 1.0f)
			{
				renderer.material.color = Color.Lerp(end, start, t);
				t+=Time.deltaTime/3.0f;
				yield return null;
			}
		}
	}
}

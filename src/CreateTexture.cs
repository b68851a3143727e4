using UnityEngine;

public class CreateTexture : MonoBehaviour {

	//Serialized by name now
	[SerializeThis]
	Texture2D texture;
	
	public Texture2D referenceTexture;
	
	// Use this for initialization
	void Start () {
		
		//Check if is creating
		if (LevelSerializer.IsDeserializing) return;
		
		
		Material myCoolMaterial = new Material(Shader.Find("Transparent/Diffuse"));
		
		if (Random.value < 0.8f) //0.8f probability of texture being created here, else to be loaded
		{
			// A 2x2 checker: (0,0) and (1,1) share one colour, (0,1) and (1,0) the other.
			texture = new Texture2D(2,2);
			
			Color colour0 = new Color(Random.value, Random.value, Random.value, 1.0f), 
			      colour1 = new Color(Random.value, Random.value, Random.value, 1.0f);
			
			texture.SetPixel(0,0,colour0);
			texture.SetPixel(0,1,colour1);
			texture.SetPixel(1,1,colour0);
			texture.SetPixel(1,0,colour1);
			
			// Apply is needed for the SetPixel changes to show.
			texture.Apply();		
		}
		else
		{
			texture = referenceTexture;
		}
		
		myCoolMaterial.mainTexture = texture;
		

		renderer.material = myCoolMaterial;
	}
}

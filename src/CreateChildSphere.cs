using UnityEngine;

public class CreateChildSphere : MonoBehaviour
{

	public Transform prefab;

	
	//For mono backend to allow AOT compilation
	static CreateChildSphere() { 
	                                         DelegateSupport.RegisterFunctionType<CreateChildSphere, string>();
	                                         DelegateSupport.RegisterFunctionType<CreateChildSphere, bool>();
	                                         DelegateSupport.RegisterFunctionType<CreateChildSphere, Transform>(); 
	}
	
	// Use this for initialization
	void Start ()
	{
		//Check if is creating
		if (LevelSerializer.IsDeserializing) return;
		
		// On a fresh start, about 40% of the time, one child spawns 3 units away in a random
		// direction.
		if (Random.value < 0.4)
		{
			Transform o = Instantiate (prefab, transform.position + Random.onUnitSphere*3.0f, Quaternion.identity) as Transform;
			o.parent = transform;
		}
	}
}

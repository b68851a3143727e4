/*
 * Holds two public references: a game object and a CreateTexture component.
 */
using UnityEngine;

[AddComponentMenu( "Storage/Tests/KeepAReference" )]
public class KeepAReference : MonoBehaviour
{
	public GameObject reference;
	public CreateTexture createTextureTest;
}

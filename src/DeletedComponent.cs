/*
 * Empty component with no fields or behaviour.
 */
using UnityEngine;

[AddComponentMenu( "Storage/Tests/Deleted Component" )]
public class DeletedComponent : MonoBehaviour {
}

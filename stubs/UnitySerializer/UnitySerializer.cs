// Stand-in for the Unity Serializer plug-in: its attributes, MonoBehaviourEx, UniqueIdentifier and DelegateSupport.
using System;
using UnityEngine;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Class)]
public class SerializeThis : Attribute { }

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Class)]
public class DoNotSerialize : Attribute { }

public class MonoBehaviourEx : MonoBehaviour { }

public class UniqueIdentifier : MonoBehaviour
{
	[SerializeField] string _id;
	// Made on first use, then kept (and saved with the level).
	public string Id { get { if (string.IsNullOrEmpty(_id)) _id = Guid.NewGuid().ToString(); return _id; } set { _id = value; } }
	public bool IsDeserializing { get { return LevelSerializer.IsDeserializing; } }
}

public static class DelegateSupport
{
	// Registers nothing: the plug-in needs it only for AOT builds.
	public static void RegisterFunctionType<TType, TReturn>() { }
}

// Stand-in for the Unity engine: ScriptableObject (asset-like data objects) and TrackedReference.
namespace UnityEngine
{
	public class ScriptableObject : Object { }

	public class TrackedReference { }
}

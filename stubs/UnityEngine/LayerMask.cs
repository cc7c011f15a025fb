// Stand-in for the Unity engine: LayerMask, a bit mask of layers.
namespace UnityEngine
{
	public struct LayerMask
	{
		public int value { get; set; }
	}
}

// Stand-in for the A* Pathfinding plug-in: no graph; the nearest node to a point is the point itself and paths are straight lines.
using UnityEngine;
using Pathfinding;

public class AstarPath : MonoBehaviour
{
	public static AstarPath active;

	void Awake()
	{
		active = this;
	}

	void OnDestroy()
	{
		if (ReferenceEquals(active, this))
			active = null;
	}

	public NNInfo GetNearest(Vector3 position, NNConstraint constraint)
	{
		return new NNInfo(new Node(position));
	}

	// No graph to update.
	public void UpdateGraphs(Bounds bounds)
	{
	}
}

namespace Pathfinding
{
	public class NNConstraint
	{
		public static NNConstraint Default { get { return new NNConstraint(); } }
	}

	public class Node
	{
		public Vector3 position;

		public Node(Vector3 position)
		{
			this.position = position;
		}
	}

	public struct NNInfo
	{
		public Node node;

		public NNInfo(Node node)
		{
			this.node = node;
		}
	}

	public class MonoModifier : MonoBehaviour
	{
	}

	// A straight path needs no smoothing.
	public class FunnelModifier : MonoModifier
	{
	}
}

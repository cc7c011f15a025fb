// Stand-in for the Input.Touches plug-in: gesture events that fire only when a host or test raises them.
using UnityEngine;

public class DragInfo
{
	public Vector2 pos;

	public DragInfo(Vector2 pos)
	{
		this.pos = pos;
	}
}

public class Tap
{
	public Vector2 pos;

	public Tap(Vector2 pos)
	{
		this.pos = pos;
	}
}

public class Gesture : MonoBehaviour
{
	public delegate void DraggingHandler(DragInfo dragInfo);
	public delegate void MultiTapHandler(Tap tap);

	public static event DraggingHandler onDraggingStartE;
	public static event DraggingHandler onDraggingE;
	public static event DraggingHandler onDraggingEndE;
	public static event MultiTapHandler onMultiTapE;

	public static void RaiseDraggingStart(DragInfo dragInfo)
	{
		if (onDraggingStartE != null)
			onDraggingStartE(dragInfo);
	}

	public static void RaiseDragging(DragInfo dragInfo)
	{
		if (onDraggingE != null)
			onDraggingE(dragInfo);
	}

	public static void RaiseDraggingEnd(DragInfo dragInfo)
	{
		if (onDraggingEndE != null)
			onDraggingEndE(dragInfo);
	}

	public static void RaiseMultiTap(Tap tap)
	{
		if (onMultiTapE != null)
			onMultiTapE(tap);
	}
}

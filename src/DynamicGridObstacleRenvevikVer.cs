using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/** Attach this to an obstacle to get the nodes in its bounds updated on request.\n
 * An axis aligned bounding box is taken from the collider and sent to the AstarPath.UpdateGraphs function.\n
 * If the combined bounding box of the new and the old bounds has a smaller volume than the sum of the two,
 * they are updated in just one call, otherwise they are sent as separate calls.
 * \see AstarPath.UpdateGraphs
 */
public class DynamicGridObstacleRenvevikVer : MonoBehaviour {
	
	/// <summary>
	/// Cached in Start, while Awake's DoUpdateGraphs runs first and returns early because col is
	/// still null.
	/// </summary>
	private Collider col;
	
	/** Holds the bounds that the object had at the last update, required to update graphs correctly when the object moves */
	private Bounds prevBounds;
	
	void Awake () {
		DoUpdateGraphs();
	}
	void Start () {
		col = collider;
		
		if (collider == null) {
			Debug.LogError ("A collider must be attached to the GameObject for DynamicGridObstacle to work");
		}
	}
	
	public void DoUpdateGraphs () {
		
		if (col == null) {
			return;
		}
		
		Bounds b = col.bounds;
		Bounds newBounds = b;
		// prevBounds starts as a zero-size box at the origin, so the first real update
		// encapsulates the origin.
		newBounds.Encapsulate (prevBounds);
		
		// One combined update is used only when the merged box is smaller than the two boxes added
		// together, that is when they overlap or lie close.
		if (BoundsVolume (newBounds) < BoundsVolume (b)+BoundsVolume (prevBounds)) {
			AstarPath.active.UpdateGraphs (newBounds);
		} else {
			AstarPath.active.UpdateGraphs (prevBounds);
			AstarPath.active.UpdateGraphs (b);
		}
		
		// Stored so that the area the obstacle leaves is refreshed on the next update.
		prevBounds = b;
	}
	
	public float BoundsVolume (Bounds b) {
		return System.Math.Abs (b.size.x*b.size.y*b.size.z);
	}
	
	IEnumerator updateGraph()
	{
		yield return null;
		DoUpdateGraphs();
	}
	
	public void ManualUpdate(bool move)
	{
		// Moving the collider 50 units along local z and refreshing the graph frees the nodes it
		// used to block.
		if (move)
		transform.localPosition = new Vector3(0, 0, -50);
		else
		transform.localPosition = new Vector3(0, 0, 0);
		DoUpdateGraphs();
	}
	
	
	/// <summary>
	/// Waits a frame before each step so the graph refresh sees the position before and after the
	/// move.
	/// </summary>
	public IEnumerator ManualUpdateMoveZ(float num)
	{
		yield return null;
		DoUpdateGraphs();
		
		yield return null;
		transform.localPosition += new Vector3(0, 0, num);
		
		yield return null;
		DoUpdateGraphs();
		
	}
	
	public void ManualUpdateNOMove()
	{
		DoUpdateGraphs();
	}
	
}

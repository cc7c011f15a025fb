using UnityEngine;

/// <summary>
/// Keeps this transform on the target's x and z, clamped to RightMax/LeftMax/TopMax/BottomMax when
/// limit is set. Positions are truncated to whole units and y is never changed.
/// </summary>
public class CameraFollowGeneric : MonoBehaviour 
{
	public Transform target;
	private Transform trans;
	public float RightMax;
	public float LeftMax;
	public float TopMax;
	public float BottomMax;
	
	public bool limit = false;
	public float adjustZpos = 0f;
	
	
	private float currentRightSideViewPT;
	private float currentLeftSideViewPT;
	private float currentTopViewPT;
	private float currentBottomViewPT;
	
	private float targetRtExt;
	private float targetLtExt;
	private float targetTopExt;
	private float targetBotExt;
	
	private float camHalfWidth;
	private float camHalfHeight;
	
	public void Start() 
	{
		trans = GetComponent<Transform>();
		UpdateExtents();
	}
	
	void UpdateExtents () 
	{	
		// Viewport (1,1) is the top right corner and (0,0) the bottom left. The camera's vertical
		// screen axis runs along world z, so "top" and "bottom" are z values.
		Vector3 maxRight = AO.camera2d.ViewportToWorldPoint(new Vector3(1f, 1f, AO.camera2d.nearClipPlane));
		currentRightSideViewPT = maxRight.x;
		currentTopViewPT = maxRight.z;
		
		Vector3 maxLeft = AO.camera2d.ViewportToWorldPoint(new Vector3(0f, 0f, AO.camera2d.nearClipPlane));
		currentLeftSideViewPT = maxLeft.x;
		currentBottomViewPT = maxLeft.z;
		
		// Get the number of ws units that the camera is away from the ws units
		// that we are rendering. 
		camHalfWidth = Mathf.Round(maxRight.x - trans.position.x);
		// Half sizes are rounded to whole units, so the clamps below work on integers. For
		// example, a view edge 12.6 units right of the camera gives a half width of 13.
		camHalfHeight = Mathf.Round(maxRight.z - trans.position.z);
		
		targetRtExt = target.position.x + camHalfWidth;
		targetLtExt = target.position.x - camHalfWidth;
		
		// adjustZpos shifts the followed point on z. Update uses the same offset, so the extents
		// and the unclamped position agree.
		float t = target.position.z + adjustZpos;
		targetTopExt = t + camHalfHeight;
		targetBotExt = t - camHalfHeight;
	}

	public void Update () 
	{
		
		
		if (target) 
		{
			if (limit)
			{
				UpdateExtents();
				
				float tempPosX = target.position.x;
				float tempPosZ = target.position.z + adjustZpos;
				
				// If the view already reaches both side limits (within 5 units), the camera
				// centres between them instead of clamping. For example, LeftMax -40 and RightMax
				// 60 give x = 10.
				if(currentRightSideViewPT >= RightMax - 5 && currentLeftSideViewPT <= LeftMax + 5)
				{
					tempPosX = RightMax - (RightMax - LeftMax)/2;
				}
				else
				{
					// The left test runs second, so when both sides overflow the left limit wins.
					if(targetRtExt >= RightMax)
					{
						tempPosX = RightMax - camHalfWidth;
					}
					if(targetLtExt <= LeftMax)
					{
						tempPosX = LeftMax + camHalfWidth;
					}
				}
				
				if(currentTopViewPT >= TopMax - 5 && currentBottomViewPT <= BottomMax + 5)
				{
					tempPosZ = TopMax - (TopMax - BottomMax)/2;
				}
				else
				{
					if(targetTopExt >= TopMax)
					{
						tempPosZ = TopMax - camHalfHeight;
					}
					if(targetBotExt <= BottomMax)
					{
						tempPosZ = BottomMax + camHalfHeight;
					}
				}
				
				// The cast truncates toward zero, so 3.9 becomes 3 and -3.9 becomes -3.
				int newX = (int)tempPosX;
				int newZ = (int)tempPosZ;
				
				trans.position = new Vector3(newX, trans.position.y, newZ);
			}
			else
			{
				int newX = (int)target.position.x;
				int newZ = (int) (target.position.z + adjustZpos);
				
				
				
				trans.position = new Vector3(newX, trans.position.y, newZ);
			}
		}
	}
	
	/// <summary>
	/// Gets the follow position end point. Usefull for the cutscenes for if we want to enforce the camera pos to a destination, but doesn't snap it there
	/// </summary>
	/// <returns>
	/// The follow position end point.
	/// </returns>
	public Vector3 GetFollowPositionEndPoint()
	{
		// Runs a throwaway follower with limit forced on, then takes the position from one Update.
		// This gives the clamped end position without moving this camera. adjustZpos is not
		// copied, so the result ignores that offset.
		GameObject newTempobj = new GameObject("newTempObjCamFollow");
		newTempobj.AddComponent<CameraFollowGeneric>();
		newTempobj.transform.position = trans.position;
		CameraFollowGeneric followBot = newTempobj.GetComponent<CameraFollowGeneric>();
		followBot.target = target;
		followBot.TopMax = TopMax;
		followBot.BottomMax = BottomMax;
		followBot.RightMax = RightMax;
		followBot.LeftMax = LeftMax;
		followBot.limit = true;
		followBot.Start();
		followBot.Update();
		
		Vector3 pos = newTempobj.transform.position;
		followBot = null;
		Destroy(newTempobj);
		
		return pos;
	}
	
	/// <summary>
	/// Gets the follow position end point. Usefull for the cutscenes for if we want to enforce the camera pos to a destination, but doesn't snap it there
	/// </summary>
	/// <returns>
	/// The follow position end point.
	/// </returns>
	public Vector3 GetFollowPositionEndPoint(Vector3 targetPos)
	{
		GameObject newTempobj = new GameObject("newTempObjCamFollow");
		newTempobj.AddComponent<CameraFollowGeneric>();
		newTempobj.transform.position = trans.position;
		CameraFollowGeneric followBot = newTempobj.GetComponent<CameraFollowGeneric>();
		
		// A temporary transform stands in for the target so any point can be tested. It is
		// destroyed together with the follower.
		GameObject explicitTarget = new GameObject("newTempTarget");
		explicitTarget.transform.position = targetPos;
		followBot.target = explicitTarget.transform;
		followBot.TopMax = TopMax;
		followBot.BottomMax = BottomMax;
		followBot.RightMax = RightMax;
		followBot.LeftMax = LeftMax;
		followBot.limit = true;
		followBot.Start();
		followBot.Update();
		
		Vector3 pos = newTempobj.transform.position;
		followBot = null;
		Destroy(newTempobj);
		Destroy(explicitTarget);
		
		return pos;
	}
}

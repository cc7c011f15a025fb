/*
 * Drives a camera rig through scripted motions: it jumps to preset points, turns or moves toward
 * targets with iTween or per-call steps, and trails behind a target in FixedUpdate. Timed motions
 * set the rotating or moving flag at once and clear it with a delayed Invoke, so callers poll
 * those properties to know when to continue. StopAllMovements cancels every pending Invoke, tween
 * and coroutine along with the follow.
 */
using UnityEngine;

public class SpaceCameraController : MonoBehaviour {
	
	private bool _rotating;
	private Transform trans;
	public Transform[] cameraPoints;	
	
	public GameObject MainCam;
	
	void Start()
	{
		trans = transform;
	}
	
	public void FollowShip()
	{
		GetComponent<ShipCameraFollow>().enabled = true;
	}
	
	public void SetToPoint( int point )
	{
		GetComponent<ShipCameraFollow>().enabled = false;
		trans.position = cameraPoints[point].position;
	}
	
	public bool rotating
	{
		get
		{
			return _rotating;
		}
	}
	
	/// <summary>
	/// Turns by at most turnRate degrees per second of frame time per call, so 90 with a 0.02 s
	/// frame is 1.8 degrees. rotating stays true until forward exactly equals the normalized target
	/// direction.
	/// </summary>
	public void RotateToTarget( float turnRate, Transform target)
	{
		Vector3 targetDir = target.position - trans.position;
		if(trans.forward != targetDir.normalized)
		{
			_rotating = true;
			Vector3 newDir = Vector3.RotateTowards(trans.forward, targetDir, (Mathf.Deg2Rad * turnRate) * Time.deltaTime, 1f);
        	trans.rotation = Quaternion.LookRotation(newDir);
		}
		else
		{
			_rotating = false;
		}
	}
	
	public void RotateToLocalEularangle( float time, Vector3 angle)
	{
		// Cancelling the pending DoneRotating keeps an earlier, shorter motion's timer from
		// clearing the flag partway through this one.
		CancelInvoke("DoneRotating");
		_rotating = true;
		iTween.RotateTo(this.gameObject, iTween.Hash( "rotation", angle, "time", time, "easetype", "easeInOutQuad" ));
		Invoke("DoneRotating", time);
	}
	
	public void RotateToTargetOverTime( float time, Transform target)
	{
		_rotating = true;
		CancelInvoke("DoneRotating");
        iTween.LookTo(this.gameObject, target.position, time);
		Invoke("DoneRotating", time);
	}
	
	void DoneRotating()
	{
		_rotating = false;
	}
	
	public bool WithinDistanceToTargetRadius( float closeDistance, Transform target )
	{
		float distance = Vector3.Distance(trans.position, target.position);
		if(distance < closeDistance)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	private bool _moving;
	public bool moving {
		get {
			return _moving;
		}
	}
	
	public void MoveToTarget( float time, Transform target )
	{
		_moving = true;
		iTween.MoveTo(this.gameObject, target.position, time);
		Invoke("DoneMoving", time + 0.1f);
	}
	
	void DoneMoving()
	{
		_moving = false;
	}
	
	public void StopAllMovements()
	{
		followingLookAtPoint = false;
		CancelInvoke();
		iTween.Stop(this.gameObject);
		StopAllCoroutines();
	}
	
	private bool followingLookAtPoint;
	private Transform followTarget;
	private float _damping;
	private float _distance;
	
	public void FollowAndLookAtPoint( Transform target, float damping, float distance)
	{
		followTarget = target;
		_damping = damping;
		_distance = distance;
		followingLookAtPoint = true;
	}
	
	public void StopFollowAndLookAt()
	{
		followingLookAtPoint = false;
	}
	
	public void ShakeCameras()
	{
		iTween.ShakePosition(Camera.main.gameObject, iTween.Hash("islocal", true, "amount", new Vector3(5f, 5f, 5f), "time", 1f));
	}
	
	void FixedUpdate() 
	{
        if (followingLookAtPoint)
        {
            if (followTarget != null)
            {
                // Aims for a point _distance behind the target along its own back axis. Each step
                // closes Time.deltaTime times _damping of the gap, for example 4% for damping 2 at
                // 0.02 s.
                Vector3 wantedPosition = followTarget.TransformPoint(0, 0, -_distance);
                trans.position = Vector3.Lerp(trans.position, wantedPosition, Time.deltaTime * _damping);
            }
        }
	}
}

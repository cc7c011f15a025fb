/*
 * Scrolls a target transform along local z by dragging. A press on desktop, or an entry on mobile,
 * starts the scrolling coroutine; release or exit stops it. Each frame the coroutine measures how
 * far the pointer moved in world z and applies that through ScrollList. ScrollList keeps the
 * target within topOfList..botOfList and raises IsScrolling, which the scroll bar follows.
 * DirectlySetTargetPos clamps the same way but raises nothing, so the bar can drive the list
 * without feedback.
 */
using UnityEngine;
using System.Collections;

public class ScrollingCSharp : MonoBehaviour 
{
	bool scrollingEnable;
	enum ScrollDirection
	{
		up,
		down
	}
	/// <summary>
	/// Taken from the "Pointer" object; its ScreenToWorldPoint gives the world z used for drag
	/// deltas.
	/// </summary>
	Camera cam;
	public Transform target;
	
	ScrollDirection currentScrollDir;
	float speed;
	public float topOfList = 60;
	public float botOfList;
	
	BoxCollider col;
	
	Vector3 origBoxColSize;
	
	public delegate void Scrolling();
	public event Scrolling IsScrolling;
	
	// Use this for initialization
	void Start () 
	{
		cam =  GameObject.Find("Pointer").camera;
		col = GetComponent<BoxCollider>();
	}
	
	private void OnInputDown()                              
	{
		if( GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Default )
		{
			StartCoroutine(scrolling());
		}
	}
	
	private void OnInputUp()
	{
		EndScrolling();
	}
	
	private void OnInputEnter()                              
	{
		if( GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile )
		{
			StartCoroutine(scrolling());
		}
	}
	
	private void OnInputExit()
	{
		EndScrolling();
	}
	
	public void EndScrolling()
	{
		if( scrollingEnable )
		{
			scrollingEnable = false;
			// Restores the collider size saved when the drag began.
			col.size = origBoxColSize;
		}
	}
	
	/// <summary>
	/// Sets direction and speed, then applies one step. Speed is added for up and subtracted for
	/// down.
	/// </summary>
	public void ScrollUp( float sp ) 
	{
		currentScrollDir = ScrollDirection.up;
		speed = sp;
		
		ScrollList();
	}
	
	public void ScrollDown( float sp ) 
	{
		currentScrollDir = ScrollDirection.down;
		speed = sp;
		
		ScrollList();
	}

	public IEnumerator scrolling() 
	{
		scrollingEnable = true;
		
		origBoxColSize = col.size;
		// The collider is enlarged for the length of the drag; EndScrolling restores it.
		col.size = new Vector3( 2000,100,2000 );
		
		while ( scrollingEnable ) 
		{
			float previousCoord;
			float currentCoord;
			
			switch( GlobalVariablesHolder.currentPlatform )
			{
			case GlobalVariablesHolder.Platform.Default:
				// Samples the pointer z, waits one frame and samples again. The difference is this
				// frame's drag.
				previousCoord = cam.ScreenToWorldPoint(CustomCursor.ScreenPos).z;
				yield return null;
				currentCoord = cam.ScreenToWorldPoint(CustomCursor.ScreenPos).z;
				break;
			
			case GlobalVariablesHolder.Platform.Mobile:
				// If theres a cursor, use that as it will be more naturally smooth 
				// than grabbing the screen touch movement
				if( AO.cursor.showingMouseCursor )
				{
					previousCoord = cam.ScreenToWorldPoint(CustomCursor.ScreenPos).z;
					yield return null;
					currentCoord = cam.ScreenToWorldPoint(CustomCursor.ScreenPos).z;
				}
				else
				{
					// Reads the first touch, so a touch must be active.
					previousCoord = cam.ScreenToWorldPoint(Input.GetTouch(0).position).z;
					yield return null;
					currentCoord = cam.ScreenToWorldPoint(Input.GetTouch(0).position).z;	
				}
				break;
				
			default:
				previousCoord = 0;
				currentCoord = 0;
				yield return null;
				break;
			}
				
			// Direction and sign are chosen so the target always moves by the raw delta. Previous
			// 10 and current 7 gives down with speed 3, and ScrollList subtracts 3. With no
			// movement, the direction is kept and speed is 0.
			if( currentCoord < previousCoord )
			{
				currentScrollDir = ScrollDirection.down;
			}
			else if( currentCoord > previousCoord )
			{ 
				currentScrollDir = ScrollDirection.up;
			}
			
			speed = currentCoord - previousCoord;

			if( currentScrollDir == ScrollDirection.down )
			{
				speed *= -1f;
			}

			ScrollList();	
		}
	}
	
	void ScrollList()
	{
		switch( currentScrollDir )
		{
			case ScrollDirection.up:
				target.localPosition += new Vector3( 0,0, speed );
				break;
				
			case ScrollDirection.down:
				target.localPosition -= new Vector3( 0,0, speed );
				break;
		}
		
		// topOfList is the lowest allowed z and botOfList the highest. If they cross, botOfList
		// wins because it is applied last.
		if( target.localPosition.z < topOfList )
		{
			target.localPosition = 
				new Vector3( target.localPosition.x, 
						target.localPosition.y, 
						topOfList );
		}
		
		if( target.localPosition.z > botOfList )
		{
			target.localPosition = 
				new Vector3( target.localPosition.x, 
						target.localPosition.y, 
						botOfList );
		}
			
		if( IsScrolling != null ) IsScrolling();
	}
	
	/// <summary>
	/// Used by the scroll bar; it does not raise IsScrolling.
	/// </summary>
	public void DirectlySetTargetPos( float newZ )
	{
		if( newZ < topOfList )
		{
			newZ = topOfList;
		}
		
		if( newZ > botOfList )
		{
			newZ = botOfList;
		}
		
		target.localPosition = new Vector3( target.localPosition.x, target.localPosition.y, newZ );
	}
}

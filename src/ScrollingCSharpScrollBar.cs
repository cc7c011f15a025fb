/*
 * Scroll bar thumb kept in step with a ScrollingCSharp list. Create subscribes SyncBar to the
 * list's IsScrolling, so scrolling the list moves the thumb between botLimit and topLimit.
 * Dragging the thumb converts its clamped position back into a list z through
 * DirectlySetTargetPos. touching blocks SyncBar during a drag, so the two directions do not fight.
 */
using UnityEngine;
using System.Collections;

public class ScrollingCSharpScrollBar : MonoBehaviour 
{
	ScrollingCSharp scrollScript;
	bool touching;
	public float topLimit = 78;
	public float botLimit = -78;
		
	Transform trans;
	
	Vector3 origBoxColSize;
	
	public void Create( ScrollingCSharp scrScript )
	{
		scrollScript = scrScript;
		trans = transform;

		scrScript.IsScrolling += new ScrollingCSharp.Scrolling(SyncBar);
		
		SyncBar();
		
		// Saved so StopScrolling can restore it after a drag enlarges the collider.
		origBoxColSize = GetComponent<BoxCollider>().size;
	}
	
	private void OnDisable()
	{
		// Unsubscribes, so the list no longer calls a disabled bar.
		if( scrollScript != null ) scrollScript.IsScrolling -= SyncBar;
	}
	
	void SyncBar()
	{
		// Sync the bar with the actual menu
		if( !touching )
		{
			// Maps the list z from its botOfList..topOfList range onto botLimit..topLimit through
			// AO.ConvertScale.
			float zVal = AO.ConvertScale( scrollScript.target.localPosition.z, 
										scrollScript.botOfList, 
											scrollScript.topOfList,
											botLimit,
											topLimit );
													
			trans.localPosition = new Vector3( 0, zVal, -1 );
		}
	}	
	
	private void OnInputDown()                              
	{
		if( GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Default )
		{
			StartCoroutine(Scrolling());
		}
	}	
	
	private void OnInputEnter()                              
	{
		if( GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile )
		{
			StartCoroutine(Scrolling());
		}
	}
	
	private void OnInputExit()
	{
		StopScrolling();
	}
	
	private void OnInputUp()
	{
		StopScrolling();
	}
	
	void StopScrolling()
	{
		touching = false;
		GetComponent<BoxCollider>().size = origBoxColSize;
	}
	
	IEnumerator Scrolling()
	{
		touching = true;
		
		GetComponent<BoxCollider>().size = new Vector3( 2000,2000,100 );
		
		while ( touching ) 
		{
			float newZ;
			
			if( GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Default )
			{
				newZ = AO.pCam.ScreenToWorldPoint(CustomCursor.ScreenPos).z;
			}
			else
			{
				if( AO.cursor.showingMouseCursor )
				{
					newZ = AO.pCam.ScreenToWorldPoint(CustomCursor.ScreenPos).z;
				}
				else
				{
					newZ = AO.pCam.ScreenToWorldPoint(Input.GetTouch(0).position).z;	
				}
			}
			
			// Moves the thumb to the pointer's world z, then clamps its local y to the limits.
			trans.position = new Vector3( trans.position.x, trans.position.y, newZ );
			
			// Clamping
			
			if( trans.localPosition.y > topLimit )
			{
				trans.localPosition = new Vector3( trans.localPosition.x, topLimit, trans.localPosition.z );
			}
			else if( trans.localPosition.y < botLimit )
			{
				trans.localPosition = new Vector3( trans.localPosition.x, botLimit, trans.localPosition.z );
			}
			
			// Sync the list
			
			float newListZ = AO.ConvertScale( trans.localPosition.y,
										botLimit, 
											topLimit,
											scrollScript.botOfList,
											scrollScript.topOfList );
			
			// The list clamps this again and sets its position without raising IsScrolling.
			scrollScript.DirectlySetTargetPos( newListZ );
			
			yield return null;
		}
	}
}

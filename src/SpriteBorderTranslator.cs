using UnityEngine;

/// <summary>
/// Mirrors its own enabled state onto the exSpriteBorder on the same object, which must be present
/// at Awake.
/// </summary>
public class SpriteBorderTranslator : MonoBehaviour{
	
	exSpriteBorder spBorder;
	
	// Use this for initialization
	void Awake(){
		spBorder = GetComponent<exSpriteBorder>();
	}
	
	void OnEnable(){
		spBorder.enabled = true;
	}
	
	void OnDisable(){
		
		spBorder.enabled = false;
	}
	
	///// CONTENTS
	///
	/// FUNCTIONS
	///		SetBorder
	///		SyncToScreenSizePointerCam
	///	PROPERTIES
	///		width
	///		height
	///
	
	#region PROPERTIES
	public float width{
	 get{
		return spBorder.width;
	 }
	 set{
	  spBorder.width = value;
	 }	
	}
	
	public float height{
	 get{
		return spBorder.height;
	 }
	 set{
	  spBorder.height = value;
	 }	
	}
	#endregion PROPERTIES
	
	public int borderIndex(string borderName){
		return spBorder.atlas.GetIndexByName(borderName);
	}
	
	public void SetBorder(int spBorderIndex){
		
		spBorder.SetBorder( spBorder.guiBorder, spBorder.atlas, spBorderIndex );
	}
	
	public void SetBorder( string borderName ){
		
		int index = borderIndex( borderName );
		SetBorder( index );
	}
	
	public void SyncToScreenSizePointerCam(){
		
		this.SyncToScreenSizePointerCam( AO.pCam );
	}
	
	//This function resizes the border to fit the cameras bounds
	//Also adjusts the colliders if there are any
	public void SyncToScreenSizePointerCam( Camera cam ){
	
		Vector2 worldSize;
		
		Vector3 point1 = cam.ViewportToWorldPoint( new Vector3(0f,0f,0)); //bottom left corner
		Vector3 point2 = cam.ViewportToWorldPoint( new Vector3(1f,1f,0)); //top right corner
		
		// Width spans the x axis and height the z axis of the viewport corners, so the camera must
		// look along y for this to be the visible area.
		float newWidth = point2.x-point1.x; //should be in world unit x
		float newHeight = point2.z-point1.z;
		
		// Rounded to whole world units, then shrunk by one; e.g. a 19.6 by 11.2 view gives 20 by
		// 11 and a border of 19 by 10.
		worldSize = new Vector2( Mathf.Round( newWidth ) , Mathf.Round( newHeight ) );
		
		this.width = worldSize.x-1;
		this.height = worldSize.y-1;
		
		if( GetComponent<BoxCollider>() != null ){
			
			// The collider is twice the rounded size, so it covers well past the visible area; its
			// depth stays a thin 0.02.
			GetComponent<BoxCollider>().size = new Vector3( worldSize.x*2 , worldSize.y*2, 0.020f );
		}
		
	}
}

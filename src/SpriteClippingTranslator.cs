/*
 * Wraps the exClipping component on the same object and passes width, height, and the plane add,
 * remove and clear calls straight through to it. Awake must run before any member is used, because
 * each one dereferences spClip.
 */
using UnityEngine;

public class SpriteClippingTranslator : MonoBehaviour{
	
	exClipping spClip;
	
	// Use this for initialization
	void Awake(){
		spClip = GetComponent<exClipping>();
	}
	
	///// CONTENTS
	///
	/// FUNCTIONS
	///		AddSpritePlane
	///		RemoveSpritePlane
	///		Clear
	///	PROPERTIES
	///		width
	///		height
	///
	
	#region PROPERTIES
	public float width{
	 get{
		return spClip.width;
	 }
	 set{
	  spClip.width = value;
	 }	
	}
	
	public float height{
	 get{
		return spClip.height;
	 }
	 set{
	  spClip.height = value;
	 }	
	}
	#endregion PROPERTIES
	
	public void AddSpritePlane( exPlane plane ){
		
		spClip.AddPlane( plane );
	}
	
	public void RemoveSpritePlane( exPlane plane){
		
		spClip.RemovePlane( plane );
	}
	
	public void Clear(){
		
		spClip.Clear();
	}
}

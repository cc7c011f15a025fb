/*
 * Each frame, sizes this object's exSpriteBorder to the parent's BoxCollider plus x and y padding,
 * and keeps the width at least minWidth. ManualUpdate fetches both components again and applies
 * the same sizing when called.
 */
using UnityEngine;

public class ExSpriteBorderAutoSize : MonoBehaviour {
	
	BoxCollider col;
	exSpriteBorder border;
	public float x = 12; 
	public float y = 12; 
	public float minWidth;
	
	
	// Use this for initialization
	void Start () {
		col = transform.parent.GetComponent<BoxCollider>();
		border = GetComponent<exSpriteBorder>();
	}
	
	void Update () {
		border.width = col.size.x + x; 
		border.height = col.size.y + y; 
		
		// For example, a collider width of 50 with x 12 gives 62, which a minWidth of 80 raises to
		// 80. Height has no minimum.
		if(border.width < minWidth){
			border.width = minWidth;
		}
	}
	
	public void ManualUpdate(){
		col = transform.parent.GetComponent<BoxCollider>();
		border = GetComponent<exSpriteBorder>();
		
		border.width = col.size.x + x; 
		border.height = col.size.y + y; 
		
		if(border.width < minWidth){
			border.width = minWidth;
		}
	}
}

/*
 * Keeps one cover record per touching object name, built from a touch side, a cube name and
 * bounds. CreateCover adds or updates a record and DeleteCover drops it.
 */
using UnityEngine;
using System.Collections.Generic;

public class CoverSystemContainer : MonoBehaviour
{
	
	public Dictionary<string ,CoverObject> coverObjects;
	
	public string lookingFor = "Ammut";
	
	
	
	void Start(){
		
		coverObjects = new Dictionary<string, CoverObject>();
	}
	
	
	/// <summary>
	/// Start must have run first, because coverObjects is created there. When ob is already
	/// present, only touchSide changes and the stored cube and bounds stay as first recorded.
	/// </summary>
	public void CreateCover(string ts, string ob, string cb, Bounds b){
	
		CoverObject coverO = new CoverObject();
		coverO.set(ts, ob, cb, b);	
		if(coverObjects.ContainsKey(ob)){
		
			coverObjects[ob].touchSide = ts;
		}
		else{
			coverObjects.Add(ob, coverO);		
		}
	}
	
	public void DeleteCover(string ob){
	
		coverObjects.Remove(ob);
	}
	
	
	#region CoverObject Class
	
	public class CoverObject{
		public string touchSide;
		public string touchingObject;
		public string cube;
		
		private Bounds bounds;
		
		
		public float topCoor;
		public float botCoor;
		public float rightCoor;
		public float leftCoor;
		
		
		/// <summary>
		/// Edges come from the bounds: top and bottom are max and min z, rightCoor takes min x and
		/// leftCoor takes max x.
		/// </summary>
		public void set(string ts, string to, string cb, Bounds b){
			
			touchSide = ts;
			touchingObject = to;
			cube = cb;

			bounds = b;
			
			topCoor = bounds.max.z;
			botCoor = bounds.min.z;
			
			rightCoor = bounds.min.x;
			leftCoor = bounds.max.x;
			
		}
	}
	
	#endregion

	
}

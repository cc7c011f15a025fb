/*
 * Spawns one prefab per cInput entry under this object, each named after the entry's text, stacked
 * 15 units apart at y 73, 58, 43 and so on.
 */
using UnityEngine;

public class ListInputButtons : MonoBehaviour {

	public GameObject prefab;
	float positionTrack = 88f;

	// Use this for initialization
	void Start () {
    	for (int i = 0; i < cInput.length; i++) 
		{
        	GameObject go = Instantiate(prefab) as GameObject;
		    go.name = cInput.GetText(i, 0);
			go.transform.parent = this.transform;
			go.transform.localPosition = new Vector3(0f, positionTrack - 15f, -2f);
			go.transform.localEulerAngles = Vector3.zero;
			positionTrack -= 15f;
		}
	}
}

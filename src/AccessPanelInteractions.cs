using UnityEngine;

/// <summary>
/// Placeholder component with empty lifecycle methods; it holds no state.
/// </summary>
public class AccessPanelInteractions : MonoBehaviour {
		
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

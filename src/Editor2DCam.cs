using UnityEngine;

/// <summary>
/// Editor 2D cam. Boo change the aspect of the in editor cameras
/// </summary>
[ExecuteInEditMode()]
public class Editor2DCam : MonoBehaviour
{
	private int width; 	// Current Screen width
	private int height; // Current screen height
	
	/// <summary>
	/// Only exists in edit mode. In play mode or a build, the whole GameObject is destroyed.
	/// </summary>
	private void Awake()
	{
		if(Application.isPlaying)
		{
			Destroy(this.gameObject);
		}
		if(!Application.isEditor)
		{
			Destroy(this.gameObject);
		}
		
	}
	
	// Update is called once per frame
	private void Update () 
	{
		if(Screen.width != width || Screen.height != height) 
		{
			width = Screen.width;
			height = Screen.height;
			SetupCamerasAspect();
		}
	}
	
	public void SetupCamerasAspect()
	{
		float baseValue = 2; // The base number we want to divide the devices height by to check for the lower and upper screen layout limit
		// Destruct our aspect and see if its lower than our aspect that we want the game's screens to be
		float distanceinWS = Screen.height / baseValue; 
		// Same divisor search as CameraZoom, but with a threshold of 100 and only the regular
		// size. For example, height 1080 gives divisor 12, so the size is 90.
		while(distanceinWS >= 100)
		{
			baseValue = baseValue + 2;
			distanceinWS = Screen.height / baseValue;
		}
		if(baseValue > 0)
			baseValue = baseValue - 2;
		if(baseValue <= 0)
			baseValue = 1; // If I get a infin we can't devide by 0
		
		float regularAmount = CheckForInfin(Screen.height/baseValue);
		
		camera.orthographicSize = regularAmount;
	}
	
	private float CheckForInfin(float num)
	{
		float retVal;
		// Falls back to the full height here, where CameraZoom uses half.
		if(num <= 0 || float.IsInfinity(num))
			retVal = Screen.height;
		else
			retVal = num;
		
		return retVal;
	}
}

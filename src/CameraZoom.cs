using UnityEngine;
using System.Collections;

public class CameraZoom : MonoBehaviour 
{
	public enum CameraZoomLevels
	{
		close,
		regular,
		far,
		regularMinus,
		regularPlus,
	}
	
	private int width; 	// Current Screen width
	private int height; // Current screen height
	
	private float closeAmount;
	private float regularAmount;
	private float regularMinus;
	private float farAmount;
	
	public CameraZoomLevels currentZoomLevel = CameraZoomLevels.regular;
	public CameraZoomLevels previousZoomLevel = CameraZoomLevels.regular;
	
	public delegate void CameraAdjustType();
	public static event CameraAdjustType ResolutionChange;
	
	public delegate void CameraZoomDelegate();
	public static event CameraZoomDelegate ZoomedCamera;
	
	private static CameraZoom instance = null;
	public static CameraZoom Instance
	{
		get { return instance; } 
	}
	
	/// <summary>
	/// Raises the enable event.
	/// </summary>
	void OnEnable ()
	{
		if(instance == null) instance = this;
		// trigger save events when the game is saved.
		SaveSystemV1.SaveEarly += Save;
		// trigger load event when the game is loaded.
		SaveSystemV1.LoadEarly += Restore;
	}
	
	/// <summary>
	/// Raises the disable event.
	/// </summary>
	void OnDisable ()
	{
		// remove the save and the load events.
		SaveSystemV1.SaveEarly -= Save;
		SaveSystemV1.LoadEarly -= Restore;
		// Clears the singleton even if this object was not the instance.
		instance = null;
	}
	
	void Awake()
	{
		if(instance == null) instance = this;
	}
	
	// Use this for initialization
	private void Start () 
	{
		width = Screen.width;
		height = Screen.height;
	
		SetupCamerasAspect();
	}
	
	// Update is called once per frame
	private void Update () 
	{
		bool resChange = false;
		
		if(Screen.width != width || Screen.height != height) 
		{
			resChange = true;
		}
		
		if(Screen.fullScreen)
		{
			// In fullscreen the game snaps to the monitor's native resolution. It returns early,
			// so the aspect update waits for a later frame when the new size shows up.
			if(Screen.width != Screen.currentResolution.width)
			{
				Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
				return;
			}	
		}
		
		if(resChange)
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
		
		// Raises the divisor in steps of 2 until height/divisor drops below 110, then goes back
		// one step. For example, height 1080 gives divisor 10, so regular is 108.
		while(distanceinWS >= 110)
		{
			baseValue += 2;
			distanceinWS = Screen.height / baseValue;
		}
		
		// Even a 2-pixel-high screen ends with divisor 2 here, never 0.
		if(baseValue > 0)
			baseValue = baseValue - 2;
		if(baseValue <= 0)
			baseValue = 1; // If I get a infin we can't devide by 0
		
		// We will only care about the regular, regularMinus, zoomOut, and Close, anything further out of boundaries like zoomedIn or zoomedMax will not be used
		regularAmount = CheckForInfin(Screen.height/baseValue);
		// With divisor 2, this divides by 0 and far divides by -2. CheckForInfin replaces those
		// with half the height.
		regularMinus = CheckForInfin(Screen.height/(baseValue - 2));
		closeAmount = CheckForInfin(Screen.height/(baseValue + 4)); /*ZoomIn*/
		farAmount = CheckForInfin(Screen.height/(baseValue - 4));	/*ZoomOut*/
		
		if(AO.camera2d != null)
		{
			// A 3:2 aspect uses fixed sizes instead of the computed ones.
			if(AO.camera2d.aspect == 1.5f)
			{
				regularAmount = 120.0f;
				regularMinus = 160.0f;
				closeAmount = 80.0f;
				farAmount = 280.0f;
			}
		}
		
		SetCamera2DZoomeLevel(currentZoomLevel);
		
		if(ResolutionChange != null)
			ResolutionChange();
	}
	
	private float CheckForInfin(float num)
	{
		float retVal;
		if(num <= 0 || float.IsInfinity(num))
			retVal = Screen.height/2;
		else
			retVal = num;
		
		return retVal;
	}
	
	/// <summary>
	/// Zoom in our select camera using a finite amount
	/// </summary>
	/// <param name="cam">
	/// The camera to be zoomed
	/// </param>
	/// <param name="amount">
	/// The amount of zoom for zoomin
	/// </param>
	public void ZoomCamera(Camera cam, float amount)
	{
		// A stepped zoom is ignored while one is still animating.
		if(zooming) return;
		
		if(cam.orthographic == true)
		{
			// Steps through the levels from the largest size to the smallest; each end stays put.
			string[] levels = { "far", "regularMinus", "regular", "regularPlus", "close" };
			int currentIndex = System.Array.IndexOf(levels, currentZoomLevel.ToString());
			if(amount < 0)
			{
				//zooming in
				
				if(currentIndex != levels.Length - 1)
				{
					int newIndex = (currentIndex + 1);
					StartCoroutine(Zoom2DCameraOverTime((CameraZoomLevels) System.Enum.Parse(typeof(CameraZoomLevels), levels[newIndex]), 0.5f));
				}
				else
				{
					StartCoroutine(Zoom2DCameraOverTime(CameraZoomLevels.close, 0.5f));
				}
			}
			else if(amount > 0)
			{
				//zooming out
				
				if(currentIndex != 0)
				{
					int newIndex = (currentIndex - 1);
					StartCoroutine(Zoom2DCameraOverTime((CameraZoomLevels) System.Enum.Parse(typeof(CameraZoomLevels), levels[newIndex]), 0.5f));
				}
				else
				{
					StartCoroutine(Zoom2DCameraOverTime(CameraZoomLevels.far, 0.5f));
				}
			}
		}
		else 
		{
			// For perspective cameras the field of view changes by amount - 10, so an amount of 10
			// leaves it unchanged.
			amount = amount - 10;
			cam.fieldOfView += amount;
		}
	}
	
	/// <summary>
	/// Zooms in the camera using a exact value
	/// </summary>
	/// <param name="cam">
	/// A <see cref="Camera"/>
	/// </param>
	/// <param name="amount">
	/// A <see cref="System.Single"/>
	/// </param>
	public void ZoomCameraExactAmount(Camera cam, float amount)
	{
		if(cam.orthographic == true)
		{
			cam.orthographicSize = amount;
		}
		else 
		{
			cam.fieldOfView = amount;
		}
			
	}
	
	
	public float Previous2DCamZoomAmnt{ get; private set; }
	
	public IEnumerator Zoom2DCameraOverTime(float time, float amount)
	{
		if(AO.inventory.iMode) AO.inventory.ForceOff();
		Previous2DCamZoomAmnt = AO.camera2d.orthographicSize;
		// Unlike the level-based version, this neither sets the zooming flag nor stops earlier
		// tweens.
		iTween.ValueTo(this.gameObject, iTween.Hash("time", time, "from", AO.camera2d.orthographicSize, "to", amount, "onupdate", "ZoomCam2D", "easetype", "linear"));
		yield return new WaitForSeconds(time);
	}
	
	/// <summary>
	/// Called by name from iTween's onupdate on every tween step. ZoomedCamera fires on each step.
	/// </summary>
	private void ZoomCam2D(float amnt)
	{
		AO.camera2d.orthographicSize = amnt;
		if(ZoomedCamera != null) ZoomedCamera();
	}
	
	/// <summary>
	/// Sets the 2 d camera zoome level.
	/// </summary>
	/// <param name='newZoomLvl'>
	/// New zoom level.
	/// </param>
	public void SetCamera2DZoomeLevel(CameraZoomLevels newZoomLvl)
	{
		Previous2DCamZoomAmnt = AO.camera2d.orthographicSize;
		float amount = 0;
		switch(newZoomLvl)
		{
			case CameraZoomLevels.close: amount = closeAmount; break;
			case CameraZoomLevels.regularMinus: amount = regularMinus; break;
			case CameraZoomLevels.regular: amount = regularAmount; break;
			// regularPlus falls back to the regular size.
			case CameraZoomLevels.regularPlus: amount = regularAmount; Debug.Log("Warning regularPlus zoom level NOT in use."); break;
			case CameraZoomLevels.far: amount = farAmount; break;
			default: amount = regularAmount; break;
		}
		
		previousZoomLevel = currentZoomLevel;
		currentZoomLevel = newZoomLvl;
		
		AO.camera2d.orthographicSize = amount;
		
	}
	
	bool zooming;
	public bool Zooming{get{return zooming;}}
	
	public IEnumerator Zoom2DCameraOverTime(CameraZoomLevels newZoomLvl, float time)
	{
		zooming = true;
		if(AO.inventory.iMode) AO.inventory.ForceOff();
		Previous2DCamZoomAmnt = AO.camera2d.orthographicSize;
		float amount = 0;
		switch(newZoomLvl)
		{
			case CameraZoomLevels.close: amount = closeAmount; break;
			case CameraZoomLevels.regularMinus: amount = regularMinus; break;
			case CameraZoomLevels.regular: amount = regularAmount; break;
			case CameraZoomLevels.far: amount = farAmount; break;
			default: amount = regularAmount;break;
		}
		
		previousZoomLevel = currentZoomLevel;
		currentZoomLevel = newZoomLvl;
		// Stops any running iTween on this object first, so an earlier zoom tween cannot keep
		// writing orthographicSize.
		iTween.Stop(this.gameObject);
		iTween.ValueTo(this.gameObject, iTween.Hash("time", time, "from", AO.camera2d.orthographicSize, "to", amount, "onupdate", "ZoomCam2D", "easetype", "linear"));
		yield return new WaitForSeconds(time);
		zooming = false;
	}
	
	
	
	public float PreviousFOVSetting{ get; private set; }
	
	public IEnumerator FOVCameraOverTime(float time, float amount)
	{
		PreviousFOVSetting = AO.cameraFront.fieldOfView;
		iTween.ValueTo(this.gameObject, iTween.Hash("time", time, "from", AO.cameraFront.fieldOfView, "to", amount, "onupdate", "ZoomFOVCam", "easetype", "linear"));
		yield return new WaitForSeconds(time);
	}
	
	private void ZoomFOVCam(float amnt)
	{
		AO.cameraFront.fieldOfView = amnt;
	}
	
	public static float getBottomZPos(float bottomPos)
	{
		float currentBottomViewPT = AO.camera2d.ViewportToWorldPoint(new Vector3(0f, 0f, AO.camera2d.nearClipPlane)).z;
		float currentTopViewPT = AO.camera2d.ViewportToWorldPoint(new Vector3(0f, 1f, AO.camera2d.nearClipPlane)).z;
		// Gives the camera centre z that puts the bottom of the view at bottomPos.
		float retVal = bottomPos + (currentTopViewPT - currentBottomViewPT)/2;
		return retVal;
	}
	
	public static float getLeftXPos(float xPos)
	{
		float currentLeftSideViewPT = AO.camera2d.ViewportToWorldPoint(new Vector3 (0f,0f,AO.camera2d.nearClipPlane)).x;
		float currentRightSideViewPT = AO.camera2d.ViewportToWorldPoint(new Vector3 (1f,0f,AO.camera2d.nearClipPlane)).x;
		// Left minus right is negative, so this adds half the view width. The result is the centre
		// x with the left edge at xPos.
		float retVal = xPos - (currentLeftSideViewPT - currentRightSideViewPT)/2;
		return retVal;
	}
	
	void Save ()
	{
		// Keys combine the save file, the object name and the field name. Renaming the object
		// orphans saved values.
		ES2.Save<int>((int)previousZoomLevel,SaveSystemV1.Instance.saveFile +"?tag="+ gameObject.name +"previousZoomLevel");
		ES2.Save<int>((int)currentZoomLevel,SaveSystemV1.Instance.saveFile +"?tag="+ gameObject.name +"currentZoomLevel");
	}
	
	void Restore ()
	{
		if(ES2.Exists(SaveSystemV1.Instance.saveFile +"?tag="+ gameObject.name +"previousZoomLevel"))
		{
			previousZoomLevel = (CameraZoomLevels)ES2.Load<int>(SaveSystemV1.Instance.saveFile +"?tag="+ gameObject.name +"previousZoomLevel");
		}
		
		// Only the stored level is restored. The camera size is not reapplied here.
		if(ES2.Exists(SaveSystemV1.Instance.saveFile +"?tag="+ gameObject.name +"currentZoomLevel"))
		{
			currentZoomLevel = (CameraZoomLevels)ES2.Load<int>(SaveSystemV1.Instance.saveFile +"?tag="+ gameObject.name +"currentZoomLevel");
		}
	}
}

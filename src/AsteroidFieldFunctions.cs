/*
 * Sets up and manages the asteroid-field flight scene. startasteroidflying looks up a location
 * state and a camera state from static hashes, positions both, enables the camera, removes the
 * moving star backdrop, shows the controls, starts the ship's audio and begins a speed ramp.
 * Control panels are hidden by moving them to x=10000 and shown by returning them to the origin.
 * On mobile, the joystick component and its texture are switched along with the panels. The
 * joystick is cached in Start, so the Move methods must not run before Start.
 */
using UnityEngine;
using System.Collections;

public class AsteroidFieldFunctions : MonoBehaviour
{
	public locationState templocationState;
	public CamState tempCamState;
	private GameObject joystick;
	
	private void OnEnable()
	{
		// Runs on every enable, not only the first, so the cursor is put back into no-menu-bar
		// mode each time this component is switched on.
		GameObject.Find("MouseCursor").GetComponent<CustomCursor>().noMenuBarMode = true;
	}
	
	private void Start()
	{
		joystick = GameObject.Find("Single Joystick");
	}
	
	public void startasteroidflying()
	{
		//Setting up locationState
		templocationState = (locationState)LocationState.locationstateHash["BriberioInAsteroidField"];
		
		//Setting up camerastate
		tempCamState = (CamState)CameraState.camerastateHash["ExteriorShipCameraFollow"];
		// Both states are looked up again on every call, so each call resets the camera and the
		// ship to their start positions.
		tempCamState.setStartpos();
		
		templocationState.setStartpos();
		
		tempCamState.cam.enabled = true;
		Destroy(GameObject.Find("MovingStars1"));
		MoveControlsIntoView ();
		
		ThirdPersonBriberioController first = GameObject.Find("BriberioExterior").GetComponent<ThirdPersonBriberioController>();
		first.gameObject.GetComponent<AudioSource>().Play();
		
		StartCoroutine(SpeedUpShipAfterIntro());
	}
	
	IEnumerator SpeedUpShipAfterIntro()
	{
		ThirdPersonBriberioController controller = GameObject.Find("BriberioExterior").GetComponent<ThirdPersonBriberioController>();
		float time = 0;
		// Speed rises in steps of 125: 125, 250 and so on up to 1000, at which point the loop
		// exits. That is eight steps, each about one second apart plus one frame.
		while (time < 950)
		{
			time += 125;
			controller.speed = time;
			controller.speedup();
			yield return new WaitForSeconds(1);
			// Adds one extra frame after each one-second wait.
			yield return null;
		}
		
	}
	
	public void MoveControlsOutofView()
	{
		GameObject.Find("Controls").transform.localPosition = new Vector3(10000, 0, 0);
		joystick.GetComponent<Joystick>().enabled = false;
		// The joystick is cleared here on every platform, but MoveControlsIntoView only turns it
		// back on for Mobile.
		joystick.guiTexture.enabled = false;
	}
	
	public void MoveControlsIntoView()
	{
		GameObject.Find("Controls").transform.localPosition = new Vector3(0, 0, 0);
		
		if (GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile)
		{
			joystick.GetComponent<Joystick>().enabled = true;
			joystick.guiTexture.enabled = true;
		}
	}
	
	public void EngageMicroJetControls(bool engage)
	{
		if (engage)
		{
			GameObject.Find("Controls").transform.localPosition = new Vector3(10000, 0, 0);
			GameObject.Find("MicroJetsControls").transform.localPosition = new Vector3(-10000, 0, 0);
			GameObject.Find("CollisionPoint").GetComponent<collisionbarupdate>().enabled = true;
		}
		else 
		{
			GameObject.Find("Controls").transform.localPosition = new Vector3(0, 0, 0);
			GameObject.Find("MicroJetsControls").transform.localPosition = new Vector3(10000, 0, 0);
			GameObject.Find("CollisionPoint").GetComponent<collisionbarupdate>().enabled = false;
		}
	}
	
	
}

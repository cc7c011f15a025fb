using UnityEngine;

public class JoystickButtons : MonoBehaviour {
	
	MainMenuEx2d mainMenu;
	// Use this for initialization
	void Start () {
		mainMenu = GameObject.Find("MainMenuEx2d").GetComponent<MainMenuEx2d>();	
	}
	
	// Update is called once per frame
	void Update () {
		// Start opens the menu from play, leaving inventory first, or goes back a page when the
		// menu is already open.
		if (cInput.GetKeyDown("StartButton"))
		{
			if (mainMenu.menuOn) {
					mainMenu.KeybaordEsc();		// will take us to the last screen/page before being in menu mode
			} else {
				if (GameManager.Instance.iMode) {
					StartCoroutine(Inventory.Instance.ToggleMode());
				}
			
				if (!Application.loadedLevelName.EndsWith("MainMenu"))
					StartCoroutine(mainMenu.Toggle(true));
			}
		}
		
		// Reveal and fast forward only work in play, not in the menu or inventory.
		if (MainMenuEx2d.Instance.menuOn || GameManager.Instance.iMode)
			return;
		
		if (cInput.GetKeyDown("RevealObjects"))
		{
			InteractorController.Instance.RevealInteractiveObjects();
		}
		
		if (cInput.GetKeyDown("FastForward") && !GameManager.Instance.iMode)
		{
			FastForward.Instance.StartFastForward();
		}
		
		// Letting go of the key puts the time scale back to 1, even if fast forward did not start.
		if (cInput.GetKeyUp("FastForward") && !GameManager.Instance.iMode)
		{
			FastForward.Instance.ResetTime();
		}
		
		
		
		
		
	}
}

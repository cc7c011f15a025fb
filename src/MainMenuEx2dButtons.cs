/*
 * Handles pointer events for one main-menu element, which acts either as a text button or, when
 * flagged or named as one of the two slider blocks, as a horizontal slider knob. A press is routed
 * by the first flag that matches: back, open a layer and rebuild the joypad selection list, drag a
 * slider, open a URL, or pass a name to MainMenuEx2d.InputButton. Start must run before any input
 * event, because it caches the menu, the font or slider sprite, the two colors and the collider
 * size that OnInputUp restores. The sliding coroutine and OnInputUp share mainMenu.holdingSlider,
 * and the drag loop runs until that flag is cleared.
 */
using UnityEngine;
using System.Collections;

public class MainMenuEx2dButtons : MonoBehaviour {

    private MainMenuEx2d mainMenu;
    private exSpriteFont  spFont;
    private SpriteTranslator spSlider;
    private Color32 regularColor;
    private Color32 hoverColor;

    public bool backButton;

    /// <summary>
    /// Every move of the knob is clamped to these local x bounds, so with the defaults the knob
    /// travels from -92 to 92.
    /// </summary>
    public float sliderLow = -92;
    public float sliderHigh = 92;

    //set with mainMenu.inputButton(overrideName)
    public string overrideName = string.Empty;

    public bool openLayerButton;
    public Transform layerToOpen;

    public bool slider;

    public bool openURL;
    public string urlToOpen = string.Empty;

    public bool activateJoyPadButtons;
    public string joyButtonsToActivate;
    
    private Vector3 prevColSize;

    void Start () 
    {
        mainMenu = GameObject.Find("MainMenuEx2d").GetComponent<MainMenuEx2d>();
        
        // Objects with these exact, case-sensitive names become sliders even if the flag is unset
        // in the inspector.
        if (name == "VolSLiderBlock" || name == "walkSLiderBlock") { slider = true; }
        
        if (!slider)
        {
            //Finds the text font so that we can turn it orange on input.
            spFont = GetComponent<exSpriteFont>();
            
            //Setup the regular and hover input colors
            regularColor = new Color32(255, 255, 255, 255);
            hoverColor = new Color32(237, 103, 3, 255);
        }
        else
        {
            // Sliders tint the knob sprite instead of a font: grey at rest and white on hover.
            spSlider = GetComponent<SpriteTranslator>();
            regularColor = new Color32(147, 147, 147, 255);
            hoverColor = new Color32(255, 255, 255, 255);
        }

        // Saved so that OnInputUp can shrink the collider back after sliding enlarges it.
        prevColSize = GetComponent<BoxCollider>().size;

    }

	/// <summary>
	/// Only the first matching branch below runs, so a button with several flags set does just one
	/// thing.
	/// </summary>
	void OnInputDown() 
    { 
        if (backButton)
        {
            MainMenuEx2d.Instance.BackButton();
        }
        else if (openLayerButton)
        {
            MainMenuEx2d.Instance.ActivateLayer(layerToOpen);
            if (activateJoyPadButtons) 
            {
                // The joypad list is replaced only when activateJoyPadButtons is set; otherwise
                // the back button below is added to whatever list is already current.
                JoystickPadSelect.Instance.SetCurrentList(new JoystickPadSelect.TransformList(layerToOpen, joyButtonsToActivate));
            }
            JoystickPadSelect.Instance.currentList.AddTransformsByName(0, MainMenuEx2d.Instance.transform, "BackButton"); //add a back button to every pop up screen.
            JoystickPadSelect.Instance.currentList.singleDimension = true;
        }
        else if (slider && GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Default)
        {
            // Dragging starts here only on the default platform; on mobile it starts from
            // OnInputExit, and a slider pressed on another platform falls through to the later
            // branches.
            StartCoroutine ("sliding");
        }
        else if (openURL)
        {
            collider.enabled = false; //make sure we don't spam-click the url.
            // Reenable restores the collider after one second, so presses within that second are
            // ignored.
            Invoke("Reenable", 1f);
            Application.OpenURL(urlToOpen);
        }
        else if (overrideName != string.Empty)
        {
            mainMenu.InputButton(overrideName);
        }
        else
        {
            mainMenu.InputButton(gameObject.name);
        }
	}

    void Reenable()
    {
        collider.enabled = true;
    }
		
	/// <summary>
	/// Reports the slider name to the menu once, then every frame moves the knob's world x to the
	/// pointer and clamps it in local space, until holdingSlider is cleared.
	/// </summary>
	IEnumerator sliding() // only for slider in mouse/keyboard
	{
        mainMenu.holdingSlider = true;

        if (overrideName != string.Empty)
        {
            mainMenu.InputButton(overrideName);
        }
        else
        {
            mainMenu.InputButton(gameObject.name);
        }
		
		collider.GetComponent<BoxCollider>().size = new Vector3(1000, 1000, 100);//we want to make this slider capture all input while it is in action.
		
        while (mainMenu.holdingSlider)
        {
            Vector3 pos;
            // On desktop the pointer is the custom cursor; on mobile it is the cursor when shown
            // and otherwise the first touch; any other platform uses the origin.
            switch (GlobalVariablesHolder.currentPlatform)
            {
                case GlobalVariablesHolder.Platform.Default:
                    pos = AO.pCam.ScreenToWorldPoint(CustomCursor.ScreenPos);
                    break;
                case GlobalVariablesHolder.Platform.Mobile:
                    if (AO.cursor.showingMouseCursor)
                    {
                        pos = AO.pCam.ScreenToWorldPoint(CustomCursor.ScreenPos);
                    }
                    else
                    {
                        pos = AO.pCam.ScreenToWorldPoint(Input.GetTouch(0).position);
                    }
                    break;
                default:
                    pos = new Vector3(0, 0, 0);
                    break;
            }
            // Only x follows the pointer, and it is set in world space before being checked
            // against the local-space bounds, so a pointer past the right end leaves
            // localPosition.x at sliderHigh, 92 by default.
            transform.position = new Vector3(pos.x, transform.position.y, transform.position.z);
            
            if (transform.localPosition.x > sliderHigh)
            {
                transform.localPosition = new Vector3(sliderHigh, transform.localPosition.y, transform.localPosition.z);
            }
            if (transform.localPosition.x < sliderLow)
            {
                transform.localPosition = new Vector3(sliderLow, transform.localPosition.y, transform.localPosition.z);
            }

            // Waits one frame, so holdingSlider is read again on every frame.
            yield return null;
        }

	}		

    /// <summary>
    /// Moves the knob 2 world units right, and a step that lands past sliderHigh is pulled back to
    /// sliderHigh.
    /// </summary>
    public void SlideUp()
    {
        transform.position += new Vector3(2f, 0, 0);
        if (transform.localPosition.x > sliderHigh)
        {
            transform.localPosition = new Vector3(sliderHigh, transform.localPosition.y, transform.localPosition.z);
        }
        if (transform.localPosition.x < sliderLow)
        {
            transform.localPosition = new Vector3(sliderLow, transform.localPosition.y, transform.localPosition.z);
        }
    }

    /// <summary>
    /// The mirror of SlideUp: 2 world units left, then the same clamp.
    /// </summary>
    public void SlideDown()
    {
        transform.position -= new Vector3(2f, 0, 0);
        if (transform.localPosition.x > sliderHigh)
        {
            transform.localPosition = new Vector3(sliderHigh, transform.localPosition.y, transform.localPosition.z);
        }
        if (transform.localPosition.x < sliderLow)
        {
            transform.localPosition = new Vector3(sliderLow, transform.localPosition.y, transform.localPosition.z);
        }
    }

    /// <summary>
    /// Releasing a slider ends the drag: it restores the collider, clears the flag the sliding loop
    /// polls, and stops the coroutine started by name.
    /// </summary>
    void OnInputUp() 
    {  
        if (!slider)
        {
            if (spFont != null)
            {
                spFont.topColor = regularColor;
                spFont.botColor = regularColor;
            }
        }
        else
        {
            collider.GetComponent<BoxCollider>().size = prevColSize;
            mainMenu.holdingSlider = false;
            // Unity's StopCoroutine with a string stops only coroutines started by that string, so
            // the drag started from OnInputExit with StartCoroutine(sliding()) is ended by the
            // cleared flag instead.
            StopCoroutine("sliding");
        }
	}

    void OnInputEnter()
    {
        if (!slider)
        {
            if (spFont != null)
            {
                spFont.topColor = hoverColor;
                spFont.botColor = hoverColor;
            }
        }

        if (slider)
        {
            spSlider.color = hoverColor;
        }
    }

    /// <summary>
    /// Reapplies the hover color on every frame the pointer stays, so the color returns after
    /// OnInputUp resets it.
    /// </summary>
    void OnInputStay()
    {
        OnInputEnter();
    }

    void OnInputExit()
    {
        // On mobile a slider starts dragging when the pointer leaves it, taking its position from
        // the first touch or from the shown cursor.
        if (GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile && slider)
        {
            StartCoroutine(sliding());
        }
        
        if (!slider)
        {
            if (spFont != null)
            {
                spFont.topColor = regularColor;
                spFont.botColor = regularColor;
            }
        }

        if (slider)
        {
            spSlider.color = regularColor;
        }
    }
}

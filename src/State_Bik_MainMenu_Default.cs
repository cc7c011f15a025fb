/*
 * Default state of the main menu scene. SetupState names the state and allows saving.
 * ImplementState hides two buttons, changes the music and shows either the demo box or the
 * full-game box; in full mode it fills the version label and hides the platform's unneeded button.
 * AfterStateLoad starts the PlanetsMoving side sequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



//For the default scene state.  contains all the common functions
public class State_Bik_MainMenu_Default : DefaultSceneStateClass
{

	SpriteFontTranslator verText; 
  
	
	
	#region Constructor

	public State_Bik_MainMenu_Default()
	{
	
	}//construct
    #endregion
    

    #region Setup
	public override void SetupState()
	{
		stateName = "Default";
        SaveSystemV1.Instance.SetAllowSaving(true);
		
	}//setup objects
    #endregion
	
	#region Main Object Scripts
	public override IEnumerator ImplementState () {
        AO.TurnOffSpriteAndCollider("buttonReveal");//we dont need this yet
        AO.TurnOffSpriteAndCollider("buttonMenu");//we dont need this yet
        BackgroundMusic.Instance.ChangeBackgroundMusic("Music/BikLonging");
        verText = GameObject.Find("MMVERNUM").GetComponent<SpriteFontTranslator>();

        if (GlobalVariablesHolder.demoMode == true)
        {
            GameObject.Find("FullGameBox").SetActive(false);
        }       
        else
        {
            GameObject.Find("DemoBox").SetActive(false);            
            MainMenuEx2d.Instance.GetVersionInfo();
            verText.text = "Ver: " + MainMenuEx2d.Instance.Version;
            yield return null;
            GameObject.Find("MMVERNUM").GetComponent<AlignObjectBase>().Align();
        }

        // In the full game, mobile hides QuitGame and other platforms hide RateButton.
        if (GlobalVariablesHolder.demoMode != true)
        {
            if (GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile)
            {
                GameObject.Find("FullGameBox/QuitGame").SetActive(false);
            }
            else
            {
                GameObject.Find("FullGameBox/RateButton").SetActive(false);
            }

        }
        
        yield return null;
        GameObject uniRateMan = GameObject.Find("UniRateManager");
        // On mobile in the full game, RateButton is also hidden when no UniRateManager object
        // exists, one frame after the earlier setup.
        if (uniRateMan == null && GlobalVariablesHolder.demoMode != true && GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile)
        {
            GameObject.Find("FullGameBox/RateButton").SetActive(false);
        }


      
	}
	#endregion
	#region After State Load
	public override void AfterStateLoad()
	{

        SecondarSequenceRunner.Instance.RunSideSequence("PlanetsMoving", false);
    }//scriptWasHere
	
	#endregion	
	
	
	
}//class

using UnityEngine;
using System.Collections;


//This is a .cs class that every scenestate can use as a template to help with state loading organization
public abstract class DefaultSceneStateClass : MonoBehaviour 
{	
	//variable that contains the name of the state for reference
	public string stateName {get; set;}
	
		

	//this is a function that is called by the sceneStateController to finish up stuff 
	//when a state finishes its script
	public void StateLoaded()
	{
		// The loading flag is cleared before AfterStateLoad runs, so subclasses see the state as
		// already loaded.
		SceneStatesController.stateLoading = false;
		print ("State Loaded: " + SceneStatesController.Instance.GetState());
		if(Application.loadedLevelName == "Briberio")
		{
			print("Briberio State: " + GlobalVariablesHolder.Instance.CurrentLateroursState.ToString());
		}
		AfterStateLoad();
		
		//turn player control back on if no cutscene sequence is running
		if(!SequenceController.Instance.sequenceRunning)
		{
			AO.MouseWaitIcon(false);
		}
	}
	
	//------
	//This is a fucntion that can be overridden by a subscene in order to help it
	//connect with the parent scene
	public virtual void AfterStateLoad()
	{
	}
	
	public virtual void SetupState()
	{
	}
	
	//this is the start coroutine for a scene running
	public IEnumerator PerformState()
	{
		if(!SequenceController.Instance.sequenceRunning)
		{
			AO.MouseWaitIcon(true);
		}
		
		//this is the part that actually implements the level. whatever gets put here will be different for each sceneState class	
		yield return StartCoroutine(ImplementState());
		
		
		//wait until end of the frame to notify the sceneState controller that the state running is done
		yield return null;
		StateLoaded();
	}
	
	/// <summary>
	/// Same as the version above, but passes a sub-state name to ImplementState(string).
	/// </summary>
	public IEnumerator PerformState(string subState)
	{
		if(!SequenceController.Instance.sequenceRunning)
		{
			AO.MouseWaitIcon(true);
		}
		
		//this is the part that actually implements the level. whatever gets put here will be different for each sceneState class	
		yield return StartCoroutine(ImplementState(subState));
		
		
		//wait until end of the frame to notify the sceneState controller that the state running is done
		yield return null;
		StateLoaded();
	}
	
	
	//_-------
	//This function is overridden in subclasses to exit a scene state
	public virtual void ExitState()
	{
	}
	
	
	
	//_-------
	//This is the function that is overridden with the subclasses to implement 
	//the scene state.
	public virtual IEnumerator ImplementState()
	{
		yield return null;
	}
	
	//This is the function that is overridden with the subclasses to implement 
	//the scene state.
	public virtual IEnumerator ImplementState(string subState)
	{
		yield return null;
	}
}

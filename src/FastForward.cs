/*
 * A text button that raises Time.timeScale to 2.5 when pressed, or on mobile when the pointer
 * enters it. Release, exit and ExtraExitMethod set it back to 1. The speed-up is refused while
 * time is paused or while GameManager is in iMode.
 */
using UnityEngine;

public class FastForward : TextButtonBase {

	#region Singleton
	static FastForward instance;
	public static FastForward Instance
	{
		get { return instance; }
	}
	void Awake()
	{
		instance = this;
	}
	void OnDisable()
	{
		instance = null;
	}
	#endregion
	
	public override void Start() {
		base.Start();
	}
	
	public override void OnInputDown() {
		StartFastForward();
	}

	public override void OnInputEnter() {
		base.OnInputEnter();
				
		if (GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile) {
			StartFastForward();
		} 
	}
		
	public override void OnInputExit() {
		base.OnInputExit();
		ResetTime();
		
	}
	
	public void OnInputUp() {
		ResetTime();	
	}
	
	public override void ExtraExitMethod() {
		ResetTime();
	}
	
	public void ResetTime() {
		Time.timeScale = 1f;
	}
	
	public void StartFastForward() {
		// Checking timeScale > 0 keeps a paused game paused instead of unpausing it at 2.5.
		if (Time.timeScale > 0f && !GameManager.Instance.iMode) {
			Time.timeScale = 2.5f;
		}
	}
	
}

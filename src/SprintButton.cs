/*
 * Turns the player's AIFollowNew sprint flag on when this button is pressed, and off on release,
 * when input leaves it, or when the base exit hook fires. A static Instance refers to the live
 * button between Awake and OnDisable.
 */
using UnityEngine;

public class SprintButton : TextButtonBase {
	private AIFollowNew playerAi;
	private static SprintButton instance;
	public static SprintButton Instance { get {return instance; }}
	void Awake () {
		instance = this;
	}
	void OnDisable () {
		instance = null;
	}
	
	public override void Start () {
		base.Start();
		// The player's component is fetched once after the base setup.
		playerAi = AO.player.GetComponent<AIFollowNew>();
	}
	
	public override void OnInputDown () {
		base.OnInputDown ();	
		StartSprint();
	}
	public override void OnInputExit () {
		base.OnInputExit ();
		ResetSprint();
	}
	public void OnInputUp () {
		ResetSprint();
	}
	public override void ExtraExitMethod ()
	{
		ResetSprint();
	}
	
	public void ResetSprint () {
		playerAi.sprint = false;
	}
	public void StartSprint () {
		playerAi.sprint = true;
	}
}

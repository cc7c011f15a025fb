/*
 * Drives a handheld game console from several buttons that share this script and are told apart by
 * object name. ToggleOn plays the console's open animation and then calls poweronoff. When the
 * static power flag is false, poweronoff shows the menu, enables NoiseMaker, saves the background
 * music volumes and fades the music out. When power is true, it hides everything, plays the
 * animation backwards and restores the saved volumes. The NoiseMaker entry shows a loading screen,
 * while the other two entries show an error text and return to the menu.
 */
using UnityEngine;
using System.Collections;

public class gametronbuttons : MonoBehaviour {
	private exSpriteFont spFont;
	private exSpriteFont loadingSpFont;
	/// <summary>
	/// Static, so every button instance sees the same on/off state. Start resets it unless a save
	/// has been loaded.
	/// </summary>
	private static bool power=false;
	private GameObject backgroundMusic;
	private GameObject backgroundMusicTwo;
	
	private static gametronbuttons instance;
	public static gametronbuttons Instance {
		get {
			return instance;
		}
	}
	
	void OnEnable () 
	{
		// Every enabled button points Instance at the powerbutton's component, not at itself.
		instance = GameObject.Find("powerbutton").GetComponent<gametronbuttons>();		
	}
	
	void OnDisable () 
	{
		instance = null;			// This is sort of optional, really you want the instance to stay alive.
	}
	
	void Start(){
		// Only menu entries cache the loading text that they rewrite in OnInputDown.
		if(this.name!="powerbutton"){
			loadingSpFont = GameObject.Find("gametronloading").GetComponent<exSpriteFont>();
		}
		// Zero scale keeps the menu invisible until poweronoff restores scale 1.
		GameObject.Find("GameTronMenu").transform.localScale=new Vector3(0,0,0);
		
		backgroundMusic = GameObject.Find("Background Music");
		backgroundMusicTwo = GameObject.Find("Background Music 2");
		
		if (!SaveSystemV1.Instance.saveLoaded)
			power = false;
	}
	IEnumerator OnInputDown () 
	{
		if(this.name == "NoiseMakerMenu") {
			print("Starting Noise Maker");
			yield return StartCoroutine(StartGame());
			GameObject.Find("NoiseMaker").transform.localPosition=new Vector3(0,0,0);
		}
		if(this.name == "Captain Cosmos IV Menu") {
			print("Starting Captain Cosmos IV");
			// These entries show "error" through the loading screen and return to the menu via
			// EndGame. They then put back the "loading..." text.
			loadingSpFont.text = "error";
			yield return StartCoroutine(StartGame());
			yield return StartCoroutine(EndGame());	
			loadingSpFont.text = "loading...";		
		}
		if(this.name == "Hyper Protectron Menu") {
			print("Starting Hyper Protectron");
			loadingSpFont.text = "error";
			yield return StartCoroutine(StartGame());
			yield return StartCoroutine(EndGame());	
			loadingSpFont.text = "loading...";
		}
		// The wait icon shown here is cleared at the end of either poweronoff branch.
		if(this.name=="powerbutton" && !AO.cursor.noClickevent){
			AO.MouseWaitIcon(true);
			StartCoroutine(poweronoff());
		}
	}
	
	void OnInputEnter() {
		if (this.name != "powerbutton") {
		}
	}
	
	void OnInputExit() {
		if (this.name != "powerbutton") {
		}
	}
	
	void OnInputUp () 
	{

	}
	public IEnumerator StartGame(){
		AO.MouseWaitIcon(true);
		// Moving the menu to 4000 on each axis hides it. EndGame and poweronoff put it back at the
		// origin.
		GameObject.Find("GameTronMenu").transform.localPosition=new Vector3(4000,4000,4000);
		GameObject.Find("gametronloading").GetComponent<exSpriteFont>().enabled=true;
		yield return new WaitForSeconds(2);
		GameObject.Find("gametronloading").GetComponent<exSpriteFont>().enabled=false;
		AO.MouseWaitIcon(false);
	}
	
	public IEnumerator EndGame(){
		AO.MouseWaitIcon(true);
		GameObject.Find("gametronloading").GetComponent<exSpriteFont>().enabled=true;
		yield return new WaitForSeconds(1);
		GameObject.Find("gametronloading").GetComponent<exSpriteFont>().enabled=false;
		GameObject.Find("GameTronMenu").transform.localPosition=new Vector3(0,0,0);
		AO.MouseWaitIcon(false);
	}
	public void ForceOff(){
		offFunctions();
		GameObject gametrongbig = GameObject.Find("GameTronBig");
		// Speed -1 with time set to the clip's length plays the open animation backwards from its
		// end, closing the console.
		gametrongbig.animation["GameTronOnOff"].speed=-1;
		gametrongbig.animation["GameTronOnOff"].time = gametrongbig.animation["GameTronOnOff"].length;
		gametrongbig.animation.Play("GameTronOnOff");
		
		// Fades both music sources over 3 seconds back to the volumes saved when the console was
		// powered on.
		iTween.AudioTo(backgroundMusic, iTween.Hash("volume", tempvol1, "time", 3));
		iTween.AudioTo(backgroundMusicTwo, iTween.Hash("volume", tempvol2, "time", 3));
		GameManager.Instance.overlayEnabled = false;
	}
	private void offFunctions(){
		GameObject.Find("NoiseMaker").GetComponent<NoiseMaker>().stopaudio();
		GameObject.Find("NoiseMaker").GetComponent<NoiseMaker>().enabled=false;
		GameObject.Find("GameTronMenu").transform.localScale=new Vector3(0,0,0);
		GameObject.Find("NoiseMaker").transform.localPosition=new Vector3(4000,4000,4000);
		GameObject.Find("GameTronMenu").transform.localPosition=new Vector3(4000,4000,4000);
		power=false;
	}
	public IEnumerator poweronoff(){
		if(!power){
			GameObject.Find("GameTronMenu").transform.localPosition=new Vector3(0,0,0);
			power=true;
			GameObject.Find("NoiseMaker").GetComponent<NoiseMaker>().enabled=true;
			GameObject.Find("GameTronMenu").transform.localScale=new Vector3(1,1,1);
			// The volumes are saved before the fade-out so that power-off can restore them.
			tempvol1 = backgroundMusic.GetComponent<AudioSource>().volume;
			tempvol2 = backgroundMusicTwo.GetComponent<AudioSource>().volume;
			AO.Instance.FadeOutBackgroundMusic(3.0f);
			AO.Instance.FadeOutBackgroundMusicTwo(3.0f);
			AO.MouseWaitIcon(false);
		}else if(power){
			offFunctions();
			yield return new WaitForSeconds(1);
			GameObject gametrongbig=GameObject.Find("GameTronBig");
			gametrongbig.animation["GameTronOnOff"].speed=-1;
			gametrongbig.animation["GameTronOnOff"].time=gametrongbig.animation["GameTronOnOff"].length;
			gametrongbig.animation.Play("GameTronOnOff");
			
			iTween.AudioTo(backgroundMusic, iTween.Hash("volume", tempvol1, "time", 3));
			iTween.AudioTo(backgroundMusicTwo, iTween.Hash("volume", tempvol2, "time", 3));
			GameManager.Instance.overlayEnabled = false;
			AO.MouseWaitIcon(false);
		}
	}
	
	public float tempvol1;
	public float tempvol2;
	
	public void TurnOnGameTron() {
		StartCoroutine(ToggleOn());
	}
	
	public IEnumerator ToggleOn() {
		GameObject gametronbig = GameObject.Find("GameTronBig");
		AO.MouseWaitIcon(true);
		InteractionDialogue.activeFnName = "gametronbegin";
		GameManager.Instance.overlayEnabled = true;
		gametronbig.transform.localScale = new Vector3(0,0,0);
		gametronbig.transform.localPosition = new Vector3(0, 0, 150);
		gametronbig.animation["GameTronOnOff"].speed=1;
		gametronbig.animation["GameTronOnOff"].time=0;
		gametronbig.animation.Play("GameTronOnOff");
		// The open animation gets two seconds before the menu is powered on.
		yield return new WaitForSeconds(2);
		yield return StartCoroutine(poweronoff());
		AO.MouseWaitIcon(false);
		AO.cursor.SetMouseCursor("mousePointer");
	}
}

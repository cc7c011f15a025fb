/*
 * A five-digit keypad readout for the airlock. Each press appends its digit to the readout and
 * beeps. The fifth digit runs an error sequence that counts one failed try, and after the fourth
 * failure the pad shows "System locked." and refuses input. Toggle opens or closes the zoomed view
 * and sets the readout and button visibility from entryPortUnlocked and tries. ToggleNoWait plays
 * the pad's animation backwards and moves the pad off screen.
 */
using UnityEngine;
using System.Collections;
using System.Xml;

public class AirlockPad : MonoBehaviour {

	public TextAsset xmlfile;
	private XmlNodeList nodeList;
	private XmlNode root;
	
	private exSpriteFont readout;
	
	private GameObject buttons;
	
	/// <summary>
	/// errorTrig is set while the error sequence runs and buttonpushed while one digit's beep
	/// plays; AddNumber ignores any press while either flag is set.
	/// </summary>
	private bool errorTrig=false;
	private bool buttonpushed=false;
	
	private int counter=0;
	private int tries=0;

	// Use this for initialization
	void Start () {
		buttons=GameObject.Find("Buttons");
		readout=GameObject.Find("ReadOut").GetComponent<exSpriteFont>();
	}
	
	private float letterPause=0.2f;
	private bool breaktext=false;
	
	public IEnumerator AddNumber(char num){
		if(!errorTrig && !buttonpushed){
			// Trace: tries goes 0, 1, 2, 3 over three failed entries. The fourth full entry sees
			// tries==3, shows the lock text, keeps counter at 5 and sets tries to 4. From then on
			// every press ends here.
			if(tries>3){
				PlayErrorSound();
				AO.MouseWaitIcon(true);
				yield return new WaitForSeconds(2);
				AO.MouseWaitIcon(false);
				yield break;
			}
			
			buttonpushed=true;
			if(readout.text=="Enter Access Code"){readout.text=string.Empty;}
			readout.text+=num+" ";
			counter++;
			yield return StartCoroutine(AO.PlayAudioClipYield("UFO/audio/computerBeeps1",0.1f));
			
			if(counter==5){
				errorTrig=true;
				AO.MouseWaitIcon(true);
				PlayErrorSound();
				yield return new WaitForSeconds(1);
				readout.text=string.Empty;
				if(tries>=3){StartCoroutine(TypeText("System locked."));}
				else{StartCoroutine(TypeText("Code Error"));}
				yield return new WaitForSeconds(3);
				AO.MouseWaitIcon(false);
				if(tries<3){
					readout.text="Enter Access Code";
					counter=0;
				}
				else{counter=5;}
				errorTrig=false;
				tries++;
			}
			
			buttonpushed=false;
		}
	}
	
	
	private void PlayErrorSound(){
		AO.PlayAudioClip("UFO/audio/UFOErrorSound1",0.05f);
	}
	
	
	/// <summary>
	/// Clears the readout, then adds one character every letterPause seconds (0.2 s), so "Code
	/// Error" takes about two seconds to appear.
	/// </summary>
	private IEnumerator TypeText(string text){
		breaktext=false;
		readout.text=string.Empty;
		foreach(char letter in text.ToCharArray()){
			
			if(breaktext){break;}
			
			readout.text+=letter;
			yield return new WaitForSeconds(letterPause);
		}
	}
	
	public IEnumerator Toggle(bool on){
		if(on){
			yield return StartCoroutine(GetComponent<ZoomedInteractionToggle>().Toggle());
			if(ObjectstatesUFOInternal.Instance.entryPortUnlocked>=3){
				// Once entryPortUnlocked reaches 3, the keypad is hidden by giving it zero scale
				// and a far-off position rather than by deactivating it.
				buttons.transform.localScale=Vector3.zero;
				buttons.transform.localPosition=new Vector3(2000,2000,2000);
				readout.text="*3Lf$% FDl#@ 9**&";
			}
			else{
				if(tries>3){
					readout.text="System locked";
					buttons.transform.localScale=Vector3.one;
					buttons.transform.localPosition=Vector3.zero;
				}
				else{
					readout.text="Enter Access Code";
					buttons.transform.localScale=Vector3.one;
					buttons.transform.localPosition=Vector3.zero;
				}
			}
			InteractionDialogue.activeFnName="NavigationSystemmouseHand";
			if(ObjectstatesUFOInternal.Instance.entryPortUnlocked<3){
				transform.Find("Buttons").localPosition=Vector3.zero;
				transform.Find("Buttons").localScale=new Vector3(1,1,1);
			}
		}
		else{
			yield return StartCoroutine(GetComponent<ZoomedInteractionToggle>().Off());
			counter=0;
			if(ObjectstatesUFOInternal.Instance.entryPortUnlocked>3){
				transform.Find("Buttons").localPosition=new Vector3(2000,0,0);
				transform.Find("Buttons").localScale=new Vector3(0,0,0);
			}
		}
	}
	
	public IEnumerator ToggleNoWait(){
		// A negative speed combined with a start time at the clip's end plays NavsystemOnOff in
		// reverse; the wait lasts the clip's length before the pad is moved away.
		animation["NavsystemOnOff"].speed=-1;
		animation["NavsystemOnOff"].time=animation["NavsystemOnOff"].length;
		animation.Play("NavsystemOnOff");
		yield return new WaitForSeconds(animation["NavsystemOnOff"].length);
		GameManager.Instance.overlayEnabled=false;
		counter=0;
		AO.controlcenter.GetComponent<GameManager>().narrationMode=false;
		transform.localPosition=new Vector3(2000,2000,2000);
		if(ObjectstatesUFOInternal.Instance.entryPortUnlocked>3){
			transform.Find("Buttons").localPosition=new Vector3(2000,0,0);
			transform.Find("Buttons").localScale=new Vector3(0,0,0);
		}
	}
}

/*
 * Plays Ammut's aimed blaster shot as one coroutine: fire steps aside from a close target, stops
 * and faces it, freezes AngleToTarget, swings the arm toward it with MoveArm, spawns a laser at
 * the blaster tip and hands it the target, then LowerArm returns the arm and gives control back to
 * AngleToTarget. Start must run first, as all three coroutines use what it caches.
 */
using UnityEngine;
using System.Collections;

public class AmmutFireBlaster : MonoBehaviour {
	private GameObject beam;
	private Transform blasterTip;
	private Transform armCont;
	private bool _fired = false;
	/// <summary>
	/// True from the moment a laser is spawned until the arm has been lowered and the sequence
	/// ends.
	/// </summary>
	public bool fired { get { return _fired; } }
	
	private int AmmutStandingIndex;
	private SpriteTranslator sp;
	private Transform trans;
	
	void Start () {
		beam = Resources.Load ("PreFabs/UFOInternal/LaserBeam") as GameObject;
		blasterTip = transform.Find("ArmContainer/Arm/BlasterTip");
		trans = transform;
		armCont = trans.Find("ArmContainer/Arm");
		sp = GetComponent<SpriteTranslator>();
		AmmutStandingIndex = sp.GetSpriteIndex("Ammut-Side");
	}
	
	private bool facedLeft;
	
	private IEnumerator MoveArm(Vector3 hitPoint) {
		float angle = Mathf.Atan2 (hitPoint.z- armCont.position.z, hitPoint.x - armCont.position.x) * Mathf.Rad2Deg;
		
		// Past 88 degrees either way the target lies to the left (a target straight left gives
		// 180), so the arm sprite is flipped vertically and shifted to match.
		if (Mathf.Abs(angle) > 88) {
		
			armCont.GetComponent<SpriteTranslator>().scale = new Vector2(1, -1);
			armCont.GetComponent<SpriteTranslator>().offset = new Vector2(0, 3.16f);
			armCont.localPosition = new Vector3(-4.606f, 0, 0);
			blasterTip.localPosition = new Vector3(blasterTip.localPosition.x, -4.3f, blasterTip.localPosition.z);
			facedLeft = true;
		} else {
		
			armCont.GetComponent<SpriteTranslator>().scale = new Vector2(1, 1);
			armCont.GetComponent<SpriteTranslator>().offset = new Vector2(0, -3.16f);
			armCont.localPosition = Vector3.zero;
			blasterTip.localPosition = new Vector3(blasterTip.localPosition.x, 4.356389f, blasterTip.localPosition.z);
			facedLeft = false;
		}
		
		
		
		
		// A halfway pose comes first: for a target at 0 degrees the arm goes to (0-90)/2 = -45,
		// then to 0 after 0.08 seconds.
		if (!facedLeft) {
			armCont.localEulerAngles = new Vector3(0, 0, (angle + -90) / 2);
		} else {
			armCont.localEulerAngles = new Vector3(0, 0, (angle + 90 ) / 2);
		}
		
		yield return new WaitForSeconds(0.08f);
		
		armCont.localEulerAngles = new Vector3(0, 0, angle);
	}
	private IEnumerator LowerArm () {

		if (!facedLeft) {
			armCont.localEulerAngles= new Vector3(0, 0, (armCont.localEulerAngles.z + -90) / 2);
		} else {
			armCont.localEulerAngles= new Vector3(0, 0, (armCont.localEulerAngles.z + 90) );
		}
		
		yield return new WaitForSeconds(0.15f);
		
		
		armCont.localEulerAngles= new Vector3(0, 0, -90);
		
		// Turning off the arm sprite and re-enabling AngleToTarget hands aiming back once the arm
		// is at its -90 rest.
		armCont.GetComponent<SpriteTranslator>().enabled = false;
		GetComponent<AngleToTarget>().enabled=true;
		yield return new WaitForSeconds(0.20f);
		
	}
	
	public IEnumerator fire (GameObject target, string targTag ){
		// A target from 25 units left to 35 units right of Ammut (for example x=10 with Ammut at
		// 0) makes the character first walk to 100 units right of AO.mouseTarget.
		if(target.transform.position.x<(trans.position.x+35)){
			if(target.transform.position.x>(trans.position.x-25)){
				AO.Instance.AIWalkToPointNoYield(AO.mouseTarget.transform.position+new Vector3(100,0,0));
				yield return StartCoroutine(AO.Instance.WaitForCharacterToMove(name));
				yield return null;
			}
		}
		AO.Instance.StopPlayerCharacterMoving();
		yield return null;
		
		if (target.transform.position.x < transform.position.x) {
			AO.Instance.Face("Ammut", AO.FacingDir.Left);
		} else {
			AO.Instance.Face("Ammut", AO.FacingDir.Right);
		}
		yield return new WaitForSeconds(0.2f);
		yield return null;
		GetComponent<AngleToTarget>().enabled= false;
		yield return null;
		sp.SetSprite(AmmutStandingIndex);
		armCont.GetComponent<SpriteTranslator>().enabled = true;
		yield return StartCoroutine(MoveArm(target.transform.position));
		
		yield return new WaitForSeconds(0.2f);
		
		yield return null;
		if(!ProbeAI.fullAttackTriggered){
			_fired = true;
			GameObject Laser = Instantiate(beam, blasterTip.position, beam.transform.rotation) as GameObject;
			Laser.transform.parent = null;
			Laser.GetComponent<BlasterBeamPreFab>().Rotate(target, targTag);
			yield return new WaitForSeconds(1.0f);
			yield return StartCoroutine(LowerArm());
			AO.Instance.StopCharacterAnim(gameObject);
			_fired = false;
			yield return null;
			GetComponent<HidingControl>().detected = false;
		} 
	}
}

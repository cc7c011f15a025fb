/*
 * Drives a player character's blaster arm: it aims an arm sprite at a target, spawns a laser beam
 * from the arm's tip, lowers the arm again, and plays a death animation that throws two arm pieces
 * apart. Start creates the arm children from per-character prefabs and caches the beam prefab and
 * transforms, so it must run before any firing coroutine. fire and FireDuringSequence both run
 * RaiseArmNoFire, which aims through MoveArm, then spawn a beam and run LowerArm. The fired flag
 * is set when a beam spawns; fire and FireNoAni clear it again at their end.
 */
using UnityEngine;
using System.Collections;

public class FireBlasterPlayerScript : MonoBehaviour {
	public bool playerDead = false;
	private GameObject beam;
	private Transform blasterTip;
	private Transform armCont;
	private bool _fired = false;
	/// <summary>
	/// Sprite index of "Ammut-Side", looked up once in Start and shown while the arm is raised.
	/// </summary>
	private int AmmutStandingIndex;
	private SpriteTranslator sp;
	private Transform trans;
	private bool facedLeft;
	private Transform targ;
	private GameObject explosion;
	private GameObject armLeft;
	private GameObject armRight;
	
	public bool fired{
		get {
			return _fired;
		}
	}
	
	void Start () {
		if (transform.Find("ArmContainer") == null) {
			// The prefab path uses the GameObject name, so each character needs its own
			// ArmContainer, ArmLeft and ArmRight prefabs in a folder of that name; the copies are
			// renamed so the Find checks match on later runs.
			GameObject armCon = Instantiate((GameObject)Resources.Load("PreFabs/AllScenes/CharacterPrefabs/" + gameObject.name + "/ArmContainer")) as GameObject;
			armCon.transform.parent = this.transform;
			armCon.transform.localPosition = new Vector3(2.155212f, 41.16703f, 0.01f);
			armCon.transform.localEulerAngles = Vector3.zero;
			armCon.name = "ArmContainer";
		}
		if (transform.Find("ArmLeft") == null) {
			GameObject armLeftExt = Instantiate((GameObject)Resources.Load("PreFabs/AllScenes/CharacterPrefabs/" + gameObject.name + "/ArmLeft")) as GameObject;
			armLeftExt.transform.parent = this.transform;
			armLeftExt.transform.localPosition = new Vector3(4.9404f, 23.09f, 0.006f);
			armLeftExt.transform.localEulerAngles = Vector3.zero;
			armLeftExt.name = "ArmLeft";
		}
		if (transform.Find("ArmRight") == null) {
			GameObject armRightExt = Instantiate((GameObject)Resources.Load("PreFabs/AllScenes/CharacterPrefabs/" + gameObject.name + "/ArmRight")) as GameObject;
			armRightExt.transform.parent = this.transform;
			armRightExt.transform.localPosition = new Vector3(4.9404f, 23.09f, 0.006f);
			armRightExt.transform.localEulerAngles = Vector3.zero;
			armRightExt.name = "ArmRight";
		}
		this.beam = Resources.Load("PreFabs/UFOInternal/LaserBeam") as GameObject;
		// Resolved after the creation above, so the ArmContainer prefab must contain
		// Arm/BlasterTip.
		this.blasterTip = this.transform.Find("ArmContainer/Arm/BlasterTip");
		this.trans = transform;
		this.armCont = this.trans.Find("ArmContainer/Arm");
		sp = GetComponent<SpriteTranslator>();
		this.AmmutStandingIndex = GetComponent<SpriteTranslator>().GetSpriteIndex("Ammut-Side");
	}
	
	private IEnumerator MoveArm(Vector3 hitPoint) {
		float targetCenter;
		if (targ.GetComponent<SpriteTranslator>() != null) {
			// The aim angle is measured in the x–z plane; the target's sprite rect center is added
			// to its z so the arm points at the sprite's middle, and targets without a
			// SpriteTranslator use their z alone.
			targetCenter = (this.targ.GetComponent<SpriteTranslator>().SpriteRect.center.y + this.targ.transform.position.z);
		} else {
			targetCenter = (this.targ.transform.position.z);
		}
		// Converted to degrees in -180..180: a target 10 along x and 10 along z from the arm gives
		// 45, and one straight toward -x gives 180.
		float angle = Mathf.Atan2(targetCenter - this.armCont.position.z, hitPoint.x - this.armCont.position.x) * 180 / Mathf.PI;
		// Angles past 88 degrees either way use the flipped arm: the sprite is mirrored
		// vertically, its offset and the tip height are inverted, and the container is shifted.
		if (Mathf.Abs(angle) > 88.0f) {
			this.armCont.GetComponent<SpriteTranslator>().scale = new Vector2(1.0f, -1.0f);
			this.armCont.GetComponent<SpriteTranslator>().offset = new Vector2(0f, 3.16f);
			this.armCont.localPosition = new Vector3(-4.606f, 0.0f, 0.0f);
			this.blasterTip.localPosition = new Vector3(this.blasterTip.localPosition.x, -4.3f, this.blasterTip.localPosition.z);
			this.facedLeft = true;
		} else {
			this.armCont.GetComponent<SpriteTranslator>().scale = new Vector2(1.0f, 1.0f);
			this.armCont.GetComponent<SpriteTranslator>().offset = new Vector2(0f, -3.16f);
			this.armCont.localPosition = Vector3.zero;
			this.blasterTip.localPosition = new Vector3(this.blasterTip.localPosition.x, 4.356389f, this.blasterTip.localPosition.z);
			this.facedLeft = false;
		}
		if (!this.facedLeft) {
			// The arm swings in two steps, half the angle and then the full angle 0.08 s later, so
			// 120 degrees shows 60 first.
			this.armCont.localEulerAngles = new Vector3(0, 0, angle / 2f);
		} else {
			this.armCont.localEulerAngles = new Vector3(0, 0, angle / 2f);
		}
		yield return new WaitForSeconds(0.08f);
		this.armCont.localEulerAngles = new Vector3(0, 0, angle);
	}
	
	/// <summary>
	/// Brings the arm down in two steps ending at -90, hides the arm sprite, turns AngleToTarget
	/// back on, and after 0.2 s asks AO to stop the character animation.
	/// </summary>
	public IEnumerator LowerArm() {
		if (!this.facedLeft) {
			this.armCont.localEulerAngles = new Vector3(0, 0, (this.armCont.localEulerAngles.z -90f) / 2f);
		} else {
			this.armCont.localEulerAngles = new Vector3(0, 0, this.armCont.localEulerAngles.z + 90f);
		}
		yield return new WaitForSeconds(0.15f);
		this.armCont.localEulerAngles = new Vector3(0, 0, -90);
		this.armCont.GetComponent<SpriteTranslator>().enabled = false;
		// RaiseArmNoFire disables AngleToTarget for the aim; this turns it back on.
		GetComponent<AngleToTarget>().enabled = true;
		yield return new WaitForSeconds(0.2f);
		AO.Instance.StopCharacterAnim(gameObject);
	}
	
	public IEnumerator RaiseArmNoFire(GameObject target, string targTag) {
		this.targ = target.transform;
		// Stops the player and waits a frame, faces the character named "Ammut" toward the
		// target's side, then disables AngleToTarget, shows the side sprite and aims the arm.
		AO.Instance.StopPlayerCharacterMoving();
		yield return null;
		if (target.transform.position.x < gameObject.transform.position.x) {
			AO.Instance.Face("Ammut", AO.FacingDir.Left);
		} else {
			AO.Instance.Face("Ammut", AO.FacingDir.Right);
		}
		yield return new WaitForSeconds(0.2f);
		GetComponent<AngleToTarget>().enabled = false;
		yield return null;
		sp.SetSprite(this.AmmutStandingIndex);
		this.armCont.GetComponent<SpriteTranslator>().enabled = true;
		yield return StartCoroutine(MoveArm(target.transform.position));
		yield return new WaitForSeconds(0.2f);
	}
	
	/// <summary>
	/// Spawns a beam from the tip's current position without raising or lowering the arm, so it
	/// fires along the arm's existing pose.
	/// </summary>
	public IEnumerator FireNoAni(GameObject target, string targTag) {
		this._fired = true;
		// Spawns at the tip's world position with the prefab's own rotation;
		// BlasterBeamPreFab.Rotate is then given the target and tag.
		GameObject laser = Instantiate(beam, this.blasterTip.position, this.beam.transform.rotation) as GameObject;
		laser.transform.parent = null;
		laser.GetComponent<BlasterBeamPreFab>().Rotate(target, targTag);
		yield return null;
		this._fired = false;
	}
	
	public IEnumerator fire(GameObject target, string targTag) {
		AO.MouseWaitIcon(true);
		yield return StartCoroutine(RaiseArmNoFire(target, targTag));
		// If a sequence is running once the arm is up, the coroutine ends here without firing or
		// lowering the arm, and the wait icon stays shown.
		if (!SequenceController.Instance.sequenceRunning) {
		
			this._fired = true;
			GameObject laser = Instantiate(beam, this.blasterTip.position, this.beam.transform.rotation) as GameObject;
			laser.transform.parent = null;
			laser.GetComponent<BlasterBeamPreFab>().Rotate(target, targTag);
			yield return new WaitForSeconds(0.2f);
			yield return StartCoroutine(LowerArm());
			// The icon is cleared only if the player is still alive and no sequence has started
			// during the shot.
			if (!this.playerDead && !SequenceController.Instance.sequenceRunning) {
				AO.MouseWaitIcon(false);
			}
			this._fired = false;
			yield return null;
		}
	}
	
	/// <summary>
	/// Same as fire, but without the sequence check or the wait icon; fired is left set here.
	/// </summary>
	public IEnumerator FireDuringSequence(GameObject target, string targTag) {
		yield return StartCoroutine(RaiseArmNoFire(target, targTag));
		this._fired = true;
		GameObject laser = Instantiate(beam, this.blasterTip.position, this.beam.transform.rotation) as GameObject;
		laser.transform.parent = null;
		laser.GetComponent<BlasterBeamPreFab>().Rotate(target, targTag);
		yield return new WaitForSeconds(0.2f);
		yield return StartCoroutine(LowerArm());
	}
	
	/// <summary>
	/// Hides the aiming arm and body sprite, shows the two loose arm pieces and spawns an explosion
	/// at the character. Over 95 steps at least a frame apart, the left piece moves 2 toward -x and
	/// 2 toward +z and the right piece 2 toward +x, each spinning 4 degrees per step in opposite
	/// directions, 190 units and 380 degrees in total; both are hidden at the end.
	/// </summary>
	public IEnumerator DeathSequence() {
		this.playerDead = true;
		AO.MouseWaitIcon(true);
		transform.Find("ArmContainer/Arm").GetComponent<SpriteTranslator>().enabled = false;
		explosion = Resources.Load("PreFabs/UFOInternal/BlasterHitRenvevik1") as GameObject;
		armLeft = transform.Find("ArmLeft").gameObject;
		armRight = transform.Find("ArmRight").gameObject;
		armLeft.GetComponent<SpriteTranslator>().enabled = true;
		armRight.GetComponent<SpriteTranslator>().enabled = true;
		GetComponent<SpriteTranslator>().enabled = false;
		Instantiate(explosion, transform.position, transform.rotation);
		for (int i = 0; i < 95; i++) {
			armLeft.transform.position = new Vector3(armLeft.transform.position.x - 2f, armLeft.transform.position.y, armLeft.transform.position.z + 2f);
			armRight.transform.position = new Vector3(armRight.transform.position.x + 2f, armRight.transform.position.y, armRight.transform.position.z);
			armLeft.transform.Rotate(new Vector3(0, 0, 4f));
			armRight.transform.Rotate(new Vector3(0, 0, -4f));
			yield return new WaitForSeconds(0.01f);
		}
		armLeft.GetComponent<SpriteTranslator>().enabled = false;
		armRight.GetComponent<SpriteTranslator>().enabled = false;
	}
	
}

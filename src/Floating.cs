/*
 * Makes an object float above its child named Shadow. BeginFloating lifts the object by
 * floatingHeight along z over time seconds. The floating coroutine then drifts the object and its
 * shadow randomly around the lifted position until isFloating is cleared. StopFloating settles the
 * object onto the shadow's position, and PauseFloating and UnPauseFloating suspend and resume the
 * drift. The isFloating flag is saved and restored through SaveSystemV1's late events.
 */
using UnityEngine;
using System.Collections;

public class Floating : MonoBehaviour 
{
	public bool pubIsFloating
	{
		get { return isFloating; }
	}
	public float time = 3;
	public float floatingHeight = 25;
	public bool allowRotating = true;
	/// <summary>
	/// When true, a restored floating object is first lowered by floatingHeight, so BeginFloating's
	/// lift does not stack on a position that was saved while already lifted.
	/// </summary>
	public bool adjustTransLoad = true;

	private bool isFloating = false;
	private Transform shadow;
	private Transform trans;

	void Start()
	{
		trans = transform;
	}

	void OnEnable()
	{
		// Subscribed in OnEnable and removed in OnDisable, so a disabled object neither saves nor
		// restores.
		SaveSystemV1.SaveRealLate += Save;
		SaveSystemV1.LoadRealLate += Restore;
	}
	
	void OnDisable()
	{
		SaveSystemV1.SaveRealLate -= Save;
		SaveSystemV1.LoadRealLate -= Restore;
	}
	
	public void BeginFloating()
	{
		isFloating = true;
		// The shadow is looked up here on each call, and every other method reuses this reference.
		shadow = transform.Find("Shadow");
		if (GetComponent<SpriteTranslator>().enabled) 
		{
			shadow.GetComponent<SpriteTranslator>().enabled = true;
		}
		iTween.MoveTo(shadow.gameObject, shadow.position, time);		
		iTween.MoveTo(gameObject, new Vector3(trans.position.x, trans.position.y, trans.position.z + floatingHeight), time);
		StartCoroutine("floating");
	}
	public void StopFloating()
	{
		isFloating = false;
		StartCoroutine(StopFloatingWait());
	}
	
	public void PauseFloating()
	{
		isFloating = false;
		// Stopped by name because floating is always started by name.
		StopCoroutine("floating");
		iTween.Stop(gameObject);
		iTween.Stop(shadow.gameObject);
	}
	
	public void UnPauseFloating()
	{
		isFloating = true;
		StartCoroutine("floating");
	}
	
	private IEnumerator StopFloatingWait()
	{
		StopCoroutine("floating");
		// Over time seconds, rotates the object to x 90 and moves it to the shadow's position.
		// After that it hides the shadow sprite.
		iTween.RotateTo(gameObject, new Vector3(90,0,0), time);
		iTween.MoveTo(gameObject, shadow.position, time);
		iTween.MoveTo(shadow.gameObject, shadow.position, time);
		yield return new WaitForSeconds(time);
		shadow.GetComponent<SpriteTranslator>().enabled = false;
		if (GetComponent<AIFollowNew>() != null)
		{
			AO.Instance.Face(name, AO.FacingDir.Bottom);
		}
		isFloating = false;
	}
	
	private IEnumerator floating()
	{
		// Waits for the lift to finish before sampling the base position and rotation.
		yield return new WaitForSeconds(time);
		float origXpos = trans.position.x;
		float origZpos = trans.position.z;
		float orgRotatPos = trans.localEulerAngles.z;
		while(isFloating)
		{
			
			// The integer overload of Random.Range excludes its maximum, so waitTime is 1, 2 or 3
			// seconds.
			float waitTime = Random.Range(1,4);
			
			// Targets are picked around the original position, not the current one, so drift stays
			// within 5 units in x and z and 2 degrees of z rotation. For example, an origin x of
			// 100 gives targets from 95 to 105.
			float xPos = Random.Range(origXpos - 5,origXpos + 5);
			
			float zPos = Random.Range(origZpos - 5,origZpos + 5);
			
			float zRotatePos = Random.Range(orgRotatPos - 2,orgRotatPos + 2);
			
			iTween.MoveTo(gameObject, iTween.Hash(
			    "position", new Vector3(xPos, trans.position.y, zPos),
			    "time", waitTime,
				"easetype", iTween.EaseType.linear));
			
			// The shadow follows only the new x, keeping its own y and z.
			iTween.MoveTo(shadow.gameObject, iTween.Hash(
			    "position", new Vector3(xPos, shadow.position.y, shadow.position.z),
			    "time", waitTime,
				"easetype", iTween.EaseType.linear));
			
			Vector3 rotatePos = new Vector3(trans.localEulerAngles.x, trans.localEulerAngles.y, zRotatePos);
			if (allowRotating)
			{
				iTween.RotateTo(gameObject, rotatePos, waitTime);
			}
			yield return new WaitForSeconds(waitTime);
		}
	}
	
	private void Save()
	{
		// The key combines the save file with the object's name, so objects sharing a name share
		// one saved value.
		ES2.Save(isFloating, SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"isFloating");
	}
	
	private void Restore()
	{
		// When nothing was saved under this object's key, the current state is left as it is.
		if (!ES2.Exists(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "isFloating"))
		{
			return;
		}
		
		isFloating = ES2.Load<bool>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "isFloating");

		if (isFloating)
		{
			if (adjustTransLoad)
			{
				trans.position = new Vector3(trans.position.x, trans.position.y, trans.position.z - floatingHeight);
			}

			BeginFloating();
			
			if (GetComponent<CharacterWalkingAnimation>() != null)
			{
				GetComponent<CharacterWalkingAnimation>().StopAndFaceAuto();
			}
		}
	}
}

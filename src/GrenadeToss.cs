/*
 * Animates a lobbed grenade. LobGernade moves the whole object linearly to the target over 2
 * seconds, while the inner child rises and falls and the rotate child spins; the object is
 * destroyed at 2.1 seconds.
 */
using UnityEngine;
using System.Collections;

public class GrenadeToss : MonoBehaviour {
	Transform trans;
	bool rotating;
	GameObject inner;
	GameObject innerRotate;
	// Use this for initialization
	void Start () {
		trans = transform;
		inner = trans.Find("GernadeInner").gameObject;
		innerRotate = trans.Find("GernadeInner/GernadeInnerRotate").gameObject;
	}
	
	public void LobGernade (Transform target) {
		innerRotate.GetComponent<SpriteTranslator>().enabled = true;
		// The first move goes up 120 units with easeOutQuad over 1 second, and the second comes
		// down after a 1-second delay with easeInCubic, so the arc peaks mid-flight and lands as
		// the 2-second move ends.
		iTween.MoveBy(inner, iTween.Hash("y", 120, "time", 1, "easeType", iTween.EaseType.easeOutQuad));
		iTween.MoveBy(inner, iTween.Hash("y", -120, "time", 1, "delay", 1, "easeType", iTween.EaseType.easeInCubic));

		// iTween RotateBy counts full turns, so this is two turns over 2.1 seconds.
		iTween.RotateBy(innerRotate, iTween.Hash("z", 2, "time", 2.1f));
		iTween.MoveTo(gameObject, iTween.Hash("position", target.position, "time", 2, "easeType", iTween.EaseType.linear));

		Destroy(gameObject,2.1f);		
	}
	IEnumerator RollGernade () {
		rotating = true;
		Transform innerTrans = inner.transform;
		while (rotating) {
			innerTrans.Rotate(new Vector3(0,0,-65), Space.World);
			yield return new WaitForSeconds(.01f);	
		}
	}
}

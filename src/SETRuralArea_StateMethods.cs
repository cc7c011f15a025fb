/*
 * Singleton in which Awake stores this component as Instance and quitting resets it to null.
 */
using UnityEngine;

public class SETRuralArea_StateMethods : MonoBehaviour {

	static SETRuralArea_StateMethods instance = null; 

	public static SETRuralArea_StateMethods Instance
	{ get { return instance; } }


	void OnApplicationQuit() {	instance = null; }
	void Awake () { instance = this; }
}

/*
 * Relays pointer events from a child collider to the Interactor on its parent, so clicks on the
 * child act like clicks on the parent.
 */
using UnityEngine;

public class Interactor_childCollider : MonoBehaviour {
	
	Interactor parentInteractor;
	
	void Start () {
		parentInteractor = transform.parent.GetComponent<Interactor>();
	}
	
	
	void OnInputEnter ()
	{
		parentInteractor.SendMessage("OnInputEnter");
	}
	
	
	void OnInputDown ()
	{
		parentInteractor.SendMessage("OnInputDown");
	}
	
	
	void OnInputUp ()
	{
		parentInteractor.SendMessage("OnInputUp");
	}
	
	
	void OnInputExit ()
	{
		parentInteractor.SendMessage("OnInputExit");
	}
}

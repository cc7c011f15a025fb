/*
 * Handles player death: raises the static PlayerHasDied event, plays a two-second distortion and
 * fade, then stops the ship and disables its physics, collider, controller and audio.
 */
using UnityEngine;

public class PlayerDeath : MonoBehaviour 
{
	public delegate void PlayerDeathEvent ();
	public static event PlayerDeathEvent PlayerHasDied;

	public void PlayerDead ()
	{
		// Skips the raise when nobody is subscribed.
		if (PlayerHasDied != null)
		{
			PlayerHasDied();
		}
		
		StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect2, 2.0f));
		
		AO.Instance.FadeOut(2.0f);
		GetComponent<StearShip>().StopShip();

		rigidbody.Sleep();
		collider.enabled = false;
		GetComponent<SpaceShipPlayerController>().enabled = false;
		audio.enabled = false;
	}

}

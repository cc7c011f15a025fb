using UnityEngine;
using System.Collections;

public class ScareThug : DefaultEventSequence
{
	public ScareThug()
	{
		
	}
	
	ParticleSystem lightray, embers, fireball, iceball;
	
	/// <summary>
	/// The four fields stay null until this runs, and both activateeffects and SequenceEnd use
	/// them.
	/// </summary>
	public override void SequencePreload ()
	{
		lightray = GameObject.Find("LightRay").particleSystem;
		embers = GameObject.Find("Embers").particleSystem;
		fireball = GameObject.Find("FireBall").particleSystem;
		iceball = GameObject.Find("IceBall").particleSystem;
	}
	
	IEnumerator zoomoutandfadein()
	{
		CameraZoom.Instance.SetCamera2DZoomeLevel( CameraZoom.CameraZoomLevels.regular );
		
		ClippingPlanesController.Instance.DisableClippings();
		
		AO.Instance.FadeIn( 2f );
		
		yield return new WaitForSeconds( 2f );
	}
	
	IEnumerator activateeffects()
	{
		lightray.Play();
		
		yield return new WaitForSeconds(2f);
		
		embers.Play();
		
		yield return new WaitForSeconds(2f);
		
		iceball.Play();	
		
		yield return new WaitForSeconds(1f);
		
		fireball.Play();
	}	
	
	IEnumerator explodehologram()
	{
		yield return null;
		
		AO.PlayAudioClip("Sounds/explosion1");
		
		GameObject.Find("holoemitterexplode").particleSystem.Play();
		
		GameObject.Find("Sequences").GetComponent<TurnOnHoloRays>().StopReflecting();
		
		yield return new WaitForSeconds(1f);
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
		
		lightray.Stop();
		embers.Stop();
		iceball.Stop();
		fireball.Stop();
		
		AO.SetObjectState("DoorLeftThugRoom", 2);
	}
	
	public override void AfterExit()
	{
		ClippingPlanesController.Instance.MatchCamFollowLimits();
	}
}

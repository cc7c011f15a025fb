/*
 * Event sequence that waits a frame, then turns camera follow and limits back on with the
 * "UpToPath" constraints. It fades the music out, sets three cloud layers moving and stops the
 * player sprinting. Its end step switches the music to "Music/SETRuralAmmut".
 */
using UnityEngine;
using System.Collections;

public class ReturnToTown : DefaultEventSequence {

	IEnumerator disablecamlimit() 
	{
		yield return null; 
		AO.Instance.EnableCameraFollow(); 
		AO.Instance.EnableCameraLimit();
		GameObject.Find("MoveToTriggers").GetComponent<CamFollowLimits>().DirectlySetNewCameraContraints("UpToPath",true);
		
		AO.Instance.FadeOutBackgroundMusic(2f); 
		GameObject.Find("Clouds1").GetComponent<ScrollRepeatingObject>().MoveTo(); 
		GameObject.Find("Clouds2").GetComponent<ScrollRepeatingObject>().MoveTo(); 
		GameObject.Find("Clouds3").GetComponent<ScrollRepeatingObject>().MoveTo(); 
		AO.player.GetComponent<AIFollowNew>().sprint = false;
	}

	public override IEnumerator SequenceEnd() 
	{
		yield return null; 
		AO.Instance.ChangeBackgroundMusic("Music/SETRuralAmmut"); 
	}
}

/*
 * Decides what happens when the fuel container is used on the fuel tanks. If the conveyor probe
 * animation is still running, or a probe is in the way, the matching inner sequence plays instead.
 * Otherwise Ammut walks to the conveyor and places the tank, fuel drips for two seconds, and the
 * tank is taken back. The empty container is then traded for the full one before GotPart records
 * the fuel.
 */
using UnityEngine;
using System.Collections;
using Melrirex.GameSystems.Sequences;

public class fuelContainerFuelTanks : DefaultEventSequence
{
	IEnumerator Decide()
	{

		// A non-zero speed on the ConveyorBeltProbe clip counts as the probes still moving. This
		// check takes priority over intheWay.
		if(GameObject.Find("DeactiveProbeOnConveyor1").animation["ConveyorBeltProbe"].speed != 0)
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("fuelContainerFuelTanksProbesMoving"));
		
		else if(ConveryorProbeJS.intheWay)
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("fuelContainerFuelTanksProbeInWay"));
		else
		{			
			yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector3(-35.44713f, 2, 1246.229f)));
			AO.Instance.Face("Ammut",AO.FacingDir.Left);
			
			yield return StartCoroutine(AO.Instance.PlayCharacterInteractionAni("Ammut"));
			AO.TurnOnSprite("FuelTankOnConveyor");
			GameObject.Find("FuelDrip").GetComponent<ConveryorProbeJS>().DripFuel();
			yield return new WaitForSeconds(2);
			yield return StartCoroutine(AO.Instance.PlayCharacterInteractionAni("Ammut"));
			AO.TurnOffSprite("FuelTankOnConveyor");
			AO.inventory.tradeinv("fuelcontainer","fuelcontainerFull");
			yield return StartCoroutine(AO.controlcenter.GetComponent<UFOInternalFunctions>().GotPart("fuel"));
		}
		yield return null;
	}
}

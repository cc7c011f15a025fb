/*
 * Holds a ship's name and weapon mounts, and loads its ShipStats by that name in Awake.
 */
using UnityEngine;

public class ShipClass : MonoBehaviour 
{
	public string shipName;
	
	public Transform[] weaponMountPoints;
	
	public ShipStats defaultStats {get; private set;} 
	
	private void Awake ()
	{
		defaultStats = new ShipStats (shipName);
	}
}

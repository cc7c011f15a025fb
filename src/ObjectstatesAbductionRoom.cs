using UnityEngine;

/// <summary>
/// Save and restore hooks for this room. Every body is empty, so nothing is stored.
/// </summary>
public class ObjectstatesAbductionRoom : MonoBehaviour 
{	
	void Start()
	{
		
	}
	
	void Save()
	{
	}
	
	void Restore()
	{
	}
}

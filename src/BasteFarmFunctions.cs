/*
 * Empty component that declares no fields or methods.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class BasteFarmFunctions : MonoBehaviour 
{	

}

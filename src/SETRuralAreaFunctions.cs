/*
 * An empty MonoBehaviour with no fields or methods.
 */
using UnityEngine;
using ES2Internal;

public class SETRuralAreaFunctions : MonoBehaviour
{
	
}

/*
 * Exposes the most recently awakened instance of this component through a static property, and
 * clears that handle when the application quits.
 */
using UnityEngine;

public class BasteOrbitingStation_StateMethods : MonoBehaviour
{
    private static BasteOrbitingStation_StateMethods instance = null;

    public static BasteOrbitingStation_StateMethods Instance
    {
        get
        {
            return instance;
        }
    }
    void OnApplicationQuit()
    {
        instance = null;
    }
    void Awake()
    {
        instance = this;

    }
}

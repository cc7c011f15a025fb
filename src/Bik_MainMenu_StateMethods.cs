/*
 * Holds a static handle to the most recently awakened instance of this component, and clears it
 * again when the application quits.
 */
using UnityEngine;

public class Bik_MainMenu_StateMethods : MonoBehaviour
{
    private static Bik_MainMenu_StateMethods instance = null;

    public static Bik_MainMenu_StateMethods Instance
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

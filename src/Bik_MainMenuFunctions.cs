/*
 * Handles the start button on the main menu's extras panel. When the main menu is off and no
 * pop-up is flagged, pressing start while the extras box sits at local x zero triggers the
 * input-down handler on that box's BackMM child.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Bik_MainMenuFunctions : MonoBehaviour
{

    private static Bik_MainMenuFunctions instance = null;

    public static Bik_MainMenuFunctions Instance
    {
        get
        {
            return instance;
        }
    }
    void Awake()
    {
        instance = this;

    }


    void Disable()
    {
        instance = null;
    }





    Transform extrasBox;

    void Start()
    {
        extrasBox = GameObject.Find("ExtrasBoxMM").transform;
    }

    public bool popUpActive = false;



    void Update()
    {

        if (MainMenuEx2d.Instance.menuOn)
        {
            return;
        }

        if (cInput.GetButtonDown("StartButton"))
        {

            if (popUpActive) return;

            // The back control fires only when the box's local x is exactly 0, so any other
            // position, such as partway through a move, does not count.
            if (extrasBox.localPosition.x == 0f)
            {
                extrasBox.Find("BackMM").GetComponent<menuClicks>().OnInputDown();
            }
        }

    }





    public IEnumerator MainMenuOffExtra()
    {

        // Waits one frame before clearing popUpActive, so a start press in the frame this
        // coroutine begins is still ignored by Update.
        yield return null;

        popUpActive = false;
    }



}

/*
 * On press, runs MainMenuEx2d.Toggle(true) as a coroutine on this button; the menu object is found
 * by name in Start.
 */
using UnityEngine;

public class ShipMainMenuButton : MonoBehaviour
{
    private MainMenuEx2d menu;
	private void Start()
	{
        menu = GameObject.Find("MainMenuEx2d").GetComponent<MainMenuEx2d>();
	}

	private void OnInputDown()
	{
        StartCoroutine(menu.Toggle(true));
	}
}

/*
 * Shows the current objective text, with the live instance registered on enable and cleared on
 * disable. UpdateCurrentObjective needs Start to have found the Controls/CurrentObj label first.
 */
using UnityEngine;

public class SpaceReadout : MonoBehaviour
{
    private exSpriteFont currentObjective;


    private static SpaceReadout instance = null;

    public static SpaceReadout Instance
    {
        get { return instance; }
    }


    void OnEnable()
    {
        instance = this;

    }

    void OnDisable()
    {
        instance = null;
    }


	private void Start()
	{
		currentObjective = transform.Find("Controls/CurrentObj").GetComponent<exSpriteFont>();

	}

    public void UpdateCurrentObjective(string text)
    {
        currentObjective.text = text;
    }
}

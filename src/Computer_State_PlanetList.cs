/*
 * Shows the planet button grid by sliding its parent 1000 units into view on entry and back out on
 * exit, clearing any earlier course selection.
 */
using UnityEngine;

public class Computer_State_PlanetList : Computer_State_DefaultClass
{
    private Transform planetButtons;

    public override void SetupState()
    {
        this.planetButtons = GameObject.Find("PlanetButtons").transform;
    }
    public override void BeginState(string optionalInput)
    {
        ComputerSystemV2.Instance.ResetDestAndFunc();
        this.planetButtons.localPosition -= new Vector3(1000f, 0f, 0f);
    }

    public override void EndState()
    {
        this.planetButtons.localPosition += new Vector3(1000f, 0f, 0f);
    }
}

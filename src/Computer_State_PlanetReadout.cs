/*
 * Shows one system's readout: records it as destination, hides the planet grid, turns on the
 * planet graphics and types its two texts with blip sounds. EndState reverses each step and stops
 * the typing and blips.
 */
using UnityEngine;

public class Computer_State_PlanetReadout : Computer_State_DefaultClass
{
    private Transform buttons;

    private SpriteTranslator planetBackground;
    private SpriteTranslator planetCircles;
    private SpriteTranslator planetPic;
    ComputerSystemBackToSystemsListButton systemListButton;

    public override void SetupState()
    {
        buttons = GameObject.Find("PlanetButtons").transform;
        planetBackground = GameObject.Find("yellowScreen").GetComponent<SpriteTranslator>();
        planetPic = GameObject.Find("PlanetDisplay").GetComponent<SpriteTranslator>();
        planetCircles = GameObject.Find("PlanetCircles").GetComponent<SpriteTranslator>();
        systemListButton = GameObject.Find("BackFromPlanetReadout").GetComponent<ComputerSystemBackToSystemsListButton>();
    }

    /// <summary>
    /// PlanetOrSystemName must be a key of the planets table (the realname attribute) and a sprite
    /// name in the planet display; a missing key makes the lookup throw.
    /// </summary>
    public override void BeginState(string PlanetOrSystemName)
    {
        ComputerSystemV2.Instance.setDestination = PlanetOrSystemName;
        // Set true here but not back to false, so selecting the current location keeps whatever
        // value it already had.
        if (ComputerSystemV2.Instance.GetCurrentShipLocation() != PlanetOrSystemName)
            ComputerSystemV2.Instance.longRangeDestination = true;

        buttons.localPosition += new Vector3(1000f, 0f, 0f);
        systemListButton.Show();
        
        planetBackground.enabled = true;
        planetPic.SetSprite(planetPic.GetSpriteIndex(PlanetOrSystemName));
        planetPic.enabled = true;
        planetCircles.enabled = true;

        ComputerSystemV2.Instance.setDestFunc = ComputerSystemV2.Instance._planets[PlanetOrSystemName].func;

        string rText = ComputerSystemV2.Instance._planets[PlanetOrSystemName].righttext;
        string bText = ComputerSystemV2.Instance._planets[PlanetOrSystemName].bottext;
        // All three coroutines run on this component, so StopAllCoroutines in EndState ends them;
        // raising breaktext first also halts typing owned by another component.
        StartCoroutine(ComputerSystemV2.Instance.TypeText(rText, "planetdescriptive"));
        StartCoroutine(ComputerSystemV2.Instance.TypeText(bText, "addplanetdescriptive"));
        StartCoroutine(ComputerSystemV2.Instance.blipsound());
    }

    public override void EndState()
    {
        buttons.localPosition -= new Vector3(1000f, 0f, 0f);
        planetBackground.enabled = false;
        planetPic.enabled = false;
        planetCircles.enabled = false;

        ComputerSystemV2.Instance.breaktext = true;
        systemListButton.Hide();

        GameObject.Find("planetdescriptive").GetComponent<exSpriteFont>().text = string.Empty;
        GameObject.Find("addplanetdescriptive").GetComponent<exSpriteFont>().text = string.Empty;
        StopAllCoroutines();
    }
}

/*
 * Plays a space cutscene in which the ship pulls away from the orbiting station, fades and
 * approaches it again. The cast is then warped into place on board, with the planet reset as a
 * small background object that drifts slowly. SequenceEnd fades to black, and AfterExit records
 * the Baste farm state before loading that level. movecargoships launches four supply ships at
 * staggered times.
 */
using System.Collections;
using UnityEngine;

public class PullAwayFromSpaceStationBaste : DefaultEventSequence
{
    private IEnumerator action()
    {
        Transform stationTrans = GameObject.Find("BasteOrbitingStation").transform;
        GameObject planet = GameObject.Find("BasteBig");
        AO.Instance.ChangeBackgroundMusic("Music/BriberioShortCut2");
        Vector3 newStPos = planet.transform.position;
        planet.transform.position = stationTrans.position;
        stationTrans.position = newStPos;
        stationTrans.position = new Vector3(7801f, -1547f, 1529f);
        AO.TurnOnSprite("BasteOrbitingStation");
        planet.transform.localEulerAngles = new Vector3(90f,0f,0f);
        planet.GetComponent<SpriteTranslator>().scale = new Vector2(55f, 55f);
        BriberioFunctions.EnableExteriorShipCam();
        GameObject latext = GameObject.Find("BriberioExterior");
        latext.animation.Play("BriberioMoveAwayFromPlanet");
        GameObject shipCam = GameObject.Find("ExteriorShipCamera");
        shipCam.animation.Play("BriberioMoveAwayFromPlanetCam");
        // Timeline: the move-away plays for 6 s, then a 2 s fade-out inside a 3 s wait, so the
        // sprite swap happens behind black.
        yield return new WaitForSeconds(6f);
        AO.Instance.FadeOut(2f);
        yield return new WaitForSeconds(3f);
        latext.animation.Stop();
        shipCam.animation.Stop();
        AO.TurnOffSprite("BasteOrbitingStation");
        AO.TurnOnSprite("BasteBig");
        // One frame passes between stopping the animations and starting the approach clips.
        yield return null;
        shipCam.animation.Play("BriberioOrbitingStationApproach");
        latext.animation.Play("BriberioApproachStation");
        AO.Instance.FadeIn(2f);
        // The approach plays for 10 s. Picture and both music tracks then fade, and the 4 s wait
        // covers the 3.5 s music fade before the characters are warped.
        yield return new WaitForSeconds(10f);
        AO.Instance.FadeOut(2f);
        AO.Instance.FadeOutBackgroundMusic(3.5f);
        AO.Instance.FadeOutBackgroundMusicTwo(3.5f);
        yield return new WaitForSeconds(4f);
        AO.WarpMoveGlobalPlayerCharacter(new Vector2(-115f,22f));
        AO.WarpMoveGlobalAICharacter("Tatenen", new Vector2(0f,116f));
        AO.WarpMoveGlobalAICharacter("Talandra", new Vector2(36f,114f));
        AO.WarpMoveGlobalAICharacter("Bik", new Vector2(19f,80f));
        AO.EnableCharacter("Talandra");
        AO.Instance.DisablePlayerCharacterWalking();
        planet.GetComponent<SpriteTranslator>().scale = new Vector2(5f, 5f);
        planet.transform.position = new Vector3(-1134f,-184f,-2166f);
        planet.layer = 10;
        // Waits a frame after the warps before setting facings.
        yield return null;
        AO.Instance.Face("Bik", AO.FacingDir.Top);
        AO.Instance.Face("Tatenen", AO.FacingDir.Right);
        AO.Instance.Face("Talandra", AO.FacingDir.Left);
        AO.Instance.Face("Ammut", AO.FacingDir.Left);
        yield return null;
        // Not awaited, so the planet keeps drifting toward its target, with a time argument of
        // 600, while the camera switches to follow Bik.
        StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(planet.transform, new Vector3(1976f,-184f,460f), 600f));
        yield return StartCoroutine(AO.Instance.ChangeCamFollowTarget(GameObject.Find("Bik").transform,0f));
        AO.Instance.PlayCharacterInteractionAniLooping("Ammut");
        BriberioFunctions.DisableExteriorShipCam();
        AO.Instance.FadeIn(3f);
        yield return new WaitForSeconds(4f);
    }
    private IEnumerator movecargoships()
    {
        // Ship4 starts at 0 s, ship3 and the first ship at 1.3 s and ship2 at 2.6 s. All four
        // sprites are turned on at 3.0 s, after every move has begun.
        StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2(10900f, 1618f), GameObject.Find("BasteSupplyShip4"), 12f));
        yield return new WaitForSeconds(1.3f);
        StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2(10900f, 662f), GameObject.Find("BasteSupplyShip3"), 16f));
        StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2(-1072f, 2247f), GameObject.Find("BasteSupplyShip"), 12f));
        yield return new WaitForSeconds(1.3f);
        StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2(-1072f, 1880f), GameObject.Find("BasteSupplyShip2"), 16f));
        yield return new WaitForSeconds(0.4f);
        AO.TurnOnSprite("BasteSupplyShip");
        AO.TurnOnSprite("BasteSupplyShip2");
        AO.TurnOnSprite("BasteSupplyShip3");
        AO.TurnOnSprite("BasteSupplyShip4");
    }
    private IEnumerator part2()
    {
        yield return null;
    }
    public override IEnumerator SequenceEnd()
    {
        // Waits 1 s, fades over 3 s, and holds 5 s so the screen is fully black before AfterExit
        // loads the next level.
        yield return new WaitForSeconds(1f);
        AO.Instance.FadeOut(3f);
        yield return new WaitForSeconds(5f);
        yield return null;
    }
    public override void AfterExit()
    {
        // Set before LoadNewLevel, so BackWithTalandra is already stored when loading starts.
        GlobalVariablesHolder.Instance.CurrentBasteFarmState = GlobalVariablesHolder.BasteFarmState.BackWithTalandra;
        AO.LoadNewLevel("BasteFarm");
    }
}

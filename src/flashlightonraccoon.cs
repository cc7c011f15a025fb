/*
 * After exit, it checks the player position. Inside the box z < -174 and -493 < x < -304 it starts
 * flashraccoonPos, otherwise TooFarFromSquirll. For example, x = -400 with z = -180 passes, while
 * x = -300 fails.
 */
using System.Collections;

public class flashlightonraccoon : DefaultEventSequence
{
    private IEnumerator decide()
    {
        yield return null;
    }

    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }

    public override void AfterExit()
    {
        var pos = AO.player.transform.position;
        if (pos.z < -174 && pos.x > -493 && pos.x < -304)
        {
            SequenceController.Instance.StartSequence("flashraccoonPos");
        }
        else
        {
            SequenceController.Instance.StartSequence("TooFarFromSquirll");
        }
    }
}

/*
 * Fades out the background music during the sequence. Once it exits, the Briberio state is set to
 * UFOsAroundEarth.
 */
using System.Collections;

public class SetStateToUFOAroundEarth : DefaultEventSequence
{
    private IEnumerator setstate()
    {
        yield return null;
        AO.Instance.FadeOutBackgroundMusic(2f);
        // The 3 s wait covers the 2 s music fade.
        yield return new UnityEngine.WaitForSeconds(3f);
    }
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
    public override void AfterExit()
    {
        GlobalVariablesHolder.Instance.SetBriberioState(GlobalVariablesHolder.BriberioState.UFOsAroundEarth);
    }
}

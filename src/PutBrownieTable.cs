/*
 * Decides the outcome of placing a brownie from the way Houn3 faces. CheckIfLooking stores the
 * result in success, and AfterExit starts either the success or the failure sequence from it.
 */
using System.Collections;

public class PutBrownieTable : DefaultEventSequence
{
    #region Vars

    /// <summary>
    /// Starts false, so any outcome not written by CheckIfLooking counts as failure.
    /// </summary>
    private bool success;

    #endregion

    private IEnumerator CheckIfLooking()
    {
        // Top and Left give success; Bottom and Right give failure. Any other value leaves the
        // previous result in place.
        switch (AO.Instance.GetCharacterFacingDir("Houn3"))
        {
            case AO.FacingDir.Top:
                success = true;
                break;
            case AO.FacingDir.Bottom:
                success = false;
                break;
            case AO.FacingDir.Left:
                success = true;
                break;
            case AO.FacingDir.Right:
                success = false;
                break;
        }
        yield return null;
    }
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
    public override void AfterExit()
    {
        if (success)
        {
            SequenceController.Instance.StartSequence("SuccessPutBrownieOnTable");
        }
        else
        {
            SequenceController.Instance.StartSequence("FailurePutBrownieOnTable");
        }
    }
}

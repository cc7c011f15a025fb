/*
 * Runs the engage-course screen: after half a second it checks the selection held by
 * ComputerSystemV2 and either shows an XML message, blocks a long-range jump, or starts the
 * selected sequence. The back button shows while the state is active, and ending the state stops
 * any pending check or typing.
 */
using UnityEngine;
using System.Collections;
using System.Xml;

public class Computer_State_EngageCourse : Computer_State_DefaultClass
{
    ComputerSystemBackToSystemsListButton systemsListButton;

    public override void SetupState()
    {
        systemsListButton = GameObject.Find("BackFromPlanetReadout").GetComponent<ComputerSystemBackToSystemsListButton>();        
    }
    public override void  BeginState(string optionalInput)
    {
        ComputerSystemV2.Instance.ClearText("addplanetdescriptive");
        systemsListButton.Show();

        StartCoroutine(PlaySoundsAndDecide());
    }
    /// <summary>
    /// The checks run in this order, so earlier ones win: already at destination, engine status 1
    /// with a long-range destination, a sequence other than "none", then no destination. A
    /// destination whose setDestFunc is "none" matches no branch and shows nothing.
    /// </summary>
    IEnumerator PlaySoundsAndDecide()
    {
        yield return new WaitForSeconds(0.5f);
        if (ComputerSystemV2.Instance.GetCurrentShipLocation() == ComputerSystemV2.Instance.setDestination)
        {
            displayMessage("//alreadyAtDestination/bottom");
        }
        else if (ObjectstatesBriberio.Instance.enginestatus == 1 && ComputerSystemV2.Instance.longRangeDestination == true)
        {
            this.displayMessage("//error1/bottom/line");
            AO.MouseWaitIcon(true);
            AO.PlayAudioClip("Sounds/slidedown");
            yield return new WaitForSeconds(1.5f);
            AO.MouseWaitIcon(false);           
        }
        else if(ComputerSystemV2.Instance.setDestFunc.ToLower() != "none")
        {
            SequenceController.Instance.StartSequence(ComputerSystemV2.Instance.setDestFunc);
        }
        else if(ComputerSystemV2.Instance.setDestination == string.Empty)
        {
            displayMessage("//setcourseNoSelect/bottom");
            AO.MouseWaitIcon(true);
            // Each beep is awaited before the next, so the three play one after another.
            yield return StartCoroutine(AO.PlayAudioClipYield("Sounds/shortbip", 0.2f));
            yield return StartCoroutine(AO.PlayAudioClipYield("Sounds/shortbip", 0.2f));
            yield return StartCoroutine(AO.PlayAudioClipYield("Sounds/shortbip", 0.2f));
            AO.MouseWaitIcon(false);
        }

    }
    public override void EndState()
    {
        systemsListButton.Hide();
        StopAllCoroutines();
        ComputerSystemV2.Instance.ClearText("addplanetdescriptive");
    }

    /// <summary>
    /// The "//" paths match the first such element anywhere in the document, and child lines are
    /// joined with newlines. Typing runs on this component, so EndState's StopAllCoroutines stops
    /// it too.
    /// </summary>
    void displayMessage(string xmlPath)
    {
 	    XmlNodeList nodeList = ComputerSystemV2.Instance.publicDoc.DocumentElement.SelectSingleNode(xmlPath).ChildNodes;
        string bText = string.Empty;
        foreach (XmlNode node in nodeList)
		{
			bText += node.InnerText + "\n";            
		}
        StartCoroutine(ComputerSystemV2.Instance.TypeText(bText, "addplanetdescriptive"));
    }
}

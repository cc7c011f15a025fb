/*
 * Runs a scripted sequence described in an XML document. The subclass type name selects a fncName
 * element, and each child element is played in order as a coroutine. SetupSequence must be called
 * before PerformSequence, which loads the child nodes, plays them and then runs SequenceEnd.
 * Subclasses supply named action coroutines and can override the preload, end and exit hooks.
 */
using UnityEngine;
using System.Collections;
using System.Xml;

public abstract class DefaultEventSequence : MonoBehaviour
{
    /// <summary>
    /// Gets or sets the name of the event sequence
    /// </summary>
    /// <value>
    /// The name of the sequence.
    /// </value>
    public string sequenceName { get; set; }
    XmlNodeList nodeList;

    /// <summary>
    /// This is what names the script
    /// </summary>
    public void SetupSequence()
    {
        // The subclass type name becomes the fncName id that Setup looks up.
        sequenceName = this.GetType().Name;
    }

    public IEnumerator PerformSequence()
    {
        // Setup must run first so that nodeList is filled. ImplementSequence is started by its
        // string name so that FastForwardSequence can stop it by that name.
        Setup();
        //implement sequence
        yield return StartCoroutine("ImplementSequence");
        //run end
        yield return StartCoroutine(SequenceEnd());
    }

    void Setup()
    {
        string nodePath = "//functions/fncName[@id='" + sequenceName + "']";
        XmlNode _node = SequenceController.Instance.sequenceDoc.DocumentElement.SelectSingleNode(nodePath);
        // If no fncName element has this id, SelectSingleNode returns null and this line throws.
        nodeList = _node.ChildNodes;

    }

    IEnumerator ImplementSequence()
    {       
        foreach (XmlNode node in nodeList)
        {
            switch (node.LocalName.ToLower())
            {
                case "speak":
                    string character = node.Attributes["spkChar"].Value;

                    if (GameManager.Instance.spaceScene)
                    {
                        yield return StartCoroutine(SequenceController.Instance.SpeakNode(node, character));
                    }
                    else
                    {
                        yield return StartCoroutine(SequenceController.Instance.SpeakNode(node, character));
                    }

                    break;

                case "action":
                    string _action = node.Attributes["actionName"].Value;
                    // Starts a coroutine on this object by method name, so the subclass must
                    // define a coroutine named by actionName.
                    yield return StartCoroutine(_action);
                    break;

                case "predefinedaction":
                    yield return StartCoroutine(SequenceController.Instance.PreDefNode(node));
                    break;

                case "description":
                    break;

                case "notes":
                    break;

                default:
                    // Unknown elements are logged and skipped, and the loop moves on to the next
                    // node.
                    Debug.Log("error. node type: " + node.LocalName.ToLower() + " NOT Valid");
                    break;
            }
        }
    }

    public virtual void SequencePreload()
    {

    }

    public virtual IEnumerator SequenceEnd()
    {
        yield return null;
    }

    public void FastForwardSequence()
    {
        // Stops only the node loop that PerformSequence started by name.
        StopCoroutine("ImplementSequence");
    }

    public virtual void AfterExit()
    {

    }
}

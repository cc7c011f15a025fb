/*
 * Each frame, checks whether the office worker this is attached to can spot Bik, and once that
 * happens starts the discovery sequence. Sight is tested on the x–z plane against the worker's
 * facing, or by plain distance, and counts only while Bik's SpriteTranslator is enabled. Detection
 * fires once: the component disables itself and hands off to WaitForSeq.
 */
using UnityEngine;
using System.Collections;

public class ScrateRoomDiscoveredCheck : MonoBehaviour
{
    private Transform worker;
    private Transform bik;
    private Vector2 workerPos;
    private Vector2 bikPos;
    private CharacterWalkingAnimation workerWalkScript;
    public bool discovered = false;
    private string workerFacing;
    private bool canSeeBik = false;
    private SpriteTranslator bikSp;

    void Start()
    {
        worker = transform;
        workerWalkScript = GetComponent<CharacterWalkingAnimation>();
        bik = AO.player.transform;
        bikSp = bik.GetComponent<SpriteTranslator>();

    }

    void Update()
    {
        workerPos = new Vector2(worker.position.x, worker.position.z);
        bikPos = new Vector2(bik.position.x, bik.position.z);

        if (bikPos.x <= workerPos.x && workerWalkScript.currentFacing == "left" && bikSp.enabled)
        {
            canSeeBik = true;
        }
        // Facing up allows 8 units of slack, so a worker at z 100 sees Bik at z 92 or more.
        if (bikPos.y >= workerPos.y-8f && workerWalkScript.currentFacing == "up" && bikSp.enabled)
        {
            canSeeBik = true;
        }
        if (bikPos.y <= workerPos.y &&bikSp.enabled  && workerWalkScript.currentFacing == "down")
        {
            canSeeBik = true;
        }
        if (bikPos.x >= workerPos.x && bikSp.enabled && workerWalkScript.currentFacing == "right")
        {
            canSeeBik = true;
        }

        // For any facing, being within 85 units in 3D counts as seen.
        float dist = Vector3.Distance(bik.position, worker.position);
        if (dist <= 85f && bikSp.enabled)
        {
            canSeeBik = true;
        }


        if (SequenceController.Instance.currentSequence == "tryescapescratePos")
        {
            canSeeBik = true;
        }

        if (canSeeBik)
        {
            canSeeBik = false;
            // Disabling stops further Update calls but not the coroutine started just after.
            enabled = false;
            discovered = true;
            StartCoroutine(WaitForSeq());
        }

    }

    IEnumerator WaitForSeq()
    {
        // No discovery follows once the cooler push has succeeded, whether that sequence is
        // running or has just finished.
        if (SequenceController.Instance.previousSequence == "SuccessPushOverCooler" || SequenceController.Instance.currentSequence == "SuccessPushOverCooler")
        {
            yield break;
        }
        // These two sequences are allowed to finish, and the game must be unpaused, before the
        // discovery starts. Any other sequence is stopped, and one frame passes before the
        // discovery starts.
        if (SequenceController.Instance.currentSequence == "stophiding" || SequenceController.Instance.currentSequence == "tryescapescratePos")
        {
            while (SequenceController.Instance.sequenceRunning || Time.timeScale == 0f)
            {
                yield return null;
            }
            SequenceController.Instance.StartSequence("DiscoveredScrateRoom");
        }
        else
        {
            SequenceController.Instance.StopSequence();
            yield return null;
            SequenceController.Instance.StartSequence("DiscoveredScrateRoom");
        }
    }

}

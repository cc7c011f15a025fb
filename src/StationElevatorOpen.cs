/*
 * Opens or closes two child elevator doors with a beep. Each door is tweened moveDistance outward
 * or back over totalTime. When scaleDoor is set, the door sprites are also scaled to zero width on
 * opening or back to full width on closing.
 */
using UnityEngine;
using System.Collections;

public class StationElevatorOpen : MonoBehaviour
{

    public float moveDistance = 13f;
    public float totalTime = 2f;

    public bool scaleDoor = true;
    public float scaleDelay = 1f;

    public IEnumerator OpenDoors()
    {
        Transform doorRight = transform.Find("ElevatorDoorRight");
        Transform doorLeft = transform.Find("ElevatorDoorLeft");

        iTween.MoveTo(doorRight.gameObject, new Vector3(doorRight.position.x + moveDistance, doorRight.position.y, doorRight.position.z), totalTime);
        iTween.MoveTo(doorLeft.gameObject, new Vector3(doorLeft.position.x - moveDistance, doorLeft.position.y, doorLeft.position.z), totalTime);

        // With the defaults, each door moves 13 units over 2 s. With scaleDoor, the scale starts
        // after 1 s and runs 2 - 1 = 1 s, so the coroutine ends at 2 s together with the move.
        // Without scaleDoor it simply waits 2 s.
        float adjustedTime = totalTime;
        SoundEffects.PlayAudioClip("Sounds/SETCityOne/elevatordoorbeep");

        if (scaleDoor)
        {
            yield return new WaitForSeconds(scaleDelay);
            adjustedTime = totalTime - scaleDelay;
            doorRight.GetComponent<SpriteTranslator>().ChangeSpriteScaleOverTime(new Vector2(0,1), adjustedTime);
            doorLeft.GetComponent<SpriteTranslator>().ChangeSpriteScaleOverTime(new Vector2(0,1), adjustedTime);
        }
        yield return new WaitForSeconds(adjustedTime);
    }

    public IEnumerator CloseDoors()
    {
        Transform doorRight = transform.Find("ElevatorDoorRight");
        Transform doorLeft = transform.Find("ElevatorDoorLeft");

        float adjustedTime = totalTime;

        SoundEffects.PlayAudioClip("Sounds/SETCityOne/elevatordoorbeep");

        if (scaleDoor)
        {
            // On closing, the scale runs first and the doors start moving only after scaleDelay.
            // With the defaults the coroutine returns at 2 s while the 2 s move, begun at 1 s,
            // runs until 3 s.
            adjustedTime = totalTime - scaleDelay;

            doorRight.GetComponent<SpriteTranslator>().ChangeSpriteScaleOverTime(new Vector2(1, 1), adjustedTime);
            doorLeft.GetComponent<SpriteTranslator>().ChangeSpriteScaleOverTime(new Vector2(1, 1), adjustedTime);
            yield return new WaitForSeconds(scaleDelay);
        }
        iTween.MoveTo(doorRight.gameObject, new Vector3(doorRight.position.x - moveDistance, doorRight.position.y, doorRight.position.z), totalTime);
        iTween.MoveTo(doorLeft.gameObject, new Vector3(doorLeft.position.x + moveDistance, doorLeft.position.y, doorLeft.position.z), totalTime);

        yield return new WaitForSeconds(adjustedTime);
    }

}

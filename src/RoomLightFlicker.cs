/*
 * Switches this object's sprite on, off or into a random flicker when the static events on
 * RoomLightFlickerControl fire. Handlers are added in OnEnable and removed in OnDisable, so
 * disabled lights ignore the events.
 */
using UnityEngine;
using System.Collections;

public class RoomLightFlicker : MonoBehaviour
{

    private SpriteTranslator sp;
    public float LightOnModifier; //Lower value is faster flicker when on
    public float LightOffModifier; //Lower value is faster flicker when off
    private bool flickering;

    void OnEnable() {
        RoomLightFlickerControl.AllLightsFlicker += FlickerLights;
        RoomLightFlickerControl.AllLightsOn += LightOn;
        RoomLightFlickerControl.AllLightsOff += LightOff;
    }

    void OnDisable() {
        RoomLightFlickerControl.AllLightsFlicker -= FlickerLights;
        RoomLightFlickerControl.AllLightsOn -= LightOn;
        RoomLightFlickerControl.AllLightsOff -= LightOff;
    }

    // Awake runs before any Start or On event
    void Awake()
    {
        sp = GetComponent<SpriteTranslator>();
    }

    public void LightOn()
    {
        // StopCoroutine by name stops only coroutines started by name, which is how FlickerLights
        // starts Flicker.
        StopCoroutine("Flicker");
        sp.enabled = true;
    }

    public void LightOff()
    {
        StopCoroutine("Flicker");
        sp.enabled = false;
    }

    public void FlickerLights()
    {
            // Each call starts another loop; calling it twice before stopping runs two loops at
            // once.
            StartCoroutine("Flicker");
    }

    public IEnumerator Flicker()
    {
        flickering = true;
        // flickering is never cleared, so the loop ends only through StopCoroutine or when the
        // object is disabled.
        while (flickering)
        {
            sp.enabled = true;
            // The sprite stays shown for 0.1 to LightOffModifier seconds, then stays hidden for
            // 0.1 to LightOnModifier seconds.
            yield return new WaitForSeconds(Random.Range(0.1f, LightOffModifier));
            sp.enabled = false;
            yield return new WaitForSeconds(Random.Range(0.1f, LightOnModifier));
        }
    }

}

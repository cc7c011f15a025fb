/*
 * Controls a shared scan-line overlay made of two sprites: the one on this object and one on a
 * child named ScanLines. StartScan shows both and starts a ping-pong iTween move of this object's
 * local y between 160 and 46, each leg taking 20 s. Scan and ScanReverse call each other on
 * completion until scanning is cleared. The static Instance is valid only while this component is
 * enabled.
 */
using UnityEngine;

public class ScanLines : MonoBehaviour {

    public bool EnableScanLines;
    public bool MovingScanLines;

    SpriteTranslator graphic2;

    /// <summary>
    /// An alpha of 14 out of 255 keeps the lines faint.
    /// </summary>
    UnityEngine.Color32 scanColor = new Color32 (255,255,255,14);

    private static ScanLines instance = null;

    public static ScanLines Instance{
        get {return instance;}
    }

    public bool scanning{get; set;}

    void OnEnable(){
        instance = this;
    }

    void OnDisable(){
        instance = null;
    }

    void Start () {
        graphic2 = transform.Find ("ScanLines").GetComponent<SpriteTranslator>();
        GetComponent<SpriteTranslator>().color = scanColor;
        graphic2.spriteColor = scanColor;
        if(EnableScanLines == true){
            GetComponent<SpriteTranslator>().enabled = true;
            graphic2.enabled = true;
        }
        else{
            GetComponent<SpriteTranslator>().enabled = false;
            graphic2.enabled = false;
        }
        if(MovingScanLines == true){
            StartScan();
        }
    }

    public void StartScan(){
        // Repeat calls return here so a second tween chain is not started.
        if(scanning == true){
            return;
        }
        GetComponent<SpriteTranslator>().enabled = true;
        graphic2.enabled = true;
        scanning = true;
        Scan ();
    }

    /// <summary>
    /// Reports only the enabled state of the sprite on this object, not the child's.
    /// </summary>
    public bool AreScanLinesOn(){
        if(GetComponent<SpriteTranslator>().enabled == true){
            return true;
        }
        return false;
    }

    /// <summary>
    /// Clearing scanning and stopping iTween ends the Scan and ScanReverse chain.
    /// </summary>
    public void StopScan(){
        scanning = false;
        iTween.Stop (this.gameObject);
        GetComponent<SpriteTranslator>().enabled = false;
        graphic2.enabled = false;
    }
    public void StopScanTurnOffLines(){
        GetComponent<SpriteTranslator>().enabled = false;
        graphic2.enabled = false;
        StopScan ();
    }

    void Scan(){
        if(scanning == true){
            iTween.MoveTo(this.gameObject, iTween.Hash(
                "y", 160,
                "time", 20,
                "oncomplete", "ScanReverse",
                "easetype", "linear",
                "islocal", true
                ));
        }
    }

    void ScanReverse(){
        if(scanning == true){
            iTween.MoveTo(this.gameObject, iTween.Hash(
                "y", 46,
                "time", 20,
                "oncomplete", "Scan",
                "easetype", "linear",
                "islocal", true
                ));
        }
    }
}

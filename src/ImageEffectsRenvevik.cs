/*
 * Plays full-screen visual effects over a captured copy of the screen. PlayEffect refuses to start
 * while another effect runs, captures the frame into this object's material and enables the sprite
 * layers. It then starts the coroutine whose method name equals the enum value and finally calls
 * EndEffect to restore colors, scale, shader and transform. Effects animate through iTween value
 * tweens that call ColorTo and tweenSpriteScale back by name. They also borrow the shared
 * ScanLines and restore its earlier state afterwards. Update aborts a running effect when time
 * scale drops to zero.
 */
using UnityEngine;
using System.Collections;

public class ImageEffectsRenvevik : MonoBehaviour {

    SpriteTranslator sp;
    SpriteTranslator bak;
    SpriteTranslator overlay1;
    SpriteTranslator overlayIntense;
    Shader normalShader;
    SpriteTranslator redalertSp;
    SpriteTranslator glitch1Sp;
    SpriteTranslator blackFade;
    SpriteTranslator whiteOverlay;
    bool isPlaying;
    /// <summary>
    /// Name of the running one-time effect, which is also the coroutine name Update passes to
    /// StopCoroutine; empty when idle.
    /// </summary>
    string CurrentPlayingEffect = string.Empty;
    ParticleSystem speedLines;
    /// <summary>
    /// Each value must match a coroutine method name exactly, since PlayEffect starts the effect by
    /// its ToString() name.
    /// </summary>
    public enum OneTimeEffects{CameraShake,Distort1Effect2,Distort1Effect,ZoomTwistFadeEffect,ZoomTwistFadeEffectNoFadein,RedAlertBlink,Glitch1,SingleWhiteFlash};
    public enum LoopingEffects{MainLightFlicker};

    private Camera cam2d;
    GameObject CameraFrameWorkObject;
    /// <summary>
    /// Latched on the first paused frame so the abort in Update runs once per pause; cleared when
    /// time scale returns above zero.
    /// </summary>
    bool stopped;
    Vector3 origPosition;
    Vector3 origRotation;
    Texture2D grabbedTexture;

    private static ImageEffectsRenvevik instance = null;
    public static ImageEffectsRenvevik Instance{
        get {return instance;}
    }

    /// <summary>
    /// The static Instance is valid only while this component is enabled; OnDisable resets it to
    /// null.
    /// </summary>
    void OnEnable(){
        instance = this;
    }

    void OnDisable(){
        instance = null;
    }

    void Start(){
        Transform tr = transform;
        // Scene objects and children are found by exact name; if one is renamed, Find returns null
        // and the chained member access throws.
        cam2d = GameObject.Find ("Camera2d").camera;
        sp = GetComponent<SpriteTranslator>();
        sp.enabled = false;
        sp.renderCamera = cam2d;
        bak = tr.Find ("ImageEffectBak").GetComponent<SpriteTranslator>();
        overlay1 = tr.Find ("ImageEffects_Overlay1").GetComponent<SpriteTranslator>();
        normalShader = Shader.Find ("ex2D/Alpha Blended");
        redalertSp = tr.Find ("ImageEffects_RedOverlay").GetComponent<SpriteTranslator>();
        glitch1Sp = tr.Find ("ImageEffects_Glitch1").GetComponent<SpriteTranslator>();
        CameraFrameWorkObject = GameObject.Find ("Main Camera FrameWork");
        blackFade = tr.Find ("ImageEffectBlackFade").GetComponent<SpriteTranslator>();
        whiteOverlay = tr.Find ("ImageEffects_WhiteOverlay").GetComponent<SpriteTranslator>();
        speedLines = tr.Find ("SpeedLines").particleSystem;
        overlayIntense = tr.Find ("ImageEffects_Intense").GetComponent<SpriteTranslator>();
    }

    void Update(){
        // On the first frame with time scale 0 during an effect, this stops tweens on this object
        // and the main camera and stops the effect coroutine. It hides overlays the effect may
        // have left on, restores scan lines if this class started them, then resets through
        // EndEffect.
        if(Time.timeScale == 0 && stopped == false && isPlaying == true){
            stopped = true;
            iTween.Stop (this.gameObject);
            iTween.Stop (Camera.main.gameObject);
            // The effect was started with StartCoroutine by this same string, which is what lets
            // StopCoroutine find it by name.
            StopCoroutine (CurrentPlayingEffect);
            if(scanLinesStarted){
                StopScanLines();
            }
            overlay1.enabled = false;
            whiteOverlay.enabled = false;
            if(CurrentPlayingEffect == OneTimeEffects.RedAlertBlink.ToString()){
                redalertSp.enabled = false;
            }
            if(CurrentPlayingEffect == OneTimeEffects.Glitch1.ToString()){
                glitch1Sp.enabled = false;
                blackFade.enabled = false;
            }
            EndEffect();
        }
        if(Time.timeScale > 0 && stopped == true){
            stopped = false;
        }
    }

    /// <summary>
    /// A call made while an effect is playing exits at once, so overlapping requests are dropped,
    /// not queued. Glitch1 takes no parameter and is started by name alone; every other value
    /// receives time as its argument.
    /// </summary>
    public IEnumerator PlayEffect(OneTimeEffects effect, float time){
        if(isPlaying == true){
            yield break;
        }
        isPlaying = true;
        CurrentPlayingEffect = effect.ToString();
        origPosition = this.transform.localPosition;
        origRotation = this.transform.localEulerAngles;
        // The cursor is hidden for the duration of GrabScreen and shown again once the capture has
        // finished.
        if(AO.cursor != null){
            AO.cursor.HideCursor();
        }
        yield return StartCoroutine (GrabScreen ());
        if(AO.cursor != null){
            AO.cursor.ShowCursor();
        }
        sp.enabled = true;
        bak.enabled = true;
        if(effect == OneTimeEffects.Glitch1){
            yield return StartCoroutine (effect.ToString ());
        }
        else{
            yield return StartCoroutine (effect.ToString (),time);
        }
        yield return null;
        EndEffect ();
    }

    /// <summary>
    /// Guarded by isPlaying, so a second call after Update has already aborted and reset does
    /// nothing.
    /// </summary>
    void EndEffect(){
        if(isPlaying == false){
            return;
        }
        sp.enabled = false;
        bak.enabled = false;
        sp.spriteColor = new Color32 (255,255,255,255);
        sp.scale = new Vector2 (1, 1);
        bak.spriteColor = new Color32 (255,255,255,255);
        renderer.material.shader = normalShader;
        this.transform.localPosition = origPosition;
        this.transform.localEulerAngles = origRotation;
        CurrentPlayingEffect = string.Empty;
        isPlaying = false;
    }

    /// <summary>
    /// Invoke with zero delay calls the private method named after the enum value, e.g.
    /// MainLightFlicker.
    /// </summary>
    public void PlayLoopingEffect(LoopingEffects effect){
        Invoke (effect.ToString (), 0);
    }

    /// <summary>
    /// Waits for end of frame, when the rendered image can be read. It copies the whole screen into
    /// a new RGB24 texture, sets it as this object's main texture and destroys the previous capture
    /// so only one is kept.
    /// </summary>
    IEnumerator GrabScreen(){
        sp.customSize = true;
        yield return new WaitForEndOfFrame();
        Texture2D newText = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        newText.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        newText.Apply();
        renderer.material.mainTexture = newText;
        if(grabbedTexture != null){
            Destroy(grabbedTexture);
        }
        grabbedTexture = newText;
        sp.customSize = false;
    }

    /// <summary>
    /// Tints green, fades in while zooming from scale 1 to 3, rotating 100 degrees on z and
    /// shaking. After time plus 0.1 s it rotates back to zero, zooms back to 1 and fades out. Total
    /// is 2*time + 0.1 s, e.g. 2.1 s for time 1.
    /// </summary>
    IEnumerator ZoomTwistFadeEffect(float time){
        sp.spriteColor = new Color32 (0,198,57,255);
        StartScanLines();
        FadeIn(time);
        Zoom (time, new Vector2(1,1), new Vector2(3,3));
        iTween.RotateBy(this.gameObject, new Vector3(0, 0, 100),time);
        iTween.ShakePosition(this.gameObject, new Vector3(5,0,5),time);
        yield return new WaitForSeconds(time + 0.1f);
        iTween.RotateTo(this.gameObject,iTween.Hash("time", time, "rotation", new Vector3(0,0,0), "islocal", true));
        Zoom (time, new Vector2(3,3), new Vector2(1,1));
        FadeOut (time);
        yield return new WaitForSeconds (time);
        StopScanLines();
    }

    /// <summary>
    /// Body is identical to ZoomTwistFadeEffect, FadeIn call included.
    /// </summary>
    IEnumerator ZoomTwistFadeEffectNoFadein(float time){
        sp.spriteColor = new Color32 (0,198,57,255);
        StartScanLines();
        FadeIn(time);
        Zoom (time, new Vector2(1,1), new Vector2(3,3));
        iTween.RotateBy(this.gameObject, new Vector3(0, 0, 100),time);
        iTween.ShakePosition(this.gameObject, new Vector3(5,0,5),time);
        yield return new WaitForSeconds(time + 0.1f);
        iTween.RotateTo(this.gameObject,iTween.Hash("time", time, "rotation", new Vector3(0,0,0), "islocal", true));
        Zoom (time, new Vector2(3,3), new Vector2(1,1));
        FadeOut (time);
        yield return new WaitForSeconds (time);
        StopScanLines();
    }

    public IEnumerator SingleWhiteFlash(float time){
        whiteOverlay.enabled = true;
        yield return new WaitForSeconds (time);
        whiteOverlay.enabled = false;
    }

    /// <summary>
    /// Uses a faint red tint. For the first half of time it fades in and zooms to 1.05, and for the
    /// second half it fades out and zooms back. One horizontal shake spans the full time, so with
    /// time 2 each phase lasts 1 s.
    /// </summary>
    IEnumerator Distort1Effect(float time){
        StartScanLines();
        sp.spriteColor = new Color32 (255,25,25,30);
        bak.spriteColor = new Color32 (255,255,255,30);
        yield return null;
        FadeIn (time/2);
        Zoom (time/2, sp.scale, new Vector2(1.05f, 1.05f));
        iTween.ShakePosition(this.gameObject, iTween.Hash(
                                                             "x", 15,
                                                             "time", time,
                                                             "eastype", "linear"
                                                             ));
        yield return new WaitForSeconds (time/2);
        FadeOut (time/2);
        Zoom (time/2, new Vector2(1.05f, 1.05f), new Vector2(1, 1));
        yield return new WaitForSeconds (time/2);
        StopScanLines();
    }

    /// <summary>
    /// Like Distort1Effect but with an orange-red tint, overlay1 shown during the first half, and
    /// no one-frame wait before the fade.
    /// </summary>
    IEnumerator Distort1Effect2(float time){
        StartScanLines();
        sp.spriteColor = new Color32 (255,98,75,30);
        bak.spriteColor = new Color32 (255,255,255,30);
        overlay1.enabled = true;
        FadeIn (time/2);
        Zoom (time/2, sp.scale, new Vector2(1.05f, 1.05f));
        iTween.ShakePosition(this.gameObject, iTween.Hash(
                                                             "x", 15,
                                                             "time", time,
            																											  "eastype", "linear"
                                                             ));
        yield return new WaitForSeconds (time/2);
        overlay1.enabled = false;
        FadeOut (time/2);
        Zoom (time/2, new Vector2(1.05f, 1.05f), new Vector2(1, 1));
        yield return new WaitForSeconds (time/2);
        StopScanLines();
    }

    public IEnumerator CameraShake(float time){
        yield return StartCoroutine (CameraShake (time,15));
    }

    /// <summary>
    /// Shakes the main camera and this object by the same amount, then waits out the duration so a
    /// caller yielding on it resumes only after the shake.
    /// </summary>
    public IEnumerator CameraShake(float time, float amnt){
        iTween.ShakePosition(Camera.main.gameObject, new Vector3(amnt,amnt,amnt),time);
        iTween.ShakePosition(this.gameObject, new Vector3(amnt,amnt,amnt),time);
        yield return new WaitForSeconds(time);
    }

    public void RedOverlayStay(){
        redalertSp.enabled = true;
    }

    public void RedOverlayDisable(){
        redalertSp.enabled = false;
    }

    /// <summary>
    /// Five cycles of showing the red overlay for delayTime and hiding it for 1 s; with delayTime
    /// 0.5 the whole blink lasts 7.5 s.
    /// </summary>
    public IEnumerator RedAlertBlink(float delayTime)
    {
        redalertSp.enabled = true;
        yield return new WaitForSeconds(delayTime);
        redalertSp.enabled = false;
        yield return new WaitForSeconds(1.0f);
        redalertSp.enabled = true;
        yield return new WaitForSeconds(delayTime);
        redalertSp.enabled = false;
        yield return new WaitForSeconds(1.0f);
        redalertSp.enabled = true;
        yield return new WaitForSeconds(delayTime);
        redalertSp.enabled = false;
        yield return new WaitForSeconds(1.0f);
        redalertSp.enabled = true;
        yield return new WaitForSeconds(delayTime);
        redalertSp.enabled = false;
        yield return new WaitForSeconds(1.0f);
        redalertSp.enabled = true;
        yield return new WaitForSeconds(delayTime);
        redalertSp.enabled = false;
        yield return new WaitForSeconds(1.0f);
    }

    /// <summary>
    /// A quick run of scale changes and flips on the glitch sprite, with the black fade and scan
    /// lines shown throughout. Each step waits 0.01 s, which at typical frame rates resumes on the
    /// next frame, so the sequence lasts about ten frames.
    /// </summary>
    public IEnumerator Glitch1(){
        iTween.ShakePosition(CameraFrameWorkObject, new Vector3(5,5,5),0.5f);
        glitch1Sp.enabled = true;
        StartScanLines();
        blackFade.enabled = true;
        AO.PlayAudioClip("Sounds/ShipShakeBriberio",0.7f);
        glitch1Sp.scale = new Vector2(0.5f, 0.7f);
        yield return new WaitForSeconds(0.01f);
        glitch1Sp.scale = new Vector2(1, 1);
        yield return new WaitForSeconds(0.01f);
        glitch1Sp.HFlip();
        yield return new WaitForSeconds(0.01f);
        glitch1Sp.VFlip();
        yield return new WaitForSeconds(0.01f);
        glitch1Sp.scale = new Vector2(0.5f, 0.7f);
        yield return new WaitForSeconds(0.01f);
        glitch1Sp.scale = new Vector2(0.5f, 0.7f);
        yield return new WaitForSeconds(0.01f);
        glitch1Sp.scale = new Vector2(1, 1);
        yield return new WaitForSeconds(0.01f);
        glitch1Sp.HFlip();
        yield return new WaitForSeconds(0.01f);
        glitch1Sp.VFlip();
        yield return new WaitForSeconds(0.01f);
        glitch1Sp.scale = new Vector2(0.5f, 0.7f);
        yield return new WaitForSeconds(0.01f);
        glitch1Sp.enabled = false;
        StopScanLines();
        blackFade.enabled = false;
    }

    /// <summary>
    /// Same steps as Glitch1 without the sound; it has no OneTimeEffects value, so PlayEffect
    /// cannot start it.
    /// </summary>
    public IEnumerator Glitch2(){
        iTween.ShakePosition(CameraFrameWorkObject, new Vector3(5,5,5),0.5f);
        glitch1Sp.enabled = true;
        StartScanLines();
        blackFade.enabled = true;
        glitch1Sp.scale = new Vector2(0.5f, 0.7f);
        yield return new WaitForSeconds(0.01f);
        glitch1Sp.scale = new Vector2(1, 1);
        yield return new WaitForSeconds(0.01f);
        glitch1Sp.HFlip();
        yield return new WaitForSeconds(0.01f);
        glitch1Sp.VFlip();
        yield return new WaitForSeconds(0.01f);
        glitch1Sp.scale = new Vector2(0.5f, 0.7f);
        yield return new WaitForSeconds(0.01f);
        glitch1Sp.scale = new Vector2(0.5f, 0.7f);
        yield return new WaitForSeconds(0.01f);
        glitch1Sp.scale = new Vector2(1, 1);
        yield return new WaitForSeconds(0.01f);
        glitch1Sp.HFlip();
        yield return new WaitForSeconds(0.01f);
        glitch1Sp.VFlip();
        yield return new WaitForSeconds(0.01f);
        glitch1Sp.scale = new Vector2(0.5f, 0.7f);
        yield return new WaitForSeconds(0.01f);
        glitch1Sp.enabled = false;
        StopScanLines();
        blackFade.enabled = false;
    }

    /// <summary>
    /// Looks up the child by name on every call, plays its flicker animation and shows its sprite.
    /// </summary>
    void MainLightFlicker(){
        Transform t = transform.Find ("BlackLightFlicker");
        t.gameObject.animation.Play ("LightFlickeringEffectSubtleLong");
        t.gameObject.GetComponent<SpriteTranslator>().enabled = true;
    }

    void StopMainLightFlicker(){
        Transform t = transform.Find ("BlackLightFlicker");
        t.gameObject.animation.Stop ();
        t.gameObject.GetComponent<SpriteTranslator>().enabled = false;
    }

    /// <summary>
    /// Tweens a Vector2 linearly from _from to _to; iTween calls tweenSpriteScale by name on each
    /// update, so renaming that method breaks zooming.
    /// </summary>
    void Zoom(float time, Vector2 _from, Vector2 _to){
        iTween.ValueTo(this.gameObject, 	iTween.Hash(
            "time", time,
            "from", _from,
            "to", _to,
            "onupdate", "tweenSpriteScale",		
            "easetype", "linear"
            ));	
    }

    void tweenSpriteScale(Vector2 scale){
        sp.scale = scale;
    }

    void ColorTo(Color color){
        sp.spriteColor = color;
        bak.spriteColor = color;
    }

    void OverlayColorTo(Color color){
        overlay1.spriteColor = color;
    }

    /// <summary>
    /// Starts from the current sprite color and tweens only alpha to 0, so the tint must be set
    /// before this is called.
    /// </summary>
    void FadeOut(float time){
        iTween.ValueTo(this.gameObject, 	iTween.Hash(
            "time", time,
            "from", sp.spriteColor,
            "to", new Color(sp.spriteColor.r, sp.spriteColor.g, sp.spriteColor.b, 0),
            "onupdate", "ColorTo",		
            "easetype", "linear"
            ));	
    }

    /// <summary>
    /// Always starts from transparent white and ends at the current sprite RGB with alpha 1, so the
    /// low alpha set by the Distort effects is replaced during the tween.
    /// </summary>
    void FadeIn(float time){
        iTween.ValueTo(this.gameObject, 	iTween.Hash(
            "time", time,
            "from", new Color(1,1,1,0),
            "to", new Color(sp.spriteColor.r, sp.spriteColor.g, sp.spriteColor.b, 1),
            "onupdate", "ColorTo",		
            "easetype", "linear"
            ));	
    }

    /// <summary>
    /// Snapshot of the shared ScanLines state taken by StartScanLines, so StopScanLines only turns
    /// off what this class turned on.
    /// </summary>
    bool scanLinesWerePlaying;
    bool scanLinesWereOn;
    bool scanLinesStarted;
    void StartScanLines(){
        scanLinesWerePlaying = ScanLines.Instance.scanning;
        if(ScanLines.Instance.AreScanLinesOn()){
            scanLinesWereOn = true;
        }
        else{
            scanLinesWereOn = false;
        }
        ScanLines.Instance.StartScan();
        scanLinesStarted = true;
    }

    /// <summary>
    /// Scanning that was already running before the effect is left running; otherwise it is
    /// stopped, and the lines are hidden if they were off before.
    /// </summary>
    void StopScanLines(){
        scanLinesStarted = false;
        if(scanLinesWerePlaying == false){
            ScanLines.Instance.StopScan();
        }
        if(scanLinesWereOn == false){
            ScanLines.Instance.StopScanTurnOffLines();
        }
    }

    public void StartSpeedLines(Color lineColor){
        speedLines.startColor = lineColor;
        speedLines.Play();
    }

    public void StopSpeedLines(){
        speedLines.Stop();
    }

    /// <summary>
    /// Shows the intense overlay at scale (2,2), lerps it to (2,1) over time and hides it via
    /// Invoke once time has passed. A shakeAmnt of zero or less skips the shake.
    /// </summary>
    public void Intense1(float time, float shakeAmnt)
    {
        overlayIntense.scale = new Vector2(2,2);
        overlayIntense.enabled = true;
        StartCoroutine(overlayIntense.ChangeSpriteScaleLerp(new Vector2(2,1), time));
        if(shakeAmnt > 0)
        {
            iTween.ShakePosition(overlayIntense.gameObject, new Vector3(shakeAmnt, shakeAmnt, shakeAmnt), time);
        }
        Invoke ("StopIntense", time);
    }

    public void StopIntense()
    {
        overlayIntense.enabled = false;
    }
}

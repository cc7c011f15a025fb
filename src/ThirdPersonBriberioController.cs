using UnityEngine;
using System.Collections;

/// <summary>
/// Player ship controller. Handles thrust and strafing, laser fire, asteroid hits, out-of-bounds
/// detection, and the docking indicator with its audio cues.
/// </summary>
public class ThirdPersonBriberioController : MonoBehaviour
{

    private static ThirdPersonBriberioController instance = null;           //referenced by the following property:
    public static ThirdPersonBriberioController Instance                //this improves object coupling!
    {
        get
        {
            return instance;
        }
    }
    void OnApplicationQuit()
    {
        // release reference on exit
        instance = null;
    }

    private Transform trans;
    public GameObject obj;                                                  //the following GameObject variables are referenced in the inspector for object cloning and the following properties
    private GameObject cam;
    public GameObject laser;
    public GameObject explosion;

    public AudioClip explosionsound1;                                       //Audio clip references.
    public AudioClip laserfiresound1;
    public AudioClip microthrusterhiss;
    private exSpriteFont speedtext;
    private exSpriteFont speedtext2;
    public float speed = 1.0f;
    public float maxSpeed = 1200f;                                          //Maximum speed attained by object
    public float minSpeed = 1f;                                             //Minumim speed attained by object
    public float strafespeed;                                               //Reference to desired speed. 
    private DetectionController detectionController;                        //Reference to the DetectionController.cs property
    public float distancetraveled;                                          //Level progess property update in game
    public bool dockingmode;                                                //Indicates if the player is trying to dock with the spacestation.
    public bool dockingposlocked = true;                                    //Indicates if the player is in the correct position to initiate docking sequence
    public bool intersectingship;                                           //Indicates if the player is in range of docking with the spacestation.
    public Transform ufoCollisionTarget;                                    //raycast for target locking logic	
    public bool playDetectTrig = true;                                      //Audio trigger
    public float fuellevel = -9.0f;                                         //Fuel level of the player
    public bool outoffuel;                                                  //Indicates if the player's fuel level = 0.
    public bool playredtrig;                                                //Audio trigger
    public bool lockedOnRed;
    public bool playgreentrig;                                              //Audio trigger
    public bool lockedOnGreen;
    private bool lasercharge = true;                                        //for controlling the laser charge circle
    public bool beingDetected;                                              //Indicates if the player has been detected by another ship. //update line of sight property
    private int spIndex;
    private exSprite spCollision;
    private int pinkSp;
    private int yellowSp;
    private int greenSp;
    private Camera menucam;
    private GameObject fireBut;
    private bool thrusttrig;                                                 //Audio trigger
    private float tempspd;
    private bool microthrusttriggered;
    public float tmpcolspd;

    // Use this for initialization

    void Awake()
    {
        // The most recently awakened instance wins, so only one of these should exist in a scene.
        instance = this;
    }

    void Start()
    {
        // Start depends on scene objects with these exact names. A missing one fails here at
        // startup.
        spCollision = GameObject.Find("collisionpoint").GetComponent<exSprite>();
        pinkSp = spCollision.atlas.GetIndexByName("DockingLockPink");
        yellowSp = spCollision.atlas.GetIndexByName("DockingLockYellow");
        greenSp = spCollision.atlas.GetIndexByName("DockingLockGreen");
        ufoCollisionTarget = GameObject.Find("collisionpoint").transform;           //reference to the GameObject in the hierarchy so it can be changed using code.  
        detectionController = GameObject.Find("DetectionController").GetComponent<DetectionController>();  //reference to the DetectionController.cs script so you can modify the public methods on or values
        speedtext = GameObject.Find("SpeedNumber").GetComponent<exSpriteFont>();    //reference to the speed number in the game hierarchy
        speedtext2 = GameObject.Find("SpeedNumber2").GetComponent<exSpriteFont>();  //reference to the microthruster speed number
        cam = GameObject.Find("ExteriorShipCameraFollow");                          //reference to the camera property 
        menucam = GameObject.Find("guiCam").camera;
        fireBut = GameObject.Find("FireButton");
        trans = GetComponent<Transform>();                                          //reference to the player controlled ship object transform property
    }

    void FixedUpdate()
    {
        Vector3 strafeDirection;
        if (!outoffuel)
        {
            // Vertical input is negated on the local Z axis, and strafing happens on Y and Z
            // because the ship's forward direction is local left (see the docking ray).
            strafeDirection = new Vector3(0, Input.GetAxis("Horizontal") * strafespeed, -Input.GetAxis("Vertical") * strafespeed);        //the following defines the strafe controls
        }
        else
        {
            strafeDirection = new Vector3(0, 0, 0);
        }
        // Force is applied in FixedUpdate to stay in step with physics.
        rigidbody.AddRelativeForce(strafeDirection);
    }

    void Update()
    {
        if (Input.GetButton("Fire1"))
        {                                                   //once the Fire1 button is pressed call the fire method
            // A new coroutine starts every frame the button is held. The lasercharge flag inside
            // fire() limits actual shots to one every 0.7 seconds.
            StartCoroutine(fire());
        }
        if (!outoffuel)
        {                                                   //if the ship is not out of fuel forward thrust can be 
            if (Input.GetAxis("Thrust") > 0)
            {                                                    //The following defines the logic for increasing or decreasing the player's speed.
                speedup();
            }

            if (Input.GetAxis("Thrust") < 0)
            {
                speeddown();
            }
        }
        if (!dockingmode)
        {                                                 //if the player is not trying to dock, update the line of sight property.
            // Outside the box x in [-3000, 10000], y in [-2000, 2000], the player counts as
            // detected.
            if ((trans.position.x > 10000) || (trans.position.x < -3000) || (trans.position.y < -2000) || (trans.position.y > 2000))
            {
                beingDetected = true;                                       //if the player is beyond the threshold of the space environment, indicate that the player is currently being detected
                // The flag keeps a single alarm loop running. PlayDetect clears it once detection
                // ends.
                if (!playDetectTrig)
                {
                    playDetectTrig = true;                                  //indicate that there is a trigger for audio alarm
                    StartCoroutine(PlayDetect());                           //call the PlayDetect method
                }
            }
            else
            {
                beingDetected = false;                                      //otherwise indicate that the player is not being detected
            }
        }

        // Speed is clamped after the thrust input has been applied, so it always stays within
        // [minSpeed, maxSpeed] before use.
        if (speed > maxSpeed)
        {                                                  //The following defines the logic to prevent the player from increasing or decreasing speed beyond the allowable threshold
            speed = maxSpeed;
        }
        if (speed < minSpeed)
        {
            speed = minSpeed;
        }
        // Progress runs at a sixteenth of speed. For example, at 1200 speed it gains 75 per
        // second.
        distancetraveled += (speed * Time.deltaTime) / 16;

        if (dockingmode)
        {                                                  //If the player is in docking mode then initialize a raycast.
            // Local left is treated as the ship's nose for the docking ray, which reaches 90000
            // units.
            Vector3 rayfront = trans.TransformDirection(Vector3.left);                 //define the direction of the ray is left.
            Debug.DrawRay(this.transform.position, rayfront * 90000, Color.green);
            RaycastHit hit;
            if (Physics.Raycast(this.transform.position, rayfront, out hit, 90000))
            {//indicate a game indicator will follow the object
                ufoCollisionTarget.GetComponent<exSprite>().enabled = true;
                // The world hit point is projected through the follow camera, then back through
                // the GUI camera, so the indicator sprite overlays the hit on screen. Its own z
                // depth is kept.
                Vector3 windowspacepos = cam.camera.WorldToScreenPoint(hit.point);
                Vector3 colpos = menucam.ScreenToWorldPoint(windowspacepos);
                ufoCollisionTarget.position = new Vector3(colpos.x, colpos.y, ufoCollisionTarget.position.z);
                // The docking state depends on the exact collider names on the station. Renaming
                // those objects breaks this.
                if (hit.collider.gameObject.name == "UFO")
                {                                           //indicator will follow the SpaceStation
                    spCollision.SetSprite(spCollision.atlas, pinkSp, false);            //the indicator will be of the color pink.
                    intersectingship = true;                                       //indicate in range
                    dockingposlocked = false;                                      //indicate not in the correct position
                    lockedOnGreen = false;
                    // PlayRed keeps repeating until green lock or docking mode ends, then clears
                    // this flag.
                    if (!playredtrig)
                    {
                        playredtrig = true;                                        //indicate the audio alarm can trigger
                        StartCoroutine(PlayRed());                                  //call the PlayRed method.
                    }
                }
                else if (hit.collider.gameObject.name == "UFOdockingpos")
                {  //if the player is in the correct position, indicator will follow the correct area.
                    intersectingship = true;                                       //indicate the player is in range
                    dockingposlocked = true;                                       //indicate the player is in the correct position
                    lockedOnGreen = true;
                    spCollision.SetSprite(spCollision.atlas, greenSp, false);           //set the color indicator to green
                    if (!playgreentrig)
                    {
                        playgreentrig = true;                                      //indicate that there is a trigger for the audio alarm to play too
                        StartCoroutine(PlayGreen());                    //call the PlayGreenMethod
                    }
                }
                else if (hit.collider.gameObject.name == "UFOdockingposyellow")
                {
                    intersectingship = true;                                       //indicate player is in range
                    dockingposlocked = false;                                      //indicate player is not in the correct position
                    lockedOnGreen = false;
                    spCollision.SetSprite(spCollision.atlas, yellowSp, false);          //indicate the color of the component
                }
                else if (hit.collider.gameObject.name == "UFOdockingposorange")
                {
                    intersectingship = true;                                       //indicate player is in range
                    dockingposlocked = false;                                      //indicate player is not in the correct position
                    lockedOnGreen = false;
                    spCollision.SetSprite(spCollision.atlas, pinkSp, false);
                }
            }
            else
            {                                                                       //if player does not intersect the object, hide it from the view.
                intersectingship = false;
                dockingposlocked = false;
                lockedOnGreen = false;
                ufoCollisionTarget.GetComponent<exSprite>().enabled = false;
            }
        }
    }

    #region speed functions    
    void thrust()
    {                                                          //unused method
        thrusttrig = true;
        if (thrusttrig == true)
        {
            thrusttrig = false;
            while (Input.GetAxis("Thrust") != 0)
            {
                speed = speed + Input.GetAxis("Thrust");
            }
            thrusttrig = true;
        }
    }


    public void speedup()
    {                                                          //public methods used for controlling the speed of the ship using touch input
        speed = speed + (100 * Time.deltaTime);                     //using frame refresh rate to normalize the speed to any device the game is played on 
        // Speed is scaled to a 0-50 readout. For example, 600 out of a max of 1200 shows 25. The
        // "#" format prints an empty string for 0.
        tempspd = (speed * 50) / maxSpeed;                          //scaling the number up to the amount of digit spaces used in the UI
        speedtext.text = tempspd.ToString("#");
    }
    public void speeddown()
    {
        speed = speed - (100 * Time.deltaTime);
        tempspd = (speed * 50) / maxSpeed;
        speedtext.text = tempspd.ToString("#");
    }
    #endregion



    public IEnumerator fire()
    {                                  //fire method for the laser cannon
        // This flag is cleared before the wait and set again after 0.7 seconds, which makes this
        // the fire-rate limiter.
        if (lasercharge)
        {                                             //the following plays the laser cannon animation														
            fireBut.animation.Play("PulseIcon");
            lasercharge = false;
            AudioSource.PlayClipAtPoint(laserfiresound1, trans.position, 0.3f);     //play the laser cannon sound
            // The laser spawns at obj's position but uses the laser prefab's own rotation, not the
            // ship's.
            Instantiate(laser, obj.transform.position, laser.transform.rotation);  //instantiate the laser game object
            yield return new WaitForSeconds(0.7f);
            lasercharge = true;
        }
    }

    #region collision

    void OnTriggerEnter(Collider myTrigger)
    {
        if (myTrigger.gameObject.tag == "asteroid")
        {                    //call method to play sound and destroy method once the player interacts with an asteroid objec
            Instantiate(explosion, myTrigger.gameObject.transform.position, myTrigger.gameObject.transform.rotation); //instantiate the explosion game object
            explode1();
            Destroy(myTrigger.gameObject);
			// Destruction happens only when damage exactly equals the maximum. This class never
			// raises damage here; DetectionController does.
			if(detectionController.damagelevel == detectionController.maxDamageLevel)
			{
				Destroy (this.gameObject);
				explode1();
			}
        }
    }

    public void explode1()
    {        //fire method for the explosion sound
        AudioSource.PlayClipAtPoint(explosionsound1, trans.position, 0.3f);
    }
    #endregion

    public void BriberioExplosion()
    {
        // collisionbarupdate goes on calling this after the crash; the death runs once.
        if (detectionController.BriberioDestroyed)
            return;
        detectionController.StartCoroutine(detectionController.destroyed());              //the detection controller runs the death, as it outlives the ship
        Instantiate(explosion, trans.position, trans.rotation);                           //instantiating the explosion game object
        explode1();                                                                         //call for sound to play
        Destroy(gameObject);                                                                //destroy the game object
    }

    public void microjets(string type)
    {                                                                      //microthruster public method
        if (type == "accel")
        {
            speed = speed + (500 * Time.deltaTime);                                     //logic to increase speed
            tempspd = (speed * 50) / maxSpeed;
            speedtext2.text = tempspd.ToString("#");                                    //update speedometer
            // Fuel is raised only while below 36, so it can overshoot 36 by at most one frame's
            // step.
            if (fuellevel < 36)
            {
                fuellevel = fuellevel + (5 * Time.deltaTime);
            }}
        else if (type == "decel")
        {
            speed = speed - (500 * Time.deltaTime);                                     //logic to decrease speed
            tempspd = (speed * 50) / maxSpeed;
            speedtext2.text = tempspd.ToString("#");                                    //update speedometer
            if (fuellevel < 36)
            {
                fuellevel = fuellevel + (5 * Time.deltaTime);
            }
        }
    }
    public IEnumerator PlayMicroThrusterHiss()
    {
        // Limits the hiss to one playback per 3 seconds, however often it is called.
        if (!microthrusttriggered)
        {
            microthrusttriggered = true;
            AudioSource.PlayClipAtPoint(microthrusterhiss, trans.position, 0.1f);          //play the sound
            yield return new WaitForSeconds(3.0f);
            microthrusttriggered = false;
        }
    }

    #region UI updates
    public void Collisionbarupdate()
    {                                                              //public method to update the speed bar around the collition point UI
        // Converts the 0-50 readout to a 0-91 bar. For example, 25 gives 45.5.
        tmpcolspd = (tempspd * 91) / 50;
    }

    public void FuelbarUpdate()
    {                                                              //public method to update the fuel bar of the player in game
        // Converts the 0-50 readout to a 0-36 fuel scale. For example, 25 gives 18.
        fuellevel = (tempspd * 36) / 50;
    }


    #region audio alert 
    IEnumerator PlayDetect()
    {                                                //detection alarm
        AudioClip detectSound = Resources.Load("asteroids/audio/redtarget") as AudioClip;

        // Each pass raises the detection level once and plays two beeps, about every 2.5 seconds,
        // until beingDetected is false.
        while (beingDetected)
        {                                                 //loop for the detection alarm
            detectionController.raiselevel();
            AudioSource.PlayClipAtPoint(detectSound, trans.position, 0.5f);        //play the sound
            yield return new WaitForSeconds(0.5f);
            AudioSource.PlayClipAtPoint(detectSound, trans.position, 0.5f);
            yield return new WaitForSeconds(2.0f);
        }
        playDetectTrig = false;
    }

    IEnumerator PlayRed()
    {                                            //loop for red detection alarm sound
        AudioClip redSound = Resources.Load("asteroids/audio/redtarget") as AudioClip;

        while (!lockedOnGreen && dockingmode)
        {
            AudioSource.PlayClipAtPoint(redSound, trans.position, 0.5f);           //play the red detection sound
            yield return new WaitForSeconds(3.0f);
        }
        playredtrig = false;
    }

    IEnumerator PlayGreen()
    {                                          //loop for activating the correct docking bay sound alert 
        AudioClip greenSound = Resources.Load("asteroids/audio/greentarget") as AudioClip;

        while (lockedOnGreen && dockingmode)
        {
            AudioSource.PlayClipAtPoint(greenSound, trans.position, 0.5f);       //play the sound
            yield return new WaitForSeconds(2.0f);
        }
        playgreentrig = false;
    }
    #endregion

    #endregion
}

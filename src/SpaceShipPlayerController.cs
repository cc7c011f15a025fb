using UnityEngine;

// System handling weapons and stear responses

public class SpaceShipPlayerController : MonoBehaviour {

    GameObject shipToControl;

    StearShip shipStear;
    ShipWeaponsControl shipWeapons;

    Transform trans;

    Joystick joystickLeft;

    public float MaxX = 115;
    public float MinX = -115;
    public float MaxY = 115;
    public float MinY = -115;

    void Start(){
        // Controls the ship this script sits on.
        ConnectToShip(gameObject);

        joystickLeft = GameObject.Find("LeftJoystick").GetComponent<Joystick>();

        trans = transform;
    }

    void ConnectToShip(GameObject obj){
        shipToControl = obj;
        shipWeapons = shipToControl.GetComponent<ShipWeaponsControl>();
        shipStear = shipToControl.GetComponent<StearShip>();
    }

    /// <summary>
    /// Reads input every frame; StearShip applies it in FixedUpdate.
    /// </summary>
    void Update(){
        Movement();
        Weapons();

        ShipComputerSystems(); // targeting systems and other automated systems
    }

    void Movement(){
        // keyboard
        shipStear.roll =  cInput.GetAxis("ShipRotate") * 10; // rotation left and right
        shipStear.pitch = -cInput.GetAxis("ShipPitch") * 10; // up and down
        shipStear.yaw =    cInput.GetAxis("ShipYaw")   * 10; // turn left and right
        // Called each frame, so holding thrust keeps raising the throttle until StearShip clamps
        // it.
        shipStear.AddThrust(-cInput.GetAxis("Thrust"));    // forward and backward speed
        // strafe on keyboard
        Vector3 strafe = new Vector3(-cInput.GetAxis("StrafeHorizontal") * shipStear.strafeModifier * 10, -cInput.GetAxis("StrafeVertical") * shipStear.strafeModifier * 10 , 0); // strafe right left, up down
        
        // touch movement from joystick
        if (joystickLeft.position.x != 0 || joystickLeft.position.y != 0){
            // Any joystick input replaces keyboard strafe entirely.
            strafe = new Vector3(joystickLeft.position.x * shipStear.strafeModifier * 10 , joystickLeft.position.y * shipStear.strafeModifier * 10 , 0);
        }


        // make strafing easier
        float strafeX = strafe.x;
        float strafeY = strafe.y;

        Vector3 pos = trans.position;
        // At a bound only strafe pushing outward is cut, so moving back in still works.
        if (pos.x >= MaxX && strafeX > 0){ // don't let go past MaxX
            strafeX = 0;
        }
        if (pos.x < MinX && strafeX < 0){ // don't let go below MinX
            strafeX = 0;
        }
        if (pos.y > MaxY && strafeY > 0){ // don't let go past Max y
            strafeY = 0;
        }
        if (pos.y < MinY && strafeY < 0){ // don't let go below Min Y
            strafeY = 0;
        }
        strafe = new Vector3(strafeX, strafeY, strafe.z);

        // strafe left or right
        shipStear.strafe = strafe;

        // back space key will stop the engines
        if (Input.GetKey("backspace")){
            shipStear.StopShip();
        }
    }


    // Systems
    void Weapons(){
        // weapons fire
        if (cInput.GetKeyDown("PrimaryWeapon")){
            bool targetLocked = true;
            // if targeting reticle is on a locked target, fire at that target too
            if (TargetReticle.Instance != null && TargetReticle.Instance.objectCurrentlyInReticle != null && RadarControl.Instance.currentLockedTarget != null && TargetReticle.Instance.objectCurrentlyInReticle.transform == RadarControl.Instance.currentLockedTarget.targetTrans){
                targetLocked = true;
            }else{ targetLocked = false; }

            shipWeapons.FireWeapon(targetLocked); // fire at locked target
        }
    }

    void ShipComputerSystems(){
        // primary target
        if (cInput.GetKeyDown("NextTarget")){
            RadarControl.Instance.CyclePrimaryTarget();
        }
        if (cInput.GetKeyDown("PreviousTarget")){
            RadarControl.Instance.ReverseCyclePrimaryTarget();
        }
    }
}

using UnityEngine;

/// <summary>
/// Turns throttle and stick input into rigidbody forces; acceleration eases toward desiredSpeed by
/// accelSpeed each physics step.
/// </summary>
public class StearShip : MonoBehaviour {

    float acceleration;
    public float turnspeedModifier = 700;
    float speedModifier = 200;
    public float accelSpeed = 0.05f;
    public Vector3 strafe = new Vector3(0,0,0); // move left/right
    public float strafeModifier = 50;

    public float highPositiveSpeed = 10; // max speed a ships throttle can go
    public float lowNegativeSpeed = -3;  // reverse speed

    public float desiredSpeed;
    public float roll;
    public float pitch;
    public float yaw;

    public bool reverseThrust = false; // reverses the control input when applying power to the ship
    public bool reversePitch = false;
    public bool NoPhysicalFwdMovement = false;

    bool pauseShip = false;

    public float GetAcceleration(){ return acceleration; }

    /// <summary>
    /// Pausing also zeroes the throttle, so the ship stays at rest after resuming until new thrust
    /// is given.
    /// </summary>
    public void PauseShip(bool pause){
        if (pause){
            pauseShip = true;
            desiredSpeed = 0;
            rigidbody.Sleep();
        }else{
            pauseShip = false;
            rigidbody.WakeUp();
        }
    }
    
    void Start(){
        DefaultSettings(); // control ships differently in Space
    }

    /// <summary>
    /// Overwrites inspector values with the ShipClass stats, so those stats win at Start.
    /// </summary>
    void DefaultSettings(){ // default settings for stear ship
        ShipClass shipClass = GetComponent<ShipClass>();
        // reset from ship default stats
        turnspeedModifier =   shipClass.defaultStats.turnSpeedModifier;
        // Goes through adjustSpeedModifier so reverseThrust flips the sign of the stored modifier.
        adjustSpeedModifier(shipClass.defaultStats.speedModifier);
        accelSpeed =                shipClass.defaultStats.accelerationTime;
        strafeModifier =            shipClass.defaultStats.strafeModifier;
        highPositiveSpeed =        shipClass.defaultStats.maxPositiveSpeed;
        lowNegativeSpeed =          shipClass.defaultStats.lowNegativeSpeed;
    }

    void FixedUpdate(){ // must use FixedUpdate for physics calculated seperately from game FPS(framesPerSec)
        // Paused ships keep their last forces off and acceleration frozen.
        if (pauseShip){ return; }
        
        AdjustToDesiredSpeed();
        LimitSpeed();

        if (!NoPhysicalFwdMovement){
            // mass dealt with already in physics engine
            float appliedPitch = reversePitch ? -pitch : pitch;
            // Torque and thrust scale with Time.timeScale so slow motion also weakens the forces.
            rigidbody.AddRelativeTorque(appliedPitch * turnspeedModifier * Time.timeScale, yaw * turnspeedModifier * Time.timeScale, roll * turnspeedModifier * Time.timeScale); // turning Left&Right(yaw), Roll, and pitch Up&Down turning on 3 axis of xyz

            // forward acceleration, mass dealt with already in physics engine
            // acceleration = "engine speed"
            // speedMod = how strong the engines are
            // timescale = total thrust adjusts with the level timescale , e.g "slow motion"
            rigidbody.AddRelativeForce(0,0, acceleration * speedModifier * Time.timeScale); 
        }

        // strafe movement
        rigidbody.AddRelativeForce(strafe * Time.timeScale);
    }

    /// <summary>
    /// Steps of accelSpeed may overshoot desiredSpeed and then swing between the two sides, since
    /// exact equality is only reached on matching values.
    /// </summary>
    void AdjustToDesiredSpeed(){ // adjustments made to "engine power" bringing into line with throttle amount
        if (acceleration < desiredSpeed){
            acceleration += accelSpeed;
        }else if (acceleration > desiredSpeed){
            acceleration += accelSpeed * -1;// reverse accel with negative
        }else{
            accelSpeed = Mathf.Abs(accelSpeed); // reset original sign
        }
    }

    /// <summary>
    /// Values past a limit are set 0.1 inside it, e.g. a throttle of 10.5 with a top of 10 becomes
    /// 9.9.
    /// </summary>
    void LimitSpeed(){ // stop engine from exceeding high or low positive limits
        if (desiredSpeed > highPositiveSpeed){
            desiredSpeed = highPositiveSpeed - 0.1f;
        }
        if (desiredSpeed < lowNegativeSpeed){
            desiredSpeed = lowNegativeSpeed + 0.1f;
        }
    }

    // for use in other scripts
    public void AddThrust(float amnt){
        desiredSpeed += amnt;
    }
    public void DirectlySetDesiredSpeed(float amnt){
        desiredSpeed = amnt;
    }
    
    public void StopShip(){
        desiredSpeed = 0;
    }
    
    public void adjustSpeedModifier(float newSpeedMod){
        speedModifier = newSpeedMod;
        if (reverseThrust){ speedModifier = -speedModifier; }
    }
}

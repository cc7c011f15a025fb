/*
 * Turns cInput keys into vehicle actions. The vertical keys push the vehicle during physics steps,
 * the primary weapon fires unless a jump is playing, and the secondary key starts a jump. Enabling
 * tags the object Player and starts its hover particles; disabling untags it.
 */
using UnityEngine;

public class ChaseUserController : MonoBehaviour 
{
    ChaseVehicleMovementController moveCon;
    ChaseModeFireBlaster fireBlasterCon;

    	// Use this for initialization
	void Start () 
    {
        moveCon = GetComponent<ChaseVehicleMovementController>();
        fireBlasterCon = GetComponent<ChaseModeFireBlaster>();
	}

    void OnEnable()
    {
        gameObject.tag = "Player";
        transform.Find("VehicleInner/VehicleHoverParticles").particleSystem.Play();
    }

    void OnDisable()
    {
        gameObject.tag = "Untagged";
    }

    void FixedUpdate() 
    {
        // Held keys are polled in FixedUpdate, where the forces are applied once per physics step.
        if (cInput.GetKey("JoyCharConVerticalNegative"))
        {
            moveCon.MoveUp();
        }
        if (cInput.GetKey("JoyCharConVerticalPositive"))
        {
            moveCon.MoveDown();
        }
    }

    void Update()
    {
        if (cInput.GetKeyDown("PrimaryWeapon") && !moveCon.IsJumping)
        {
            fireBlasterCon.Fire();
        }

        if (cInput.GetKeyDown("SecondaryWeapon"))
        {
            moveCon.Jump();
        }
    }
}

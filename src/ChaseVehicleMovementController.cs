/*
 * Moves the chase vehicle along world z with continuous forces and plays a jump animation. Each
 * push uses desiredSpeed, which is baseSpeed times the speed multiplier, and is skipped while a
 * wall trigger reports contact on that side. A jump runs as a coroutine that sets IsJumping, plays
 * particles, a sound and the CarChaseJump clip, and clears the flag when the animation stops.
 */
using UnityEngine;
using System.Collections;

public class ChaseVehicleMovementController : MonoBehaviour 
{
    


    Animation VehicleAni;
    ParticleSystem jumpParticles;

    float baseSpeed = 500f;

    float speed = 1f;

    float desiredSpeed;

	// Use this for initialization
	void Start ()
    {       
        VehicleAni = transform.Find("VehicleInner").animation;
        jumpParticles = transform.Find("VehicleInner/VehicleJumpParticles").particleSystem;

        UpdateDesiredSpeed();
	}

    void UpdateDesiredSpeed()
    {
        // Example: ChangeSpeed(2) gives a force of 1000 for each push.
        desiredSpeed = baseSpeed * speed;
    }

    #region Input System
    public bool touchingColliderAbove = false;
    public bool touchingColliderBelow = false;

    bool isJumping = false;
    public bool IsJumping { get { return isJumping; } }

    public void MoveUp()
    {
        if (!touchingColliderAbove)
        {
            rigidbody.AddForce(new Vector3(0, 0, desiredSpeed), ForceMode.Force);
        }
    }
    public void MoveDown()
    {
        if (!touchingColliderBelow)
        {
            rigidbody.AddForce(new Vector3(0, 0, -desiredSpeed), ForceMode.Force);
        }
    }

    public void ChangeSpeed(float newSpeed)
    {
        speed = newSpeed;
        UpdateDesiredSpeed();
    }

    public void Jump()
    {
        // The flag stays set until the animation stops, so pressing jump mid-jump does nothing.
        if (!isJumping) StartCoroutine("Jumping");
        
    }

    IEnumerator Jumping()
    {
        isJumping = true;
        jumpParticles.Play();
        AO.PlayAudioClip("Sounds/BasteOrbitingStation/carjump", .5f);
        VehicleAni.Play("CarChaseJump");
        while (VehicleAni.isPlaying) 
        { 
            yield return null; 
        }
        
        jumpParticles.Stop();

        isJumping = false;
        
    }
    #endregion
}

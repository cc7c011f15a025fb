/*
 * Every half second after a 2.3 second delay, sets the particles' start size to four times the
 * ship's desired speed, clamped to the two size fields.
 */
using UnityEngine;

public class ThrusterParticles : MonoBehaviour {

    public StearShip ship;

    ParticleSystem particles;

    public float maxThrusterSize = 20;
    public float lowestThursterSize = 7;
    
    void Start(){
        particles = particleSystem;

        InvokeRepeating("AdjustThrust", 2.3f, 0.5f);
    }

    void AdjustThrust(){

        // Example: desired speed 3 gives 12, inside the default 7 to 20 range.
        particles.startSize = ship.desiredSpeed * 4;
        
        if (particles.startSize > maxThrusterSize){
            particles.startSize = maxThrusterSize;
        }
        if (particles.startSize < lowestThursterSize){
            particles.startSize = lowestThursterSize;
        }
    }
}

/*
 * Scanning the asteroid field moves the red alert stage from 2 to 3. At any other stage it has no
 * effect.
 */
using UnityEngine;
using System.Collections;

public class asteroidfieldscanned : DefaultEventSequence {

    IEnumerator ScannedAsteroid(){
        if(ObjectstatesBriberio.Instance.redalert == 2){
            ObjectstatesBriberio.Instance.redalert = 3;
        }
       yield return null;
    }
   
}

/*
 * Each blaster hit lowers the shield's strength by one and passes it to the material's _Strength.
 * From the default 5, the fifth hit hides the renderer and collider.
 */
using UnityEngine;

public class BikShieldStatus : MonoBehaviour
{
    public int shieldStrength = 5;

    private void DestroyFromBlaster()
    {
        shieldStrength--;
        renderer.material.SetFloat("_Strength", shieldStrength);
        if (shieldStrength < 1)
        {
            renderer.enabled = false;
            collider.enabled = false;
        }
      
    }
}

/*
 * Pressing a lock button flips its sprite between the on and off states, plays a push sound, then
 * checks the whole lock through siblings found by name under the same parent. The lock is
 * evaluated only while the coolant rod is not in the inventory and all four unlock buttons show
 * the on sprite. If the key sprite in the lock is enabled, the indicator shows unlocked and the
 * success sequence starts. If it is not, all four buttons return to off, the indicator shows
 * locked and an error sequence starts.
 */
using UnityEngine;

public class CoolantRodLockButton : MonoBehaviour
{
    SpriteTranslator sp;
    void Start()
    {
        sp = GetComponent<SpriteTranslator>();
    }




    /// <summary>
    /// Hover feedback starts only while AO.waiting is false, but leaving the button always stops
    /// it.
    /// </summary>
    void OnInputEnter()
    {
        if (!AO.waiting)
        {
            InteractorController.Instance.StartCoroutine(InteractorController.Instance.Hover("Button", false));
        }
    }

    void OnInputExit()
    {
        InteractorController.Instance.StartCoroutine(InteractorController.Instance.StopHover());
    }

    void OnInputDown()
    {
        if (sp.CurrentSpriteName == "ButtonOnState")
        {
            sp.SetSprite("ButtonOffState");
        }
        else
        {
            sp.SetSprite("ButtonOnState");
        }

        AO.PlayAudioClip("Sounds/BasteOrbitingStation/CoolantRodUnlockButtonPush");
        Check();
    }

    void Check()
    {
        // Once the rod is held, the lock is no longer evaluated, though the sprite flip and sound
        // above still happen.
        if (Inventory.Instance.InventoryContains("CoolantRod")) return;

        SpriteTranslator button1 = transform.parent.Find("coolantUnlockButton1").GetComponent<SpriteTranslator>();
        SpriteTranslator button2 = transform.parent.Find("coolantUnlockButton2").GetComponent<SpriteTranslator>();
        SpriteTranslator button3 = transform.parent.Find("coolantUnlockButton3").GetComponent<SpriteTranslator>();
        SpriteTranslator button4 = transform.parent.Find("coolantUnlockButton4").GetComponent<SpriteTranslator>();
        SpriteTranslator key = transform.parent.Find("KeyInCoolantLock").GetComponent<SpriteTranslator>();
        
        if (button1.CurrentSpriteName == "ButtonOnState" && 
            button2.CurrentSpriteName == "ButtonOnState" && 
            button3.CurrentSpriteName == "ButtonOnState" && 
            button4.CurrentSpriteName == "ButtonOnState")
        {

            if (key.enabled)
            {
                AO.PlayAudioClip("Sounds/BasteOrbitingStation/CoolantRodSuccessSound");
                transform.parent.Find("coolantUnlockZoomedIndicator").GetComponent<SpriteTranslator>().SetSprite("IndicatorUnlocked");
                SequenceController.Instance.StartSequence("SuccessGetCoolingRod");
            }
            else
            {
                // Four buttons on with no key counts as a wrong attempt, so every button is reset
                // and must be pressed again.
                AO.PlayAudioClip("Sounds/BasteOrbitingStation/CoolantRodNegative");
                button1.SetSprite("ButtonOffState");
                button2.SetSprite("ButtonOffState");
                button3.SetSprite("ButtonOffState");
                button4.SetSprite("ButtonOffState");
                transform.parent.Find("coolantUnlockZoomedIndicator").GetComponent<SpriteTranslator>().SetSprite("IndicatorLocked");
                SequenceController.Instance.StartSequence("ErrorCoolantRod");


            }

        }


    }

    
}

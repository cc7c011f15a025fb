/*
 * Keeps one enabled manager as a static singleton and relays three static events (level start,
 * player death, pause) to their subscribers. Each public method raises its event only when at
 * least one handler is attached.
 */
using UnityEngine;

public class ActionModeManager : MonoBehaviour
{
    public delegate void ActionManagerEvent();

    private static ActionModeManager instance = null;
    public static ActionModeManager Instance { get { return instance; } }
    

    public static event ActionManagerEvent StartLevel;
    public static event ActionManagerEvent PlayerDead;
    public static event ActionManagerEvent PauseLevel;

    void OnEnable()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            // Only this component is destroyed, not its GameObject, so the first enabled manager
            // stays the singleton.
            Destroy(this);
        }

    }
    void OnDisable()
    {

        // Cleared when the singleton is disabled, so Instance is null until another manager is enabled.
        if (instance == this) instance = null;

    }

    public void PlayerDied()
    {
        if (PlayerDead != null) PlayerDead();
    }
    public void StartNewLevel() 
    {
        if (StartLevel != null) StartLevel();
    }
    public void InitiatePause()
    {
        if (PauseLevel != null) PauseLevel();
    }
}

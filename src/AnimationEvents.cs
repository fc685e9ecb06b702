using UnityEngine;

/// <summary>
/// Receives animation events: one starts the mission, the other opens the win panel.
/// </summary>
public class AnimationEvents : MonoBehaviour
{
    public GameObject WinPanel, Maincam,StandingPersnWbreafcase ;

    // Start is called before the first frame update
    void Start()
    {
     
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Hides the passenger and enables the main camera before the level begins.
    /// </summary>
    public void MissionStartEvent()
    {
        StandingPersnWbreafcase.SetActive(false);
        Maincam.SetActive(true);
        LevelIndication.Instance.playLevel();
        Debug.Log("Animation Start Event Occur");
    }

    /// <summary>
    /// Fires at the end of the win animation.
    /// </summary>
    public void GameWinAnimEvent()
    {
        Debug.Log("Animation End Event Occur");
        WinPanel.SetActive(true);

    }
}

/*
 * Shows frames per second on screen. Update counts frames and publishes the count once about a
 * second has passed; timeleft starts at 0, so the first frame shows 1.
 */
using UnityEngine;

public class RFX4_FPS : MonoBehaviour
{
    float timeleft;
    float fps;
    int frames;

    readonly GUIStyle guiStyleHeader = new GUIStyle();

    void Awake()
    {
        guiStyleHeader.fontSize = 14;
        guiStyleHeader.normal.textColor = Color.white;
    }
    
    // Update is called once per frame
    void Update ()
    {
        timeleft -= Time.deltaTime;
        ++frames;

        if(timeleft <= 0)
        {
            fps = frames;
            timeleft = 1;
            frames = 0;
        }

    }

    void OnGUI()
    {
        GUI.Label(new Rect( 0, 0, 30, 30 ), "FPS: " + (int)fps, guiStyleHeader);
    }
}

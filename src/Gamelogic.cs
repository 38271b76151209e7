using UnityEngine;

public class Gamelogic : MonoBehaviour
{
    public static Gamelogic Instance;
    public MissionSystem MissionSystem = new MissionSystem();

    void Awake()
    {
        Instance = this;
    }

    // World units are pixels, so the screen's size in world units is the window's.
    public float GetScreenWidth()
    {
        return Screen.width;
    }

    public float GetScreenHeight()
    {
        return Screen.height;
    }

    public bool IsTutorialCompleted()
    {
        return PlayerPrefs.GetInt("z_tutorialcompleted", 0) == 1;
    }
}

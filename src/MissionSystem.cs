using UnityEngine;

/// <summary>
/// The mission level and its progress, kept in PlayerPrefs under "z_missionlevel" and "z_missionprogress".
/// Each level's mission is a score to reach, 10 points per level.
/// </summary>
public class MissionSystem
{
    public int CurrentLevel
    {
        get { return PlayerPrefs.GetInt("z_missionlevel", 1); }
    }

    public float GetCurrentMissionProgress()
    {
        return PlayerPrefs.GetFloat("z_missionprogress", 0f);
    }

    public int GetCurrentMissionTarget()
    {
        return CurrentLevel * 10;
    }

    public string GetCurrentMissionDescription()
    {
        return "SCORE " + GetCurrentMissionTarget() + " POINTS";
    }
}

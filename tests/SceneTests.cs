/*
 * Builds an 800 by 600 scene through Program.LoadScene and checks the in-game GUI's layout,
 * tutorial switch and mission panels, and the star effect, against the numbers the scripts derive.
 * Coroutines are run with Program.RunCoroutine, or stepped by hand with MoveNext, before their
 * final states are checked.
 */
using System;
using UnityEngine;
using Xunit;

public class SceneTests
{
    /// <summary>
    /// Writes the tutorial flag before loading, so the scene starts in or out of the tutorial;
    /// Gamelogic treats 1 as completed.
    /// </summary>
    private static GUI_Ingame Load(int tutorialCompleted)
    {
        PlayerPrefs.SetInt("z_tutorialcompleted", tutorialCompleted);
        return Program.LoadScene(800, 600).Item1;
    }

    [Fact]
    public void AwakeLaysTheWallsAndTextsOutFromTheLeftEdge()
    {
        GUI_Ingame gui = Load(1);
        // With a width of 800 the left edge is at -400, so the red lines sit 9 in from each edge,
        // the wall's inner edge 19 in, the score 50 in and the mission title 40 in.
        Assert.Equal(-391f, gui.redLineLeft.position.x);
        Assert.Equal(391f, gui.redLineRight.position.x);
        Assert.Equal(-381f, gui.GetWallEdgePosLeft());
        Assert.Equal(-350f, gui.textScore.transform.position.x);
        Assert.Equal(-360f, gui.missionTitle.transform.localPosition.x);
        Assert.False(gui.missionCompletedContainer.gameObject.activeSelf);
    }

    [Fact]
    public void TheTutorialHidesTheScoreUntilItEnds()
    {
        GUI_Ingame gui = Load(0);
        Skin skin = SkinManager.Instance.currentSkin;
        // During the tutorial even a score of 5 leaves the score text hidden.
        gui.SetScore(5);
        Assert.True(skin.inTutorialObjects.activeSelf);
        Assert.False(skin.outTutorialObjects.activeSelf);
        Assert.False(gui.textScore.gameObject.activeSelf);

        gui.SetTutorial(false);
        Assert.False(skin.inTutorialObjects.activeSelf);
        Assert.True(skin.outTutorialObjects.activeSelf);
        Assert.True(gui.missionContainer.gameObject.activeSelf);
        gui.SetScore(5);
        Assert.True(gui.textScore.gameObject.activeSelf);
        gui.SetScore(0);
        Assert.False(gui.textScore.gameObject.activeSelf);
    }

    [Fact]
    public void SetMissionShowsTheStoredMissionAboveTheBottomEdge()
    {
        GUI_Ingame gui = Load(1);
        PlayerPrefs.SetInt("z_missionlevel", 12);
        // Progress is stored as text; 7.6 shows as 7, so the fraction is cut, not rounded, and
        // level 12 gives a target of 12 * 10 = 120.
        PlayerPrefs.SetString("z_missionprogress", "7.6");
        gui.SetMission();
        Assert.Equal("MISSION 12 / 120", gui.missionTitle.text);
        Assert.Equal("SCORE 120 POINTS", gui.missionDesc.text);
        Assert.Equal("7 / 120", gui.missionProgress.text);
        // -268 is 32 above the bottom edge at -300.
        Assert.Equal(-268f, gui.missionContainer.localPosition.y);
        Assert.True(gui.missionContainer.gameObject.activeSelf);

        PlayerPrefs.SetInt("z_missionlevel", 121);
        gui.SetMission();
        Assert.False(gui.missionContainer.gameObject.activeSelf);
    }

    [Fact]
    public void HideMissionDropsThePanelAndDeactivatesIt()
    {
        GUI_Ingame gui = Load(1);
        gui.SetMission();
        float y = gui.missionContainer.localPosition.y;
        Program.RunCoroutine(gui.HideMission());
        Assert.Equal(y - 150f, gui.missionContainer.localPosition.y, 3f);
        Assert.False(gui.missionContainer.gameObject.activeSelf);
    }

    [Fact]
    public void TheCompletedBannerShowsTheMissionAndEndsAtTheTopEdge()
    {
        GUI_Ingame gui = Load(1);
        PlayerPrefs.SetInt("z_missionlevel", 3);
        gui.SetMission();
        Program.RunCoroutine(gui.ShowMissionCompleted());
        Assert.Equal("SCORE 30 POINTS", gui.missionCompletedDesc.text);
        // 300 is the top edge: half of the 600 height above the centre.
        Assert.Equal(300f, gui.missionCompletedContainer.localPosition.y);
        Assert.False(gui.missionCompletedContainer.gameObject.activeSelf);
    }

    [Fact]
    public void TheStarGrowsPastItsScaleAndSettlesOnIt()
    {
        ExtraStarForPerfectEffect star = Program.LoadScene(800, 600).Item2;
        // The star starts parked far below the view.
        Assert.Equal(-100000f, star.transform.position.y);

        var show = star.Show(new Vector3(-381f, 10f, -5f), 2f);
        // Show is stepped at 60 frames a second while the loop records the largest scale reached.
        Time.deltaTime = 1f / 60f;
        float largest = 0f;
        while (show.MoveNext())
            largest = Math.Max(largest, star.transform.localScale.x);
        Assert.True(largest > 2f);
        Assert.Equal(2f, star.transform.localScale.x);
        // The z given to Show is not kept.
        Assert.Equal(0f, star.transform.position.z);
    }
}

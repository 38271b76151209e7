/*
 * Lays out and drives the in-game HUD: score text, two side wall lines, a mission panel and a
 * mission-completed banner. Awake publishes the instance and places these from the screen size
 * that Gamelogic reports, so Gamelogic.Instance must already exist by then. Start and SetTutorial
 * record the tutorial state, which SetScore and SetTutorial use to hide the score and the mission
 * panel. SetMission fills the panel from the mission system, and HideMission and
 * ShowMissionCompleted are coroutines that slide the panels off and on screen.
 */
using UnityEngine;
using System.Collections;

public class GUI_Ingame : MonoBehaviour
{
    public static GUI_Ingame Instance;
    public TextMesh textScore;
    
    #region side walls setup
    public Transform redLineLeft;
    public Transform redLineRight;
    #endregion

    #region mission setup
    public Transform missionContainer;
    public TextMesh missionTitle;
    public TextMesh missionDesc;
    public TextMesh missionProgress;

    public Transform missionCompletedContainer;
    public TextMesh missionCompletedDesc;
    #endregion
    
    void Awake()
    {
        Instance = this;
        float hWidth = Gamelogic.Instance.GetScreenWidth() * 0.5f;

        Vector3 p = redLineLeft.position;
        // The right wall mirrors the left one about x = 0.
        p.x = GetWallPosLeft();
        redLineLeft.position = p;
        
        p = redLineRight.position;
        p.x = -GetWallPosLeft();
        redLineRight.position = p;

        p = textScore.transform.position;
        // Score text sits 50 units in from the left edge.
        p.x = -hWidth + 50;
        textScore.transform.position = p;

        p = missionTitle.transform.localPosition;
        // Mission texts start at 90% of the half width toward the left.
        p.x = -hWidth*0.9f;
        missionTitle.transform.localPosition = p;

        p = missionDesc.transform.localPosition;
        p.x = -hWidth*0.9f;
        missionDesc.transform.localPosition = p;

        // The banner stays hidden until ShowMissionCompleted runs.
        missionCompletedContainer.gameObject.SetActive(false);
    }

    void Start()
    {
        // The tutorial counts as active until Gamelogic reports it completed.
        isTut = !Gamelogic.Instance.IsTutorialCompleted();
        SkinManager.Instance.currentSkin.inTutorialObjects.SetActive(isTut);
        SkinManager.Instance.currentSkin.outTutorialObjects.SetActive(!isTut);
    }

    bool isTut;
    public void SetTutorial(bool b)
    {
        isTut = b;
        SkinManager.Instance.currentSkin.inTutorialObjects.SetActive(isTut);
        SkinManager.Instance.currentSkin.outTutorialObjects.SetActive(!isTut);
        missionContainer.gameObject.SetActive(!isTut);
    }

    public void SetScore(int n)
    {
        textScore.text = n + string.Empty;
        // Hidden while the score is 0 or negative, and throughout the tutorial.
        textScore.gameObject.SetActive(n > 0 && !isTut);
    }

    public void SetMission()
    {
        int level = Gamelogic.Instance.MissionSystem.CurrentLevel;
        // Missions are shown up to level 120; past that the panel is hidden.
        int targetMission = 120;
        if (level <= targetMission)
        {
            missionContainer.gameObject.SetActive(true);

            string desc = Gamelogic.Instance.MissionSystem.GetCurrentMissionDescription();
            int curr = (int)Gamelogic.Instance.MissionSystem.GetCurrentMissionProgress();
            int target = Gamelogic.Instance.MissionSystem.GetCurrentMissionTarget();
            missionTitle.text = "MISSION " + level + " / " + targetMission;
            missionDesc.text = desc;
            missionProgress.text = curr + " / " + target;

            float hHeight = Gamelogic.Instance.GetScreenHeight() * 0.5f;
            Vector3 pos = missionContainer.localPosition;
            // The panel sits 32 units above the bottom edge.
            pos.y = -hHeight + 32;
            missionContainer.localPosition = pos;


            missionContainer.gameObject.SetActive(true);

            // The banner text is set now, so ShowMissionCompleted shows the description of the
            // mission just filled in.
            missionCompletedDesc.text = desc;
        }
        else
        {
            missionContainer.gameObject.SetActive(false);
        }

        missionCompletedContainer.gameObject.SetActive(false);
    }

    public IEnumerator HideMission()
    {
        float t = 0f;
        while (t < 1f)
        {
            t += Time.deltaTime;
            // At 150 units per second for about one second, the panel drops roughly 150 units
            // before it is disabled.
            missionContainer.Translate(Vector3.down * 150f * Time.deltaTime);
            yield return 0;
        }
        
        missionContainer.gameObject.SetActive(false);
    }

    public float GetWallPosLeft()
    {
        float hWidth = Gamelogic.Instance.GetScreenWidth() * 0.5f;
        // Centres the wall half its width in from the left edge, then 1 unit further left: width
        // 640 and scale 20 give -320 + 10 - 1 = -311.
        return -hWidth + redLineLeft.localScale.x*0.5f - 1f;
    }
    
    public float GetWallEdgePosLeft()
    {
        // This is the inner, right-hand edge of the left wall; with the numbers above it is -301.
        return GetWallPosLeft() + redLineLeft.localScale.x*0.5f;
    }
    
    public IEnumerator ShowMissionCompleted()
    {
        yield return new WaitForSeconds(0.5f);

        SoundManager.Instance.Play(SoundManager.eSfx.StarRewarded, true);

        missionCompletedContainer.gameObject.SetActive(true);
        Vector3 p = missionCompletedContainer.localPosition;
        float hh = Gamelogic.Instance.GetScreenHeight()*0.5f;
        // The banner starts 120 units above the top edge and eases down to rest on it.
        float yFrom = hh + 120;
        float yTo = hh;
        float t = 0f;

        while (t < 1f)
        {
            t += Time.deltaTime;
            p.y = Util.Hermite(yFrom, yTo, t);
            missionCompletedContainer.transform.localPosition = p;

            yield return 0;
        }

        p.y = yTo;
        missionCompletedContainer.transform.localPosition = p;

        // The banner holds in view for two seconds before sliding back up.
        yield return new WaitForSeconds(2f);

        t = 0f;

        while (t < 1f)
        {
            t += Time.deltaTime;
            p.y = Util.Hermite(yTo, yFrom, t);
            missionCompletedContainer.transform.localPosition = p;
            
            yield return 0;
        }
        
        // It is left at its shown height while inactive; each show restarts from yFrom anyway.
        p.y = yTo;
        missionCompletedContainer.transform.localPosition = p;
        missionCompletedContainer.gameObject.SetActive(false);
    }
}

// The start: plays Unity's part for the in-game scene. It loads the scene as the scene file would, calls
// Awake and Start, runs coroutines frame by frame, and runs each job of the HUD once.
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        // Fewer than three arguments prints the usage line and returns before any scene is built,
        // and int.Parse throws on any argument that is not a whole number.
        if (args.Length < 3)
        {
            Console.WriteLine("usage: dotnet run --project example -- WIDTH HEIGHT SCORE");
            return;
        }
        var (gui, star) = LoadScene(int.Parse(args[0]), int.Parse(args[1]));
        int score = int.Parse(args[2]);

        // These positions are read after LoadScene has already run every Awake and GUI_Ingame's
        // Start, so they show the layout those calls computed for the given screen size.
        Console.WriteLine("1. layout: left wall " + gui.redLineLeft.position + ", right wall " + gui.redLineRight.position
            + ", wall inner edge x " + gui.GetWallEdgePosLeft() + ", score text " + gui.textScore.transform.position
            + ", mission title " + gui.missionTitle.transform.localPosition + ", mission desc " + gui.missionDesc.transform.localPosition);
        // Nothing has been called on the GUI since Start, so this prints the state that Start
        // left.
        Print("2. tutorial from Start", gui);
        gui.SetScore(score);
        Print("3. SetScore(" + score + ")", gui);
        gui.SetMission();
        Print("4. SetMission", gui);
        // RunCoroutine drives the coroutine to its end before Print runs, so the panels print in
        // their final state, and the time is the coroutine's whole length in 1/60 s frames.
        Print("5. ShowMissionCompleted, " + RunCoroutine(gui.ShowMissionCompleted()) + " s", gui);
        Print("6. HideMission, " + RunCoroutine(gui.HideMission()) + " s", gui);
        Console.WriteLine("7. star parked at " + star.transform.position);
        // The star is shown at the wall's inner edge on x, at y 0 and z -5; running it to the end
        // means the next line prints where it settled.
        RunCoroutine(star.Show(new Vector3(gui.GetWallEdgePosLeft(), 0f, -5f), 1.5f));
        Console.WriteLine("   after Show at the wall's inner edge: at " + star.transform.position + ", scale " + star.transform.localScale);
        gui.SetTutorial(false);
        gui.SetScore(score);
        Print("8. SetTutorial(false), SetScore(" + score + ")", gui);

        DailyBonus bonus = DailyBonus.GetActualDailyBonus();
        Console.WriteLine("9. daily bonus due today: " + (bonus != null ? "day " + bonus.ID + ", " + bonus.RewardCash + " cash" : "none"));
        // When the keys were never stored, the reads fall back to 0 and an empty string.
        DailyBonus.ChangeActualDailyBonus();
        Console.WriteLine("   streak stored: " + PlayerPrefs.GetInt("z_dailybonusdays", 0)
            + ", claim time stored: " + PlayerPrefs.GetString("z_lastdailybonustime", string.Empty));
    }

    private static void Print(string job, GUI_Ingame gui)
    {
        // Print reads the skin through the static SkinManager.Instance and not through gui, so it
        // needs LoadScene to have run first.
        Skin skin = SkinManager.Instance.currentSkin;
        Console.WriteLine(job + ":");
        Console.WriteLine("   score \"" + gui.textScore.text + "\" shown " + gui.textScore.gameObject.activeSelf
            + "; in-tutorial objects " + skin.inTutorialObjects.activeSelf + ", out-of-tutorial objects " + skin.outTutorialObjects.activeSelf);
        Console.WriteLine("   mission panel shown " + gui.missionContainer.gameObject.activeSelf + " at " + gui.missionContainer.localPosition
            + ": \"" + gui.missionTitle.text + "\", \"" + gui.missionDesc.text + "\", \"" + gui.missionProgress.text + "\"");
        Console.WriteLine("   completed banner shown " + gui.missionCompletedContainer.gameObject.activeSelf
            + " at " + gui.missionCompletedContainer.localPosition + ": \"" + gui.missionCompletedDesc.text + "\"");
    }

    /// <summary>
    /// Builds the in-game scene as the scene file would, then calls Awake on each object and GUI_Ingame's Start.
    /// </summary>
    public static (GUI_Ingame, ExtraStarForPerfectEffect) LoadScene(int width, int height)
    {
        // This is set before any Awake runs, since Gamelogic.GetScreenWidth and GetScreenHeight
        // return Screen's values directly.
        Screen.width = width;
        Screen.height = height;

        Gamelogic gamelogic = Add<Gamelogic>();
        SkinManager skinManager = Add<SkinManager>();
        skinManager.currentSkin = Add<Skin>();
        skinManager.currentSkin.inTutorialObjects = new GameObject();
        skinManager.currentSkin.outTutorialObjects = new GameObject();
        SoundManager soundManager = Add<SoundManager>();
        soundManager.audioSource = soundManager.gameObject.AddComponent<AudioSource>();
        // SoundManager.Play indexes clips by (int)eSfx, so one clip is made per enum name in the
        // enum's order; with the single StarRewarded member, that is one clip.
        soundManager.clips = Array.ConvertAll(Enum.GetNames<SoundManager.eSfx>(), n => new AudioClip { name = n });

        GUI_Ingame gui = Add<GUI_Ingame>();
        gui.textScore = Add<TextMesh>();
        gui.redLineLeft = new GameObject().transform;
        gui.redLineLeft.localScale = new Vector3(20f, 1f, 1f);
        gui.redLineRight = new GameObject().transform;
        gui.redLineRight.localScale = new Vector3(20f, 1f, 1f);
        gui.missionContainer = new GameObject().transform;
        gui.missionTitle = Add<TextMesh>();
        gui.missionDesc = Add<TextMesh>();
        gui.missionProgress = Add<TextMesh>();
        gui.missionCompletedContainer = new GameObject().transform;
        gui.missionCompletedDesc = Add<TextMesh>();
        ExtraStarForPerfectEffect star = Add<ExtraStarForPerfectEffect>();

        // Awake runs in this order, so Gamelogic.Instance and SoundManager.Instance are already
        // set when gui and star wake; Start follows only after every Awake, and only on gui.
        foreach (MonoBehaviour m in new MonoBehaviour[] { gamelogic, skinManager, soundManager, gui, star })
            Call(m, "Awake");
        Call(gui, "Start");
        return (gui, star);
    }

    /// <summary>
    /// Runs a coroutine to its end as Unity would, a frame of 1/60 s at a time, and gives the seconds it took.
    /// </summary>
    public static float RunCoroutine(IEnumerator routine)
    {
        // The frame step is reset on each run to a fixed 1/60 s, so timings do not depend on the
        // machine.
        Time.deltaTime = 1f / 60f;
        float seconds = 0f;
        while (routine.MoveNext())
        {
            // A yielded WaitForSeconds holds the coroutine for that many seconds of frames, anything else for one frame.
            float until = seconds + (routine.Current is WaitForSeconds wait ? wait.seconds : 0f);
            // The do-while always spends at least one frame, even when the wait is 0, so yielding
            // null three times takes 3/60 s, or 0.05 s, and a WaitForSeconds(0.5) takes about 30
            // frames.
            do seconds += Time.deltaTime; while (seconds < until);
        }
        // Rounding to two places hides the drift from summing many float steps of 1/60.
        return (float)Math.Round(seconds, 2);
    }

    private static T Add<T>() where T : Component, new()
    {
        return new GameObject().AddComponent<T>();
    }

    // Unity calls Awake and Start whether they are public or not.
    private static void Call(MonoBehaviour m, string method)
    {
        // The ?. skips an object whose type has no method of that name, so no call is made for it.
        m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(m, null);
    }
}

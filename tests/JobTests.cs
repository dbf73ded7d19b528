/*
 * Drives the scenes that Host builds through the same typed commands a user gives, and checks
 * voices, shown objects, scene numbers, fade alpha and animator flags. Each test boots afresh
 * through Start, since a load clears objects and coroutines and Boot resets time, while
 * GUI.drawnColor carries over. Helpers look objects up by name among active ones, so a null from
 * Find means hidden or inactive. Waits follow the fixed 1/60 s frame, so wait 0.3 runs 18 frames,
 * and with no clips folder every voice is silent.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's statics are shared, so no tests run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of shared/DESIGN.md, through the scenes that example/ builds and typed commands.
public class JobTests
{
    /// <summary>
    /// Host.Start always boots scene 0 and runs one frame; another scene is then booted with no
    /// frame, so its Start methods run on the first command.
    /// </summary>
    static void Start(int scene)
    {
        Host.Start(null);
        if (scene != 0) PlayerLoop.Boot(scene);
    }

    /// <summary>
    /// Throws if no active object has that name, failing the test.
    /// </summary>
    static AudioSource Source(string name) => GameObject.Find(name).GetComponent<AudioSource>();

    /// <summary>
    /// The clip name on the AudioManager's own source while it plays, else null, so a paused voice
    /// reads null.
    /// </summary>
    static string Voice => Source("AudioManager").isPlaying ? Source("AudioManager").clip.name : null;

    static bool Shown(string name) => GameObject.Find(name).GetComponent<SpriteRenderer>().enabled;

    static bool Flag(string name, string flag) => GameObject.Find(name).GetComponent<Animator>().GetBool(flag);

    /// <summary>
    /// Single throws unless exactly one page object is active.
    /// </summary>
    static string ShownPage => new[] { "Page1", "Page2", "Page3", "Page4", "Page5" }.Single(p => GameObject.Find(p) != null);

    /// <summary>
    /// Captures what the commands print by swapping Console.Out, restoring it even if a command
    /// throws.
    /// </summary>
    static string Log(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            foreach (string c in commands) Host.Do(c);
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    [Fact]
    public void MenuStart_ShowsSplashForThreeSecondsThenGreets()
    {
        Start(0);
        // With the frame from Start, 2.9 s and 3.2 s after boot bracket the three-second splash.
        Host.Do("wait 2.9");
        Assert.NotNull(GameObject.Find("SplashScreen"));
        Assert.Null(Voice);
        Host.Do("wait 0.3");
        Assert.Null(GameObject.Find("SplashScreen"));
        Assert.Equal("BP18", Voice);
    }

    [Fact]
    public void MenuButtons_ClickThenTheirVoiceThenTheirScene()
    {
        Start(0);
        Host.Do("click VoiceButton");
        Host.Do("wait 0.3");
        Assert.Equal("BP18", Voice);
        Host.Do("click ReadTheProgramButton");
        Assert.True(Source("BlockClick").isPlaying);
        Host.Do("wait 0.3");
        Assert.Equal("BP16", Voice);
        // The scene is still 0 about 1.9 s after the click and 2 by 2.2 s, so the load falls
        // between.
        Host.Do("wait 1.6");
        Assert.Equal(0, Application.loadedLevel);
        Host.Do("wait 0.3");
        Assert.Equal(2, Application.loadedLevel);

        Start(0);
        // The touch path reaches the button through the same raycast as a click.
        Host.Do("touch PlayMusicVideoButton");
        Host.Do("wait 0.3");
        Assert.Equal("BP15", Voice);
        Host.Do("wait 0.6");
        Assert.Equal(0, Application.loadedLevel);
        Host.Do("wait 0.3");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void VoiceQueue_MissingClipLogsAndIsDropped()
    {
        Start(0);
        // Nulling BP18's clip makes the requested voice log an error and be dropped; the next
        // request still plays, so nothing is left blocking.
        Source("BP18").clip = null;
        Assert.Contains("ERROR!!!!: illegal audio clip!!!!", Log("click VoiceButton", "wait 0.3"));
        Assert.Null(Voice);
        Host.Do("click PlayMusicVideoButton");
        Host.Do("wait 0.3");
        Assert.Equal("BP15", Voice);
    }

    [Fact]
    public void LipSync_MouthOpensOnlyWhileTheVoiceIsLoud()
    {
        Start(0);
        AudioClip tone = AudioClip.Create("tone", 8000, 1, 8000, false);
        // sin(i * 0.5) at 8000 Hz is a full-scale tone of about 637 Hz, while BP16 keeps its
        // silent fallback clip.
        tone.SetData(Enumerable.Range(0, 8000).Select(i => (float)Math.Sin(i * 0.5)).ToArray(), 0);
        Source("BP18").clip = tone;
        Host.Do("click VoiceButton");
        Host.Do("wait 0.3");
        Assert.NotNull(GameObject.Find("MouthOpen"));
        Assert.Null(GameObject.Find("MouthClosed"));
        Host.Do("click ReadTheProgramButton");
        Host.Do("wait 0.3");
        Assert.Equal("BP16", Voice);
        Assert.Null(GameObject.Find("MouthOpen"));
        Assert.NotNull(GameObject.Find("MouthClosed"));
    }

    [Fact]
    public void AboutPanel_OpensFromMenuCorner_ArrowClosesAllOfIt()
    {
        Start(0);
        Host.Do("click AboutCorner2");
        Host.Do("wait 0.3");
        Assert.Equal("BP17", Voice);
        Assert.True(Shown("AboutScreen") && Shown("AboutCloseButton") && Shown("AboutArrow"));
        Assert.Null(GameObject.Find("AboutCorner2"));
        Host.Do("click AboutArrow");
        Assert.False(Shown("AboutScreen") || Shown("AboutCloseButton") || Shown("AboutArrow"));
        Assert.NotNull(GameObject.Find("AboutCorner2"));
    }

    [Fact]
    public void AboutPanel_OpensOnStage_CloseButtonClosesIt()
    {
        Start(1);
        Host.Do("click AboutCorner");
        Assert.True(Shown("AboutScreen") && Shown("AboutCloseButton") && Shown("AboutArrow"));
        Assert.Null(GameObject.Find("AboutCorner"));
        Host.Do("click AboutCloseButton");
        Assert.False(Shown("AboutScreen") || Shown("AboutCloseButton") || Shown("AboutArrow"));
        Assert.NotNull(GameObject.Find("AboutCorner"));
    }

    [Fact]
    public void BookStart_PlaysFirstNarrationAndMusic()
    {
        Start(2);
        Host.Do("wait 0.1");
        Assert.Equal("BP01", Voice);
        Assert.True(Source("BrainBalanceMusic").isPlaying);
    }

    [Fact]
    public void PartButtons_PlayPauseResume_ActivityAndFeaturingPlayTheirs()
    {
        Start(2);
        Host.Do("click CerebellumButton");
        Host.Do("wait 0.3");
        Assert.Equal("BP02", Voice);
        // The pause click's frame advances the source before the click, so pausedAt is above 0;
        // the resume frame advances nothing while paused, so time stays equal.
        Host.Do("click CerebellumButton");
        float pausedAt = Source("AudioManager").time;
        Assert.Null(Voice);
        Host.Do("wait 0.5");
        Host.Do("click CerebellumButton");
        Assert.Equal("BP02", Voice);
        Assert.True(pausedAt > 0 && Source("AudioManager").time == pausedAt);
        Host.Do("click ThinkingCapButton");
        Host.Do("wait 0.3");
        Assert.Equal("BP07", Voice);
        Host.Do("click FeaturingCortex");
        Host.Do("wait 0.3");
        Assert.Equal("BP19", Voice);
    }

    [Fact]
    public void Pages_WrapBothWays_ColouredButtonsJump_EachWithItsNarration()
    {
        Start(2);
        // From Page1, PreviousPage wraps to Page5 and NextPage back to Page1.
        Host.Do("click PreviousPage");
        Host.Do("wait 0.3");
        Assert.Equal(("Page5", "BP05"), (ShownPage, Voice));
        Host.Do("click NextPage");
        Host.Do("wait 0.3");
        Assert.Equal(("Page1", "BP01"), (ShownPage, Voice));
        Host.Do("click NextPage");
        Host.Do("wait 0.3");
        Assert.Equal(("Page2", "BP02"), (ShownPage, Voice));
        Host.Do("click ButtonRed");
        Host.Do("wait 0.3");
        Assert.Equal(("Page4", "BP04"), (ShownPage, Voice));
    }

    [Fact]
    public void BookBackArrow_FadesOutToMenu_WhichFadesInWithoutSplash()
    {
        Start(2);
        Host.Do("wait 3");
        Host.Do("click BackArrowBlue");
        // 0.05 s is 3 frames: mid fade-out, still scene 2. After 6 more frames scene 0 is loaded
        // with alpha still between 0.2 and 0.9, read from the static GUI colour; 9 more reach 0.
        Host.Do("wait 0.05");
        Assert.Equal(2, Application.loadedLevel);
        Assert.InRange(GUI.drawnColor.a, 0.5f, 0.9f);
        Host.Do("wait 0.1");
        Assert.Equal(0, Application.loadedLevel);
        Assert.InRange(GUI.drawnColor.a, 0.2f, 0.9f);
        Assert.Null(GameObject.Find("SplashScreen"));
        Host.Do("wait 0.15");
        Assert.Equal(0f, GUI.drawnColor.a);
    }

    [Fact]
    public void Stage_BackArrowClicksAndFadesToMenu_OrStageReturnsBy227s()
    {
        Start(1);
        Host.Do("click BackArrowBlue");
        Assert.True(Source("BlockClick").isPlaying);
        Host.Do("wait 0.2");
        Assert.Equal(0, Application.loadedLevel);

        Start(1);
        // 226.9 s is 13614 frames; the scene must still be 1 then and 0 within 12 more.
        Host.Do("wait 226.9");
        Assert.Equal(1, Application.loadedLevel);
        Host.Do("wait 0.2");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void Stage_CharactersSeqFlagsFollowTheirTicks_TenthEntryToo()
    {
        Start(1);
        // Edits Character2's tenth seq1start entry before its Start has run, as scene 1 has had no
        // frame yet.
        GameObject.Find("Character2").GetComponent<idleanimation>().seq1start[9] = 100;
        Host.Do("wait 5.1");
        Assert.True(Flag("Character2", "Seq1"));
        Assert.False(Flag("Character1", "Seq1"));
        Host.Do("wait 5");
        Assert.True(Flag("Character1", "Seq1"));
        Host.Do("wait 20");
        Assert.False(Flag("Character1", "Seq1"));
        Assert.True(Flag("Character1", "Seq2"));
        Assert.False(Flag("Character2", "Seq2"));
    }

    [Fact]
    public void AnimationEvent_PlaysNamedSoundOrLogsMissing()
    {
        Start(1);
        // The event command calls PlaySFX with the string argument on each behaviour of
        // Character1.
        Host.Do("event Character1 PlaySFX BlockClick");
        Assert.True(Source("BlockClick").isPlaying);
        Assert.Contains("Could not find Nothing", Log("event Character1 PlaySFX Nothing"));
    }

    [Fact]
    public void SpeedKeys_HalveAndDoubleTimeScaleAndVoicePitch()
    {
        Start(0);
        // Each key command is a one-frame key press; q halves, and two w presses from 0.5 give 2.
        Host.Do("key q");
        Assert.Equal((0.5f, 0.5f), (Time.timeScale, Source("AudioManager").pitch));
        Host.Do("key w");
        Host.Do("key w");
        Assert.Equal((2f, 2f), (Time.timeScale, Source("AudioManager").pitch));
    }
}

using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job of the game's scripts, run through the example host's commands as a player would.
public class JobTests
{
    /// <summary>
    /// Host.Run resets the engine first, so each call starts at time 0 on a fresh stage. The
    /// commands are joined with newlines because the host reads one command per line.
    /// </summary>
    static string Run(params string[] commands)
    {
        var output = new StringWriter();
        Host.Run(new StringReader(string.Join("\n", commands)), output);
        return output.ToString();
    }

    // What each `show` printed, in order.
    static string[] Shows(string output) => output.Split("> show\n").Skip(1).Select(s => s.Split("\n> ")[0]).ToArray();

    /// <summary>
    /// Trims a trailing carriage return and throws when no line starts with the text, which fails
    /// the test. Object lines begin with the quoted name, so "\"InteractLabel1\"" matches that
    /// object alone.
    /// </summary>
    static string Line(string text, string start) => text.Split('\n').Select(l => l.TrimEnd('\r')).First(l => l.StartsWith(start));

    /// <summary>
    /// Splitting on the part gives one piece more than it occurs: two matches give three pieces.
    /// </summary>
    static int Count(string text, string part) => text.Split(part).Length - 1;

    [Fact]
    public void TitleMenuDrawsTitleShowsInstructionsPlaysAndQuits()
    {
        // beep=0.5 makes a 0.5 s clip named beep, and the unset texture fields become 256x256
        // placeholders named after their fields. The clock runs 0.02 after the first wait, 0.04 at
        // the Instructions press, 0.06, then 0.08 at the Play Game press. The second Menu goes
        // onto the stage rebuilt at 0.58; its wait ends at 0.70 and the Quit press at 0.72.
        string output = Run("add Menu mainMenu areaWidth=200 areaHeight=300 beep=0.5", "wait 0.02", "show",
            "press Instructions", "wait 0.02", "show", "press \"Play Game\"", "wait 0.6",
            "add Menu mainMenu", "wait 0.02", "press Quit");
        string[] shows = Shows(output);
        Assert.Contains("gui texture titleText (50, 50, 742, 1180) ScaleToFit", shows[0]);
        Assert.Contains("gui area (250, 270, 200, 300)\ngui button Play Game\ngui button Instructions\ngui button Quit", shows[0]);
        Assert.DoesNotContain("KeyLayout", shows[0]);
        Assert.Contains("gui texture KeyLayout (141, 220, 742, 328)", shows[1]);
        // Pressed at 0.08, the level loads once the 0.5 s beep has played.
        Assert.Contains("0.08 [sound] Menu: beep\n> wait 0.6\n0.58 [level] LevelOne", output);
        Assert.EndsWith("0.72 [sound] Menu: beep\n0.72 [quit]\n0.72 [log] Quit Works\n", output);
    }

    [Theory]
    [InlineData("pauseMenu", "\"First Person Controller\"", "FPSWalker", "Patient 1", "LevelOne")]
    [InlineData("enhancedpauseMenu", "\"FirstPersonController\"", "FPSWalkerEnhanced", "Doctor 1", "HospitalRoom")]
    [InlineData("enhancedplayerpauseMenu", "\"FirstPersonController\"", "FPSWalkerEnhancedPlayer", "Patient 2", "canyon")]
    [InlineData("enhancedplayerS3pauseMenu", "\"FirstPersonController\"", "FPSWalkerEnhancedPlayerS3", "Doctor 2", "docOffice")]
    public void PauseMenuStopsControlResumesLoadsChaptersAndQuits(string menu, string player, string walker, string button, string level)
    {
        // The escape key runs to 0.02, Resume to 0.04, and the key and chapter press to 0.06 and
        // 0.08. The menu is added again after each load because the load destroyed it. Its key and
        // Patient 3 press come at 0.50 and 0.52, so that load lands at 0.88, the first frame from
        // 0.87 on. The last wait ends at 0.92, and the key and Quit press give 0.94 and 0.96.
        string output = Run($"add Pause {menu} areaWidth=200 areaHeight=300 GUIPositionX=0.25", "key escape", "show",
            "press \"Resume Game\"", "show", "key escape", $"press \"{button}\"", "wait 0.4",
            $"add Pause {menu}", "key escape", "press \"Patient 3\"", "wait 0.4", $"add Pause {menu}", "key escape", "press Quit");
        string[] shows = Shows(output);
        Assert.Contains("cursor shown", shows[0]);
        // The area numbers agree with 1024 × 0.25 − 200 / 2 = 156 and 768 / 2 − 300 / 2 = 234.
        Assert.Contains("gui area (156, 234, 200, 300)\ngui box Pause Menu\ngui button Resume Game", shows[0]);
        Assert.Contains("MouseLook off", Line(shows[0], "\"Main Camera\""));
        Assert.Contains("MouseLook off", Line(shows[0], player));
        Assert.Contains($"{walker} off", Line(shows[0], player));
        Assert.Contains("> press \"Resume Game\"\n0.04 [sound] Pause: beep", output);
        Assert.Contains("cursor hidden", shows[1]);
        // Joining both lines checks in one assertion that neither has a disabled component after
        // Resume.
        Assert.DoesNotContain(" off", Line(shows[1], "\"Main Camera\"") + Line(shows[1], player));
        // Pressed at 0.08: the level loads 0.35 s later, in the first frame from 0.43 on.
        Assert.Contains($"0.08 [sound] Pause: beep\n0.08 [log] Loaded Level\n> wait 0.4\n0.44 [level] {level}", output);
        Assert.Contains("0.88 [level] Stage3", output);
        Assert.EndsWith("0.96 [sound] Pause: beep\n0.96 [quit]\n0.96 [log] Quit Works\n", output);
    }

    [Fact]
    public void DoctorOneRoomPlaysTheLinesThenFadesToTheCanyon()
    {
        // Each clip setting makes a 0.5 s clip named after its field, which is the name the sound
        // lines print.
        string output = Run("add Room HospitalFinishConditions opener=0.5 VO1=0.5 VO2=0.5 VO3=0.5 fadeLength=1",
            "wait 0.1", "show", "wait 0.5", "show", "click clipboard", "wait 0.6", "click wallmonitor", "wait 0.6", "show",
            "click patient", "wait 0.6", "show", "wait 1");
        string[] shows = Shows(output);
        Assert.Contains("> wait 0.1\n0.04 [sound] First Person Controller: opener", output);
        // At 0.10 all three labels are off; by the second show at 0.60, label 1 is on and label 3
        // is still off.
        Assert.All(new[] { 1, 2, 3 }, n => Assert.EndsWith("MeshRenderer off", Line(shows[0], $"\"InteractLabel{n}\"")));
        Assert.EndsWith("MeshRenderer", Line(shows[1], "\"InteractLabel1\""));
        Assert.EndsWith("MeshRenderer off", Line(shows[1], "\"InteractLabel3\""));
        Assert.Contains("> click clipboard\n> wait 0.6\n0.64 [log] clipboard collected\n0.64 [sound] First Person Controller: VO1", output);
        Assert.Contains("> click wallmonitor\n> wait 0.6\n1.26 [log] monitor collected\n1.26 [sound] First Person Controller: VO2", output);
        Assert.EndsWith("MeshRenderer off", Line(shows[2], "\"InteractLabel1\""));
        Assert.EndsWith("MeshRenderer", Line(shows[2], "\"InteractLabel3\""));
        Assert.Contains("> click patient\n> wait 0.6\n1.88 [log] patient collected\n1.88 [sound] First Person Controller: VO3", output);
        Assert.EndsWith("FadeOutTexture", Line(shows[3], "\"fadeOut\""));
        Assert.Contains("gui texture blank (0, 0, 1024, 768)", shows[3]);
        // VO3 ends at 2.38; the level loads fadeLength later.
        Assert.EndsWith("3.38 [level] canyon\n", output);
    }

    [Fact]
    public void DoctorTwoOfficeNeedsAllThreeItemsThenLoadsStageThree()
    {
        // The Stereo click comes at 1.12, the painting click at 2.24 and the phone click at 3.36.
        // The shows fall at 1.22, 2.34 and 5.56, and the last wait runs to 6.76.
        string output = Run("add Office OfficeFinishConditions fadeLength=1", "wait 1.1", "click Stereo", "wait 0.1", "show",
            "wait 1", "click painting", "wait 0.1", "show", "wait 1", "click phone", "wait 2.2", "show", "wait 1.2");
        string[] shows = Shows(output);
        Assert.Contains("1.14 [sound] First Person Controller: VO1", output);
        Assert.EndsWith("MeshRenderer off", Line(shows[0], "\"InteractLabel1\""));
        Assert.Contains("2.26 [sound] First Person Controller: VO2", output);
        Assert.EndsWith("MeshRenderer off", Line(shows[1], "\"InteractLabel2\""));
        Assert.EndsWith("MeshRenderer off", Line(shows[1], "\"InteractLabel4\""));
        Assert.Contains("3.38 [sound] phone: VO3\n4.38 [sound] First Person Controller: VO4\n5.44 [log] fading", output);
        Assert.Contains("Light intensity 1.00 off, AudioSource off", Line(shows[2], "\"PhoneLight\""));
        // The fade spans many frames, yet its log line appears once.
        Assert.Equal(1, Count(output, "[log] fading"));
        Assert.EndsWith("> wait 1.2\n6.42 [level] Stage3\n", output);
    }

    [Fact]
    public void StereoMenuPlaysTracksAndClosesOnSpaceAtTheStereo()
    {
        // The click steps to 0.02, and the Track 2 press to 0.04, where stop and then song2 are
        // written. The second click and the Track 3 press step to 0.08 and 0.10.
        string output = Run("add Stereo StereoMenu", "click Stereo", "show", "press \"Track 2\"", "wait 0.02", "show",
            "click Stereo", "press \"Track 3\"", "wait 0.02", "show", "key space", "show");
        string[] shows = Shows(output);
        Assert.Contains("cursor shown", shows[0]);
        Assert.Contains("gui box Stereo Menu\ngui button Track 1\ngui button Track 2\ngui button Track 3", shows[0]);
        Assert.Contains("MouseLook off, FPSWalker off", Line(shows[0], "\"First Person Controller\""));
        Assert.Contains("MouseLook off", Line(shows[0], "\"Main Camera\""));
        Assert.Contains("0.04 [sound] Stereo: stop\n0.04 [sound] Stereo: song2", output);
        Assert.DoesNotContain("gui box", shows[1]);
        Assert.Contains("0.10 [sound] Stereo: stop\n0.10 [sound] Stereo: song3", output);
        Assert.DoesNotContain("gui box", shows[2]);
        Assert.Contains("cursor hidden", shows[3]);
        Assert.DoesNotContain(" off", Line(shows[3], "\"Main Camera\"") + Line(shows[3], "\"First Person Controller\""));
    }

    [Fact]
    public void PhoneVoicemailPlaysOnceAndTurnsThePhoneLightOff()
    {
        // Find returns the stage's Main Camera, so the script goes onto it. The phone object
        // already has an AudioSource from the stage, and the sound lines name the source's object.
        // Two clicks produce one play.
        string output = Run("add \"Main Camera\" PhoneMessage voicemail=3", "click phone", "click phone", "show");
        Assert.Equal(1, Count(output, "[sound] phone: voicemail"));
        Assert.Contains("Light intensity 1.00 off, AudioSource off", Line(output, "\"PhoneLight\""));
    }

    [Fact]
    public void VoiceOverPlaysOnceOnAClickOnItsTag()
    {
        // Stage tags are the lowercased names, so painting matches the phone-free painting object.
        // The clip made from VO=2 is named "VO".
        string output = Run("add Guide playVO voObjectTag=painting VO=2", "click clipboard", "click painting", "click painting");
        Assert.Equal(1, Count(output, "[sound] Guide: VO"));
        Assert.Contains("> click painting\n0.04 [log] working", output);
    }

    [Fact]
    public void StoryPageShowsOnAClickOnItsTagAndHidesOnSpace()
    {
        // infoTexture=512x256 gives a 512 by 256 Texture2D named infoTexture. The expected inset
        // is minus half of each size followed by the full size.
        string output = Run("add Page showGui storyObjectTag=clipboard infoTexture=512x256", "click painting", "show",
            "click clipboard", "show", "key space", "show");
        string[] shows = Shows(output);
        Assert.EndsWith("GUITexture texture  inset (0, 0, 0, 0) off", Line(shows[0], "\"storyReadings\""));
        Assert.EndsWith("GUITexture texture infoTexture inset (-256, -128, 512, 256)", Line(shows[1], "\"storyReadings\""));
        Assert.EndsWith("(-256, -128, 512, 256) off", Line(shows[2], "\"storyReadings\""));
    }

    [Fact]
    public void SceneChangesFadeThenLoadTheirLevels()
    {
        // The enter steps to 0.02 and the fade starts; the wait ends at 0.52, a third of 1.5 s,
        // hence alpha 0.33; the load at 1.52 comes 1.5 s after 0.02. Final is added to the rebuilt
        // stage at 1.62, entered at 1.64, shown at 2.14 with half of its 1 s fade, and its level
        // loads at 2.64. The Doctor trigger's enter runs one frame, to 2.76.
        string output = Run("add Door loadLevel levelToLoad=canyon fadeLength=1.5", "enter Door", "wait 0.5", "show", "wait 1.1",
            "add Final FinalCOUNTDOWN fadeLength=1", "enter Final", "wait 0.5", "show", "wait 0.6", "add Doctor LoadDoctor", "enter Doctor");
        string[] shows = Shows(output);
        Assert.Contains("0.02 [log] fading", output);
        Assert.EndsWith("FadeOutTexture", Line(shows[0], "\"fadeOut\""));
        Assert.Contains("gui texture blank (0, 0, 1024, 768) StretchToFill alpha 0.33", shows[0]);
        Assert.Contains("1.52 [level] canyon", output);
        Assert.Contains("gui texture blank (0, 0, 1024, 768) StretchToFill alpha 0.50", shows[1]);
        Assert.Contains("2.64 [level] Darkness 3.5", output);
        Assert.EndsWith("2.76 [level] Level1V2\n", output);
    }

    [Fact]
    public void RespawnTriggersMoveThePlayer()
    {
        // startPosition=5,6,7 makes a marker object named startPosition at that point for the pool
        // script's field.
        string output = Run("add Pool adultSwim startPosition=5,6,7", "add Lava LavaReload", "add Jump FinalJumpReload",
            "enter Pool", "show", "enter Lava", "show", "enter Jump", "show");
        string[] shows = Shows(output);
        Assert.StartsWith("\"FirstPersonController\" (5.00, 6.00, 7.00)", Line(shows[0], "\"FirstPersonController\""));
        Assert.StartsWith("\"FirstPersonController\" (1110.00, 450.00, 7.00)", Line(shows[1], "\"FirstPersonController\""));
        Assert.StartsWith("\"FirstPersonController\" (1506.00, 508.00, 1050.00)", Line(shows[2], "\"FirstPersonController\""));
    }

    [Fact]
    public void GuideTriggersAnimateTheGuideAndGoAway()
    {
        // Each enter runs one frame, A at 0.02 through E at 0.10, and the 6 s wait runs to 6.10.
        string output = Run("add A WomanColliderOne", "add B GateOpenTrigger", "add C MountainFloatTrigger",
            "add D WomanGlowRockTrigger", "add E ToFinishTrigger", "enter A", "enter B", "enter C", "enter D", "show", "enter E", "wait 6");
        Assert.Contains("0.02 [animation] WomanGlow1: Fly1\n0.02 [sound] WomanGlow1: WomanVO\n0.02 [destroy] A", output);
        Assert.Contains("0.04 [animation] WomanGlow1: OffTheMnt\n0.04 [sound] WomanGlow1: WomanVO\n0.04 [destroy] B", output);
        Assert.Contains("0.06 [animation] WomanGlow1: MountainFloat\n0.06 [destroy] C", output);
        Assert.Contains("0.08 [animation] WomanGlow1: rockFloat\n0.08 [destroy] D", output);
        // `show` lists only active objects, so GateClosed is inactive or destroyed by the time of
        // the show.
        Assert.DoesNotContain("\"GateClosed\"", output);
        Assert.StartsWith("\"GateOpen\" (1386.94, 963.40, 701.08)", Line(output, "\"GateOpen\""));
        Assert.Contains("0.10 [animation] WomanGlow1: ToFinish\n0.10 [destroy] E\n> wait 6\n6.10 [destroy] WomanGlow1", output);
    }

    [Fact]
    public void CreditsRiseAfterTheEndingLine()
    {
        // ending=2 makes a 2 s clip named ending. The three shows fall at 2.00, 2.54 and 3.54.
        string output = Run("add End StartCredits ending=2", "wait 2", "show", "wait 0.54", "show", "wait 1", "show");
        string[] shows = Shows(output);
        Assert.Contains("0.02 [sound] StoryVO: ending", output);
        Assert.EndsWith("AnimatorText off", Line(shows[0], "\"Credits\""));
        Assert.Equal("\"Credits\" (0.00, -0.25, 0.00) rotation (0.00, 0.00, 0.00): AnimatorText", Line(shows[1], "\"Credits\""));
        Assert.StartsWith("\"Credits\" (0.00, 0.50, 0.00)", Line(shows[2], "\"Credits\""));
    }

    [Fact]
    public void AmbientMotionTurnsScrollsAndBlinks()
    {
        // Lamp gets its Light before Blink, and Water gets a MeshRenderer whose material offsets
        // `show` prints. The first show comes after 50 frames and the second 25 frames later.
        string output = Run("add Top Rotate", "add Birds RotateBirds", "add Wheel RotateObject rotationAmount=2", "add Fan spin spinSpeed=20",
            "add Water MeshRenderer UVScroller scrollSpeed=0.7", "add Lamp Light Blink speed=1", "wait 1", "show", "wait 0.5", "show");
        string[] shows = Shows(output);
        Assert.Contains("rotation (0.00, 50.00, 0.00)", Line(shows[0], "\"Top\""));
        Assert.Contains("rotation (0.00, 7.00, 0.00)", Line(shows[0], "\"Birds\""));
        Assert.Contains("rotation (0.00, 100.00, 0.00)", Line(shows[0], "\"Wheel\""));
        Assert.Contains("rotation (0.00, 20.00, 0.00)", Line(shows[0], "\"Fan\""));
        Assert.Contains("MeshRenderer _BumpMap (-0.10, 0.70) _MainTex (0.07, 0.70)", Line(shows[0], "\"Water\""));
        Assert.Contains("Light intensity 0.00", Line(shows[0], "\"Lamp\""));
        Assert.Contains("Light intensity 0.80", Line(shows[1], "\"Lamp\""));
    }

    [Fact]
    public void CursorHidesAtStartAndTheArmsPointOnEveryClick()
    {
        // The first show follows one frame, and Line(output, "time") finds its header line. The
        // two clicks step to 0.04 and 0.06.
        string output = Run("add Arms Animation arms RemoveCursor", "wait 0.02", "show", "click clipboard", "click painting");
        Assert.Contains("cursor hidden", Line(output, "time"));
        Assert.Contains("0.04 [animation] Arms: point\n> click painting\n0.06 [animation] Arms: point", output);
    }

    [Fact]
    public void DoctorOneRoomIgnoresClicksWhileALinePlaysAndThePatientUntilBothLinesEnd()
    {
        // VO1 lasts 1 s. The patient is clicked at 0.22 and 1.38, the clipboard at 0.24 and the
        // wallmonitor at 0.36, and the last wait runs to 2.48.
        string output = Run("add Room HospitalFinishConditions opener=0.1 VO1=1 fadeLength=1", "wait 0.2",
            "click patient", "click clipboard", "wait 0.1", "click wallmonitor", "wait 1", "click patient", "wait 1.1");
        Assert.Contains("[sound] First Person Controller: VO1", output);
        Assert.DoesNotContain("VO2", output);
        Assert.DoesNotContain("VO3", output);
    }

    [Fact]
    public void DoctorTwoOfficeDoesNotFadeBeforeTheThirdItem()
    {
        // The Stereo is clicked at 1.12 and the painting at 2.24; the phone is never clicked, and
        // the wait runs to 5.24.
        string output = Run("add Office OfficeFinishConditions fadeLength=1", "wait 1.1", "click Stereo", "wait 1.1",
            "click painting", "wait 3");
        Assert.Contains("[sound] First Person Controller: VO2", output);
        Assert.DoesNotContain("fading", output);
        Assert.DoesNotContain("[level]", output);
    }

    [Fact]
    public void StereoMenuStaysOpenOnTrackOneAndOnSpaceAwayFromTheStereo()
    {
        // The clipboard click turns the camera toward the clipboard, so the space key is pressed
        // while the camera faces away from the Stereo.
        string output = Run("add Stereo StereoMenu", "click Stereo", "press \"Track 1\"", "click clipboard", "key space", "wait 0.02", "show");
        Assert.Contains("[sound] Stereo: song1", output);
        Assert.Contains("gui box Stereo Menu", Shows(output)[0]);
        Assert.Contains("cursor shown", Shows(output)[0]);
    }
}

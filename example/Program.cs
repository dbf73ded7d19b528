// The start: a console host that does the Unity engine's part for the scripts of src/. It builds the
// objects of scenes 0, 1 and 2 in code (Unity scene files are not written), loads scene 0 and turns
// typed commands into input: dotnet run --project example [-- CLIPS]
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

// The first argument, if any, names the folder of WAV clips; without it every Sound is two seconds
// of silence.
Host.Start(args.Length > 0 ? args[0] : null);
// Each typed line is one command; the loop ends when ReadLine gives null at end of input.
for (string line; (line = Console.ReadLine()) != null;)
{
    Host.Do(line);
}

public static class Host
{
    static string clips;
    /// <summary>
    /// Buttons placed so far in the scene being built; Make lays them out by it and Common sets it
    /// back to 0.
    /// </summary>
    static int slot;

    /// <summary>
    /// Builders must be registered before Boot, which calls scene 0's at once; the one Frame then
    /// runs each behaviour's Start before any command.
    /// </summary>
    public static void Start(string clipsFolder)
    {
        clips = clipsFolder;
        PlayerLoop.RegisterScene(0, Menu);
        PlayerLoop.RegisterScene(1, Stage);
        PlayerLoop.RegisterScene(2, Book);
        PlayerLoop.Boot(0);
        PlayerLoop.Frame();
    }

    public static void Do(string line)
    {
        // Words are split on spaces with empty ones dropped, so extra spaces do no harm.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        // Find sees only active objects, so a hidden or unknown name gives no target and click or
        // touch falls to the usage line.
        GameObject target = w.Length > 1 ? GameObject.Find(w[1]) : null;
        Collider collider = target?.GetComponent<Collider>();
        // Each input command runs one frame aimed at the collider's centre; for the first button,
        // rect (10, 10, 85, 50), that is (52.5, 35). wait runs round(S * 60) frames, so 0.3 is 18,
        // and S is read in the invariant culture.
        if (w[0] == "click" && collider != null) PlayerLoop.Press(collider.rect.center);
        else if (w[0] == "touch" && collider != null) PlayerLoop.BeginTouch(collider.rect.center);
        else if (w[0] == "key" && w.Length > 1) PlayerLoop.PressKey(w[1]);
        else if (w[0] == "wait" && w.Length > 1 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float s)) PlayerLoop.Run(s);
        else if (w[0] == "event" && target != null && w.Length > 2) target.SendMessage(w[2], w.Length > 3 ? w[3] : null);
        else if (w[0] == "look") Console.Write(Look());
        else Console.WriteLine("? " + line + " (click NAME, touch NAME, key K, wait S, event NAME METHOD ARG, look; NAME must be shown)");
    }

    // The scene, each active object with something to show, and the fade overlay.
    static string Look()
    {
        StringBuilder text = new StringBuilder("scene " + Application.loadedLevel + "\n");
        foreach (GameObject o in GameObject.all)
        {
            string shows = "";
            if (o.GetComponent<SpriteRenderer>() is SpriteRenderer r) shows += r.enabled ? " sprite shown" : " sprite hidden";
            if (o.GetComponent<AudioSource>() is AudioSource a && a.isPlaying) shows += " plays " + a.clip.name;
            if (o.GetComponent<Animator>() is Animator anim) shows += $" Seq1={anim.GetBool("Seq1")} Seq2={anim.GetBool("Seq2")} Seq3={anim.GetBool("Seq3")}";
            if (o.activeSelf && shows != "") text.AppendLine("  " + o.name + shows);
        }
        // The alpha is that of the last GUI.DrawTexture call, from any scene so far, as nothing
        // else sets it.
        return text.AppendLine($"fade overlay alpha {GUI.drawnColor.a:0.00}").ToString();
    }

    static GameObject Make(string name, bool sprite = false, bool button = false)
    {
        GameObject o = new GameObject(name);
        if (sprite || button) o.AddComponent<SpriteRenderer>();
        // Rows of eight, 95 px apart across and 60 down; x reads slot before the post-increment in
        // y. Slot 9 gives x = 10 + 1 * 95 = 105, y = 10 + 9 / 8 * 60 = 70, and slot becomes 10.
        if (button) o.AddComponent<Collider>().rect = new Rect(10 + slot % 8 * 95, 10 + slot++ / 8 * 60, 85, 50);
        return o;
    }

    // An object with an AudioSource whose clip is CLIPS/<name>.wav, else two seconds of silence.
    static GameObject Sound(string name)
    {
        GameObject o = Make(name);
        string path = Path.Combine(clips ?? "", name + ".wav");
        AudioClip wav = clips != null && File.Exists(path) ? Wav(name, File.ReadAllBytes(path)) : null;
        // The fallback is 16000 mono samples at 8000 Hz, all zero: two seconds. A file without a
        // data chunk falls back too.
        o.AddComponent<AudioSource>().clip = wav ?? AudioClip.Create(name, 16000, 1, 8000, false);
        return o;
    }

    // A 16-bit PCM WAV file's samples, or null where it has no data chunk.
    static AudioClip Wav(string name, byte[] b)
    {
        // at starts past the 12-byte RIFF header; one channel at 8000 Hz holds unless a fmt chunk
        // comes before data.
        int channels = 1, rate = 8000, at = 12;
        while (at + 8 <= b.Length)
        {
            string id = Encoding.ASCII.GetString(b, at, 4);
            int size = BitConverter.ToInt32(b, at + 4);
            if (id == "fmt ")
            {
                // Channels and rate sit at 10 and 12 from the chunk start, after the 8-byte header
                // and the 2-byte format code; bits per sample are not read.
                channels = BitConverter.ToInt16(b, at + 10);
                rate = BitConverter.ToInt32(b, at + 12);
            }
            if (id == "data")
            {
                // Takes the declared size or the bytes left, whichever is less, as 2-byte samples
                // rounded down to whole frames: 1003 stereo bytes give 501 samples, then 500.
                float[] data = new float[Math.Min(size, b.Length - at - 8) / 2 / channels * channels];
                for (int i = 0; i < data.Length; i++) data[i] = BitConverter.ToInt16(b, at + 8 + 2 * i) / 32768f;
                AudioClip clip = AudioClip.Create(name, data.Length / channels, channels, rate, false);
                clip.SetData(data, 0);
                return clip;
            }
            // Chunks are padded to even length, so an odd size skips one byte more.
            at += 8 + size + size % 2;
        }
        return null;
    }

    // What every scene has: the voice and its sounds, the click, the fader and the speed keys.
    static GameObject Common()
    {
        slot = 0;
        GameObject audio = Sound("AudioManager");
        AudioManager manager = audio.AddComponent<AudioManager>();
        manager.sourceVO = audio.GetComponent<AudioSource>();
        // Fills fields BP01 to BP23 by reflection, each with a new object of that name whose
        // source holds BPnn.wav.
        for (int i = 1; i <= 23; i++) typeof(AudioManager).GetField($"BP{i:00}").SetValue(manager, Sound($"BP{i:00}"));
        manager.mouthOpenGO = Make("MouthOpen", sprite: true);
        // Inactive from the start, so Find gives null for MouthOpen until something shows it.
        manager.mouthOpenGO.SetActive(false);
        manager.mouthClosedGO = Make("MouthClosed", sprite: true);
        manager.mouthOpenThreshold = 0.001f;
        Sound("BlockClick");
        // The texture holds nothing; what the fader draws shows only through GUI.drawnColor.
        Make("Fader").AddComponent<fadeit>().blackScreen = new Texture2D();
        Make("SpeedController").AddComponent<SpeedController>().s = manager.sourceVO;
        return audio;
    }

    static GameObject AboutPanel(GameObject corner)
    {
        GameObject panel = Make("AboutScreen", sprite: true);
        about_screen screen = panel.AddComponent<about_screen>();
        screen.aboutpage = panel;
        screen.aboutcorner = corner;
        Make("AboutCloseButton", button: true).AddComponent<about_buttons>();
        Make("AboutArrow", button: true).AddComponent<about_buttons_arrow>();
        return panel;
    }

    static void Menu()
    {
        GameObject audio = Common();
        MenuManager menu = Make("MenuManager").AddComponent<MenuManager>();
        menu.audioManagerGO = audio;
        menu.splashscreen = Make("SplashScreen", sprite: true);
        Make("PlayMusicVideoButton", button: true).AddComponent<sceneload1>();
        Make("ReadTheProgramButton", button: true).AddComponent<sceneload2>();
        Make("VoiceButton", button: true);
        // One corner object serves as both the menu's aboutcorner and the panel's.
        menu.aboutcorner = Make("AboutCorner2", button: true);
        menu.aboutpage = AboutPanel(menu.aboutcorner);
    }

    static void Stage()
    {
        GameObject audio = Common();
        Make("StageSceneManager").AddComponent<StageSceneManager>().audioManagerGO = audio;
        Make("globaltime").AddComponent<globaltime>();
        // Character1 gets three sequences plus EventsScript; Character2 gets one.
        Character("Character1", 3).AddComponent<EventsScript>();
        Character("Character2", 1);
        Make("BackArrowBlue", button: true).AddComponent<sceneload0>();
        GameObject corner = Make("AboutCorner", button: true);
        corner.AddComponent<about>();
        AboutPanel(corner);
    }

    static GameObject Character(string name, int sequences)
    {
        GameObject o = Make(name, sprite: true);
        o.AddComponent<Animator>();
        o.AddComponent<idleanimation>().numsequences = sequences;
        return o;
    }

    static void Book()
    {
        GameObject audio = Common();
        Make("page").AddComponent<page>();
        BrainPartsManager book = Make("BrainPartsManager").AddComponent<BrainPartsManager>();
        book.audioManagerGO = audio;
        book.Page1 = Make("Page1", sprite: true);
        book.Page2 = Make("Page2", sprite: true);
        book.Page3 = Make("Page3", sprite: true);
        book.Page4 = Make("Page4", sprite: true);
        book.Page5 = Make("Page5", sprite: true);
        book.brainBalanceMusic = Sound("BrainBalanceMusic");
        string[] buttons = { "CerebralCortexButton", "CerebellumButton", "BrainStemButton", "AmygdalaButton", "HippocampusButton",
            "ThinkingCapButton", "BrainBridgeButton", "RoboBrainButton", "BrainBalanceButton", "BrainTrainButton",
            "FeelingMindfulButton", "HidingHipposButton", "RememberTheBrainButton", "FeaturingCortex", "FeaturingCerebellum",
            "FeaturingBrainStem", "FeaturingAmygdala", "FeaturingHippocampus",
            "ButtonBlue", "ButtonYellow", "ButtonGreen", "ButtonRed", "ButtonPurple" };
        // Each gets only a sprite and a grid-placed collider, no behaviour.
        foreach (string name in buttons) Make(name, button: true);
        Make("NextPage", button: true).AddComponent<next>();
        Make("PreviousPage", button: true).AddComponent<prev>();
        Make("BackArrowBlue", button: true).AddComponent<back_meet>();
    }
}

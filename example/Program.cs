// Example host: does the engine's part for the game's scripts on the stubs/ engine stand-in. It
// builds a stage of the objects that the scripts find by name (standing in for the scenes, which
// are not written), then reads commands, one a line, and runs frames, clicks, keys and trigger
// contacts from them. See README.md for the commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// One stepped frame lasts 0.02 s. A `wait` runs as many frames as its seconds hold, rounded:
    /// `wait 0.6` gives 0.6 / 0.02 = 30 frames. Each `click`, `key`, `press` and `enter` runs
    /// exactly one frame, so these commands move the clock too.
    /// </summary>
    const float FrameSeconds = 0.02f;

    /// <summary>
    /// Gathers every Component subclass in the assembly holding mainMenu and in the one holding
    /// Engine, keyed by its simple type name, so that `add` can name components by that name.
    /// ToDictionary throws on a repeated key, so two such classes with one Name would stop the type
    /// from initialising.
    /// </summary>
    static readonly Dictionary<string, Type> ComponentTypes = new[] { typeof(mainMenu).Assembly, typeof(Engine).Assembly }
        .SelectMany(assembly => assembly.GetTypes())
        .Where(type => typeof(Component).IsAssignableFrom(type))
        .ToDictionary(type => type.Name);

    // What an AudioClip, Texture2D or GUISkin field that the command leaves unset is given.
    static readonly Dictionary<Type, string> Placeholders = new Dictionary<Type, string>
    {
        [typeof(AudioClip)] = "1", [typeof(Texture2D)] = "256x256", [typeof(GUISkin)] = "",
    };

    public static void Main()
    {
        Run(Console.In, Console.Out);
    }

    /// <summary>
    /// Engine.Reset is handed BuildStage so that every level load rebuilds the same stage.
    /// BuildStage(null) builds the first one. The loop ends at the end of input or once
    /// Application.Quit has set Engine.quit.
    /// </summary>
    public static void Run(TextReader input, TextWriter output)
    {
        Engine.Reset(output, BuildStage);
        BuildStage(null);
        string line;
        while (!Engine.quit && (line = input.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and lines starting with # are neither echoed nor run.
            if (line.Length == 0 || line.StartsWith("#"))
                continue;
            // The "> " echo marks where each command's output begins; the tests split the
            // transcript on it.
            output.WriteLine("> " + line);
            // Splits on whitespace but keeps a double-quoted run inside one word, then drops the
            // quotes. `press "Play Game"` gives ["press", "Play Game"], and `add "Main Camera"
            // PhoneMessage` gives three words.
            string[] words = Regex.Matches(line, "(?:[^\\s\"]+|\"[^\"]*\")+").Select(m => m.Value.Replace("\"", "")).ToArray();
            // The second word is looked up for every command, and only among active objects. Only
            // click and enter refuse a name that finds nothing; they do so without running a
            // frame.
            GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
            if (target == null && (words[0] == "click" || words[0] == "enter"))
            {
                output.WriteLine("unknown object " + (words.Length > 1 ? words[1] : ""));
                continue;
            }
            switch (words[0])
            {
                case "add":
                    // When no active object has that name, a new one is made; its constructor
                    // registers it with Engine.objects. When one does exist, as with `add "Main
                    // Camera" PhoneMessage`, the components go onto it.
                    Add(target ?? new GameObject(words[1]), words.Skip(2).ToArray(), output);
                    break;
                case "wait":
                    // The loop also stops early once a frame has quit the game.
                    for (int frames = (int)Math.Round(Number(words[1]) / FrameSeconds); frames > 0 && !Engine.quit; frames--)
                        Engine.Step(FrameSeconds);
                    break;
                case "click":
                    // The camera stands at (0, 1, 0) and every clickable thing is at height 1, so
                    // LookAt turns it level toward the target. A release at the screen centre then
                    // makes ScreenPointToRay aim along forward, straight at the target's centre.
                    // The raycast still reports the nearest collider on that line.
                    Camera.main.transform.LookAt(target.transform);
                    Engine.ReleaseMouse(new Vector3(Screen.width / 2f, Screen.height / 2f, 0));
                    Engine.Step(FrameSeconds);
                    break;
                case "key":
                    // key and press only set a value that the next frame reads. EndFrame clears
                    // it, so it is seen for exactly one frame.
                    Engine.ReleaseKey(words[1]);
                    Engine.Step(FrameSeconds);
                    break;
                case "press":
                    Engine.ClickButton(words[1]);
                    Engine.Step(FrameSeconds);
                    break;
                case "enter":
                    // The contact comes from the collider of FirstPersonController and reaches the
                    // target's scripts as OnTriggerEnter at the start of the next frame.
                    Engine.Enter(target, GameObject.Find("FirstPersonController").GetComponent<Collider>());
                    Engine.Step(FrameSeconds);
                    break;
                case "show":
                    Show(output);
                    break;
                default:
                    output.WriteLine("unknown command " + words[0]);
                    break;
            }
        }
    }

    // The stage that each level gets: the objects that the scripts find by name.
    static void BuildStage(string level)
    {
        // The MainCamera tag is what Camera.main looks for. BuildStage also runs on each level
        // load, so every level gets these same objects whatever its name.
        Make("Main Camera", typeof(Camera), typeof(MouseLook)).tag = "MainCamera";
        Make("First Person Controller", typeof(AudioSource), typeof(MouseLook), typeof(FPSWalker), typeof(Collider));
        Make("FirstPersonController", typeof(MouseLook), typeof(FPSWalkerEnhanced), typeof(FPSWalkerEnhancedPlayer),
            typeof(FPSWalkerEnhancedPlayerS3), typeof(Collider));
        // All three stand at (0, 1, 0), the same height as the clickable things placed below.
        foreach (var standing in new[] { "Main Camera", "First Person Controller", "FirstPersonController" })
            GameObject.Find(standing).transform.position = new Vector3(0, 1, 0);
        var fade = Make("fadeOut", typeof(FadeOutTexture)).GetComponent<FadeOutTexture>();
        // Engine sends messages only to enabled scripts, so the fade draws nothing until a script
        // enables it. Its texture is named "blank", which is how it appears in `gui texture`
        // lines.
        fade.enabled = false;
        fade.theTexture = new Texture2D(256, 256) { name = "blank" };
        Make("WomanGlow1", typeof(Animation), typeof(AudioSource));
        Make("GateClosed");
        Make("GateOpen");
        for (int label = 1; label <= 4; label++)
            Make("InteractLabel" + label, typeof(MeshRenderer));
        Make("PhoneLight", typeof(Light), typeof(AudioSource));
        Make("storyReadings", typeof(GUITexture));
        Make("StoryVO", typeof(AudioSource));
        // Disabled for the same reason as the fade: it stays idle until a script enables it.
        Make("Credits", typeof(AnimatorText)).GetComponent<AnimatorText>().enabled = false;
        // Things to click: 3 units from the camera, 60 degrees apart, so that none hides another.
        string[] things = { "clipboard", "wallmonitor", "patient", "painting", "phone", "Stereo" };
        for (int i = 0; i < things.Length; i++)
        {
            // i = 0 puts the clipboard at (0, 1, 3), i = 3 puts the painting at (0, 1, -3), and i
            // = 1 puts the wallmonitor near (2.60, 1, 1.50). A 0.5-radius sphere at distance 3
            // spans under 10 degrees, well inside the 60-degree spacing.
            var thing = Make(things[i], typeof(Collider));
            // Tags are the names in lower case, so the Stereo object is tagged "stereo".
            thing.tag = things[i].ToLowerInvariant();
            thing.transform.position = new Vector3(3 * MathF.Sin(i * MathF.PI / 3), 1, 3 * MathF.Cos(i * MathF.PI / 3));
            // Only phone and Stereo (i = 4 and 5) get an AudioSource.
            if (i >= 4)
                thing.AddComponent<AudioSource>();
        }
    }

    static GameObject Make(string name, params Type[] components)
    {
        var made = new GameObject(name);
        foreach (var type in components)
            made.AddComponent(type);
        return made;
    }

    // Adds the components and sets their public fields as the inspector would.
    static void Add(GameObject target, string[] words, TextWriter output)
    {
        // Only the components that AddComponent returns are collected. Ones pulled in through
        // RequireComponent get neither settings nor placeholders.
        var added = new List<Component>();
        // Words without '=' name components and are all added, in order, before any setting is
        // applied. An unknown name is reported and the rest still run.
        foreach (var word in words.Where(w => !w.Contains('=')))
        {
            if (ComponentTypes.TryGetValue(word, out var type))
                added.Add(target.AddComponent(type));
            else
                output.WriteLine("unknown component " + word);
        }
        // GetField sees only public fields. A setting goes to every added component that has a
        // field of that name, and an unmatched name is reported.
        foreach (var setting in words.Where(w => w.Contains('=')))
        {
            // Splitting at the first '=' lets the value itself contain '='.
            string name = setting.Substring(0, setting.IndexOf('=')), value = setting.Substring(name.Length + 1);
            var owners = added.Select(c => (component: c, field: c.GetType().GetField(name))).Where(o => o.field != null).ToList();
            if (owners.Count == 0)
                output.WriteLine("unknown field " + name);
            foreach (var (component, field) in owners)
                field.SetValue(component, Parse(field.FieldType, name, value));
        }
        // Fills only fields still null after the settings. An unset clip field named beep becomes
        // a 1 s clip named "beep", and a Texture2D field becomes a 256x256 texture named after the
        // field.
        foreach (var component in added)
            foreach (var field in component.GetType().GetFields().Where(f => Placeholders.ContainsKey(f.FieldType)))
                if (field.GetValue(component) == null)
                    field.SetValue(component, Parse(field.FieldType, field.Name, Placeholders[field.FieldType]));
    }

    // A clip "2.5" lasts 2.5 s, a texture is "512x256", a Transform "x,y,z" is a new object there.
    static object Parse(Type type, string name, string value)
    {
        // Each made object takes the field's name. `voicemail=3` gives a 3 s clip named
        // "voicemail", and the sound lines print that name.
        if (type == typeof(AudioClip))
            return new AudioClip(name, Number(value));
        // The value is not read for a GUISkin; only the field name is kept.
        if (type == typeof(GUISkin))
            return new GUISkin { name = name };
        if (type == typeof(Texture2D))
        {
            var size = value.Split('x').Select(int.Parse).ToArray();
            return new Texture2D(size[0], size[1]) { name = name };
        }
        // `startPosition=5,6,7` makes a new active object named startPosition at (5, 6, 7) and
        // stores its Transform.
        if (type == typeof(Transform))
        {
            var point = value.Split(',').Select(Number).ToArray();
            var marker = new GameObject(name);
            marker.transform.position = new Vector3(point[0], point[1], point[2]);
            return marker.transform;
        }
        // Any other type goes through Convert.ChangeType with the invariant culture, so "0.25"
        // becomes a float 0.25 on any machine.
        return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }

    static float Number(string text)
    {
        // The invariant culture keeps "0.5" meaning one half whatever the machine's locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static void Show(TextWriter output)
    {
        // The header gives the clock, the current level ("(start)" before any load) and the cursor
        // state.
        output.WriteLine(FormattableString.Invariant(
            $"time {Time.time:0.00}, level {Engine.level ?? "(start)"}, cursor {(Screen.showCursor ? "shown" : "hidden")}"));
        // Lists active objects in creation order. Skip(1) drops the Transform, which the
        // GameObject constructor always puts first; the position and rotation printed here stand
        // in for it.
        foreach (var shown in Engine.objects.Where(o => o.active))
            output.WriteLine($"\"{shown.name}\" {shown.transform.position} rotation {shown.transform.eulerAngles}: "
                + string.Join(", ", shown.components.Skip(1).Select(Describe)));
        // These are the lines drawn by the last finished frame's OnGUI calls, not the current
        // frame's.
        foreach (var drawn in Engine.drawn)
            output.WriteLine("gui " + drawn);
    }

    static string Describe(Component component)
    {
        string text = component.GetType().Name;
        // Light intensity is printed to two decimals, as in "Light intensity 0.80".
        if (component is Light light)
            text += FormattableString.Invariant($" intensity {light.intensity:0.00}");
        // A GUITexture with no texture prints an empty name, leaving two spaces before "inset".
        if (component is GUITexture page)
            text += $" texture {page.texture?.name} inset {page.pixelInset}";
        // Offsets come out in the material's sorted key order, so _BumpMap is printed before
        // _MainTex.
        if (component is Renderer renderer)
            text += string.Concat(renderer.material.offsets.Select(offset => $" {offset.Key} {offset.Value}"));
        // " off" marks a disabled behaviour; the tests look for it at the end of object lines.
        return component is Behaviour behaviour && !behaviour.enabled ? text + " off" : text;
    }
}

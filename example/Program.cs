// The host: does the engine's part for the demo scene (no argument) or an iGUI screen (its name), runs a frame
// for each line of standard input and prints what the scene shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using iGUI;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Runs either the demo scene or one iGUI screen against the stub engine, one frame per line of
/// standard input. The demo path builds its objects with BuildDemo. Each line then goes through
/// Step, which loads Input.held and GUILayout.acted before Engine.Frame, and Demo prints the
/// camera, GUI controls, arrows, enemies, blood and light. The screen path builds the code-behind
/// and root with BuildScreen and runs one frame. Each line then goes through Act, which sets a
/// value and sends an event before its frame, and Show prints the enabled elements and the player
/// settings. Both paths share the engine's static scene, clock and input state.
/// </summary>
public static class Program
{
    /// <summary>
    /// The message names Act accepts as the second word; any other name prints this list instead of
    /// acting.
    /// </summary>
    static readonly string[] events = { "Click", "ClickUp", "ValueChange", "DragEnd", "ListActivate", "Enable" };

    public static void Main(string[] args)
    {
        // Invariant culture makes float.Parse, Convert.ChangeType and the F2 formats use a dot, so
        // "slide 2 0.5" reads the same on every machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        if (args.Length == 0)
            Demo();
        else if (typeof(iGUIRoot).Assembly.GetType("iGUICode_" + args[0]) == null)
            Console.WriteLine("no screen " + args[0] + ": menu, MobileDemoScene, level_1, present or 3");
        else
            Screen(args[0]);
    }

    // A camera that flies and shows radar arrows, two enemies that bleed, a ground for the blood, a flickering light.
    public static GameObject BuildDemo()
    {
        // The constructor puts each object in the scene and Prefab takes it out again, so prefabs
        // get no frame messages and FindObjectsOfType never returns them.
        GameObject splatter = Engine.Prefab(new GameObject("Splatter"));
        splatter.AddComponent<Renderer>();
        splatter.AddComponent<SplatterInitialization>();
        GameObject chunk = Engine.Prefab(new GameObject("BloodChunk"));
        chunk.AddComponent<Rigidbody>();
        BloodSplatter blood = chunk.AddComponent<BloodSplatter>();
        blood.BloodSplatterPrefabSmall = splatter.transform;
        blood.SplatterMaterials = new[] { Paint("Blood", "_Color", new Color(0.6f, 0, 0)), Paint("Dark blood", "_Color", new Color(0.3f, 0, 0)) };
        blood.AllowedTags = new[] { "Ground" };
        GameObject enemy = Engine.Prefab(new GameObject("Enemy"));
        enemy.tag = "Enemy";
        EnemyHealth health = enemy.AddComponent<EnemyHealth>();
        health.BloodChunk = new[] { chunk };
        // Points at the prefab itself; Instantiate remaps references inside arrays too, so each
        // clone's PositionOfBlood holds that clone.
        health.PositionOfBlood = new[] { enemy };
        health.DeadPrefab = Engine.Prefab(new GameObject("DeadEnemy")).AddComponent<Rigidbody>();
        Object.Instantiate(enemy, new Vector3(0, 0, 60), Quaternion.identity);
        Object.Instantiate(enemy, new Vector3(-30, -30, -20), Quaternion.identity);
        // Tagged Ground to match AllowedTags and the FindWithTag lookup in Hit.
        new GameObject("Ground") { tag = "Ground" }.transform.position = new Vector3(0, -40, 0);
        GameObject light = new GameObject("Light");
        light.AddComponent<Light>();
        light.AddComponent<Renderer>().material = Paint("Glow", "_TintColor", new Color(1, 0.9f, 0.6f));
        light.AddComponent<Flickeringlight>();
        GameObject camera = new GameObject("Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<ExampleScene>().enemy = enemy.transform;
        camera.AddComponent<RadarArrows>().arrow = new Texture { name = "arrow" };
        return camera;
    }

    static Material Paint(string name, string property, Color color)
    {
        Material material = new Material { name = name };
        material.SetColor(property, color);
        return material;
    }

    // One frame of the demo: the items of the line, split by commas, are keys held by their names, "mouse",
    // "click N" (GUI control N), "slide N V" (slider N to V) or "hit" (blood chunks strike the ground).
    public static void Step(string line)
    {
        // Items are trimmed and empty ones dropped: "w, click 2, " gives "w" and "click 2".
        foreach (string item in line.Split(',').Select(text => text.Trim()).Where(text => text != ""))
        {
            string[] words = item.Split(' ');
            // Input.GetMouseButton(0) looks for the name "mouse 0".
            if (item == "mouse")
                Input.held.Add("mouse 0");
            else if (item == "hit")
                Hit();
            else if (words[0] == "click" || words[0] == "slide")
            {
                // Only one control can act per frame, so a later click or slide in the same line
                // replaces an earlier one. "slide 3 0.5" gives control 3 and 0.5; "click 1" gives
                // value 0.
                GUILayout.acted = int.Parse(words[1]);
                GUILayout.actedValue = words.Length > 2 ? float.Parse(words[2]) : 0;
            }
            else
                Input.held.Add(item);
        }
        // Input is loaded before the frame because Frame clears Input.held and resets acted at its
        // end, so each line's input lasts exactly one frame.
        Engine.Frame();
    }

    // No physics here: each flying chunk is told it struck the ground below it, normal up.
    public static void Hit()
    {
        GameObject ground = GameObject.FindWithTag("Ground");
        // Only scene copies are found, so the BloodChunk prefab is never struck.
        foreach (BloodSplatter chunk in Object.FindObjectsOfType(typeof(BloodSplatter)))
        {
            Vector3 below = chunk.transform.position;
            // The contact keeps the chunk's x and z at the ground's height: a chunk at (5, 10, 3)
            // over ground at y -40 hits (5, -40, 3).
            below.y = ground.transform.position.y;
            chunk.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = ground, contacts = new[] { new ContactPoint { point = below, normal = Vector3.up } } });
        }
    }

    static void Demo()
    {
        Transform camera = BuildDemo().transform;
        // Kept across lines: an enemy once found stays listed after Destroy takes it out of the
        // scene, and then prints as dead because a destroyed object tests false.
        List<EnemyHealth> enemies = new List<EnemyHealth>();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Step(line);
            Console.WriteLine("t " + Time.time.ToString("F2") + ": camera at " + camera.position + " turned " + camera.rotation.eulerAngles);
            // The index printed before each control is the N that "click N" or "slide N V" takes.
            Console.WriteLine("  gui: " + string.Join(" | ", GUILayout.controls.Select((control, i) => i + " " + control)));
            foreach ((Rect rect, float angle) in Graphics.drawn)
                Console.WriteLine("  arrow " + rect + " turned " + angle.ToString("F1"));
            // Except keeps each enemy listed once, however many frames find it.
            enemies.AddRange(Object.FindObjectsOfType(typeof(EnemyHealth)).Cast<EnemyHealth>().Except(enemies));
            foreach (EnemyHealth enemy in enemies)
                Console.WriteLine("  enemy " + (enemy ? "at " + enemy.transform.position + " HP " + enemy.HP.ToString("F1") : "dead"));
            Console.WriteLine("  blood chunks " + Object.FindObjectsOfType(typeof(BloodSplatter)).Length);
            foreach (SplatterInitialization splatter in Object.FindObjectsOfType(typeof(SplatterInitialization)))
                Console.WriteLine("  splatter at " + splatter.transform.position + " alpha " + splatter.renderer.material.color.a.ToString("F2"));
            foreach (Flickeringlight light in Object.FindObjectsOfType(typeof(Flickeringlight)))
                Console.WriteLine("  light " + light.light.intensity.ToString("F2") + " _Interlace offset " + light.renderer.material.GetTextureOffset("_Interlace"));
        }
    }

    // The screen's code-behind with an iGUIRoot on one object, what the code opens starting hidden.
    public static iGUIRoot BuildScreen(string screen)
    {
        GameObject holder = new GameObject("root1");
        // The code-behind is added before the root, and each gets Awake as it is added.
        // hiddenAtStart is filled in after both, yet before the first frame's Start.
        holder.AddComponent(typeof(iGUIRoot).Assembly.GetType("iGUICode_" + screen));
        iGUIRoot root = holder.AddComponent<iGUIRoot>();
        // Screens other than these three hide nothing at start.
        root.hiddenAtStart = screen == "menu" ? new[] { "window1", "container2" } : screen == "MobileDemoScene" ? new[] { "window1", "panel1" }
            : screen == "level_1" ? new[] { "container1" } : new string[0];
        if (screen == "level_1")
        {
            new GameObject("Player") { tag = "Player" };
            new GameObject("ui") { tag = "ui" };
        }
        return root;
    }

    // One frame of a screen: the line is "<element> <Event> [value]", the value set on the element before the event.
    public static void Act(iGUIRoot root, string line)
    {
        // "slider1 ValueChange 0.5" splits into the element name, the event and the value;
        // repeated spaces leave no empty words.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // The length check sits inside the predicate, so an empty line matches no element and is
        // reported instead of failing on words[0].
        iGUIElement element = root.elements.Find(each => words.Length > 0 && each.gameObject.name == words[0]);
        if (element == null)
            Console.WriteLine("no element in \"" + line + "\"");
        else if (words.Length < 2 || !events.Contains(words[1]))
            Console.WriteLine("no event in \"" + line + "\": " + string.Join(", ", events));
        else
        {
            FieldInfo field = Value(element);
            // A disabled or passive element still receives the event but keeps its value. A bool
            // becomes true only for "on"; other fields convert the text, as "2" to an int.
            if (words.Length > 2 && field != null && element.enabled && !element.passive)
                field.SetValue(element, field.FieldType == typeof(bool) ? words[2] == "on" : Convert.ChangeType(words[2], field.FieldType));
            element.gameObject.SendMessage(words[1]);
        }
        Engine.Frame();
    }

    static FieldInfo Value(iGUIElement element)
    {
        // A field named value wins over selectedIndex; with neither, Act ignores a third word and
        // Show prints only the element's name.
        return element.GetType().GetField("value") ?? element.GetType().GetField("selectedIndex");
    }

    static void Screen(string screen)
    {
        iGUIRoot root = BuildScreen(screen);
        // This first frame runs every Start before anything is shown or acted on.
        Engine.Frame();
        Show(root);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Act(root, line);
            Show(root);
        }
    }

    static void Show(iGUIRoot root)
    {
        IEnumerable<string> shown = root.elements.Where(element => element.enabled).Select(element => element.gameObject.name
            + (element.passive ? " (passive)" : "") + (Value(element) == null ? "" : " = " + Value(element).GetValue(element)));
        Console.WriteLine("shown: " + string.Join(", ", shown));
        Console.WriteLine("  timeScale " + Time.timeScale + ", volume " + AudioListener.volume + ", quality " + QualitySettings.GetQualityLevel()
            + ", prefs {" + string.Join(", ", PlayerPrefs.saved.Select(pref => pref.Key + " " + pref.Value)) + "}, level asked " + (Application.levelAsked ?? "none")
            + (Application.quitAsked ? ", quit asked" : ""));
    }
}

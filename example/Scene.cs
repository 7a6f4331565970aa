/*
 * The example's scene, in place of a Unity scene file: one object for each object the scripts'
 * public fields name, joined where ../shared/JOBS.md says two names are one object, the thirteen
 * scripts wired by field name, and the calls the buttons make. The tests build the same scene.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Vuforia;

/// <summary>
/// Builds one object per name the scripts' fields use, wires every script's public fields to those
/// objects or to each other, and keeps a snapshot of all visible values so that Changes can report
/// only what moved since the previous snapshot.
/// </summary>
public class Scene
{
    /// <summary>
    /// Scripts are added in this order, and the host registers behaviours as they are added, so on
    /// the first frame their Start methods run in this order too.
    /// </summary>
    static readonly Type[] scriptTypes =
    {
        typeof(StartupScript), typeof(HomeScene), typeof(TimeOutScript), typeof(BootScript), typeof(ShadowScript),
        typeof(StormCycle), typeof(AnnualRainfall), typeof(ColumbiaRainfall), typeof(CoastalRainfall),
        typeof(CylindersColumbia), typeof(CylindersCoastal), typeof(JelloStack), typeof(RainVolume),
    };

    // Field name (or Class.field) -> the object it names.
    static readonly Dictionary<string, string> joins = new Dictionary<string, string>
    {
        ["stormButton5"] = "stormButtonAll",
        ["StartPanel"] = "startButtonPanel",
        ["GamePanel"] = "leftButtonPanel",
        ["CylinderAR"] = "cylinderStuff",
        ["CylinderStuff"] = "cylinderStuff",
        ["JelloAR"] = "jelloStuff",
        ["StormCycleAR"] = "stormStuff",
        ["introStuff"] = "homeARmodel",
        ["gameBox1"] = "rainBox1",
        ["rightButtonTextA1"] = "stormTextA1",
        ["rightButtonTextA2"] = "stormTextA2",
        ["rightButtonTextA3"] = "stormTextA3",
        ["rightButtonTextA4"] = "stormTextA4",
        ["rightButtonTextA5"] = "stormTextA5",
        ["rightButtonTextB1"] = "astoriaButtonText",
        ["rightButtonTextB2"] = "portlandButtonText",
        ["rightButtonTextB3"] = "thedallesButtonText",
        ["rightButtonTextC1"] = "rainButtonText",
        ["rightButtonTextC2"] = "drainButtonText",
        ["rightButtonTextD1"] = "coastalAstoriaButtonText",
        ["rightButtonTextD2"] = "oceanshoresButtonText",
        ["rightButtonTextD3"] = "neahbayButtonText",
        ["CylindersCoastal.astoriaButtonText"] = "coastalAstoriaButtonText",
        ["CoastalRainfall.astoriaButtonText"] = "coastalAstoriaButtonText",
        ["CylindersCoastal.astoriaButton"] = "coastalAstoriaButton",
        ["rightButtonPanel1"] = "stormButtonPanel",
        ["rightButtonPanel2"] = "annual1ButtonPanel",
        ["rightButtonPanel3"] = "volumeButtonPanel",
        ["rightButtonPanel4"] = "annual2ButtonPanel",
    };

    /// <summary>
    /// Field initializers run before the constructor body, so this thread's Host.Current is
    /// replaced before any AddComponent call, and every behaviour of this scene registers with this
    /// host. A second Scene built on the same thread takes Current over.
    /// </summary>
    public readonly Host host = Host.Current = new Host();
    /// <summary>
    /// Get keeps names unique in this list, and State walks it in creation order.
    /// </summary>
    public readonly List<GameObject> objects = new List<GameObject>();
    readonly Dictionary<Type, MonoBehaviour> scripts = new Dictionary<Type, MonoBehaviour>();
    /// <summary>
    /// The snapshot from the constructor or the latest Changes call.
    /// </summary>
    Dictionary<string, string> last;

    public Scene(float width = 1024f, float height = 768f)
    {
        // The EventSystem stub sets EventSystem.current in its constructor, so creating it before
        // the scripts means current is set before any Start runs.
        Get("EventSystem").AddComponent<EventSystem>();
        var holder = Get("scripts");
        foreach (var type in scriptTypes)
            scripts[type] = (MonoBehaviour)(type == typeof(HomeScene) ? Get("experiencePanel", true) : holder).AddComponent(type);
        foreach (var script in scripts.Values)
        {
            // Wiring starts only after all thirteen scripts exist, so a field typed as another
            // script always finds its instance.
            foreach (var f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // A Class.field key wins over a plain field key. For example,
                // CylindersCoastal.astoriaButtonText resolves to coastalAstoriaButtonText, while
                // another script's astoriaButtonText keeps its own name. Names missing from joins
                // stay as they are.
                var name = joins.GetValueOrDefault(script.GetType().Name + "." + f.Name) ?? joins.GetValueOrDefault(f.Name) ?? f.Name;
                // Fields of any other type, such as numbers and strings, keep the script's own
                // initial values.
                if (scripts.TryGetValue(f.FieldType, out var other)) f.SetValue(script, other);
                else if (f.FieldType == typeof(GameObject)) f.SetValue(script, Get(name, name == "canvas" || name.Contains("Panel") || name.Contains("Button")));
                else if (typeof(Component).IsAssignableFrom(f.FieldType))
                {
                    // Any object named by a component field is created as a UI object. The flag
                    // only matters on creation, so whichever field names an object first decides
                    // whether it gets a RectTransform. An existing component is reused, so two
                    // fields that name the same object and type share one instance.
                    var o = Get(name, true);
                    f.SetValue(script, o.GetComponent(f.FieldType) ?? o.AddComponent(f.FieldType));
                }
            }
        }
        // Nothing but the canvas size carries the screen size. It is set before any frame runs, so
        // the scripts' Start already sees it.
        Get("canvas").GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        // These behaviours are not reached through any script field. Get returns LeftTarget and
        // the others if wiring already created them.
        Get("ARCamera").AddComponent<BackgroundPlaneBehaviour>();
        Get("ARCamera").AddComponent<CloudRecoBehaviour>();
        foreach (var target in new[] { "LeftTarget", "RightTarget", "DemoTarget" })
            Get(target).AddComponent<CylinderTargetBehaviour>();
        // This baseline lets the first Changes call report what Start and the first second did.
        last = State();
    }

    /// <summary>
    /// A linear search by name. The ui flag is ignored when the object already exists.
    /// </summary>
    public GameObject Get(string name, bool ui = false)
    {
        var o = objects.FirstOrDefault(x => x.name == name);
        if (o == null)
        {
            objects.Add(o = new GameObject(name));
            if (ui) o.AddComponent<RectTransform>();
        }
        return o;
    }

    /// <summary>
    /// Throws KeyNotFoundException for a type that is not in scriptTypes.
    /// </summary>
    public T Script<T>() where T : MonoBehaviour => (T)scripts[typeof(T)];

    // Makes one public call, Class.method, as a button's onClick does; false for an unknown name.
    public bool Call(string call)
    {
        var parts = call.Split('.');
        // When the name has no single dot, script is null and the ?. below never reads parts[1].
        // So "foo" or "A.b.c" returns false instead of throwing.
        var script = scripts.Values.FirstOrDefault(s => parts.Length == 2 && s.GetType().Name == parts[0]);
        // Only public, parameterless instance methods are found. An exception thrown inside the
        // method reaches the caller wrapped in TargetInvocationException.
        var method = script?.GetType().GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
        method?.Invoke(script, null);
        return method != null;
    }

    public void Run(float seconds) => host.Run(seconds);

    // Every value a person would see change, by object.property.
    Dictionary<string, string> State()
    {
        var s = new Dictionary<string, string>();
        foreach (var o in objects)
        {
            var t = o.transform;
            s[o.name + ".active"] = Show(o.activeSelf);
            s[o.name + ".localPosition"] = Show(t.localPosition);
            s[o.name + ".localEulerAngles"] = Show(t.localEulerAngles);
            s[o.name + ".localScale"] = Show(t.localScale);
            s[o.name + ".parent"] = t.parent == null ? "none" : t.parent.gameObject.name;
            if (t is RectTransform r)
            {
                s[o.name + ".sizeDelta"] = Show(r.sizeDelta);
                s[o.name + ".anchoredPosition"] = Show(r.anchoredPosition);
            }
            if (o.GetComponent<Text>() is Text text)
            {
                // The newline is escaped so that each change prints on one output line.
                s[o.name + ".text"] = text.text.Replace("\n", "\\n");
                s[o.name + ".fontSize"] = Show(text.fontSize);
                s[o.name + ".color"] = Show(text.color);
            }
            if (o.GetComponent<Button>() is Button button)
                s[o.name + ".interactable"] = Show(button.interactable);
        }
        // String fields are left out. Only float, int and bool fields are shown, keyed as
        // Class.field.
        foreach (var script in scripts.Values)
            foreach (var f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (f.FieldType == typeof(float) || f.FieldType == typeof(int) || f.FieldType == typeof(bool))
                    s[script.GetType().Name + "." + f.Name] = Show(f.GetValue(script));
        return s;
    }

    /// <summary>
    /// Floats are rounded to five decimals and then printed with six significant digits. For
    /// example, 0.1f prints as "0.1" rather than its longer double value, and 1234.56789 prints as
    /// "1234.57". Float noise smaller than that therefore never counts as a change.
    /// </summary>
    static string Show(object v) => v switch
    {
        float f => Math.Round(f, 5).ToString("G6", CultureInfo.InvariantCulture),
        bool b => b ? "true" : "false",
        Vector2 p => $"({Show(p.x)}, {Show(p.y)})",
        Vector3 p => $"({Show(p.x)}, {Show(p.y)}, {Show(p.z)})",
        Color32 c => $"({c.r}, {c.g}, {c.b}, {c.a})",
        _ => Convert.ToString(v, CultureInfo.InvariantCulture),
    };

    // The lines "object.property = value" for what changed since the last call.
    public List<string> Changes()
    {
        var now = State();
        // Keys that are missing from the new snapshot are not reported.
        var lines = now.Where(kv => last[kv.Key] != kv.Value).Select(kv => kv.Key + " = " + kv.Value).ToList();
        // Replacing the snapshot means each change is reported once.
        last = now;
        return lines;
    }
}

/*
 * Drives the game without Unity's player. Boot applies command-line device options to the engine
 * and Vuforia hosts and registers a builder for scene 0. It then starts the engine with the game's
 * assembly, runs one frame, creates the script AppDomain, runs the binding registrations and sets
 * up config and ads. Execute takes one text command at a time: it steps frames, feeds Vuforia
 * poses, planes and taps, invokes a ContextMenu method of SingleMesh, calls game members as script
 * code would through App, or prints the object tree. Script, Member, FindType and Convert turn a
 * dotted path and text words into those calls, and Instance supplies the receivers they need.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using FairyGUI;
using ILRuntime.Runtime.CLRBinding;
using UnityEngine;
using Vuforia;

/// <summary>
/// The host's part: the device options, the boot that Unity's player and the game's boot scripts
/// do, scene 0 as its asset would hold it, and the commands.
/// </summary>
public static class ExampleHost
{
    /// <summary>
    /// Receivers made by Instance for types that are not components, one per type. Boot clears it,
    /// so an object stays shared across commands only until the next boot.
    /// </summary>
    static readonly Dictionary<Type, object> kept = new Dictionary<Type, object>();

    /// <summary>
    /// Null until Boot reaches the AppDomain step, so the script command needs a completed Boot
    /// first.
    /// </summary>
    public static ILRuntime.Runtime.Enviorment.AppDomain App { get; private set; }

    public static void Boot(params string[] options)
    {
        // The hosts are reset and kept instances dropped before any option is read, so options
        // such as --no-ground-plane land on the fresh state.
        EngineHost.Reset();
        VuforiaHost.Reset();
        kept.Clear();
        int safeTop = 0;
        // Each option that takes a value consumes the next element through ++i. Such an option
        // given last throws IndexOutOfRangeException, and an unrecognised word throws
        // ArgumentException, so Boot fails before anything starts.
        for (int i = 0; i < options.Length; i++)
        {
            switch (options[i])
            {
                case "--device":
                    SystemInfo.deviceModel = options[++i];
                    break;
                case "--screen":
                    // Expects WIDTHxHEIGHT, e.g. 1080x1920 gives width 1080 and height 1920; any
                    // part after a second x is ignored.
                    string[] size = options[++i].Split('x');
                    Screen.width = int.Parse(size[0]);
                    Screen.height = int.Parse(size[1]);
                    break;
                case "--safe-top":
                    safeTop = int.Parse(options[++i]);
                    break;
                case "--platform":
                    // This Enum.Parse overload is case-sensitive, so the name must match a
                    // RuntimePlatform member exactly.
                    Application.platform = Enum.Parse<RuntimePlatform>(options[++i]);
                    break;
                case "--no-ground-plane":
                    VuforiaHost.GroundPlaneSupported = false;
                    break;
                default:
                    throw new ArgumentException("unknown option " + options[i]);
            }
        }
        // Set after the loop so it uses the final screen size whatever the option order. E.g.
        // --screen 1080x1920 --safe-top 80 gives x 0, y 80, width 1080, height 1840.
        Screen.safeArea = new Rect(0, safeTop, Screen.width, Screen.height - safeTop);

        // The scene builder is registered before the engine starts, and one frame runs before the
        // AppDomain and the game setup below exist.
        EngineHost.RegisterScene(0, BuildScene0);
        EngineHost.Start(typeof(PlaneManager).Assembly);
        EngineHost.RunFrame();
        App = new ILRuntime.Runtime.Enviorment.AppDomain();
        // Runs every binding action registered so far against the new AppDomain; that is what
        // fills its redirection and field maps.
        CLRBindingUtils.Initialize(App);
        GameConfig.InitSetting();
        AdCenter.inst.Init(Constants.appid, Constants.rewardVideoPosId);
    }

    /// <summary>
    /// Builds what scene 0's asset holds, setting in code the references the asset would have
    /// serialized.
    /// </summary>
    static void BuildScene0()
    {
        GameObject arCamera = new GameObject("AR Camera");
        arCamera.AddComponent<Camera>();
        arCamera.transform.position = new Vector3(0, 1.5f, 0);
        // The AR camera sits 1.5 units up, and Vuforia's manager is given its transform.
        VuforiaManager.Instance.ARCameraTransform = arCamera.transform;
        StageCamera.main = new GameObject("Stage Camera").AddComponent<Camera>();

        GameObject finderObject = new GameObject("Plane Finder");
        PlaneFinderBehaviour finder = finderObject.AddComponent<PlaneFinderBehaviour>();
        finderObject.AddComponent<ContentPositioningBehaviour>();
        // The indicator is a child of the finder and carries a renderer and a canvas.
        finder.PlaneIndicator = Child("Plane Indicator", finderObject, typeof(MeshRenderer), typeof(Canvas));

        GameObject stage = new GameObject("Ground Plane Stage");
        stage.AddComponent<AnchorBehaviour>();
        GameObject model = Child("Model", stage, typeof(MeshRenderer), typeof(Collider), typeof(Canvas));

        // PlaneManager gets its finder and model before it wakes; its hit-test handlers are
        // subscribed to the finder's events only after that.
        PlaneManager manager = Serialized<PlaneManager>("Plane Manager", ("planeFinder", finder), ("planeAugmentation", model));
        finder.OnAutomaticHitTest += manager.HandleAutomaticHitTest;
        finder.OnInteractiveHitTest += manager.HandleInteractiveHitTest;

        new GameObject("Frame Rate Settings").AddComponent<FrameRateSettings>();
        new GameObject("AdCenter").AddComponent<AdCenter>();

        // The shadow template stays inactive and has a one-triangle mesh. ShadowPool's Awake uses
        // shadowPrefab to fill its pool, so it has to go in through Serialized.
        GameObject shadow = new GameObject("Shadow");
        shadow.SetActive(false);
        Mesh mesh = shadow.AddComponent<MeshFilter>().mesh;
        mesh.vertices = new[] { Vector3.zero, Vector3.up, Vector3.forward };
        mesh.triangles = new[] { 0, 1, 2 };
        shadow.AddComponent<MeshRenderer>();
        shadow.AddComponent<MeshShadow>();
        Serialized<ShadowPool>("ShadowPool", ("shadowPrefab", shadow));
        new GameObject("TTTT").AddComponent<TTTT>();

        new GameObject("SingleMesh").AddComponent<SingleMesh>();
        new GameObject("BuildinSceneLoader").AddComponent<BuildinSceneLoader>();
        new GameObject("ExampleAPI").AddComponent<ExampleAPI>();
        // Two ClickStar objects, each added to ClickStar's static list when it wakes.
        new GameObject("Click Star 1").AddComponent<ClickStar>();
        new GameObject("Click Star 2").AddComponent<ClickStar>();
    }

    /// <summary>
    /// Parents the new object under parent and adds each listed component type in the order given.
    /// </summary>
    static GameObject Child(string name, GameObject parent, params Type[] components)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        foreach (Type type in components)
        {
            child.AddComponent(type);
        }
        return child;
    }

    /// <summary>
    /// Sets the serialized fields before the behaviour wakes, as loading a scene asset does.
    /// </summary>
    static T Serialized<T>(string name, params (string field, object value)[] fields) where T : MonoBehaviour
    {
        GameObject go = new GameObject(name);
        // Kept inactive so AddComponent does not wake the behaviour yet; the activation at the end
        // wakes it with its fields already set.
        go.SetActive(false);
        T behaviour = go.AddComponent<T>();
        foreach ((string field, object value) in fields)
        {
            // Looks only at fields of T, public or private (a private field of a base class is not
            // found). An unknown name makes GetField return null, so SetValue throws here.
            typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(behaviour, value);
        }
        go.SetActive(true);
        return behaviour;
    }

    public static void Execute(string line)
    {
        // Splits on spaces and drops empty entries. The first word is the command and the rest are
        // its arguments; an empty line throws at words[0], and the catch reports it.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string[] args = words.Skip(1).ToArray();
        try
        {
            switch (words[0])
            {
                case "frames":
                    // Runs the given number of frames and zeroes touchCount after each, so a touch
                    // set by tap is seen by one frame only. A count of zero or less runs none.
                    for (int i = int.Parse(args[0]); i > 0; i--)
                    {
                        EngineHost.RunFrame();
                        Input.touchCount = 0;
                    }
                    break;
                case "wait":
                    // Blocks the thread for real seconds, read with a dot decimal, e.g. wait 0.5.
                    Thread.Sleep(TimeSpan.FromSeconds(double.Parse(args[0], CultureInfo.InvariantCulture)));
                    break;
                // The guards read args[0]: vuforia with no argument throws and is reported, and
                // any other word falls through to unknown command.
                case "vuforia" when args[0] == "start":
                    VuforiaHost.Start();
                    break;
                case "vuforia" when args[0] == "pause" || args[0] == "resume":
                    VuforiaHost.Pause(args[0] == "pause");
                    break;
                case "pose":
                    // Both names must match members of the enums exactly, since these parses are
                    // case-sensitive.
                    VuforiaHost.Pose(Enum.Parse<TrackableBehaviour.Status>(args[0]), Enum.Parse<TrackableBehaviour.StatusInfo>(args[1]));
                    break;
                case "plane":
                    // plane none clears the ground point; otherwise the first three words give it,
                    // e.g. plane 0 0 2.
                    VuforiaHost.GroundPoint = args[0] == "none" ? (Vector3?)null : Point(args);
                    break;
                case "tap":
                    // A leading ui marks the touch as on the UI for this Tap only. Three numbers
                    // give the tap a point, and any other count gives none. E.g. tap ui 0 0 1 sets
                    // isTouchOnUI, taps at (0, 0, 1), then clears the flag.
                    bool onUI = args.Length > 0 && args[0] == "ui";
                    string[] point = args.Skip(onUI ? 1 : 0).ToArray();
                    Stage.isTouchOnUI = onUI;
                    Input.touchCount = 1;
                    VuforiaHost.Tap(point.Length == 3 ? Point(point) : (Vector3?)null);
                    Stage.isTouchOnUI = false;
                    break;
                case "menu":
                    // Picks the first SingleMesh method whose ContextMenu item text equals the
                    // single argument and invokes it on the scene's SingleMesh. Because words
                    // split on spaces, an item text that contains a space cannot be given, and no
                    // match throws from First.
                    MethodInfo item = typeof(SingleMesh).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                        .First(m => m.GetCustomAttribute<ContextMenu>()?.menuItem == args[0]);
                    item.Invoke(UnityEngine.Object.FindObjectOfType(typeof(SingleMesh)), null);
                    break;
                case "script":
                    // The first dotted part names a type, and the remaining words are arguments
                    // for the last member of the path only.
                    Script(args[0].Split('.'), args.Skip(1).ToArray());
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
        catch (Exception e)
        {
            // Methods invoked by reflection wrap their exception in TargetInvocationException, so
            // the inner message is printed instead.
            Console.WriteLine("failed: " + (e is TargetInvocationException ? e.InnerException : e).Message);
        }
    }

    static Vector3 Point(string[] xyz)
    {
        // Every word is parsed with a dot decimal, but only the first three are used; fewer than
        // three throws.
        float[] p = xyz.Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
        return new Vector3(p[0], p[1], p[2]);
    }

    /// <summary>
    /// What a hot-update script does: follows the members from the type, then calls the last
    /// method or sets or reads the last field or property, all through the AppDomain.
    /// </summary>
    static void Script(string[] names, string[] args)
    {
        // Each later name is resolved on the runtime type of the previous result. E.g. script
        // Stage.inst.soundVolume 0.5 reads Stage.inst through its getter, then calls the setter of
        // soundVolume on that Stage with 0.5f and prints => (void). If a step gives null, type
        // becomes null and the next step throws.
        Type type = FindType(names[0]);
        object target = null;
        bool bound = false;
        for (int i = 1; i < names.Length; i++)
        {
            target = Member(type, target, names[i], i == names.Length - 1 ? args : new string[0], out bound);
            type = target?.GetType();
        }
        // bound describes the last member only: whether it went through a registered redirection
        // or field binding.
        Console.WriteLine("=> " + Format(target) + (bound ? " (binding)" : " (reflection)"));
    }

    static object Member(Type type, object target, string name, string[] args, out bool bound)
    {
        const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
        // Only public members are reachable. A method is matched by name and parameter count
        // alone, so among overloads with the same count, the first that GetMethods returns wins.
        MethodInfo method = type.GetMethods(flags).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
        PropertyInfo property = type.GetProperty(name, flags);
        // A property is used only when no method of that name and count exists: no words read it,
        // and any words call its setter with the first one.
        if (method == null && property != null)
        {
            method = args.Length == 0 ? property.GetMethod : property.SetMethod;
        }
        if (method != null)
        {
            // True when the AppDomain holds a redirection for this exact method; App.Invoke then
            // calls through it instead of plain reflection.
            bound = App.RedirectMap.ContainsKey(method);
            object[] values = method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
            // An instance member with no receiver from an earlier step gets one from Instance.
            object result = App.Invoke(method, method.IsStatic ? null : target ?? Instance(type), values);
            // Void methods give "(void)" so that Script has something to print.
            return method.ReturnType == typeof(void) ? "(void)" : result;
        }
        // Fields are tried last; a name that fits nothing throws MissingMemberException, which
        // Execute prints.
        FieldInfo field = type.GetField(name, flags) ?? throw new MissingMemberException(type.Name, name);
        bound = App.FieldBindingMap.ContainsKey(field);
        object instance = field.IsStatic ? null : target ?? Instance(type);
        // With no words the field is read. Otherwise the first word is converted to the field's
        // type and written, and "(set)" comes back.
        if (args.Length == 0)
        {
            return App.GetFieldValue(field, instance);
        }
        App.SetFieldValue(field, instance, Convert(args[0], field.FieldType));
        return "(set)";
    }

    /// <summary>
    /// The scene's object of that type, else one kept instance.
    /// </summary>
    static object Instance(Type type)
    {
        // A component type gets the scene's first object of that type, or a new GameObject named
        // after the type when there is none. Any other type gets one default-constructed object,
        // kept until the next Boot; a type with no parameterless constructor throws.
        if (typeof(Component).IsAssignableFrom(type))
        {
            return UnityEngine.Object.FindObjectOfType(type) ?? new GameObject(type.Name).AddComponent(type);
        }
        if (!kept.TryGetValue(type, out object instance))
        {
            instance = kept[type] = Activator.CreateInstance(type);
        }
        return instance;
    }

    static Type FindType(string name)
    {
        // Generic names use angle brackets. E.g. Nullable<Int32>: the text between the brackets,
        // Int32, resolves to System.Int32, then Nullable`1 is found as System.Nullable`1 and
        // closed over it.
        int open = name.IndexOf('<');
        if (open >= 0)
        {
            Type[] typeArgs = name.Substring(open + 1, name.Length - open - 2).Split(',').Select(FindType).ToArray();
            return FindType(name.Substring(0, open) + "`" + typeArgs.Length).MakeGenericType(typeArgs);
        }
        // Matches by simple name, searching the game's assembly before the engine's, where the
        // first hit wins; System. is tried only after both.
        return new[] { typeof(PlaneManager).Assembly, typeof(GameObject).Assembly }.SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == name)
            ?? Type.GetType("System." + name) ?? throw new ArgumentException("no type " + name);
    }

    static object Convert(string text, Type type)
    {
        if (type.IsEnum)
        {
            // Enum names are parsed ignoring case.
            return Enum.Parse(type, text, true);
        }
        if (type == typeof(Color))
        {
            // Four comma-separated components in r,g,b,a order, e.g. 1,0,0,1 for opaque red; fewer
            // than four throws.
            float[] c = text.Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            return new Color(c[0], c[1], c[2], c[3]);
        }
        if (type == typeof(Dictionary<string, string>))
        {
            // Comma-separated key=value pairs, e.g. a=1,b=2; a repeated key makes ToDictionary
            // throw.
            return text.Split(',').Select(pair => pair.Split('=')).ToDictionary(pair => pair[0], pair => pair[1]);
        }
        // Everything else goes through ChangeType with the invariant culture, so 0.5 is always one
        // half.
        return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    static string Format(object value)
    {
        // Case order matters: a Mesh is summarised by its counts, dictionaries list their pairs,
        // and IFormattable values such as floats print in the invariant culture before the plain
        // ToString fallback.
        switch (value)
        {
            case null:
                return "null";
            case Mesh mesh:
                return mesh.vertexCount + " vertices, " + mesh.triangles.Length + " indices";
            case IDictionary dictionary:
                return "{" + string.Join(", ", dictionary.Keys.Cast<object>().Select(k => k + "=" + dictionary[k])) + "}";
            case IFormattable formattable:
                return formattable.ToString(null, CultureInfo.InvariantCulture);
            default:
                return value.ToString();
        }
    }

    static void Show()
    {
        Console.WriteLine("frame " + Time.frameCount + ", time " + Time.time.ToString("F3", CultureInfo.InvariantCulture) + ", target frame rate " + Application.targetFrameRate);
        // The roots are the objects with no parent; each prints its subtree, indented two spaces
        // per level.
        foreach (GameObject go in EngineHost.Objects.Where(o => o.transform.parent == null).ToList())
        {
            Show(go, "");
        }
    }

    static void Show(GameObject go, string indent)
    {
        Console.WriteLine(indent + go.name + ": active " + go.activeInHierarchy + ", position " + go.transform.position + ", forward " + go.transform.forward);
        foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            Console.WriteLine(indent + "  - " + Describe(c));
        }
        for (int i = 0; i < go.transform.childCount; i++)
        {
            Show(go.transform.GetChild(i).gameObject, indent + "  ");
        }
    }

    static string Describe(Component c)
    {
        // AudioSource must come before the general Behaviour case, and Behaviour before Renderer,
        // or the detailed lines would never be reached.
        switch (c)
        {
            case MeshFilter filter:
                // The first vertex colour is shown only when the mesh has colours.
                return "MeshFilter: " + Format(filter.mesh) + (filter.mesh.colors.Length > 0 ? ", colour " + filter.mesh.colors[0] : "");
            case AudioSource source:
                UnityEngine.Audio.AudioMixerGroup group = source.outputAudioMixerGroup;
                return "AudioSource: enabled " + source.enabled + ", clip " + source.clip?.name + ", playing " + source.isPlaying + ", loop " + source.loop
                    + ", group " + group?.name + (group == null ? "" : ", mixer " + string.Join(", ", group.audioMixer.exposedParameters.Select(p => p + " " + Parameter(group.audioMixer, p))));
            case Behaviour behaviour:
                return c.GetType().Name + ": enabled " + behaviour.enabled;
            case Renderer renderer:
                return c.GetType().Name + ": enabled " + renderer.enabled;
            case Collider collider:
                return "Collider: enabled " + collider.enabled;
            default:
                return c.GetType().Name;
        }
    }

    static string Parameter(UnityEngine.Audio.AudioMixer mixer, string name)
    {
        // The names come from the mixer's own exposedParameters, which is why the returned bool is
        // not checked.
        mixer.GetFloat(name, out float value);
        return Format(value);
    }
}

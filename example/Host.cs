// The host's part of the game, in place of the Unity player: it builds each scene from the scene
// table in ../shared/DESIGN.md, runs frames and takes typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Start must run before Execute, because it hooks Build onto sceneLoaded and the commands act on
/// whatever Build made. Every command writes its echo, errors and results to output.
/// </summary>
public static class Host
{
    /// <summary>
    /// One fixed step per frame, so Frames(1) runs 60 frames and Frames(0.5) runs 30.
    /// </summary>
    public const float FrameTime = 1f / 60f;

    /// <summary>The objects each scene holds, in order: "PATH: script", or a bare PATH.</summary>
    static readonly Dictionary<string, string[]> SceneTable = new Dictionary<string, string[]>
    {
        ["Melvitia"] = new[] { "Melvitia: Melvitia", "Localize: Localize" },
        ["Title"] = new[] { "GAv3", "SoundController", "CanvasLogo/Logo: LogoSet", "Params: Params", "Title: Title" },
        ["Room"] = new[] { "Room", "CameraBaseTager", "Main Camera Room", "SoundController", "Canvas/UiRoomNormal: UiRoomNormal", "CanvasEffectRoom/IconCoin: CoinShow", "CanvasEffectRoom/IconTicket: TicketButtonShow", "CanvasEffectRoom/IconRoom: RoomShow" },
        ["Item"] = new[] { "Canvas2", "CanvasEffectItem", "SoundController", "Canvas/UiItem: UiItem" },
        ["Shop"] = new[] { "Canvas2", "SoundController", "CanvasEffectShop/IconCoin: CoinShow", "CanvasEffectShop/IconTicket: TicketShow", "Canvas/UiShop: UiShop" },
        ["Library"] = new[] { "CanvasEffectLivrary", "SoundController", "Canvas/UiLibrary: UiLibrary" },
        ["RoomItemPut"] = new[] { "Room", "CameraBaseTager", "Main Camera Room Item Put", "CanvasEffectRoomItemPut", "CanvasEffectRoomItemPut/IconRoom: RoomShow", "SoundController", "Canvas/UiRoomItemPut: UiRoomItemPut" },
        ["DemoRoom"] = new[] { "Main Camera", "CameraTarget", "Directional light", "CanvasLogo", "room_00", "room_01", "room_02", "room_03", "room_cat_item_lv042", "room_cat_item_lv082", "room_cat_item_lv063", "room_cat_item_lv052", "DemoRoomScript: DemoRoomScript" },
        ["DemoTitle"] = new[] { "CanvasLogo", "DemoTitleScript: DemoTitleScript" },
    };

    /// <summary>
    /// Receives the echo of each command, every error message and the text of show.
    /// </summary>
    static TextWriter output = Console.Out;

    /// <summary>Sets the data folder and language, then loads the first scene.</summary>
    public static void Start(string scene, string dataPath, SystemLanguage language)
    {
        Engine.Reset();
        Application.persistentDataPath = dataPath;
        Application.systemLanguage = language;
        PlayerPrefs.Reload();
        // Handlers from an earlier Start are dropped first, so the handler added next is the only
        // one that builds each loaded scene, the first one included.
        SceneManager.ClearSceneLoaded();
        SceneManager.sceneLoaded += (s, mode) => Build(s.name);
        SceneManager.Activate(scene);
    }

    /// <summary>The language of the machine's locale, as a phone reports its system language.</summary>
    public static SystemLanguage LanguageFromLocale(string locale)
    {
        // A null locale counts as empty and so gives English. The order matters because "zh_tw"
        // also starts with "zh": "zh_TW.UTF-8" lowercases to "zh_tw.utf-8" and gives
        // ChineseTraditional, "zh_CN" gives ChineseSimplified, and "en_US" or "C" falls through to
        // English.
        locale = (locale ?? "").ToLowerInvariant();
        if (locale.StartsWith("ja")) return SystemLanguage.Japanese;
        if (locale.StartsWith("zh_tw") || locale.StartsWith("zh-tw") || locale.StartsWith("zh_hk")) return SystemLanguage.ChineseTraditional;
        if (locale.StartsWith("zh")) return SystemLanguage.ChineseSimplified;
        if (locale.StartsWith("es")) return SystemLanguage.Spanish;
        return SystemLanguage.English;
    }

    static void Build(string scene)
    {
        // Any scene that loads must have a row in SceneTable, or loading it throws here.
        if (!SceneTable.TryGetValue(scene, out var entries)) throw new ArgumentException("No such scene: " + scene);
        var built = new Dictionary<string, GameObject>();
        foreach (var entry in entries)
        {
            // "Canvas/UiRoomNormal: UiRoomNormal" splits into path "Canvas/UiRoomNormal" and
            // script "UiRoomNormal". A bare "GAv3" has no ": ", so its path is the whole entry and
            // there is no script.
            int colon = entry.IndexOf(": ", StringComparison.Ordinal);
            string path = colon < 0 ? entry : entry.Substring(0, colon);
            string script = colon < 0 ? null : entry.Substring(colon + 2);
            // The split makes at most two parts, the root and the rest:
            // "CanvasEffectRoom/IconCoin" gives root "CanvasEffectRoom" and child "IconCoin".
            var parts = path.Split(new[] { '/' }, 2);
            // Roots are cached for this build, so entries that share a root reuse one placeholder.
            // For example, "CanvasEffectRoomItemPut" and "CanvasEffectRoomItemPut/IconRoom" share
            // a single object instead of making two.
            if (!built.TryGetValue(parts[0], out var go)) built[parts[0]] = go = Engine.CreatePlaceholder(parts[0]);
            if (parts.Length > 1) go = go.transform.FindChild(parts[1]).gameObject;
            // The script is found by name in the assembly that holds Params. throwOnError is true,
            // so a name with no matching type throws TypeLoadException and stops the build.
            if (script != null) go.AddComponent(typeof(Params).Assembly.GetType(script, true));
        }
    }

    public static void Frames(float seconds)
    {
        // Math.Round then Math.Max: 0.001 s rounds to 0 frames and is raised to 1, so every wait
        // runs at least one frame.
        int n = Math.Max(1, (int)Math.Round(seconds / FrameTime));
        for (int i = 0; i < n; i++) Frame();
    }

    /// <summary>One frame; while a fetch is on its way it takes its real 1/60 s, as on a phone.</summary>
    static void Frame()
    {
        var clock = System.Diagnostics.Stopwatch.StartNew();
        Engine.Frame(FrameTime);
        if (WWW.InFlight > 0)
        {
            // This is the part of the 1/60 s that the frame did not use. If Engine.Frame took 5
            // ms, rest is (int)(16.67 - 5) = 11 ms of sleep. With no fetch in flight, frames run
            // as fast as they can.
            int rest = (int)(FrameTime * 1000 - clock.ElapsedMilliseconds);
            if (rest > 0) System.Threading.Thread.Sleep(rest);
        }
    }

    /// <summary>Finds the object at PATH as the scene holds it, making nothing.</summary>
    public static GameObject Lookup(string path)
    {
        // Walks down one name at a time, comparing exact names and checking no active flag. The
        // first child with a matching name wins at each level, and the result is null as soon as a
        // level has no match.
        var parts = path.Split('/');
        var go = Engine.FindRoot(parts[0]);
        for (int i = 1; go != null && i < parts.Length; i++)
        {
            Transform next = null;
            foreach (Transform c in go.transform)
                if (c.gameObject.name == parts[i]) { next = c; break; }
            go = next == null ? null : next.gameObject;
        }
        return go;
    }

    /// <summary>Runs one command line; returns false on quit.</summary>
    public static bool Execute(string line)
    {
        // Runs of spaces collapse, so "tap   a" gives the same words as "tap a".
        var a = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        // A blank line is neither echoed nor run.
        if (a.Length == 0) return true;
        output.WriteLine("> " + line.Trim());
        switch (a[0])
        {
            case "quit":
                return false;
            case "wait":
                // The commands read their arguments by index without checking the count, so "wait"
                // with no number throws IndexOutOfRangeException out of Execute.
                Frames(Num(a[1]));
                break;
            case "tap":
                // "tap 100 200" taps screen coordinates. Anything else, even a single number such
                // as "tap 100", is taken as the path of a model.
                if (a.Length == 3 && IsNum(a[1]) && IsNum(a[2])) Tap(Num(a[1]), Num(a[2]));
                else TapModel(Join(a, 1, a.Length));
                break;
            case "drag":
                Drag(Num(a[1]), Num(a[2]), Num(a[3]), Num(a[4]));
                break;
            case "click":
                // A path may hold spaces ("Scroll View"): the words after it are read from the end.
                bool numbered = a.Length > 3 && IsNum(a[a.Length - 1]);
                // For "click Canvas/UiShop/Scroll View/Button OnBuy 3" the words are click,
                // Canvas/UiShop/Scroll, View/Button, OnBuy and 3. numbered is true and methodAt is
                // 3, so the path is "Canvas/UiShop/Scroll View/Button", the method is OnBuy and
                // the number is 3. The Length > 3 test keeps "click Path 5" from reading Path as
                // the method.
                int methodAt = a.Length - (numbered ? 2 : 1);
                Click(Join(a, 1, methodAt), a[methodAt], numbered ? a[a.Length - 1] : null);
                break;
            case "swipe":
                Swipe(Join(a, 1, a.Length - 1), Num(a[a.Length - 1]));
                break;
            case "pause":
                Engine.Pause(true);
                break;
            case "resume":
                Engine.Pause(false);
                // Runs one frame at once, so the effects of resuming are in place before the next
                // command.
                Frame();
                break;
            case "show":
                output.Write(Show(a.Length > 1 ? Join(a, 1, a.Length) : null));
                break;
            default:
                output.WriteLine("unknown command: " + a[0]);
                break;
        }
        return true;
    }

    /// <summary>
    /// The range is from inclusive and to exclusive: Join(["tap","a","b"], 1, 3) gives "a b".
    /// </summary>
    static string Join(string[] words, int from, int to) { return string.Join(" ", words, from, to - from); }

    /// <summary>
    /// Uses the invariant culture, so "0.5" parses the same under every locale. A word that is not
    /// a number throws FormatException.
    /// </summary>
    static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>
    /// Follows the same number rules as Num but returns false instead of throwing.
    /// </summary>
    static bool IsNum(string s) { return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out _); }

    static void Tap(float x, float y)
    {
        // Began and Ended are queued together, and frames then run until Input reports an empty
        // queue, so the tap has been handled by the time Tap returns.
        Input.QueueTouch(TouchPhase.Began, x, y);
        Input.QueueTouch(TouchPhase.Ended, x, y);
        while (Input.HasQueuedTouches) Frame();
    }

    /// <summary>A model of the room gets the BoxCollider its asset would have, and is tapped where it is on screen.</summary>
    static void TapModel(string path)
    {
        var go = GameObject.Find(path);
        var camera = GameObject.Find("Main Camera Room");
        if (go == null || !go.activeInHierarchy || camera == null)
        {
            output.WriteLine("tap: " + path + " is not on screen");
            return;
        }
        // A collider is added only when the object has none, so tapping the same model again does
        // not stack colliders.
        if (!go.components().OfType<BoxCollider>().Any()) go.AddComponent<BoxCollider>();
        // The object's origin is projected through the room camera, and the tap lands on that
        // screen point.
        var p = camera.GetComponent<Camera>().WorldToScreenPoint(go.transform.position);
        Tap(p.x, p.y);
    }

    static void Drag(float x1, float y1, float x2, float y2)
    {
        // Drag 0 0 100 0 queues Moved at x = 10, 20, … 100 and then Ended at 100, so the last move
        // already reaches the end point.
        const int steps = 10;
        Input.QueueTouch(TouchPhase.Began, x1, y1);
        for (int i = 1; i <= steps; i++)
            Input.QueueTouch(TouchPhase.Moved, x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps);
        Input.QueueTouch(TouchPhase.Ended, x2, y2);
        while (Input.HasQueuedTouches) Frame();
    }

    /// <summary>The script nearest the object upwards that has the method, or null.</summary>
    static MonoBehaviour Receiver(GameObject go, string method)
    {
        // Searches from the object up through its parents, checking each level's MonoBehaviours in
        // GetComponents order. An instance method of that name, public or not, qualifies. An
        // overloaded name makes GetMethod throw AmbiguousMatchException.
        for (var t = go == null ? null : go.transform; t != null; t = t.parent)
            foreach (var c in t.gameObject.components().OfType<MonoBehaviour>())
                if (c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null) return c;
        return null;
    }

    /// <summary>The deepest object of the path that the scene holds now.</summary>
    static GameObject Deepest(string path)
    {
        var parts = path.Split('/');
        // Drops the last segment until something is found. For "Canvas/UiShop/Scroll View/Button"
        // with no Button yet, the next try is "Canvas/UiShop/Scroll View". The result is null only
        // when the root itself is missing.
        for (int n = parts.Length; n > 0; n--)
        {
            var go = Lookup(string.Join("/", parts, 0, n));
            if (go != null) return go;
        }
        return null;
    }

    static void Click(string path, string method, string number)
    {
        // A button of a prefab that the scripts have not looked at yet is made as a placeholder,
        // but only inside a screen whose script has the method.
        var go = Receiver(Deepest(path), method) == null ? null : GameObject.Find(path);
        if (go == null || !go.activeInHierarchy)
        {
            output.WriteLine("click: " + path + " is not on screen with " + method);
            return;
        }
        // Only the first Button counts. If it is off, the click stops before any toggle or slider
        // is changed.
        var button = go.components().OfType<Button>().FirstOrDefault();
        if (button != null && !button.enabled)
        {
            output.WriteLine("click: the button at " + path + " is off");
            return;
        }
        var toggle = go.components().OfType<Toggle>().FirstOrDefault();
        // The toggle flips before the method runs, so the method reads the new isOn.
        if (toggle != null) toggle.isOn = !toggle.isOn;
        var slider = go.components().OfType<Slider>().FirstOrDefault();
        if (slider != null && number != null) slider.value = Num(number);
        // The search starts again from the object itself, so a script on the button wins over one
        // on the screen above it.
        var receiver = Receiver(go, method);
        var m = receiver.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        var ps = m.GetParameters();
        // A method with parameters gets exactly one argument: the number truncated to int, or 0 if
        // there is none, converted to the first parameter's type. "3.7" passes 3, and for a string
        // parameter it passes "3".
        object[] args = ps.Length == 0 ? null : new object[] { Convert.ChangeType(number == null ? 0 : (int)Num(number), ps[0].ParameterType) };
        try { m.Invoke(receiver, args); }
        catch (TargetInvocationException e) { output.WriteLine("Exception: " + e.InnerException); Engine.Exceptions.Add(e.InnerException); }
        Frame();
    }

    static void Swipe(string path, float dx)
    {
        var go = GameObject.Find(path);
        if (go == null || !go.activeInHierarchy)
        {
            output.WriteLine("swipe: " + path + " is not on screen");
            return;
        }
        // The gesture starts at the screen centre and moves only sideways. With dx = -300 on a
        // 1080×1920 screen it runs from (540, 960) to (240, 960), which a
        // PagingScrollViewController reads as a drag to the left, toward the next page.
        var start = new Vector2(Screen.width / 2f, Screen.height / 2f);
        var end = new Vector2(start.x + dx, start.y);
        // Only handlers on the object itself are called, not on its parents. All begin handlers
        // run before any end handler, and no move event comes between them.
        foreach (var h in go.components().OfType<IBeginDragHandler>().ToArray())
            h.OnBeginDrag(new PointerEventData { position = start, pressPosition = start });
        foreach (var h in go.components().OfType<IEndDragHandler>().ToArray())
            h.OnEndDrag(new PointerEventData { position = end, pressPosition = start, delta = end - start });
        Frame();
    }

    static IEnumerable<Component> components(this GameObject go) { return go.GetComponents<Component>(); }

    /// <summary>The hierarchy of active objects with their components and texts: the screen, in text.</summary>
    public static string Show(string path)
    {
        var sb = new StringBuilder();
        // With no path every root is shown. Otherwise only the object Lookup finds is shown, and a
        // miss prints "(nothing at PATH)".
        IEnumerable<GameObject> tops = path == null ? Engine.Roots : new[] { Lookup(path) };
        foreach (var go in tops)
        {
            if (go == null) { sb.AppendLine("(nothing at " + path + ")"); continue; }
            ShowTree(go, 0, sb);
        }
        return sb.ToString();
    }

    static void ShowTree(GameObject go, int depth, StringBuilder sb)
    {
        // activeSelf is checked on each object, so an inactive object hides its whole subtree.
        if (!go.activeSelf) return;
        sb.Append(new string(' ', depth * 2)).Append(go.name);
        // Transform is left out, and a disabled Behaviour is listed as, for example,
        // "Button(off)".
        var names = go.components().Where(c => !(c is Transform)).Select(c => c is Behaviour b && !b.enabled ? c.GetType().Name + "(off)" : c.GetType().Name).ToArray();
        if (names.Length > 0) sb.Append(" [").Append(string.Join(", ", names)).Append(']');
        var text = go.components().OfType<Text>().FirstOrDefault();
        // Only the first Text is shown, and only when it is not empty. Newlines become "\n", so
        // each object stays on one line.
        if (text != null && text.text.Length > 0) sb.Append(" \"").Append(text.text.Replace("\n", "\\n")).Append('"');
        sb.AppendLine();
        // Each level indents two more spaces.
        foreach (Transform c in go.transform) ShowTree(c.gameObject, depth + 1, sb);
    }
}

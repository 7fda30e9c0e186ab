// One run of the app as the host drives it: the player started in MainMenu, the user's commands (the host's
// part of what a touch screen and the scene's wiring do), frames run until the app is idle, and what changed
// on the screen printed after each command: texts set, objects shown or hidden, by object name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Host
{
    /// <summary>
    /// One run of the app. Start builds a fresh player. After that, each Execute parses a line,
    /// runs a command, settles frames and prints the changes. The fields hold what has already been
    /// printed, so each print reports only what is new.
    /// </summary>
    public class Session
    {
        /// <summary>
        /// Every report, usage error and opened URL is written here.
        /// </summary>
        readonly TextWriter output;
        bool quit;
        /// <summary>
        /// The number of entries in Engine.Changes already folded into a print. It goes back to 0
        /// when Print clears the list.
        /// </summary>
        int seen;
        /// <summary>
        /// The last scene name printed. It starts as null, so the first Print always writes the
        /// scene line.
        /// </summary>
        string scene;

        public Session(TextWriter output) { this.output = output; }

        /// <summary>The session that prints the addresses that the app opens (Application.OpenURL).</summary>
        static Session current;
        /// <summary>
        /// The static constructor subscribes once per process. URLs go to whichever session started
        /// last, because Start repoints current.
        /// </summary>
        static Session() => Application.URLOpened += url => current?.output.WriteLine("  open URL: " + url);

        /// <summary>
        /// The run has ended after a quit command or after the app itself asks to quit.
        /// </summary>
        public bool Ended => quit || Engine.QuitRequested;

        /// <summary>A fresh player: the engine and the project's static state as at launch, then MainMenu.</summary>
        public void Start()
        {
            // Set first so that a URL opened while the first scene loads is already printed.
            current = this;
            // The first call only snapshots the statics as the process launched. Later calls
            // restore them before the engine and scenes are rebuilt.
            ProjectStatics.Restore();
            Engine.Reset();
            Scenes.Register();
            Engine.LoadSceneNow("MainMenu");
            // Settle runs the start-up frames and prints the first screen, including the "scene
            // MainMenu" line.
            Settle();
        }

        /// <summary>Carries out one command line and prints what changed on the screen.</summary>
        public void Execute(string line)
        {
            line = line.Trim();
            // Blank lines and # comments are skipped without being echoed.
            if (line.Length == 0 || line.StartsWith("#")) return;
            output.WriteLine("> " + line);
            var parts = Split(line);
            try
            {
                // Command returns false for frames, show and quit. Frames and show print for
                // themselves, and quit must not run more frames. Other commands go on to Settle.
                if (!Command(parts[0].ToLowerInvariant(), parts.Skip(1).ToArray())) return;
            }
            catch (UserError e) { output.WriteLine(e.Message); }
            // A usage error is printed and the app is still settled, which prints nothing unless
            // frames changed something. Other exceptions are not caught here.
            if (!quit) Settle();
        }

        /// <summary>
        /// Carries a message for the user. Only this type is caught and printed, and the session
        /// goes on.
        /// </summary>
        sealed class UserError : Exception { public UserError(string m) : base(m) { } }

        /// <summary>
        /// Splits on whitespace. A quote opens a token only at a token's start and runs to the next
        /// quote or the end of the line. For example, press "Buy now" x gives ["press", "Buy now",
        /// "x"], and "" gives an empty argument. A trimmed non-empty line always yields at least
        /// one part.
        /// </summary>
        static string[] Split(string line)
        {
            var list = new List<string>();
            int i = 0;
            while (i < line.Length)
            {
                if (char.IsWhiteSpace(line[i]))
                {
                    i++;
                    continue;
                }
                if (line[i] == '"')
                {
                    int end = line.IndexOf('"', i + 1);
                    if (end < 0) end = line.Length;
                    list.Add(line.Substring(i + 1, end - i - 1));
                    i = end + 1;
                    continue;
                }
                int s = i;
                while (i < line.Length && !char.IsWhiteSpace(line[i])) i++;
                list.Add(line.Substring(s, i - s));
            }
            return list.ToArray();
        }

        /// <summary>
        /// Returning true asks Execute to settle afterwards. Every bad argument throws UserError
        /// before any input is queued.
        /// </summary>
        bool Command(string cmd, string[] a)
        {
            switch (cmd)
            {
                case "click":
                    Need(a, 1, "click Type.Method [arg]");
                    Click(a[0], a.Length > 1 ? a[1] : null);
                    return true;
                case "press":
                    Need(a, 1, "press NAME");
                    Press(a[0]);
                    return true;
                case "swipe":
                    Need(a, 3, "swipe NAME DX DY");
                    Swipe(a[0], F(a[1]), F(a[2]));
                    return true;
                case "touch":
                    Need(a, 2, "touch X Y [TAPS]");
                    // Each tap is a zero-length Drag: Began and then Ended at the same point, with
                    // no Moved frames, because 0 / 10 rounds up to 0 steps.
                    int taps = a.Length > 2 ? (int)F(a[2]) : 1;
                    for (int i = 0; i < taps; i++)
                    {
                        Drag(F(a[0]), F(a[1]), F(a[0]), F(a[1]));
                    }
                    return true;
                case "drag":
                    Need(a, 4, "drag X0 Y0 X1 Y1");
                    Drag(F(a[0]), F(a[1]), F(a[2]), F(a[3]));
                    return true;
                case "pinch":
                    Need(a, 2, "pinch GAP DX");
                    Pinch(F(a[0]), F(a[1]));
                    return true;
                case "slide":
                    Need(a, 2, "slide NAME VALUE");
                    Slide(a[0], F(a[1]));
                    return true;
                case "screen":
                    Need(a, 2, "screen W H");
                    Resize((int)F(a[0]), (int)F(a[1]));
                    return true;
                case "key":
                    Need(a, 1, "key NAME");
                    Key(a[0]);
                    return true;
                case "pick":
                    Need(a, 1, "pick PATH");
                    // The full path is stored for GalleryStandIn, whose next image pick returns
                    // it. Nothing else happens until the app asks for a picture.
                    GalleryStandIn.NextPick = Path.GetFullPath(a[0]);
                    return true;
                case "frames":
                    Need(a, 1, "frames N");
                    Frames((int)F(a[0]));
                    return false;
                case "show":
                    Need(a, 1, "show NAME");
                    Show(a[0]);
                    return false;
                case "quit":
                    quit = true;
                    return false;
                default:
                    throw new UserError("unknown command: " + cmd
                        + " (click, press, swipe, touch, drag, pinch, slide, screen, key, pick, frames, show, quit)");
            }
        }

        static void Need(string[] a, int n, string usage)
        {
            // Only a minimum is checked. Extra arguments are ignored, apart from the optional ones
            // that the callers read.
            if (a.Length < n) throw new UserError("usage: " + usage);
        }

        static float F(string s)
        {
            // The invariant culture makes "0.5" parse the same on any machine. "1,5" fails and is
            // reported as not a number.
            if (!float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var f)) throw new UserError("not a number: " + s);
            return f;
        }

        // ---- commands ----

        /// <summary>The panel and button scripts that the scenes place, whose public methods their buttons are wired
        /// to: click reaches only the methods that these declare.</summary>
        static readonly Type[] buttonScripts =
        {
            typeof(MenuStart), typeof(MenuPackage), typeof(MenuPurchase), typeof(MenuSuccess), typeof(MenuLoadSaved),
            typeof(MenuInfo), typeof(MenuCoinDownload), typeof(MenuRewardedAds), typeof(MenuGDPRConsent),
            typeof(MenuConfirmDelete), typeof(OptionButtons), typeof(InGamePurchaseMenu), typeof(RewardedAdsMenu),
            typeof(UseCoinsMenu), typeof(CoinsDepletedMenu), typeof(PurchaseNoAdsMenu), typeof(ScreenshotTaker),
            typeof(PlaySceneButtonCtrl), typeof(CreditLinks), typeof(BtnShowcase),
        };

        /// <summary>
        /// Calls a public method that a wired button would call. For example, click
        /// MenuPurchase.Buy 2 splits at the last dot and looks for a Buy with one parameter on a
        /// MenuPurchase. Without an argument, only a parameterless overload matches.
        /// </summary>
        void Click(string target, string arg)
        {
            int dot = target.LastIndexOf('.');
            if (dot < 0) throw new UserError("usage: click Type.Method [arg]");
            string typeName = target.Substring(0, dot), method = target.Substring(dot + 1);
            // Only the types in buttonScripts and methods they declare themselves are reachable.
            // Inherited methods are not.
            var type = buttonScripts.FirstOrDefault(t => t.Name == typeName);
            var m = type?.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m == null) throw new UserError("no button is wired to " + typeName + "." + method + (arg == null ? "()" : "(arg)"));
            // An active instance is preferred. The click falls back to an inactive one, as a
            // button on a hidden panel can still hold a wired reference.
            var instance = Engine.AllComponents(false).FirstOrDefault(c => type.IsInstanceOfType(c))
                        ?? Engine.AllComponents(true).FirstOrDefault(c => type.IsInstanceOfType(c));
            if (instance == null) throw new UserError("no " + typeName + " in the scene");
            object[] args = null;
            if (arg != null)
            {
                var pt = m.GetParameters()[0].ParameterType;
                // A string argument is passed as it is. Any other type goes through
                // Convert.ChangeType with the invariant culture, and a failure becomes a usage
                // error.
                try { args = new[] { pt == typeof(string) ? arg : Convert.ChangeType(arg, pt, CultureInfo.InvariantCulture) }; }
                catch (Exception) { throw new UserError("not a " + pt.Name + ": " + arg); }
            }
            // An exception thrown inside the method is logged through the engine, as the app's own
            // errors are, and the command still settles.
            try { m.Invoke(instance, args); }
            catch (TargetInvocationException e) { Engine.LogException(e.InnerException ?? e); }
        }

        static GameObject Find(string name)
        {
            // GameObject.Find sees only active objects, so a hidden panel's button is reported as
            // missing.
            var go = GameObject.Find(name);
            if (go == null) throw new UserError("no active object named " + name);
            return go;
        }

        /// <summary>An active button by the text it shows (buttons made from one prefab share its name).</summary>
        static GameObject Labelled(string label) =>
            Engine.AllObjects(false).FirstOrDefault(g => g.GetComponents<Button>().Length > 0 && g.activeInHierarchy
                && g.GetComponentsInChildren<Text>().Any(t => t.text == label));

        /// <summary>
        /// Presses, swipes and pinches all start from this point, so the app's input code sees them
        /// at mid-screen.
        /// </summary>
        static Vector2 ScreenCentre => new Vector2(Screen.width / 2f, Screen.height / 2f);

        /// <summary>
        /// Each pointer-down handler gets its own event at the given point. A throwing handler is
        /// logged and the rest still run.
        /// </summary>
        static void PointerDown(GameObject go, Vector2 at)
        {
            foreach (var h in go.GetComponents<IPointerDownHandler>())
                try
                {
                    h.OnPointerDown(new PointerEventData { position = at });
                }
                catch (Exception e)
                {
                    Engine.LogException(e);
                }
        }

        void Press(string name)
        {
            // The lookup order is an active object by name, then an active button showing this
            // text. The last Find only serves to throw the "no active object" error.
            var go = GameObject.Find(name) ?? Labelled(name) ?? Find(name);
            var button = go.GetComponent<Button>();
            // Pressing a non-interactable button is refused before any handler or touch runs.
            if (button != null && !button.interactable) throw new UserError(name + " can't be pressed now");
            PointerDown(go, ScreenCentre);
            // The finger that presses is a touch too: the app's touch reader sees it go down before the click (on
            // lift) and come up after it; the release clears the "a button took this touch" flag that the
            // pointer-down handlers set.
            bool tap = go.GetComponents<IPointerDownHandler>().Length > 0;
            // The touch goes down only for objects with pointer-down handlers. One frame runs
            // here, so the touch reader sees the finger down before onClick.
            if (tap)
            {
                HostInput.QueueFrame(new Touch { phase = TouchPhase.Began, position = ScreenCentre });
                Engine.Frame();
            }
            button?.onClick.Invoke();
            // The Ended touch is queued after the click and is consumed by the frames that Settle
            // runs.
            if (tap) HostInput.QueueFrame(new Touch { phase = TouchPhase.Ended, position = ScreenCentre });
        }

        /// <summary>
        /// A pointer-down on the swipe button, then a finger dragged from the screen's centre by
        /// (dx, dy).
        /// </summary>
        void Swipe(string name, float dx, float dy)
        {
            var go = Find(name);
            var p = ScreenCentre;
            PointerDown(go, p);
            Drag(p.x, p.y, p.x + dx, p.y + dy);
        }

        /// <summary>One finger down at the first point, moved in steps of at most 10 pixels to the second, lifted.</summary>
        static void Drag(float x0, float y0, float x1, float y1)
        {
            var from = new Vector2(x0, y0);
            var to = new Vector2(x1, y1);
            HostInput.QueueFrame(new Touch { phase = TouchPhase.Began, position = from });
            // Each QueueFrame call is one frame of touches. For example, a drag from (0, 0) to
            // (25, 0) is 25 px long and takes ceil(2.5) = 3 Moved frames, at 8.33, 16.67 and 25.
            int steps = (int)Math.Ceiling((to - from).magnitude / 10f);
            for (int i = 1; i <= steps; i++)
                HostInput.QueueFrame(new Touch { phase = TouchPhase.Moved, position = from + (to - from) * (i / (float)steps) });
            HostInput.QueueFrame(new Touch { phase = TouchPhase.Ended, position = to });
        }

        /// <summary>Two fingers around the screen's centre, moved apart (DX > 0) or together.</summary>
        static void Pinch(float gap, float dx)
        {
            // Both fingers sit on the centre line at c.x - gap and c.x + gap. Each moves out by dx
            // / 2 in total. For example, gap 100 and dx 40 gives 4 steps of 5 px a finger, so the
            // fingers end 240 px apart instead of 200.
            var c = ScreenCentre;
            Touch T(float x, TouchPhase ph) => new Touch { phase = ph, position = new Vector2(x, c.y) };
            HostInput.QueueFrame(T(c.x - gap, TouchPhase.Began), T(c.x + gap, TouchPhase.Began));
            // At least one Moved frame is queued even when dx is 0, so the fingers are seen moving
            // before they lift.
            int steps = Math.Max(1, (int)Math.Ceiling(Math.Abs(dx) / 10f));
            for (int i = 1; i <= steps; i++)
            {
                float d = dx * i / steps / 2f;
                HostInput.QueueFrame(T(c.x - gap - d, TouchPhase.Moved), T(c.x + gap + d, TouchPhase.Moved));
            }
            HostInput.QueueFrame(T(c.x - gap - dx / 2, TouchPhase.Ended), T(c.x + gap + dx / 2, TouchPhase.Ended));
        }

        static void Slide(string name, float value)
        {
            // Only an active object named this way is found, and it must have a Slider of its own.
            var slider = Find(name).GetComponent<Slider>();
            if (slider == null) throw new UserError(name + " is not a slider");
            slider.value = value;
        }

        /// <summary>The UI rects when the screen last changed, to print the ones that are then relaid.</summary>
        Dictionary<RectTransform, string> resizedFrom;
        /// <summary>
        /// Only UI rects of active objects are compared.
        /// </summary>
        static IEnumerable<RectTransform> UiRects() => Engine.AllComponents(false).OfType<RectTransform>();

        /// <summary>The window resized or the phone turned.</summary>
        void Resize(int width, int height)
        {
            // The rects are snapshotted as strings before the size changes. Print compares them
            // with the new layout and then drops the snapshot.
            resizedFrom = UiRects().ToDictionary(r => r, Rect);
            HostInput.SetScreen(width, height);
        }

        static void Key(string name)
        {
            // The parse ignores case, so "escape" and "Escape" both name KeyCode.Escape. The key
            // is queued, and Settle runs the frames that read it.
            if (!Enum.TryParse<KeyCode>(name, true, out var key)) throw new UserError("no key named " + name);
            HostInput.QueueKey(key);
        }

        void Frames(int n)
        {
            // Runs exactly n frames, unless the app asks to quit first, and prints afterwards
            // without settling.
            for (int i = 0; i < n && !Engine.QuitRequested; i++) Engine.Frame();
            Print();
        }

        // ---- running and printing ----

        /// <summary>Runs frames until the input is used up and nothing has changed on the screen for a second
        /// of game time (and nothing waits on time), at most half a minute of game time.</summary>
        void Settle()
        {
            // Runs at least one frame. Any new change restarts the quiet timer. Pending input or a
            // pending scene load also keeps the loop going. It stops after one quiet second once
            // the engine is not busy, or after one quiet second at 10 s of game time even if busy,
            // and always at 30 s.
            double start = Time.time, quietSince = start;
            int count = Engine.Changes.Count;
            do
            {
                Engine.Frame();
                if (Engine.Changes.Count != count)
                {
                    count = Engine.Changes.Count;
                    quietSince = Time.time;
                }
                double now = Time.time;
                if (HostInput.Pending || Engine.SceneLoadPending)
                {
                    quietSince = now;
                    continue;
                }
                if (now - quietSince >= 1.0 && (!Engine.Busy || now - start >= 10)) break;
                if (now - start >= 30) break;
            } while (!Engine.QuitRequested);
            Print();
        }

        void Print()
        {
            // Changes are folded per object and per kind, text or active, keeping the first old
            // value and the last new one. A text set from "A" to "B" and back to "A", or a show
            // followed by a hide, prints nothing.
            var changes = Engine.Changes;
            var order = new List<Object>();
            var first = new Dictionary<(Object, string), string>();
            var last = new Dictionary<(Object, string), string>();
            for (int i = seen; i < changes.Count; i++)
            {
                var (kind, target, value, old) = changes[i];
                // A show or hide entry stores no old value, so the old state is taken as the
                // opposite of the new one.
                string k = kind == "text" ? "text" : "active";
                string v = kind == "text" ? value : kind;
                string o = kind == "text" ? old : (kind == "shown" ? "hidden" : "shown");
                if (!first.ContainsKey((target, k)))
                {
                    first[(target, k)] = o;
                    // Objects are printed in the order of their first change.
                    if (!order.Contains(target)) order.Add(target);
                }
                last[(target, k)] = v;
            }
            seen = changes.Count;
            foreach (var t in order)
            {
                if (t is null) continue;   // an object of a scene that has just closed still had its change seen
                // A change target is either a GameObject or a component on one.
                var go = t as GameObject ?? ((Component)t).gameObject;
                if (last.TryGetValue((t, "active"), out var a) && a != first[(t, "active")])
                    output.WriteLine("  " + Label(go) + " " + a);
                // A text change is printed only if its object is active now.
                if (last.TryGetValue((t, "text"), out var s) && s != first[(t, "text")] && go.activeInHierarchy)
                    output.WriteLine("  " + Label(go) + ": " + Quote(s));
            }
            // Rects that the last resize changed are printed with their new size and offsets.
            if (resizedFrom != null)
                foreach (var r in UiRects())
                    if (resizedFrom.TryGetValue(r, out var was) && Rect(r) != was)
                        output.WriteLine("  " + Label(r.gameObject) + " relaid: " + Rect(r));
            resizedFrom = null;
            // The change list is emptied after every print, so seen starts again at 0.
            Engine.Changes.Clear();
            seen = 0;
            // The scene line is printed whenever the active scene differs from the last one
            // printed.
            if (Engine.ActiveSceneName != scene) output.WriteLine("  scene " + (scene = Engine.ActiveSceneName));
            PrintPanels();
        }

        /// <summary>Panels that slide (a TransitionLRTB moves their offsets) rather than being shown or hidden:
        /// one is in view when it and each sliding panel that holds it are in place (offsets 0).</summary>
        Dictionary<TransitionLRTB, bool> inView = new Dictionary<TransitionLRTB, bool>();
        /// <summary>
        /// The first call has an empty map, so every panel in view is reported. Panels no longer
        /// present drop out of the map.
        /// </summary>
        void PrintPanels()
        {
            var now = new Dictionary<TransitionLRTB, bool>();
            foreach (var p in Engine.AllComponents(false).OfType<TransitionLRTB>())
            {
                now[p] = InView(p.transform);
                inView.TryGetValue(p, out bool was);
                if (now[p] != was) output.WriteLine("  " + Label(p.gameObject) + (now[p] ? " in view" : " out of view"));
            }
            inView = now;
        }
        /// <summary>
        /// Walks up from the panel. Any ancestor, or the panel itself, with a TransitionLRTB whose
        /// offsets are more than 0.5 px from zero makes it out of view. Ancestors without a
        /// TransitionLRTB, such as the stretched canvas, do not count.
        /// </summary>
        static bool InView(Transform t)
        {
            for (; t != null; t = t.parent)
                if (t is RectTransform r && t.GetComponents<TransitionLRTB>().Length > 0
                    && (r.offsetMin.magnitude > 0.5f || r.offsetMax.magnitude > 0.5f))
                    return false;
            return true;
        }

        /// <summary>
        /// Two decimals. A value such as -0.001 formats as "-0.00" and is printed as "0.00".
        /// </summary>
        static string N(float f)
        {
            var s = f.ToString("F2", CultureInfo.InvariantCulture);
            return s == "-0.00" ? "0.00" : s;
        }
        static string V(Vector3 v) => $"({N(v.x)}, {N(v.y)}, {N(v.z)})";

        /// <summary>
        /// The rect's size, then its offsets, for comparing layouts before and after a resize.
        /// </summary>
        static string Rect(RectTransform r) => $"{N(r.rect.width)} x {N(r.rect.height)} offsetMin ({N(r.offsetMin.x)}, {N(r.offsetMin.y)})"
            + $" offsetMax ({N(r.offsetMax.x)}, {N(r.offsetMax.y)})";

        /// <summary>
        /// Only newlines are escaped, so a printed text stays on one line.
        /// </summary>
        static string Quote(string s) => "\"" + s.Replace("\n", "\\n") + "\"";

        /// <summary>An object's name; a made-up child of a placeholder is named through its parent.</summary>
        static string Label(GameObject go)
        {
            // && binds before ||, so a name beginning "Child" always goes through its parent, and
            // an "lbl_" name does only under a "btn_" parent. For example, btn_upgrade/lbl_price.
            var t = go.transform;
            if (t.parent != null && (go.name.StartsWith("Child") || go.name.StartsWith("lbl_") && t.parent.name.StartsWith("btn_")))
                return Label(t.parent.gameObject) + "/" + go.name;
            return go.name;
        }

        /// <summary>
        /// Marks a disabled component in Show's output. An enabled one adds nothing.
        /// </summary>
        static string Off(bool enabled) => enabled ? "" : "(off)";

        /// <summary>A component the object has (GetComponent would make one up on a blank placeholder).</summary>
        static T Own<T>(GameObject go) where T : Component => go.GetComponents<T>().FirstOrDefault();

        /// <summary>
        /// An active object is looked up first. After that, any object, inactive ones included, is
        /// tried by exact name. A missing name is printed, not thrown, and show never settles.
        /// </summary>
        void Show(string name)
        {
            var go = GameObject.Find(name) ?? Engine.AllObjects(true).FirstOrDefault(g => g.name == name);
            if (go == null)
            {
                output.WriteLine("no object named " + name);
                return;
            }
            var t = go.transform;
            output.WriteLine($"{name}: {(go.activeInHierarchy ? "active" : "inactive")}");
            output.WriteLine($"  position {V(t.position)} rotation {V(t.eulerAngles)} scale {V(t.localScale)}");
            if (t is RectTransform rt) output.WriteLine("  rect " + Rect(rt));
            var cam = Camera.main;
            // A screen point is printed only for world objects, and only when the point is in
            // front of the camera (z > 0).
            if (cam != null && !(t is RectTransform))
            {
                var sp = cam.WorldToScreenPoint(t.position);
                var inv = CultureInfo.InvariantCulture;
                if (sp.z > 0) output.WriteLine($"  screen {sp.x.ToString("F0", inv)} {sp.y.ToString("F0", inv)}");
            }
            if (Own<Text>(go) is Text text) output.WriteLine("  text " + Quote(text.text));
            if (Own<Image>(go) is Image img)
                output.WriteLine($"  image {(img.sprite == null ? "none" : img.sprite.name)} color {img.color} {Off(img.enabled)}");
            if (Own<Renderer>(go) is Renderer r)
            {
                var materials = r.sharedMaterials.Where(m => m != null).Select(m => m.Describe());
                output.WriteLine($"  materials {string.Join("; ", materials)} {Off(r.enabled)}");
            }
            if (Own<Light>(go) is Light l) output.WriteLine($"  light {l.color} intensity {l.intensity} {Off(l.enabled)}");
            if (Own<Camera>(go) is Camera c) output.WriteLine($"  camera fov {c.fieldOfView} clear {c.clearFlags} {c.backgroundColor}");
            if (Own<Skybox>(go) is Skybox sky)
                output.WriteLine($"  skybox {(sky.material == null ? "none" : sky.material.Describe())} {Off(sky.enabled)}");
            if (Own<Animator>(go) is Animator an)
            {
                var time = an.normalizedTime.ToString("0.###", CultureInfo.InvariantCulture);
                output.WriteLine($"  animator {an.currentState ?? "none"} at {time} {Off(an.enabled)}");
            }
            if (Own<Slider>(go) is Slider sl) output.WriteLine($"  slider {sl.value}");
            if (Own<Button>(go) is Button b && !b.interactable) output.WriteLine("  (not interactable)");
            // Only scripts from the project's own assembly are listed, not engine or UI
            // components.
            foreach (var mb in go.GetComponents<MonoBehaviour>())
                if (mb.GetType().Assembly == typeof(GameLoop).Assembly) output.WriteLine("  script " + mb.GetType().Name);
        }
    }
}

// Stand-in for the Android device: not part of the app. It starts the launcher activity, keeps the
// back stack, prints the top activity's screen and passes on taps, typing and Back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Android
{
    /// <summary>
    /// Plays the Android system for the console: Start queues the first class marked MainLauncher,
    /// and each tap, typed entry or Back then runs the queue, which creates each pending activity
    /// at once, calls only its OnCreate and pushes it unless it finished itself. Unlike Android,
    /// nothing here calls OnConfigurationChanged or OnLowMemory, and each intent makes a new
    /// instance.
    /// </summary>
    public static class Device
    {
        static readonly List<Activity> stack = new List<Activity>();
        static readonly Queue<Intent> pending = new Queue<Intent>();
        static AssetManager assets;
        static readonly Resources resources = new Resources();
        static readonly IWindowManager windowManager = new WindowManager();

        /// <summary>Each asset that a MediaPlayer started, in order.</summary>
        public static List<string> Played { get; } = new List<string>();
        public static string DataFolder { get; private set; }
        public static bool KeyboardShown { get; internal set; }
        public static bool Closed { get { return stack.Count == 0; } }
        public static Activity Top { get { return stack.LastOrDefault(); } }

        class WindowManager : IWindowManager
        {
            public Display DefaultDisplay { get; } = new Display();
        }

        /// <summary>Starts the activity marked MainLauncher = true on a fresh back stack.</summary>
        public static void Start(string assetsFolder, string dataFolder)
        {
            stack.Clear();
            pending.Clear();
            Played.Clear();
            assets = new AssetManager(assetsFolder);
            DataFolder = dataFolder;
            var launcher = typeof(Device).Assembly.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Queue(new Intent(null, launcher));
            Run();
        }

        internal static void Queue(Intent intent)
        {
            pending.Enqueue(intent);
        }

        internal static void Remove(Activity activity)
        {
            stack.Remove(activity);
        }

        internal static void Play(string asset)
        {
            Played.Add(asset);
            Say("playing: " + asset);
        }

        internal static void Say(string line)
        {
            Console.WriteLine(line);
        }

        static void Run()
        {
            while (pending.Count > 0)
            {
                var intent = pending.Dequeue();
                // As on Android, a NoHistory activity leaves the stack once another is started
                // from it, but here it is finished before the new one is created.
                if (Top != null && Top.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
                    Top.Finish();
                // Launch mode and intent flags are ignored: a SingleTop activity already on top is
                // created again rather than handed the intent as Android does.
                var activity = (Activity)Activator.CreateInstance(intent.Type);
                activity.Intent = intent;
                activity.Assets = assets;
                activity.Resources = resources;
                activity.WindowManager = windowManager;
                activity.Create();
                if (!activity.IsFinishing)
                    stack.Add(activity);
            }
        }

        static List<View> Visible()
        {
            var views = new List<View>();
            if (Top != null)
                AddVisible(Top.ContentView, views);
            return views;
        }

        static void AddVisible(View view, List<View> views)
        {
            if (view == null || view.Visibility != ViewStates.Visible)
                return;
            views.Add(view);
            var group = view as ViewGroup;
            if (group != null)
                foreach (var child in group.Children)
                    AddVisible(child, views);
        }

        static bool AnswersTap(View view)
        {
            return view.Enabled && (view.HasOnClickListeners() || view is EditText);
        }

        static List<View> Tappable()
        {
            return Visible().Where(AnswersTap).ToList();
        }

        static string Describe(View view)
        {
            if (view is TextView)
                return ((TextView)view).Text;
            if (view is ImageView && ((ImageView)view).Bitmap != null)
            {
                var drawables = typeof(Device).Assembly.GetTypes().First(t => t.Name == "Drawable" && t.DeclaringType?.Name == "Resource");
                var id = ((ImageView)view).Bitmap.DrawableId;
                return drawables.GetFields().First(f => (int)f.GetValue(null) == id).Name;
            }
            if (view is WebView)
                return ((WebView)view).Url;
            return "";
        }

        /// <summary>The top activity's screen: its name and title, then a line for each visible view.</summary>
        public static string Screen()
        {
            if (Closed)
                return "(closed)";
            var screen = new StringBuilder("== " + Top.GetType().Name + " ==");
            if (!string.IsNullOrEmpty(Top.Title))
                screen.Append(" " + Top.Title.Replace("\n", " "));
            screen.AppendLine();
            int n = 0;
            foreach (var view in Visible())
            {
                var text = Describe(view).TrimEnd();
                var number = AnswersTap(view) ? "[" + ++n + "] " : "";
                if (number == "" && text == "")
                    continue;
                screen.AppendLine(number + text.Replace("\r", "").Replace("\n", "\n    "));
            }
            return screen.ToString();
        }

        static View Item(int n)
        {
            var views = Tappable();
            if (n < 1 || n > views.Count)
                throw new ArgumentException("no item " + n);
            return views[n - 1];
        }

        public static void Tap(int n)
        {
            Item(n).PerformClick();
            Run();
        }

        /// <summary>Types the text into entry n and sends the Done action.</summary>
        public static void Type(int n, string text)
        {
            var entry = Item(n) as EditText;
            if (entry == null)
                throw new ArgumentException("item " + n + " is not an entry");
            KeyboardShown = true;
            entry.Text = text;
            entry.OnEditorAction(Android.Views.InputMethods.ImeAction.Done);
            Run();
        }

        public static void Back()
        {
            Top.Finish();
            Run();
        }

        /// <summary>Runs the app: [assets folder] [data folder], then one command a line.</summary>
        public static void Main(string[] args)
        {
            var here = AppContext.BaseDirectory;
            Start(args.Length > 0 ? args[0] : Path.Combine(here, "Assets"), args.Length > 1 ? args[1] : here);
            while (!Closed)
            {
                Console.Write(Screen());
                Console.Write("> ");
                var command = Console.ReadLine();
                if (command == null || command.Trim() == "quit")
                    return;
                var parts = command.Trim().Split(new[] { ' ' }, 2);
                int n;
                if (parts[0] == "back")
                    Back();
                else if (int.TryParse(parts[0], out n) && n >= 1 && n <= Tappable().Count && (parts.Length == 1 || Item(n) is EditText))
                {
                    if (parts.Length == 1)
                        Tap(n);
                    else
                        Type(n, parts[1]);
                }
                else
                    Console.WriteLine("usage: n (tap item n) | n text (type into entry n) | back | quit");
            }
            Console.WriteLine("(closed)");
        }
    }
}

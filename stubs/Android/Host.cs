// The device side of the Android stand-in (no Android API): what the OS does for an app. It keeps
// the device's data folder, runs the app's UI thread as a looper, starts activities and runs their
// life cycle as the activity manager does, keeps the back stack, hands implicit intents that no
// activity of the app takes to "another app", and keeps what the user would see: toasts, the
// options menus and crashes.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;

namespace Android.Host
{
    public sealed class Device
    {
        public static Device Current { get; private set; }

        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        private readonly Thread uiThread;
        private readonly LooperScheduler scheduler;
        private readonly Dictionary<string, ISharedPreferences> preferences = new Dictionary<string, ISharedPreferences>();
        private readonly Type resourceClass;
        private int busy;

        /// <summary>
        /// The app is the assembly that holds the activities; its Assets/ and Resources/ folders
        /// lie beside it unless assetsFolder names other assets to install.
        /// </summary>
        public Device(Assembly app, string dataFolder, int width = 1080, int height = 1920, string assetsFolder = null)
        {
            App = app;
            DataFolder = Path.GetFullPath(dataFolder);
            Directory.CreateDirectory(DataFolder);
            AppFolder = Path.GetDirectoryName(app.Location);
            Assets = new Android.Content.Res.AssetManager(assetsFolder ?? Path.Combine(AppFolder, "Assets"));
            // The density here comes from the width: the default 1080 pixels give 1080 / 360 =
            // 3.0. Android's DisplayMetrics.Density is the screen's dots per inch divided by 160,
            // whatever the width.
            Resources = new Android.Content.Res.Resources(new Android.Util.DisplayMetrics { WidthPixels = width, HeightPixels = height, Density = width / 360f });
            resourceClass = app.GetTypes().First(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);

            // The Android id: 16 hex digits made at random on the device's first start, then kept.
            string androidId = Path.Combine(DataFolder, "android_id");
            if (!File.Exists(androidId))
            {
                byte[] bytes = new byte[8];
                new Random().NextBytes(bytes);
                File.WriteAllText(androidId, Convert.ToHexString(bytes).ToLowerInvariant());
            }
            AndroidId = File.ReadAllText(androidId).Trim();
            Current = this;

            scheduler = new LooperScheduler(this);
            uiThread = new Thread(Loop) { IsBackground = true, Name = "main" };
            uiThread.Start();
        }

        public Assembly App { get; }
        public string DataFolder { get; }
        public string AndroidId { get; }
        public string AppFolder { get; }
        public Android.Content.Res.AssetManager Assets { get; }
        public Android.Content.Res.Resources Resources { get; }
        public ContentResolver ContentResolver { get; } = new ContentResolver();
        public Context Application { get; } = new Android.App.Application();
        public IWindowManager WindowManager { get; } = new Window();

        public List<Activity> BackStack { get; } = new List<Activity>();
        public Dictionary<Activity, OptionsMenu> Menus { get; } = new Dictionary<Activity, OptionsMenu>();
        public List<string> Toasts { get; } = new List<string>();
        public List<Intent> OtherApps { get; } = new List<Intent>();
        public List<Exception> Crashes { get; } = new List<Exception>();
        public Activity SearchBoxOpenedBy { get; private set; }

        public Activity Top
        {
            get { return BackStack.LastOrDefault(); }
        }

        #region UI thread
        private void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new LooperContext(this));
            foreach (Action action in queue.GetConsumingEnumerable())
            {
                try
                {
                    // Run as a task of the looper's scheduler, so that tasks the app starts here
                    // are counted until they end.
                    var task = new Task(action);
                    task.RunSynchronously(scheduler);
                    if (task.IsFaulted)
                        Crash(task.Exception.InnerException);
                }
                finally
                {
                    scheduler.ReleaseDeferred();
                    Interlocked.Decrement(ref busy);
                }
            }
        }

        public bool IsUiThread
        {
            get { return Thread.CurrentThread == uiThread; }
        }

        public void Post(Action action)
        {
            Interlocked.Increment(ref busy);
            queue.Add(action);
        }

        public void RunOnUiThread(Action action)
        {
            if (IsUiThread)
                action();
            else
                Post(action);
        }

        /// <summary>
        /// Runs the action on the UI thread and waits for it; its exception is thrown here.
        /// </summary>
        public void Run(Action action)
        {
            if (IsUiThread)
            {
                action();
                return;
            }
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try { action(); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null)
                throw new AggregateException(error);
        }

        /// <summary>
        /// Waits until the UI thread has nothing left to do and the tasks the app started have
        /// ended, as a user who waits for the screen to settle.
        /// </summary>
        public bool WaitIdle(int timeoutMilliseconds = 20000)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMilliseconds);
            while (Volatile.Read(ref busy) > 0)
            {
                if (DateTime.UtcNow > deadline)
                    return false;
                Thread.Sleep(2);
            }
            return true;
        }

        internal void Crash(Exception exception)
        {
            // As on Android, an uncaught exception ends the app's process: nothing of it is left.
            Crashes.Add(exception);
            BackStack.Clear();
            Menus.Clear();
        }

        private sealed class LooperContext : SynchronizationContext
        {
            private readonly Device device;

            public LooperContext(Device device)
            {
                this.device = device;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                device.Post(() => d(state));
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                device.Run(() => d(state));
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }

        /// <summary>
        /// Runs the app's tasks on the thread pool; a task started on the UI thread starts once the
        /// UI thread is done with its current message.
        /// </summary>
        private sealed class LooperScheduler : TaskScheduler
        {
            private readonly Device device;
            private readonly List<Task> deferred = new List<Task>();

            public LooperScheduler(Device device)
            {
                this.device = device;
            }

            protected override void QueueTask(Task task)
            {
                Interlocked.Increment(ref device.busy);
                if (device.IsUiThread)
                    deferred.Add(task);
                else
                    Start(task);
            }

            private void Start(Task task)
            {
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    try { TryExecuteTask(task); }
                    finally { Interlocked.Decrement(ref device.busy); }
                });
            }

            internal void ReleaseDeferred()
            {
                foreach (Task task in deferred)
                    Start(task);
                deferred.Clear();
            }

            /// <summary>
            /// The UI thread may run a task it waits for at once, even one that waits for it to
            /// finish its message.
            /// </summary>
            protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
            {
                if (!device.IsUiThread)
                    return false;
                if (taskWasPreviouslyQueued)
                {
                    if (!deferred.Remove(task))
                        return false;
                    Interlocked.Decrement(ref device.busy);
                }
                return TryExecuteTask(task);
            }

            protected override IEnumerable<Task> GetScheduledTasks()
            {
                return deferred.ToArray();
            }
        }
        #endregion

        #region Activity manager
        /// <summary>
        /// Starts the activity that the manifest marks as the launcher, as a tap on the app's icon.
        /// </summary>
        public void Launch()
        {
            Type launcher = App.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            StartActivity(new Intent(Intent.ActionMain) { Component = launcher });
        }

        public void StartActivity(Intent intent)
        {
            Post(() => PerformStartActivity(intent));
        }

        private void PerformStartActivity(Intent intent)
        {
            if (intent.Component == null)
            {
                // This matches on the action alone and takes the first such activity type in the
                // assembly. Android also matches the intent's categories and data, and lets the
                // user choose when several activities qualify.
                intent.Component = App.GetTypes().FirstOrDefault(t => t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action)));
                if (intent.Component == null)
                {
                    // An implicit intent that no activity here takes is kept and counts as handled
                    // by another app, so starting it never fails. Android's startActivity throws
                    // ActivityNotFoundException when no installed app takes the intent.
                    OtherApps.Add(intent);
                    return;
                }
            }

            SearchBoxOpenedBy = null;
            Activity previous = Top;
            var finished = new List<Activity>();
            if (intent.Flags.HasFlag(ActivityFlags.ClearTop))
            {
                int index = BackStack.FindLastIndex(a => a.GetType() == intent.Component);
                if (index >= 0)
                    finished.AddRange(BackStack.Skip(index));
            }
            if (previous != null && IsNoHistory(previous) && !finished.Contains(previous))
                finished.Add(previous);

            previous?.PerformPause();

            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            // The action bar shows the activity's label until the app sets a title.
            activity.ActionBar.Title = intent.Component.GetCustomAttribute<ActivityAttribute>()?.Label;
            BackStack.Add(activity);
            activity.PerformCreate();
            activity.PerformStart();
            activity.PerformResume();
            var menu = new OptionsMenu();
            Menus[activity] = menu;
            activity.OnCreateOptionsMenu(menu);

            foreach (Activity old in finished)
                BackStack.Remove(old);
            if (previous != null)
                previous.PerformStop();
            foreach (Activity old in finished)
            {
                if (old != previous)
                    old.PerformStop();
                Destroy(old);
            }
        }

        private static bool IsNoHistory(Activity activity)
        {
            return activity.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true || activity.Intent.Flags.HasFlag(ActivityFlags.NoHistory);
        }

        private void Destroy(Activity activity)
        {
            activity.PerformDestroy();
            Menus.Remove(activity);
        }

        /// <summary>
        /// The back key: the top activity finishes and the one below comes back to the front.
        /// </summary>
        public void Back()
        {
            Post(() =>
            {
                if (SearchBoxOpenedBy != null)
                    SearchBoxOpenedBy = null;
                else if (Top != null)
                    PerformFinish(Top);
            });
        }

        private void PerformFinish(Activity activity)
        {
            if (!BackStack.Contains(activity))
                return;
            bool wasTop = activity == Top;
            if (wasTop)
                activity.PerformPause();
            BackStack.Remove(activity);
            if (wasTop && Top != null)
            {
                Top.PerformRestart();
                Top.PerformResume();
            }
            activity.PerformStop();
            Destroy(activity);
        }

        internal void SearchRequested(Activity activity)
        {
            SearchBoxOpenedBy = activity;
        }

        /// <summary>
        /// Sends the query to the searchable activity as Android's search does.
        /// </summary>
        public void StartSearch(Type searchActivity, string query)
        {
            SearchBoxOpenedBy = null;
            var intent = new Intent(Intent.ActionSearch) { Component = searchActivity };
            intent.PutExtra("query", query);
            StartActivity(intent);
        }

        internal Type FindSearchableActivity(Type activity)
        {
            var metaData = activity.GetCustomAttributes<MetaDataAttribute>().ToList();
            if (metaData.Any(m => m.Name == "android.app.searchable"))
                return activity;
            string name = metaData.FirstOrDefault(m => m.Name == "android.app.default_searchable")?.Value;
            if (name == null)
                return null;
            return App.GetTypes().FirstOrDefault(t => string.Equals(t.GetCustomAttribute<ActivityAttribute>()?.Name ?? t.FullName, name, StringComparison.OrdinalIgnoreCase));
        }
        #endregion

        #region System services and resources
        internal void ShowToast(string text)
        {
            Toasts.Add(text);
        }

        internal Java.Lang.Object GetSystemService(string name)
        {
            if (name == Context.SearchService)
                return new SearchManager();
            if (name == Context.InputMethodService)
                return new Android.Views.InputMethods.InputMethodManager();
            return null;
        }

        internal ISharedPreferences GetSharedPreferences(string name)
        {
            lock (preferences)
            {
                if (!preferences.TryGetValue(name, out ISharedPreferences prefs))
                    preferences[name] = prefs = new SharedPreferences(Path.Combine(DataFolder, "shared_prefs", name + ".xml"));
                return prefs;
            }
        }

        internal XDocument GetLayout(int id)
        {
            FieldInfo field = resourceClass.GetNestedType("Layout").GetFields().FirstOrDefault(f => f.IsLiteral && (int)f.GetRawConstantValue() == id);
            // A missing layout gives InvalidOperationException here. Android's Resources throws
            // Resources.NotFoundException for an id that names no layout.
            if (field == null)
                throw new InvalidOperationException("Resource ID #0x" + id.ToString("x") + " is no layout");
            return XDocument.Load(Path.Combine(AppFolder, "Resources", "layout", field.Name.ToLowerInvariant() + ".xml"));
        }

        internal string GetString(string name)
        {
            XDocument strings = XDocument.Load(Path.Combine(AppFolder, "Resources", "values", "strings.xml"));
            // A name missing from strings.xml makes First throw InvalidOperationException.
            // Android's getString throws Resources.NotFoundException instead.
            return strings.Root.Elements("string").First(s => (string)s.Attribute("name") == name).Value;
        }

        /// <summary>
        /// The value of "@+id/Name" in the app's Resource.Id, or of "@android:id/name" in android.R.
        /// </summary>
        internal int ResolveId(string reference)
        {
            string name = reference.Substring(reference.IndexOf('/') + 1);
            Type ids = reference.StartsWith("@android:") ? typeof(Android.Resource.Id) : resourceClass.GetNestedType("Id");
            FieldInfo field = ids.GetFields().FirstOrDefault(f => string.Equals(f.Name, name, reference.StartsWith("@android:") ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal));
            // An unknown id name fails here only when a layout that uses it is resolved at run
            // time. With Android's build tools, the same reference stops the app from being built.
            if (field == null)
                throw new InvalidOperationException("No resource found that matches the given name " + reference);
            return (int)field.GetRawConstantValue();
        }

        internal void WriteLog(string priority, string tag, string message)
        {
            lock (queue)
                File.AppendAllText(Path.Combine(DataFolder, "logcat.txt"), priority + "/" + tag + ": " + message + Environment.NewLine);
        }

        private sealed class Window : Java.Lang.Object, IWindowManager
        {
            public Display DefaultDisplay { get; } = new Display();
        }
        #endregion
    }

    public sealed class OptionsMenu : Java.Lang.Object, IMenu
    {
        private readonly List<OptionsMenuItem> items = new List<OptionsMenuItem>();

        public IMenuItem Add(string title)
        {
            var item = new OptionsMenuItem(title);
            items.Add(item);
            return item;
        }

        public int Size()
        {
            return items.Count;
        }

        public IMenuItem GetItem(int index)
        {
            return items[index];
        }
    }

    public sealed class OptionsMenuItem : Java.Lang.Object, IMenuItem
    {
        private IMenuItemOnMenuItemClickListener listener;

        public OptionsMenuItem(string title)
        {
            TitleFormatted = new Java.Lang.String(title);
        }

        public Java.Lang.ICharSequence TitleFormatted { get; private set; }
        public View ActionView { get; private set; }
        public Drawable Icon { get; private set; }
        public ShowAsAction ShowAsAction { get; private set; }

        public IMenuItem SetTitle(string title)
        {
            TitleFormatted = new Java.Lang.String(title);
            return this;
        }

        public IMenuItem SetIcon(Drawable icon)
        {
            Icon = icon;
            return this;
        }

        public void SetShowAsAction(ShowAsAction actionEnum)
        {
            ShowAsAction = actionEnum;
        }

        public IMenuItem SetActionView(View view)
        {
            ActionView = view;
            return this;
        }

        public IMenuItem SetOnMenuItemClickListener(IMenuItemOnMenuItemClickListener menuItemClickListener)
        {
            listener = menuItemClickListener;
            return this;
        }

        /// <summary>
        /// A tap on the item: its click listener hears it first, as on Android.
        /// </summary>
        public bool PerformClick()
        {
            // With no listener, or one that returns false, the tap ends here with false. On
            // Android the item would then go on to the activity's OnOptionsItemSelected.
            return listener != null && listener.OnMenuItemClick(this);
        }
    }
}

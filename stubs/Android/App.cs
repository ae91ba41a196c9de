// Stand-in for Android.App: activities and their life cycle (run by the device in Android.Host),
// the list activity, the application context, the action bar, the search manager, and the
// attributes that declare activities in the manifest.
using System;
using System.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Host;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android
{
    /// <summary>
    /// Android's own resource ids (android.R).
    /// </summary>
    public static class Resource
    {
        /// <summary>
        /// Android's own resource ids (android.R.id); ListActivity looks up its list and empty view
        /// by these two.
        /// </summary>
        public static class Id
        {
            public const int Empty = 16908292;
            public const int List = 16908298;
        }
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Name { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class MetaDataAttribute : Attribute
    {
        public MetaDataAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public string Value { get; set; }
        public string Resource { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }
    }

    public class ActionBar : Java.Lang.Object
    {
        public Drawable Background { get; private set; }
        public Java.Lang.ICharSequence TitleFormatted { get; set; }

        public string Title
        {
            get { return TitleFormatted?.ToString(); }
            set { TitleFormatted = new Java.Lang.String(value); }
        }

        public void SetBackgroundDrawable(Drawable d)
        {
            Background = d;
        }
    }

    public class Application : Context
    {
        /// <summary>
        /// The application's context, alive as long as the app runs.
        /// </summary>
        public static Context Context
        {
            get { return Device.Current.Application; }
        }
    }

    public class Activity : Context
    {
        private LayoutInflater layoutInflater;

        public Intent Intent { get; set; }
        public ActionBar ActionBar { get; } = new ActionBar();
        public View ContentView { get; private set; }

        public LayoutInflater LayoutInflater
        {
            get { return layoutInflater ?? (layoutInflater = new LayoutInflater(this)); }
        }

        public IWindowManager WindowManager
        {
            get { return Device.Current.WindowManager; }
        }

        public ComponentName ComponentName
        {
            get { return new ComponentName(GetType()); }
        }

        public virtual void SetContentView(int layoutResID)
        {
            // The layout is inflated with no parent, so its root view gets no layout params.
            // Android inflates into the window's content frame, which gives the root view params
            // from its layout attributes.
            ContentView = LayoutInflater.Inflate(layoutResID, null);
            OnContentChanged();
        }

        public virtual void OnContentChanged()
        {
        }

        public T FindViewById<T>(int id) where T : View
        {
            return ContentView?.FindViewById<T>(id);
        }

        public void RunOnUiThread(Action action)
        {
            Device.Current.RunOnUiThread(action);
        }

        /// <summary>
        /// Opens the search box of the device; the user types the query there.
        /// </summary>
        public virtual bool OnSearchRequested()
        {
            Device.Current.SearchRequested(this);
            return true;
        }

        public virtual bool OnCreateOptionsMenu(IMenu menu)
        {
            return true;
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        /// <summary>
        /// savedInstanceState is always null here, while Android passes the saved bundle when an
        /// activity is recreated.
        /// </summary>
        internal void PerformCreate() { OnCreate(null); }
        internal void PerformStart() { OnStart(); }
        internal void PerformRestart() { OnRestart(); OnStart(); }
        internal void PerformResume() { OnResume(); }
        internal void PerformPause() { OnPause(); }
        internal void PerformStop() { OnStop(); }
        internal void PerformDestroy() { OnDestroy(); }
    }

    public class ListActivity : Activity
    {
        public ListView ListView
        {
            get { return FindViewById<ListView>(Android.Resource.Id.List); }
        }

        public IListAdapter ListAdapter
        {
            // With no content view set, ListView is null and both accessors throw
            // NullReferenceException. Android's ListActivity instead installs a default list
            // layout before it sets an adapter.
            get { return ListView.Adapter; }
            set { ListView.Adapter = value; }
        }

        /// <summary>
        /// As on Android: the content must hold the list android:id/list; android:id/empty, when
        /// present, becomes its empty view, and a click on a row reaches OnListItemClick.
        /// </summary>
        public override void OnContentChanged()
        {
            base.OnContentChanged();
            ListView list = ListView;
            // This stub throws InvalidOperationException, where Android throws RuntimeException
            // with the same message.
            if (list == null)
                throw new InvalidOperationException("Your content must have a ListView whose id attribute is 'android.R.id.list'");
            list.EmptyView = FindViewById<View>(Android.Resource.Id.Empty);
            list.OnItemClickListener = new ListItemClickListener(this);
        }

        protected virtual void OnListItemClick(ListView l, View v, int position, long id)
        {
        }

        private class ListItemClickListener : Java.Lang.Object, AdapterView.IOnItemClickListener
        {
            private readonly ListActivity activity;

            public ListItemClickListener(ListActivity activity)
            {
                this.activity = activity;
            }

            public void OnItemClick(AdapterView parent, View view, int position, long id)
            {
                activity.OnListItemClick((ListView)parent, view, position, id);
            }
        }
    }

    public class SearchableInfo : Java.Lang.Object
    {
        public SearchableInfo(Type searchActivity)
        {
            SearchActivity = searchActivity;
        }

        public Type SearchActivity { get; }
    }

    public class SearchManager : Java.Lang.Object
    {
        /// <summary>
        /// The searchable activity for this one: itself when it is searchable, else the one its
        /// android.app.default_searchable metadata names; null when there is none.
        /// </summary>
        public SearchableInfo GetSearchableInfo(ComponentName componentName)
        {
            Type searchActivity = Device.Current.FindSearchableActivity(componentName.ActivityType);
            return searchActivity == null ? null : new SearchableInfo(searchActivity);
        }
    }
}

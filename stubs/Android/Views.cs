// Stand-in for Android.Views and Android.Views.InputMethods: the view tree, layout params, the
// layout inflater (it builds views from the app's layout files and gives each its id from the
// app's Resource class), the options menu, the window and the input method manager.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Host;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        CenterVertical = 16,
        Top = 48,
        Bottom = 80,
    }

    public enum SoftInput
    {
        AdjustResize = 16,
    }

    public enum ShowAsAction
    {
        Never = 0,
        Ifroom = 1,
        Always = 2,
    }

    public interface IViewParent
    {
    }

    public class View : Java.Lang.Object
    {
        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }
        /// <summary>
        /// Ids default to 0 here, while Android's default is NO_ID (-1) and findViewById(NO_ID)
        /// returns null. So FindViewById(0) finds the first view that has no id.
        /// </summary>
        public int Id { get; set; }
        public IViewParent Parent { get; internal set; }
        public ViewStates Visibility { get; set; }
        public Java.Lang.Object Tag { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public Drawable Background { get; set; }
        public float Alpha { get; set; } = 1;
        public bool FocusableInTouchMode { get; set; }
        public int[] Padding { get; private set; } = new int[4];

        public Android.Content.Res.Resources Resources
        {
            get { return Context.Resources; }
        }

        public Android.OS.IBinder WindowToken
        {
            // Always null in this stub; Android returns a token once the view is attached to a
            // window.
            get { return null; }
        }

        public void SetBackgroundColor(Color color)
        {
            Background = new ColorDrawable(color);
        }

        public void SetPadding(int left, int top, int right, int bottom)
        {
            Padding = new[] { left, top, right, bottom };
        }

        public T FindViewById<T>(int id) where T : View
        {
            return FindViewTraversal(id) as T;
        }

        internal virtual View FindViewTraversal(int id)
        {
            return Id == id ? this : null;
        }
    }

    public class ViewGroup : View, IViewParent
    {
        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public int Width { get; set; } = WrapContent;
            public int Height { get; set; } = WrapContent;
        }

        public class MarginLayoutParams : LayoutParams
        {
            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
            }
        }

        private readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public IReadOnlyList<View> Children
        {
            get { return children; }
        }

        public void AddView(View child)
        {
            // This stub throws InvalidOperationException; Android throws IllegalStateException.
            if (child.Parent != null)
                throw new InvalidOperationException("The specified child already has a parent.");
            if (child.LayoutParameters == null)
                child.LayoutParameters = GenerateDefaultLayoutParams();
            child.Parent = this;
            children.Add(child);
        }

        public void RemoveAllViews()
        {
            foreach (View child in children)
                child.Parent = null;
            children.Clear();
        }

        protected internal virtual LayoutParams GenerateDefaultLayoutParams()
        {
            // Every group gets MarginLayoutParams here, while Android's ViewGroup defaults to
            // plain LayoutParams with WRAP_CONTENT for both width and height.
            return new MarginLayoutParams();
        }

        internal override View FindViewTraversal(int id)
        {
            if (Id == id)
                return this;
            foreach (View child in children)
            {
                View found = child.FindViewTraversal(id);
                if (found != null)
                    return found;
            }
            return null;
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        private readonly Context context;

        public LayoutInflater(Context context)
        {
            this.context = context;
        }

        public View Inflate(int resource, ViewGroup root)
        {
            return Inflate(resource, root, root != null);
        }

        /// <summary>
        /// As on Android: attached to root, root is returned; with a root but not attached, the view
        /// gets the root's kind of layout params; with no root it has none.
        /// </summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            XDocument layout = Device.Current.GetLayout(resource);
            View view = Build(layout.Root, null);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            if (root != null)
                view.LayoutParameters = root.GenerateDefaultLayoutParams();
            return view;
        }

        private static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        private View Build(XElement element, ViewGroup parent)
        {
            string name = element.Name.LocalName;
            name = name.Substring(name.LastIndexOf('.') + 1);
            Type type = typeof(View).Assembly.GetTypes().FirstOrDefault(t => t.Name == name && typeof(View).IsAssignableFrom(t));
            if (type == null)
                throw new InvalidOperationException("Binary XML file: Error inflating class " + element.Name.LocalName);
            View view = (View)Activator.CreateInstance(type, context);

            // Only android:id, android:text and android:visibility are read; every other attribute
            // in the layout file is ignored.
            string id = (string)element.Attribute(android + "id");
            if (id != null)
                view.Id = Device.Current.ResolveId(id);
            string text = (string)element.Attribute(android + "text");
            if (text != null && view is Android.Widget.TextView textView)
                textView.Text = text.StartsWith("@string/") ? Device.Current.GetString(text.Substring(8)) : text;
            string visibility = (string)element.Attribute(android + "visibility");
            if (visibility != null)
                view.Visibility = (ViewStates)Enum.Parse(typeof(ViewStates), visibility, true);

            if (parent != null)
                parent.AddView(view);
            foreach (XElement child in element.Elements())
                Build(child, (ViewGroup)view);
            return view;
        }
    }

    public interface IMenuItemOnMenuItemClickListener
    {
        bool OnMenuItemClick(IMenuItem item);
    }

    public interface IMenuItem
    {
        Java.Lang.ICharSequence TitleFormatted { get; }
        View ActionView { get; }
        IMenuItem SetTitle(string title);
        IMenuItem SetIcon(Drawable icon);
        void SetShowAsAction(ShowAsAction actionEnum);
        IMenuItem SetActionView(View view);
        IMenuItem SetOnMenuItemClickListener(IMenuItemOnMenuItemClickListener menuItemClickListener);
    }

    public interface IMenu
    {
        IMenuItem Add(string title);
        int Size();
        IMenuItem GetItem(int index);
    }

    /// <summary>
    /// The constants of Android's Menu interface, as the binding names them.
    /// </summary>
    public abstract class Menu : Java.Lang.Object
    {
        public const int None = 0;
        public const int First = 1;
    }

    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }

    public class Display : Java.Lang.Object
    {
        public void GetMetrics(Android.Util.DisplayMetrics outMetrics)
        {
            // Only width, height and density are copied; Android also fills densityDpi,
            // scaledDensity and the x and y dpi values.
            Android.Util.DisplayMetrics metrics = Device.Current.Resources.DisplayMetrics;
            outMetrics.WidthPixels = metrics.WidthPixels;
            outMetrics.HeightPixels = metrics.HeightPixels;
            outMetrics.Density = metrics.Density;
        }
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction
    {
        None = 1,
        Done = 6,
    }

    public enum ShowFlags
    {
        Implicit = 1,
    }

    public enum HideSoftInputFlags
    {
        None = 0,
    }

    public class InputMethodManager : Java.Lang.Object
    {
        public bool Shown { get; private set; }

        public bool ShowSoftInput(View view, ShowFlags flags)
        {
            // The view and flags are ignored and the call always returns true. Android returns
            // false when the view is not the one currently receiving input.
            Shown = true;
            return true;
        }

        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags)
        {
            Shown = false;
            return true;
        }
    }
}

// Stand-in for Android.Widget: the widgets that the app's layouts hold, adapters and adapter views,
// the search view and toasts. Nothing is drawn; each widget keeps what the app sets on it.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Host;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public enum LayoutRules
    {
        AlignParentTop = 10,
        AlignParentBottom = 12,
        CenterInParent = 13,
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    public class TextView : View
    {
        public TextView(Context context) : base(context)
        {
        }

        public string Text { get; set; } = "";
        public Color TextColor { get; private set; }
        public float TextSize { get; private set; }
        public TypefaceStyle TypefaceStyle { get; private set; }
        public GravityFlags Gravity { get; set; }
        public int Height { get; private set; }

        public void SetTextColor(Color color)
        {
            TextColor = color;
        }

        public void SetTypeface(Typeface typeface, TypefaceStyle style)
        {
            // The typeface argument is dropped and only the style is kept, unlike Android, which
            // applies the given typeface in that style.
            TypefaceStyle = style;
        }

        public void SetTextSize(ComplexUnitType unit, float size)
        {
            // The unit is ignored and the size is kept as given, unlike Android, which converts it
            // to pixels by the unit and reports that pixel size as TextSize.
            TextSize = size;
        }

        public void SetHeight(int pixels)
        {
            Height = pixels;
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(Android.Views.InputMethods.ImeAction actionId)
            {
                ActionId = actionId;
            }

            public Android.Views.InputMethods.ImeAction ActionId { get; }
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }

        /// <summary>
        /// Empty body: nothing is selected, unlike Android, which selects the whole text.
        /// </summary>
        public void SelectAll()
        {
        }
    }

    public class ImageView : View
    {
        public sealed class ScaleType : Java.Lang.Object
        {
            private ScaleType(string name)
            {
                Name = name;
            }

            public string Name { get; }
            public static ScaleType Center { get; } = new ScaleType("CENTER");
            public static ScaleType CenterCrop { get; } = new ScaleType("CENTER_CROP");
        }

        public ImageView(Context context) : base(context)
        {
        }

        public Drawable Drawable { get; private set; }
        public ScaleType Scale { get; private set; }

        public void SetImageBitmap(Bitmap bitmap)
        {
            Drawable = new BitmapDrawable(Resources, bitmap);
        }

        public void SetImageDrawable(Drawable drawable)
        {
            Drawable = drawable;
        }

        public void SetScaleType(ScaleType scaleType)
        {
            Scale = scaleType;
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context)
        {
        }
    }

    public class LinearLayout : ViewGroup
    {
        public new class LayoutParams : MarginLayoutParams
        {
        }

        public LinearLayout(Context context) : base(context)
        {
        }

        protected internal override ViewGroup.LayoutParams GenerateDefaultLayoutParams()
        {
            return new LayoutParams();
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public new class LayoutParams : MarginLayoutParams
        {
            public HashSet<LayoutRules> Rules { get; } = new HashSet<LayoutRules>();

            public void AddRule(LayoutRules verb)
            {
                Rules.Add(verb);
            }

            public void RemoveRule(LayoutRules verb)
            {
                Rules.Remove(verb);
            }
        }

        public RelativeLayout(Context context) : base(context)
        {
        }

        protected internal override ViewGroup.LayoutParams GenerateDefaultLayoutParams()
        {
            return new LayoutParams();
        }
    }

    public interface IListAdapter
    {
        int Count { get; }
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        public abstract int Count { get; }
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
    }

    public class AdapterView : ViewGroup
    {
        public interface IOnItemClickListener
        {
            void OnItemClick(AdapterView parent, View view, int position, long id);
        }

        private IListAdapter adapter;
        private View emptyView;

        public AdapterView(Context context) : base(context)
        {
        }

        public IOnItemClickListener OnItemClickListener { get; set; }

        public IListAdapter Adapter
        {
            get { return adapter; }
            set { adapter = value; UpdateEmptyStatus(); }
        }

        /// <summary>
        /// Shown instead of the list while the adapter has no item.
        /// </summary>
        public View EmptyView
        {
            get { return emptyView; }
            set { emptyView = value; UpdateEmptyStatus(); }
        }

        /// <summary>
        /// Runs only when the adapter or the empty view is set, so a later change in the adapter's
        /// count is not seen, and the list itself stays shown. Android rechecks on data changes and
        /// hides the list while the empty view shows.
        /// </summary>
        private void UpdateEmptyStatus()
        {
            if (emptyView != null)
                emptyView.Visibility = adapter == null || adapter.Count == 0 ? ViewStates.Visible : ViewStates.Gone;
        }

        public bool PerformItemClick(View view, int position, long id)
        {
            if (OnItemClickListener == null)
                return false;
            OnItemClickListener.OnItemClick(this, view, position, id);
            return true;
        }
    }

    public class ListView : AdapterView
    {
        public ListView(Context context) : base(context)
        {
        }

        public int DividerHeight { get; set; }
    }

    public class GridView : AdapterView
    {
        public GridView(Context context) : base(context)
        {
        }

        public int ColumnWidth { get; private set; }

        public void SetColumnWidth(int columnWidth)
        {
            ColumnWidth = columnWidth;
        }
    }

    public class SearchView : LinearLayout
    {
        public class QueryTextSubmitEventArgs : EventArgs
        {
            public QueryTextSubmitEventArgs(bool handled, string query)
            {
                Handled = handled;
                Query = query;
            }

            public bool Handled { get; set; }
            public string Query { get; }
        }

        public SearchView(Context context) : base(context)
        {
        }

        public event EventHandler<QueryTextSubmitEventArgs> QueryTextSubmit;

        public Android.App.SearchableInfo SearchableInfo { get; private set; }
        public bool IconifiedByDefault { get; private set; }

        public void SetSearchableInfo(Android.App.SearchableInfo searchable)
        {
            SearchableInfo = searchable;
        }

        public void SetIconifiedByDefault(bool iconified)
        {
            IconifiedByDefault = iconified;
        }

        /// <summary>
        /// As on Android: the listeners hear the query first; unless one handles it, the searchable
        /// activity gets an ACTION_SEARCH intent with the query.
        /// </summary>
        public void SubmitQuery(string query)
        {
            var args = new QueryTextSubmitEventArgs(false, query);
            QueryTextSubmit?.Invoke(this, args);
            if (!args.Handled && SearchableInfo != null)
                Device.Current.StartSearch(SearchableInfo.SearchActivity, query);
        }
    }

    public class Toast : Java.Lang.Object
    {
        private readonly string text;

        private Toast(string text)
        {
            this.text = text;
        }

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            // The context and duration are ignored; Show hands the text to the device instead of
            // drawing it for a short or long time.
            return new Toast(text);
        }

        public void Show()
        {
            Device.Current.ShowToast(text);
        }
    }
}

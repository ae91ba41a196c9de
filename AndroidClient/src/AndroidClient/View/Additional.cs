/*
 * Android screens for browsing a content index. Startup opens the root index as a list or a grid.
 * IndexGrid shows a page's nodes as a grid under a themed header and footer, or an ad banner.
 * SearchIndex lists the search matches. Each screen reads its page id from the "Page" intent
 * extra, tells the shared view model it navigated there, and styles its views from view-model
 * characteristics through the Utl helpers. The adapters read ViewModel.Index.CurrentNodes or
 * FilteredNodes on every call, so the view model must be positioned on the right page or query
 * before an adapter is set. A tap maps id prefixes "node" and "page" to the Index, IndexGrid or
 * Content activity.
 */
using System;
using System.Collections.Generic;

using Android.OS;
using Android.App;
using Android.Content;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;

using Shared.ViewModel;

using Microsoft.AppCenter.Analytics;

using static AndroidClient.View.Utilities;

namespace AndroidClient.View
{
    using View = Android.Views.View;
    using ViewModel = Shared.ViewModel;

    class Constants
    {
        public const string SenderID = "<gcm-sender-id>";

        //
        // Azure Notification Hub connection string and hub name
        //
        public const string ListenConnectionString =
                   "Endpoint=sb://notification-hub.example/;" +
                   "SharedAccessKeyName=DefaultListenSharedAccessSignature;" +
                   "SharedAccessKey=<listen-shared-access-key>";

        public const string NotificationHubName = "<notification-hub-name>";
    }

    /// <summary>
    /// The default_searchable metadata sends searches started from this screen to the activity
    /// registered under the name "androidclient.view.SearchIndex", which is SearchIndex below.
    /// </summary>
    [Activity(Label = "IndexGrid", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    [MetaData("android.app.default_searchable", Value = "androidclient.view.SearchIndex")]
    public class IndexGrid : Activity
    {
        /// <summary>
        /// The header and footer containers are emptied and refilled on every OnStart. This avoids
        /// stacking views from earlier starts.
        /// </summary>
        protected ViewGroup headerView;
        protected GridView gridView;
        protected ViewGroup footerView;

        /// <summary>
        /// The screen height in pixels, read once in OnCreate and passed to SetupAdBanner for
        /// sizing the banner.
        /// </summary>
        protected int screenHeight;

        /// <summary>
        /// The page id from the "Page" extra. It is sent to NavigatedTo in OnCreate, OnStart and
        /// OnResume, and it is logged with the analytics event.
        /// </summary>
        protected string Page { get; set; }
        protected IMenu Toolbar { get; set; }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            this.Page = this.Intent.GetStringExtra("Page");

            Silverlight.Color color = ViewModel.Base.AppearanceNavBarColor;
            this.ActionBar.SetBackgroundDrawable(new ColorDrawable(new Color(color.R, color.G, color.B, color.A)));

            this.SetContentView(Resource.Layout.IndexGrid);

            this.headerView = (ViewGroup)this.FindViewById<View>(Resource.Id.HeaderRelativeLayout);

            this.gridView = this.FindViewById<GridView>(Resource.Id.GridView);

            this.footerView = (ViewGroup)this.FindViewById<View>(Resource.Id.FooterRelativeLayout);

            DisplayMetrics metrics = this.Resources.DisplayMetrics;
            this.screenHeight = metrics.HeightPixels;

            // NavigatedTo must run before CurrentNodes is read below, because that list belongs to
            // the page navigated to. The page needs at least one node for index 0.
            ViewModel.Index.Idx.NavigatedTo(this.Page);

            // The column width is measured from the first node only: left border + scaled bitmap
            // width + right border. For example, borders of 2 px with a 120 px bitmap give 124 px.
            // Every cell is assumed to be that size. The cast expects ApplyImageCharacteristics to
            // leave a BitmapDrawable on the probe view.
            Characteristics imageCharacteristics = ViewModel.Index.CurrentNodes[0].Characteristics;
            ImageView measure = new ImageView(this);
            Utl.ApplyImageCharacteristics(measure, imageCharacteristics.Background, imageCharacteristics.Border, ViewModel.Base.GridImageScaleFactor);
            this.gridView.SetColumnWidth((int)imageCharacteristics.Border.Thickness.Left + ((BitmapDrawable)measure.Drawable).Bitmap.Width + (int)imageCharacteristics.Border.Thickness.Right);

            this.gridView.SetBackgroundColor(Color.Transparent);
            // The listener gets the application context to build intents and this activity to
            // start them.
            this.gridView.OnItemClickListener = new ItemGridItemClickListener(this.ApplicationContext,this);
        }

        /// <summary>
        /// Rebuilds everything visible each time the screen comes to the front: analytics,
        /// wallpaper, title colours, header, footer and the grid adapter. This lets returning to
        /// the screen pick up view-model changes.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            if (ViewModel.Base.AnalyticsEnabled)
            {
                string eventName = "IndexGrid.OnStart";
                // The time uses DateTime's default ToString, so its format follows the device
                // culture.
                var properties = new Dictionary<string, string>
                {
                    { "Page", this.Page },
                    { "Time", DateTime.UtcNow.ToString() }
                };
                Analytics.TrackEvent(eventName, properties);
            }

            Silverlight.Color c = ViewModel.Wallpaper.Wallpapr.Color;
            Color color = new Color(c.R, c.G, c.B, c.A);

            RelativeLayout parent = this.gridView.Parent as RelativeLayout;
            ImageView wallpaperImageView = this.FindViewById<ImageView>(Resource.Id.WallpaperImageView);

            parent.SetBackgroundColor(color);

            // The buffer, bitmap and drawable are static and each is filled only while it is null.
            // The first screen to start decodes the wallpaper, and later screens reuse the same
            // objects.
            if (Utl.WallpaperImageBuffer == null)
                Utl.WallpaperImageBuffer = ViewModel.Wallpaper.Wallpapr.Image;

            if (Utl.WallpaperImageBuffer != null)
            {
                if (Utl.WallpaperBitmap == null)
                    Utl.WallpaperBitmap = BitmapFactory.DecodeByteArray(Utl.WallpaperImageBuffer, 0, Utl.WallpaperImageBuffer.Length);

                if (Utl.WallpaperBitmapDrawable == null)
                    Utl.WallpaperBitmapDrawable = new BitmapDrawable(parent.Resources, Utl.WallpaperBitmap);

                // The alpha is recomputed on each start from opacity in 0..1 and truncated. For
                // example, 0.5 × 255 = 127.5 gives 127. The drawable is shared, so this also
                // changes it on any other screen showing it.
                Utl.WallpaperBitmapDrawable.SetAlpha((int)(ViewModel.Wallpaper.Wallpapr.Opacity * 255));
                wallpaperImageView.SetImageDrawable(Utl.WallpaperBitmapDrawable);
            }

            // Navigates again so that CurrentNode, read just below for the title, header and
            // footer, is this page's node even after returning from another screen.
            ViewModel.Index.Idx.NavigatedTo(this.Page);
            ViewModel.Menu.Mnu.NavigatedTo(this.Page);

            this.ActionBar.Title = ViewModel.Base.CurrentNode.Label;
            SpannableString ss = new SpannableString(this.ActionBar.Title);
            c = ViewModel.Base.AppearanceNavBarTextColor;
            // The span covers the whole title, so every character takes the nav-bar text colour.
            ss.SetSpan(new ForegroundColorSpan(new Color(c.R, c.G, c.B, c.A)), 0, ss.Length(), SpanTypes.InclusiveInclusive);
            this.ActionBar.TitleFormatted = ss;

            // When the ad banner takes the header slot, the themed header is never shown, whatever
            // its visibility says. Views from an earlier start are removed first.
            this.headerView.RemoveAllViews();
            if (ViewModel.Base.AdsEnabled && ViewModel.Base.AdPosition == "header")
            {
                // The banner is sized from the node's header height together with the screen
                // height.
                Utl.SetupAdBanner(this, this.headerView, ViewModel.Base.CurrentNode.Header.Height, this.screenHeight);
            }
            else
            {
                if (ViewModel.Base.CurrentNode.Header.Visibility == Silverlight.Visibility.Collapsed)
                {
                    this.headerView.Visibility = ViewStates.Gone;
                }
                else
                {
                    // Inflating with a null parent leaves the layout params of the XML root
                    // unapplied until AddView gives the view the container's defaults.
                    View headerLayout = LayoutInflater.Inflate(Resource.Layout.HeaderAndFooter, null);
                    headerLayout.FindViewById<TextView>(Resource.Id.HeaderAndFooterTextView).Text = ViewModel.Base.CurrentNode.Header.Content;
                    Characteristics characteristics = ViewModel.Base.CurrentNode.Header.Characteristics;
                    Utl.ApplyBorderCharacteristics(headerLayout.FindViewById<RelativeLayout>(Resource.Id.HeaderAndFooterRelativeLayout), characteristics.Border, characteristics.Background);
                    // The header and footer use a scale factor of 1.0, so the grid scale factors
                    // do not affect them.
                    Utl.ApplyTextCharacteristics(headerLayout.FindViewById<TextView>(Resource.Id.HeaderAndFooterTextView), characteristics.Text, characteristics.Border, 1.0);
                    Utl.ApplyFontCharacteristics(headerLayout.FindViewById<TextView>(Resource.Id.HeaderAndFooterTextView), characteristics.Font, 1.0);
                    Utl.ApplyImageCharacteristics(headerLayout.FindViewById<ImageView>(Resource.Id.HeaderAndFooterImageView), characteristics.Background, characteristics.Border, 1.0);
                    this.headerView.AddView(headerLayout);
                }
            }

            // The footer follows the same rules as the header, using the "footer" ad position and
            // the node's footer settings.
            this.footerView.RemoveAllViews();
            if (ViewModel.Base.AdsEnabled && ViewModel.Base.AdPosition == "footer")
            {
                Utl.SetupAdBanner(this, this.footerView, ViewModel.Base.CurrentNode.Footer.Height, this.screenHeight);
            }
            else
            {
                if (ViewModel.Base.CurrentNode.Footer.Visibility == Silverlight.Visibility.Collapsed)
                {
                    this.footerView.Visibility = ViewStates.Gone;
                }
                else
                {
                    View footerLayout = LayoutInflater.Inflate(Resource.Layout.HeaderAndFooter, null);
                    footerLayout.FindViewById<TextView>(Resource.Id.HeaderAndFooterTextView).Text = ViewModel.Base.CurrentNode.Footer.Content;
                    Characteristics characteristics = ViewModel.Base.CurrentNode.Footer.Characteristics;
                    Utl.ApplyBorderCharacteristics(footerLayout.FindViewById<RelativeLayout>(Resource.Id.HeaderAndFooterRelativeLayout), characteristics.Border, characteristics.Background);
                    Utl.ApplyTextCharacteristics(footerLayout.FindViewById<TextView>(Resource.Id.HeaderAndFooterTextView), characteristics.Text, characteristics.Border, 1.0);
                    Utl.ApplyFontCharacteristics(footerLayout.FindViewById<TextView>(Resource.Id.HeaderAndFooterTextView), characteristics.Font, 1.0);
                    Utl.ApplyImageCharacteristics(footerLayout.FindViewById<ImageView>(Resource.Id.HeaderAndFooterImageView), characteristics.Background, characteristics.Border, 1.0);
                    this.footerView.AddView(footerLayout);
                }
            }

            // A new adapter on each start makes the grid re-read CurrentNodes for the page
            // navigated to above.
            this.gridView.Adapter = new IndexGridAdapter(this);
        }

        protected override void OnPause()
        {
            base.OnPause();
        }

        protected override void OnResume()
        {
            base.OnResume();

            // The shared file-system context is recreated when missing, before the view model is
            // navigated again.
            if (FileSystem.Context.Instance == null)
                FileSystem.Context.Instance = new AndroidClient.AndroidContext();

            ViewModel.Index.Idx.NavigatedTo(this.Page);

            Log.Info("IndexGrid.OnResume", "Done");
        }

        protected override void OnStop()
        {
            base.OnStop();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {           
            // The menu is built only when the view model has a current menu. Otherwise the base
            // call alone decides the result.
            if (ViewModel.Menu.CurrentMenu != null)
            {
                MenuClickListeners clickListeners = new MenuClickListeners(this.ApplicationContext, this);
                Utl.SetupMenu(this.ApplicationContext, this, menu, clickListeners);
            }
            return base.OnCreateOptionsMenu(menu);
        }

        private void Done_Click(object sender, EventArgs e)
        {
            ViewModel.Base.CoachMarksViews++;
            ViewModel.CoachMarks.CoachMrks.CoachMarksShown = true;
            RelativeLayout topLayout = this.FindViewById<RelativeLayout>(Resource.Id.TopRelativeLayout);
            topLayout.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Each grid's listener keeps its own context and activity, so a click starts the next
        /// screen from the grid that was tapped.
        /// </summary>
        public class ItemGridItemClickListener : Java.Lang.Object, AdapterView.IOnItemClickListener
        {
            Context _context;
            Activity _activity;

            public ItemGridItemClickListener(Context c, Activity a)
            {
                _context = c;
                _activity = a;
            }

            /// <summary>
            /// Ids starting with "node" open Index for list style or IndexGrid for grid style, and
            /// any other style opens nothing. Ids starting with "page" open Content. Any other id
            /// does nothing. The chosen id travels as the "Page" extra, which the next screen reads
            /// in OnCreate.
            /// </summary>
            public void OnItemClick(AdapterView g, View v, int position, long id)
            {
                string page = ViewModel.Index.CurrentNodes[position].Id;

                Intent intent = null;

                if (page.StartsWith("node"))
                {
                    ViewModel.IndexElement.Style style = ViewModel.Index.CurrentNodes[position].NodeStyle;
                    if (style == ViewModel.IndexElement.Style.List)
                        intent = new Intent(_context, typeof(Index));
                    else if (style == ViewModel.IndexElement.Style.Grid)
                        intent = new Intent(_context, typeof(IndexGrid));
                }

                if (page.StartsWith("page"))
                {
                    intent = new Intent(_context, typeof(Content));
                }

                if (intent != null)
                {
                    intent.PutExtra("Page", page);
                    _activity.StartActivity(intent);
                }
            }
        }
    }

    /// <summary>
    /// Serves grid cells straight from ViewModel.Index.CurrentNodes without copying them. Count and
    /// items follow whatever page the view model is on when the grid asks.
    /// </summary>
    public class IndexGridAdapter : BaseAdapter<IndexElement>
    {
        Activity context;

        public IndexGridAdapter(Activity context)
        {
            this.context = context;
        }

        /// <summary>
        /// The item id is just the position. Ids are not stable across lists.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override IndexElement this[int position]
        {
            get { return ViewModel.Index.CurrentNodes[position]; }
        }

        public override int Count
        {
            get { return ViewModel.Index.CurrentNodes.Count; }
        }

        /// <summary>
        /// A recycled view is reused when offered. Every label, border, image, text and font
        /// setting is reapplied on each call, so nothing from the row it showed before survives.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            IndexElement row = ViewModel.Index.CurrentNodes[position];  // convenience

            View view = convertView; // re-use an existing view, if one is available
            if (view == null) // otherwise create a new one
                view = context.LayoutInflater.Inflate(Resource.Layout.IndexGridRow, null);

            view.FindViewById<TextView>(Resource.Id.ListItemTextView).Text = row.Label;

            view.SetBackgroundColor(Color.Transparent);

            Utl.ApplyBorderCharacteristics(view.FindViewById<RelativeLayout>(Resource.Id.TopRelativeLayout), row.Characteristics.Border, row.Characteristics.Background);

            Utl.ApplyImageCharacteristics(view.FindViewById<ImageView>(Resource.Id.ListItemImageView), row.Characteristics.Background, row.Characteristics.Border, ViewModel.Base.GridImageScaleFactor);

            TextView text = view.FindViewById<TextView>(Resource.Id.ListItemTextView);
            Utl.ApplyTextCharacteristics(text, row.Characteristics.Text, row.Characteristics.Border, ViewModel.Base.GridLineHeightScaleFactor);

            // The font scale is the product of the grid text and font factors. For example, 1.2 ×
            // 1.5 gives 1.8.
            Utl.ApplyFontCharacteristics(text, row.Characteristics.Font, ViewModel.Base.GridTextScaleFactor * ViewModel.Base.GridFontScaleFactor);

            return view;
        }
    }

    /// <summary>
    /// The fixed Name matches IndexGrid's default_searchable metadata. The SEARCH filter and the
    /// searchable XML let the system deliver queries here.
    /// </summary>
    [Activity(Label = "Search Results", Name = "androidclient.view.SearchIndex")]
    [IntentFilter(new[] { "android.intent.action.SEARCH" })]
    [MetaData("android.app.searchable", Resource = "@xml/searchable")]
    public class SearchIndex : ListActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // The action bar here is plain red rather than the nav-bar colour other screens use.
            this.ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.Red));

            // "query" is the extra key the search framework uses for the typed text. UpdateSearch
            // fills FilteredNodes from it.
            string query = this.Intent.GetStringExtra("query");
            ViewModel.Index.Idx.UpdateSearch(query);

            this.SetContentView(Resource.Layout.SearchIndex);
        }

        protected override void OnStart()
        {
            base.OnStart();

            Silverlight.Color c = ViewModel.Wallpaper.Wallpapr.Color;
            Color color = new Color(c.R, c.G, c.B, c.A);

            // Expects the list's parent in the SearchIndex layout to be a RelativeLayout holding
            // the wallpaper image view.
            RelativeLayout parent = this.ListView.Parent as RelativeLayout;
            ImageView wallpaperImageView = this.FindViewById<ImageView>(Resource.Id.WallpaperImageView);

            parent.SetBackgroundColor(color);

            if (Utl.WallpaperImageBuffer == null)
                Utl.WallpaperImageBuffer = ViewModel.Wallpaper.Wallpapr.Image;

            if (Utl.WallpaperImageBuffer != null)
            {
                if (Utl.WallpaperBitmap == null)
                    Utl.WallpaperBitmap = BitmapFactory.DecodeByteArray(Utl.WallpaperImageBuffer, 0, Utl.WallpaperImageBuffer.Length);

                if (Utl.WallpaperBitmapDrawable == null)
                    Utl.WallpaperBitmapDrawable = new BitmapDrawable(parent.Resources, Utl.WallpaperBitmap);

                Utl.WallpaperBitmapDrawable.SetAlpha((int)(ViewModel.Wallpaper.Wallpapr.Opacity * 255));
                wallpaperImageView.SetImageDrawable(Utl.WallpaperBitmapDrawable);
            }

            ViewModel.Characteristics characteristics = ViewModel.Search.Srch.Characteristics;
            // The empty view appears when FilteredNodes has no entries. It takes the search text
            // style, and the gravity is ORed so earlier flags are kept while left/top alignment is
            // added.
            Utl.ApplyTextCharacteristics(this.ListView.EmptyView as TextView, characteristics.Text, characteristics.Border, 1.0);
            (this.ListView.EmptyView as TextView).Gravity |= GravityFlags.Left | GravityFlags.Top;
            Utl.ApplyFontCharacteristics(this.ListView.EmptyView as TextView, characteristics.Font, ViewModel.Base.ListTextScaleFactor);

            // A divider height of zero removes the spacing between result rows.
            this.ListView.DividerHeight = 0;

            // The search is rerun on every start so FilteredNodes matches this intent's query even
            // if another search changed it meanwhile.
            ViewModel.Index.Idx.UpdateSearch(this.Intent.GetStringExtra("query"));
            this.ListAdapter = new SearchAdapter(this);
        }

        protected override void OnListItemClick(ListView l, View v, int position, long id)
        {
            base.OnListItemClick(l, v, position, id);

            // Ids with neither prefix give no intent, and the tap does nothing. Every node result
            // opens the list index, whatever the node's own style.
            string page = ViewModel.Index.FilteredNodes[position].Id;

            Intent intent = null;

            if (page.StartsWith("node"))
                intent = new Intent(this, typeof(Index));

            if (page.StartsWith("page"))
                intent = new Intent(this, typeof(Content));

            if (intent != null)
            {
                intent.PutExtra("Page", page);
                this.StartActivity(intent);
            }
        }
    }

    /// <summary>
    /// Serves result rows straight from ViewModel.Index.FilteredNodes. Rows are always styled from
    /// the search characteristics, not each element's own.
    /// </summary>
    public class SearchAdapter : BaseAdapter<IndexElement>
    {
        Activity context;

        public SearchAdapter(Activity context)
        {
            this.context = context;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override IndexElement this[int position]
        {
            get { return ViewModel.Index.FilteredNodes[position]; }
        }

        public override int Count
        {
            get { return ViewModel.Index.FilteredNodes.Count; }
        }

        /// <summary>
        /// The holder in the view's Tag skips repeated FindViewById calls. A recycled view without
        /// a holder is replaced by a fresh inflation. Inflating against the parent without
        /// attaching gives the row the list's layout params.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            IndexViewHolder viewHolder = null;

            View view = convertView;
            if (view != null)
                viewHolder = (IndexViewHolder)view.Tag;
            if (viewHolder == null)
            {
                viewHolder = new IndexViewHolder();
                view = context.LayoutInflater.Inflate(Resource.Layout.SearchRow, parent, false);

                viewHolder.Border = view.FindViewById<RelativeLayout>(Resource.Id.TopRelativeLayout);
                viewHolder.Image = view.FindViewById<ImageView>(Resource.Id.ListItemImageView);
                viewHolder.Label = view.FindViewById<TextView>(Resource.Id.ListItemTextView);
                viewHolder.LeftDetailLabel = view.FindViewById<TextView>(Resource.Id.ListItemDetailLeftLabelTextView);
                viewHolder.LeftDetailValue = view.FindViewById<TextView>(Resource.Id.ListItemDetailLeftValueTextView);
                viewHolder.RightDetailLabel = view.FindViewById<TextView>(Resource.Id.ListItemDetailRightLabelTextView);
                viewHolder.RightDetailValue = view.FindViewById<TextView>(Resource.Id.ListItemDetailRightValueTextView);
                viewHolder.TopLine = view.FindViewById<TextView>(Resource.Id.TopLineTextView);
                viewHolder.BottomLine = view.FindViewById<TextView>(Resource.Id.BottomLineTextView);

                view.Tag = viewHolder;
            }
            IndexElement element = ViewModel.Index.FilteredNodes[position];

            viewHolder.Label.Text = element.Label;

            // no image
            view.FindViewById<ImageView>(Resource.Id.ListItemImageView).Visibility = ViewStates.Gone;

            // no borders
            view.SetBackgroundColor(new Color(0, 0, 0, 0));

            // onlly specified characteristcs
            ViewModel.Characteristics characteristics = ViewModel.Search.Srch.Characteristics;
            Utl.ApplyTextCharacteristics(viewHolder.Label, characteristics.Text, characteristics.Border, 1.0);
            // The label height is fixed to the search line height, truncated to whole pixels, so
            // long labels are clipped rather than wrapped taller.
            viewHolder.Label.SetHeight((int)ViewModel.Search.Srch.Characteristics.Text.LineHeight);
            // The font scale is the list text factor times the list font factor, for example 1.0 ×
            // 1.25 = 1.25.
            Utl.ApplyFontCharacteristics(viewHolder.Label, characteristics.Font, ViewModel.Base.ListTextScaleFactor * ViewModel.Base.ListFontScaleFactor);
            // no detail lines and no top/bottom line
            viewHolder.LeftDetailLabel.Visibility = ViewStates.Gone;
            viewHolder.LeftDetailValue.Visibility = ViewStates.Gone;
            viewHolder.RightDetailLabel.Visibility = ViewStates.Gone;
            viewHolder.RightDetailValue.Visibility = ViewStates.Gone;
            viewHolder.TopLine.Visibility = ViewStates.Gone;
            viewHolder.BottomLine.Visibility = ViewStates.Gone;

            return view;
        }

        // Implement the ViewHolder pattern: it's an optional optimization
        // that reduces time-consuming view inflation and calls to findViewById.
        // Each row in the ListView gets a wrapper for the row's layout views.
        private class IndexViewHolder : Java.Lang.Object
        {
            // Standard properties on all views:
            public RelativeLayout Border { get; set; }
            public ImageView Image { get; set; }
            public TextView Label { get; set; }
            public TextView LeftDetailLabel { get; set; }
            public TextView LeftDetailValue { get; set; }
            public TextView RightDetailLabel { get; set; }
            public TextView RightDetailValue { get; set; }
            public TextView TopLine { get; set; }
            public TextView BottomLine { get; set; }
       }
    }

    /// <summary>
    /// NoHistory drops this activity once it navigates away, so Back from the index does not return
    /// here.
    /// </summary>
    [Activity(Theme = "@android:style/Theme.Holo", NoHistory = true, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class Startup : Activity
    {
        /// <summary>
        /// A nesting count of running operations. The bar appears when it rises from 0 to 1 and
        /// hides when it falls back to 0, so overlapping operations keep the bar up until the last
        /// one ends.
        /// </summary>
        int pdCount = 0;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Resets the saved-file flags and the coach-mark count before anything reads them,
            // then positions the view model on the root "index" page.
            ViewModel.Base.AppInitialized = true;
            this.SetContentView(Resource.Layout.Startup);
            ViewModel.Base.BaselineFilesSaved = false;
            ViewModel.Base.UpdateFilesSaved = false;
            ViewModel.Base.CoachMarksViews = 0;

            ViewModel.Index.Idx.NavigatedTo("index");

            ViewModel.IndexElement.Style style = ViewModel.Base.IndexNode.NodeStyle;
            // An index style that is neither list nor grid opens the index as a list.
            Intent intent = new Intent(this, typeof(Index));
            if (style == ViewModel.IndexElement.Style.List)
                intent = new Intent(this, typeof(Index));
            else if (style == ViewModel.IndexElement.Style.Grid)
                intent = new Intent(this, typeof(IndexGrid));
            intent.PutExtra("Page", "index");
            // ClearTop removes any activities above an existing index in the task before the index
            // opens.
            intent.AddFlags(ActivityFlags.ClearTop);
            this.StartActivity(intent);
        }

        void emailAddress_Click(object sender, EventArgs e)
        {
            (sender as EditText).FocusableInTouchMode = true;
            InputMethodManager imm = (InputMethodManager)this.GetSystemService(Context.InputMethodService);
            imm.ShowSoftInput(sender as EditText, ShowFlags.Implicit);
            (sender as EditText).SelectAll();
        }

        void emailAddress_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            if (e != null && e.ActionId == Android.Views.InputMethods.ImeAction.Done)
            {
                InputMethodManager imm = (InputMethodManager)this.GetSystemService(Context.InputMethodService);
                imm.HideSoftInputFromWindow((sender as EditText).WindowToken, HideSoftInputFlags.None);
            }
        }

        private void StartProgressBar()
        {
            this.pdCount++;
            if (this.pdCount == 1)
                this.FindViewById<LinearLayout>(Resource.Id.ProgressBarLinearLayout).Visibility = ViewStates.Visible;
        }

        private void StopProgressBar()
        {
            this.pdCount--;
            if (this.pdCount == 0)
                this.FindViewById<LinearLayout>(Resource.Id.ProgressBarLinearLayout).Visibility = ViewStates.Invisible;
        }

        private void NavigateToIndexGrid()
        {
            Intent intent = new Intent(this, typeof(IndexGrid));
            intent.PutExtra("Page", "index");
            intent.AddFlags(ActivityFlags.ClearTop);
            // The scroll view is hidden before the grid starts, so the form does not stay visible
            // during the switch.
            this.FindViewById<ScrollView>(Resource.Id.TopScrollView).Visibility = ViewStates.Invisible;
            this.StartActivity(intent);
        }

        private void ProgressStart()
        {
            StartProgressBar();
        }

        private void ProgressStop()
        {
            StopProgressBar();
        }
    }
}

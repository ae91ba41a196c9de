/*
 * Maps view-model presentation settings onto Android views (colors, borders, fonts, text layout
 * and images), inserts AdMob banners and builds the options menu for the Content activity. One
 * instance, reached through Utl, also caches the wallpaper bytes, decoded bitmap and drawable so
 * that activities share a single decode. SetupMenu adds one Android menu item per view-model menu
 * entry and attaches a click listener chosen by the entry's action. The nested MenuClickListeners
 * class supplies those listeners, and all of them share the context and activity from the most
 * recent MenuClickListeners construction. Listeners that need their view-model entry find it again
 * by matching its label against the clicked item's title.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Gms.Ads;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Microsoft.AppCenter.Analytics;
using AndroidX.Core.Text;
using Color = Android.Graphics.Color;
using MenuItem = Android.Views.IMenuItem;

using Silverlight;
using Shared.ViewModel;

namespace AndroidClient.View
{
    public class Utilities
    {
        /// <summary>
        /// This holds the most recently built search menu item; the submit handler reads this field
        /// rather than a captured local, so it always acts on the latest search item.
        /// </summary>
        private MenuItem searchMenuItem;
        /// <summary>
        /// The private constructor plus this static instance make Utl the single shared copy that
        /// every activity reads and writes.
        /// </summary>
        private static readonly Utilities _utilities = new Utilities();

        public static Utilities Utl
        {
            get { return _utilities; }
        }

        /// <summary>
        /// The wallpaper cache is filled lazily by Content.OnStart, buffer first, then bitmap, then
        /// drawable; each stays null until its step runs.
        /// </summary>
        public byte[] WallpaperImageBuffer { get; set; }
        public Bitmap WallpaperBitmap { get; set; }
        public BitmapDrawable WallpaperBitmapDrawable { get; set; }

        private Utilities()
        {
            WallpaperBitmap = null;
            WallpaperBitmapDrawable = null;
        }

        public void ApplyBorderCharacteristics(RelativeLayout border, BorderCharacteristics borderCharacteristics, BackgroundCharacteristics backgroundCharacteristics)
        {
            GradientDrawable backgroundShape = new GradientDrawable();
            Silverlight.Color backgroundColor = backgroundCharacteristics.Color;
            Color androidBackgroundColor = new Color(backgroundColor.R, backgroundColor.G, backgroundColor.B, backgroundColor.A);
            Silverlight.Color borderColor = borderCharacteristics.Color;
            Color androidBorderColor = new Color(borderColor.R, borderColor.G, borderColor.B, borderColor.A);
            backgroundShape.SetColor(androidBackgroundColor.ToArgb());
            // Only the left thickness sets the stroke, plus one pixel; for example Left 2.0 gives
            // a 3-pixel stroke on all four sides.
            backgroundShape.SetStroke((int)(borderCharacteristics.Thickness.Left + 1), androidBorderColor);
            // The top-left radius is used for every corner, so per-corner radii are not
            // reproduced.
            backgroundShape.SetCornerRadius((float)borderCharacteristics.Radius.TopLeft);
            border.Background = backgroundShape;
        }

        /// <summary>
        /// Bold and italic map onto Android typeface flags; any other weight or style leaves the
        /// text normal.
        /// </summary>
        public void ApplyFontCharacteristics(TextView label, FontCharacteristics characteristics, double scalefactor)
        {
            var fontWeightType = characteristics.Weight.Weight;
            var fontStyleType = characteristics.Style.Style;
            // The flags start from Normal and are OR-ed, so bold plus italic combines into
            // BoldItalic.
            var fontStyle = TypefaceStyle.Normal;

            if (fontWeightType == FontWeightType.Bold)
                fontStyle |= TypefaceStyle.Bold;
            if (fontStyleType == FontStyleType.Italic)
                fontStyle |= TypefaceStyle.Italic;
            label.SetTypeface(Typeface.Default, fontStyle);
            // The size is in dip and multiplied by both scales; for example a size of 14 at scale
            // 1.0 with device scale 1.5 gives 21 dip.
            label.SetTextSize(ComplexUnitType.Dip, (float)(characteristics.Size * scalefactor * Base.DeviceScaleFactor));
        }

        public void ApplyImageCharacteristics(ImageView view, BackgroundCharacteristics backgroundCharacteristics, BorderCharacteristics borderCharacteristics, double scaleFactor)
        {
            var contents = backgroundCharacteristics.Image;
            Bitmap b = null;
            // With no image bytes, or bytes BitmapFactory cannot decode (it returns null), the
            // fallback below is used instead.
            if (contents != null)
                b = BitmapFactory.DecodeByteArray(contents, 0, contents.Length);

            if (b == null)
            {
                // The fallback is a 256×256 bitmap filled solid red, so a missing image shows up
                // as a red block.
                b = Bitmap.CreateBitmap(256, 256, Bitmap.Config.Argb8888);
                b.EraseColor(Color.Red);
            }
            // Both dimensions are multiplied by both scales and truncated; for example a 100×50
            // image at 1.0 with device scale 2.0 becomes 200×100. A result under one pixel
            // truncates to 0, which CreateScaledBitmap rejects with an exception.
            var bitmap = Bitmap.CreateScaledBitmap(b, (int)(b.Width * scaleFactor * Base.DeviceScaleFactor), (int)(b.Height * scaleFactor * Base.DeviceScaleFactor), false);
            view.SetImageBitmap(bitmap);

            var thickness = borderCharacteristics.Thickness;
            // The border thickness becomes image padding in raw pixels, with no device scaling.
            view.SetPadding((int)thickness.Left, (int)thickness.Top, (int)thickness.Right, (int)thickness.Bottom);
            // Only None and UniformToFill change the scale type; any other stretch keeps whatever
            // scale type the view already has.
            if (backgroundCharacteristics.Stretch == Stretch.None)
                view.SetScaleType(ImageView.ScaleType.Center);
            else if (backgroundCharacteristics.Stretch == Stretch.UniformToFill)
                view.SetScaleType(ImageView.ScaleType.CenterCrop);
            // Opacity is applied to the whole view as a 0–1 alpha.
            view.Alpha = (float)backgroundCharacteristics.Opacity;
        }

        public void ApplyTextCharacteristics(TextView label, TextCharacteristics textCharacteristics, BorderCharacteristics borderCharacteristics, double scaleFactor)
        {
            Silverlight.Color color = textCharacteristics.Color;
            Color androidcolor = new Color(color.R, color.G, color.B, color.A);
            label.SetTextColor(androidcolor);
            color = textCharacteristics.Background;
            androidcolor = new Color(color.R, color.G, color.B, color.A);
            label.SetBackgroundColor(androidcolor);
            HorizontalAlignment horizontalAlignment = textCharacteristics.HorizontalAlignment;
            VerticalAlignment verticalAlignment = textCharacteristics.VerticalAlignment;
            // Gravity starts empty, so an alignment matching none of the listed cases adds no flag
            // for that axis.
            GravityFlags gravity = new GravityFlags();
            if (horizontalAlignment == HorizontalAlignment.Left)
                gravity |= GravityFlags.Left;
            else if (horizontalAlignment == HorizontalAlignment.Center)
                gravity |= GravityFlags.CenterHorizontal;
            else if (horizontalAlignment == HorizontalAlignment.Right)
                gravity |= GravityFlags.Right;
            if (verticalAlignment == VerticalAlignment.Top)
                gravity |= GravityFlags.Top;
            else if (verticalAlignment == VerticalAlignment.Center)
                gravity |= GravityFlags.CenterVertical;
            else if (verticalAlignment == VerticalAlignment.Bottom)
                gravity |= GravityFlags.Bottom;
            label.Gravity = gravity;
            // SetHeight takes pixels; for example a line height of 20 at scale 1.0 with device
            // scale 1.5 gives 30.
            label.SetHeight((int)(textCharacteristics.LineHeight * scaleFactor * Base.DeviceScaleFactor));
            // A null border leaves zero margins on all sides.
            var thickness = new Thickness(0.0);
            if (borderCharacteristics != null)
                thickness = borderCharacteristics.Thickness;
            // The label must already have margin-capable layout params from its parent; otherwise
            // the cast yields null and SetMargins throws.
            var parms = label.LayoutParameters as ViewGroup.MarginLayoutParams;
            parms.SetMargins((int)thickness.Left, (int)thickness.Top, (int)thickness.Right, (int)thickness.Bottom);
        }

        /// <summary>
        /// Creates a fresh smart-banner AdView on every call, adds it to the container and then
        /// starts loading it; the height arguments are not read.
        /// </summary>
        public void SetupAdBanner(Context context, ViewGroup view, int headerFooterHeight, int screenHeight)
        {
            AdView adView = new AdView(context);
            adView.AdUnitId = Base.AdUnitId;
            adView.AdSize = AdSize.SmartBanner;

            // Load failures are only reported to analytics; the empty banner stays in the
            // container.
            adView.AdListener = new PrineniaAdListener();
            AdRequest.Builder builder = new AdRequest.Builder();
            
            view.AddView(adView);
            adView.LoadAd(builder.Build());
        }

        public void SetupMenu(Context c, Activity a, IMenu menu, MenuClickListeners menuClickListeners)
        {
            if (Shared.ViewModel.Menu.CurrentMenu != null)
            {
                // Items are added in the order the view model enumerates them.
                foreach (Shared.ViewModel.MenuItem menuItem in Shared.ViewModel.Menu.CurrentMenu)
                {
                    MenuItem androidMenuItem = menu.Add(menuItem.Label);
                    // The title is later matched by the click listeners against view-model labels,
                    // so labels need to be unique for lookups to find the intended entry.
                    androidMenuItem.SetTitle(menuItem.Label);
                    var contents = menuItem.IconContents;
                    if (contents != null)
                    {
                        var b = BitmapFactory.DecodeByteArray(contents, 0, contents.Length);
                        BitmapDrawable icon = new BitmapDrawable(a.Resources, b);
                        androidMenuItem.SetIcon(icon);
                    }
                    // Action-bar placement and the search action view are set only on API 11 and
                    // later; older devices get a plain item with its label, icon and listener.
                    if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.Honeycomb)
                    {
                        androidMenuItem.SetShowAsAction(ShowAsAction.Ifroom);
                        if (menuItem.Action == Shared.ViewModel.Actions.Search)
                        {
                            searchMenuItem = androidMenuItem;
                            SearchView searchView = new SearchView(a);
                            androidMenuItem.SetActionView(searchView);

                            // The search view takes its searchable configuration from the hosting
                            // activity's component.
                            SearchManager searchManager = (SearchManager)c.GetSystemService(Context.SearchService);
                            searchView.SetSearchableInfo(searchManager.GetSearchableInfo(a.ComponentName));
                            searchView.SetIconifiedByDefault(true);
                            searchView.QueryTextSubmit += (sender, e) => {
                                SearchView view = (SearchView)searchMenuItem.ActionView;
                                // Toggling iconified-by-default off and back on runs after each
                                // submit, and Handled = false leaves the query to the SearchView's
                                // own submit handling.
                                view.SetIconifiedByDefault(false);
                                view.SetIconifiedByDefault(true);
                                e.Handled = false;
                            };
                        }
                    }
                    // Actions without a listener class return null here, so such items get no
                    // click listener.
                    androidMenuItem.SetOnMenuItemClickListener(menuClickListeners.SelectClickHandler(menuItem.Action));
                }
            }
        }

        /// <summary>
        /// Only load failures are overridden; the error code and message are reported when
        /// analytics is enabled.
        /// </summary>
        private class PrineniaAdListener : AdListener
        {
            public override void OnAdFailedToLoad(LoadAdError error)
            {
                base.OnAdFailedToLoad(error);
                if (Base.AnalyticsEnabled)
                {
                    string eventName = "AdMob AdFailed";
                    Dictionary<string, string> properties = new Dictionary<string, string>
                    {
                        {"Code", $"{error.Code}"},
                        {"Message", $"{error.Message}"}
                    };
                    Analytics.TrackEvent(eventName, properties);
                }
            }
        }

        /// <summary>
        /// Both fields are static, so every new MenuClickListeners replaces the context and
        /// activity that all listeners, old and new, use from then on.
        /// </summary>
        public class MenuClickListeners
        {
            private static Context _context;
            private static Activity _activity;

            public MenuClickListeners(Context c, Activity a)
            {
                _context = c;
                _activity = a;
            }

            /// <summary>
            /// Each action is tested separately and matches at most one branch; an unlisted action
            /// returns null.
            /// </summary>
            public IMenuItemOnMenuItemClickListener SelectClickHandler(Shared.ViewModel.Actions action)
            {
                IMenuItemOnMenuItemClickListener listener = null;
                if (action == Shared.ViewModel.Actions.Bookmark)
                {
                    listener = new BookmarkActionClickListener();
                }
                if (action == Shared.ViewModel.Actions.Page)
                {
                    listener = new PageActionClickListener();
                }
                if (action == Shared.ViewModel.Actions.Search)
                {
                    listener = new SearchActionClickListener();
                }
                if (action == Shared.ViewModel.Actions.Settings)
                {
                    listener = new SettingsActionClickListener();
                }
                if (action == Shared.ViewModel.Actions.ShareViaEmail)
                {
                    listener = new ShareViaEmailActionClickListener();
                }
                if (action == Shared.ViewModel.Actions.ShareViaSMS)
                {
                    listener = new ShareViaSMSActionClickListener();
                }
                return listener;
            }

            class SearchActionClickListener : Java.Lang.Object, IMenuItemOnMenuItemClickListener
            {
                public bool OnMenuItemClick(MenuItem menuItem)
                {
                    Toast.MakeText(_context, "Search Menu item works!", ToastLength.Short).Show();
                    // A toast is shown first, then the activity's search request opens the search
                    // UI routed by its searchable metadata.
                    _activity.OnSearchRequested();
                    return true;
                }
            }

            class PageActionClickListener : Java.Lang.Object, IMenuItemOnMenuItemClickListener
            {
                public bool OnMenuItemClick(MenuItem menuItem)
                {
                    // First throws InvalidOperationException when no view-model entry carries the
                    // clicked title; with duplicate labels the earliest entry in menu order wins.
                    Shared.ViewModel.MenuItem vm = Shared.ViewModel.Menu.CurrentMenu
                        .Cast<Shared.ViewModel.MenuItem>()
                        .Where(mi => mi.Label == menuItem.TitleFormatted.ToString())
                        .First();

                    // The new Content activity receives the entry's page in the "Page" extra,
                    // which its OnCreate and OnStart pass to NavigatedTo.
                    Intent i = new Intent(_context, typeof(Content));
                    i.PutExtra("Page", vm.Page);
                    _activity.StartActivity(i);
                    return true;
                }
            }

            class ShareViaSMSActionClickListener : Java.Lang.Object, IMenuItemOnMenuItemClickListener
            {
                public bool OnMenuItemClick(MenuItem menuItem)
                {
                    Shared.ViewModel.MenuItem vm = Shared.ViewModel.Menu.CurrentMenu
                        .Cast<Shared.ViewModel.MenuItem>()
                        .Where(mi => mi.Label == menuItem.TitleFormatted.ToString())
                        .First();

                    // SENDTO with a bare "sms:" URI sends the intent to SMS apps, and sms_body
                    // pre-fills the message text.
                    Intent i = new Intent(Intent.ActionSendto, Android.Net.Uri.Parse("sms:"));
                    i.PutExtra("sms_body", vm.Body);
                    try
                    {
                        _activity.StartActivity(i);
                    } catch(System.Exception)
                    {
                        Toast.MakeText(_context, "SMS menu item works", ToastLength.Short).Show();
                    }
                    return true;
                }
            }

            class ShareViaEmailActionClickListener : Java.Lang.Object, IMenuItemOnMenuItemClickListener
            {
                public bool OnMenuItemClick(MenuItem menuItem)
                {
                    Shared.ViewModel.MenuItem vm = Shared.ViewModel.Menu.CurrentMenu
                        .Cast<Shared.ViewModel.MenuItem>()
                        .Where(mi => mi.Label == menuItem.TitleFormatted.ToString())
                        .First();

                    Intent i = new Intent(Intent.ActionSend);
                    i.PutExtra(Intent.ExtraSubject, vm.Subject);
                    // The body is turned from HTML into styled text in legacy mode before it is
                    // attached.
                    i.PutExtra(Intent.ExtraText, HtmlCompat.FromHtml(vm.Body, HtmlCompat.FromHtmlModeLegacy));
                    // The message/rfc822 type limits the chooser to apps that handle email.
                    i.SetType("message/rfc822");
                    try
                    {
                        _activity.StartActivity(i);
                    } 
                    catch (System.Exception)
                    {
                        Toast.MakeText(_context, "Email menu item works", ToastLength.Short).Show();
                    }
                    return true;
                }
            }

            class SettingsActionClickListener : Java.Lang.Object, IMenuItemOnMenuItemClickListener
            {
                public bool OnMenuItemClick(MenuItem menuItem)
                {
                    // The only effect of this action is a short toast.
                    Toast.MakeText(_context, "Settings Menu item works!", ToastLength.Short).Show();
                    return true;
                }
            }

            class BookmarkActionClickListener : Java.Lang.Object, IMenuItemOnMenuItemClickListener
            {
                public bool OnMenuItemClick(MenuItem menuItem)
                {
                    // The bookmark action likewise only shows a toast.
                    Toast.MakeText(_context, "Menu item works!", ToastLength.Short).Show();
                    return true;
                }
            }
        }
    }
}

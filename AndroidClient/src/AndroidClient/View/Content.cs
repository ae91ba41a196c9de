/*
 * Shows one content page in a WebView between a styled header and footer, with action-bar colors,
 * wallpaper and options menu taken from shared view-model state. OnCreate points the shared
 * Content view model at the page named by the intent's "Page" extra, loads that page's URL and
 * records the screen height. OnStart repeats that navigation and rebuilds the wallpaper, title,
 * header and footer each time the activity becomes visible. Styling, ad banners, the cached
 * wallpaper and menu construction are delegated to the Utilities singleton. Cookies are flushed on
 * pause, on resume and after each page load, and SSL errors are logged before the load is
 * cancelled.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Microsoft.AppCenter.Analytics;
using Color = Android.Graphics.Color;
using MenuItem = Android.Views.IMenuItem;

using Silverlight;
using Uri = System.Uri;
using Shared.ViewModel;
using Java.Lang;

namespace AndroidClient.View
{
    /// <summary>
    /// Portrait only. The metadata names the activity that OnSearchRequested routes search queries
    /// to, which the search menu item and search action rely on.
    /// </summary>
    [Activity(Label = "Content", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    [MetaData("android.app.default_searchable", Value = "androidclient.view.SearchIndex")]
    public class Content : Activity
    {
        /// <summary>
        /// The header and footer containers are refilled on every OnStart; screenHeight is read
        /// once here in OnCreate and later passed to SetupAdBanner.
        /// </summary>
        protected ViewGroup headerView;
        protected ViewGroup footerView;
        protected int screenHeight;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.Red));

            // This must run before CurrentPage is read below, because the URL that gets loaded
            // comes from the page this call selects.
            Shared.ViewModel.Content.Contnt.NavigatedTo(this.Intent.GetStringExtra("Page"));
            Silverlight.Color titleBackgroundColor = Shared.ViewModel.Base.AppearanceNavBarColor;
            // Silverlight colors are converted component by component into Android's (r, g, b, a)
            // constructor; the same conversion appears throughout both files.
            ActionBar.SetBackgroundDrawable(new ColorDrawable(new Color(titleBackgroundColor.R, titleBackgroundColor.G, titleBackgroundColor.B, titleBackgroundColor.A)));
            
            // The layout must be set before any FindViewById call, or every lookup below returns
            // null.
            SetContentView(Resource.Layout.Content);

            Uri url = Shared.ViewModel.Content.Contnt.CurrentPage;
            // Each setting is applied to the WebView found again by id; enabling JavaScript and
            // built-in pinch zoom only affects pages loaded after this point.
            FindViewById<WebView>(Resource.Id.webview).Settings.JavaScriptEnabled = true;
            FindViewById<WebView>(Resource.Id.webview).Settings.BuiltInZoomControls = true;
            // Once a client is set, link navigation stays inside this WebView instead of opening a
            // browser; the client also flushes cookies and handles SSL failures.
            FindViewById<WebView>(Resource.Id.webview).SetWebViewClient(new ContentWebViewClient());
            // OriginalString passes the URL exactly as the view model built it, without Uri
            // normalisation.
            FindViewById<WebView>(Resource.Id.webview).LoadUrl(url.OriginalString);

            headerView = FindViewById<ViewGroup>(Resource.Id.headerView);
            footerView = FindViewById<ViewGroup>(Resource.Id.footerView);
            // HeightPixels is the display height in physical pixels, not dip.
            DisplayMetrics displaymetrics = new DisplayMetrics();
            WindowManager.DefaultDisplay.GetMetrics(displaymetrics);
            screenHeight = displaymetrics.HeightPixels;
        }

        protected override void OnStart()
        {
            base.OnStart();

            // The Page extra and the current UTC time are sent as string properties only when
            // analytics is turned on.
            if (Base.AnalyticsEnabled)
            {
                string eventName = "Content.OnStart";
                Dictionary<string, string> properties = new Dictionary<string, string>
                {
                    {"Page", $"{Intent.GetStringExtra("Page")}"},
                    {"Time", $"{System.DateTime.UtcNow}"}
                };
                Analytics.TrackEvent(eventName, properties);
            }

            // The wallpaper color fills the ImageView's parent, so the layout must place
            // wallpaperImageView directly inside a RelativeLayout; any other parent makes the cast
            // yield null and the next call throw.
            Silverlight.Color backgroundColor = Wallpaper.Wallpapr.Color;
            Android.Graphics.Color background = new Android.Graphics.Color(backgroundColor.R, backgroundColor.G, backgroundColor.B, backgroundColor.A);
            ImageView wpImageView = FindViewById<ImageView>(Resource.Id.wallpaperImageView);
            var relativeLayout = wpImageView.Parent as RelativeLayout;
            relativeLayout.SetBackgroundColor(background);

            // The wallpaper bytes, bitmap and drawable are cached on the Utilities singleton, so
            // only the first Content activity decodes the image and later ones reuse the same
            // objects. If the view model has no image, the buffer stays null and the check runs
            // again on the next start.
            if (Utilities.Utl.WallpaperImageBuffer == null)
                Utilities.Utl.WallpaperImageBuffer = Shared.ViewModel.Wallpaper.Wallpapr.Image;
            if (Utilities.Utl.WallpaperImageBuffer != null)
            {
                if (Utilities.Utl.WallpaperBitmap == null)
                    Utilities.Utl.WallpaperBitmap = BitmapFactory.DecodeByteArray(Utilities.Utl.WallpaperImageBuffer, 0, Utilities.Utl.WallpaperImageBuffer.Length);
                if (Utilities.Utl.WallpaperBitmapDrawable == null)
                    Utilities.Utl.WallpaperBitmapDrawable = new BitmapDrawable(relativeLayout.Resources, Utilities.Utl.WallpaperBitmap);
                // Opacity is a 0–1 fraction scaled to a 0–255 alpha and truncated; for example 0.5
                // gives (int)127.5 = 127. The alpha is reapplied on every start even when the
                // drawable comes from the cache.
                Utilities.Utl.WallpaperBitmapDrawable.SetAlpha((int)(Shared.ViewModel.Wallpaper.Wallpapr.Opacity * 255));
                wpImageView.SetImageDrawable(Utilities.Utl.WallpaperBitmapDrawable);
            }

            // Repeating the navigation here points the shared view model back at this activity's
            // page when it returns to the foreground, so the title, header and footer read from
            // Base.CurrentNode below belong to this page.
            Shared.ViewModel.Content.Contnt.NavigatedTo(this.Intent.GetStringExtra("Page"));
            ActionBar.Title = Shared.ViewModel.Base.CurrentNode.Label;
            var ss = new SpannableString(ActionBar.Title);
            Silverlight.Color textColor = Base.AppearanceNavBarTextColor;
            // The span covers the whole title from 0 to its length and recolours it with the
            // nav-bar text color.
            ss.SetSpan(new ForegroundColorSpan(new Color(textColor.R, textColor.G, textColor.B, textColor.A)), 0, ss.Length(), SpanTypes.InclusiveInclusive);
            ActionBar.TitleFormatted = ss;

            // An ad in the header takes the place of the header content; otherwise the header
            // shows content or is hidden when collapsed. Views from an earlier start are removed
            // first.
            headerView.RemoveAllViews();
            // The position is compared as an exact, case-sensitive string; any value other than
            // "header" falls through to the content branch.
            if (Base.AdsEnabled && Base.AdPosition == "header") 
            {
                Utilities.Utl.SetupAdBanner(this, headerView, Base.CurrentNode.Header.Height, screenHeight);
            } 
            else if (Base.CurrentNode.Header.Visibility != Visibility.Collapsed)
            {
                Android.Views.View view = LayoutInflater.Inflate(Resource.Layout.DefaultLayout, null);
                TextView headerLabel = view.FindViewById<TextView>(Resource.Id.textView);
                headerLabel.Text = Shared.ViewModel.Base.CurrentNode.Header.Content;

                // Styling runs in order on the inflated layout: border and fill on the icon
                // border, text color and alignment, then font, then image, each at scale 1.0.
                Shared.ViewModel.Characteristics characteristics = Shared.ViewModel.Base.CurrentNode.Header.Characteristics;
                Utilities.Utl.ApplyBorderCharacteristics(view.FindViewById<RelativeLayout>(Resource.Id.iconborder), characteristics.Border, characteristics.Background);
                Utilities.Utl.ApplyTextCharacteristics(view.FindViewById<TextView>(Resource.Id.textView), characteristics.Text, characteristics.Border, 1.0);
				Utilities.Utl.ApplyFontCharacteristics(view.FindViewById<TextView>(Resource.Id.textView), characteristics.Font, 1.0);
                Utilities.Utl.ApplyImageCharacteristics(view.FindViewById<ImageView>(Resource.Id.imageView), characteristics.Background, characteristics.Border, 1.0);
                headerView.AddView(view);
            }
            else
            {
                // A collapsed header removes its container from the layout entirely instead of
                // leaving blank space.
                headerView.Visibility = ViewStates.Gone;
            }

            // The footer follows the same three-way choice as the header, keyed on the "footer" ad
            // position and the node's Footer settings.
            footerView.RemoveAllViews();
            if (Base.AdsEnabled && Base.AdPosition == "footer")
            {
                Utilities.Utl.SetupAdBanner(this, footerView, Base.CurrentNode.Footer.Height, screenHeight);
            }
            else if (Base.CurrentNode.Footer.Visibility != Visibility.Collapsed) 
            {
                Android.Views.View footerlayout = LayoutInflater.Inflate(Resource.Layout.DefaultLayout, null);
                TextView footerLabel = footerlayout.FindViewById<TextView>(Resource.Id.textView);
                footerLabel.Text = Shared.ViewModel.Base.CurrentNode.Footer.Content;

                Shared.ViewModel.Characteristics characteristics = Shared.ViewModel.Base.CurrentNode.Footer.Characteristics;
                Utilities.Utl.ApplyBorderCharacteristics(footerlayout.FindViewById<RelativeLayout>(Resource.Id.iconborder), characteristics.Border, characteristics.Background);
                Utilities.Utl.ApplyTextCharacteristics(footerlayout.FindViewById<TextView>(Resource.Id.textView), characteristics.Text, characteristics.Border, 1.0);
                Utilities.Utl.ApplyFontCharacteristics(footerlayout.FindViewById<TextView>(Resource.Id.textView), characteristics.Font, 1.0);
                Utilities.Utl.ApplyImageCharacteristics(footerlayout.FindViewById<ImageView>(Resource.Id.imageView), characteristics.Background, characteristics.Border, 1.0);
                footerView.AddView(footerlayout);
            } 
            else
            {
                footerView.Visibility = ViewStates.Gone;
            }
            
        }

        protected override void OnPause()
        {
            base.OnPause();
            // Flushing writes the WebView's in-memory cookies to persistent storage, so they
            // survive if the process is killed while paused.
            Android.Webkit.CookieManager.Instance.Flush();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // A new AndroidContext is created only when none is set, which gives later readers of
            // FileSystem.Context.Instance a value after the activity resumes.
            if (FileSystem.Context.Instance == null)
                FileSystem.Context.Instance = new AndroidContext();
            Android.Webkit.CookieManager.Instance.Flush();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // The menu is built only when the view model has a current menu. Each call creates a
            // new MenuClickListeners, which rebinds its static context and activity to this
            // activity.
            if (Shared.ViewModel.Menu.CurrentMenu != null)
            {
                Utilities.MenuClickListeners menuClickListeners = new Utilities.MenuClickListeners(this.ApplicationContext, this);
                Utilities.Utl.SetupMenu(this.ApplicationContext, this, menu, menuClickListeners);
            }
            return base.OnCreateOptionsMenu(menu);
        }

    }

    /// <summary>
    /// Installed on the content WebView: it persists cookies after each page finishes loading and
    /// turns certificate errors into an analytics event followed by cancellation.
    /// </summary>
    public class ContentWebViewClient : WebViewClient
    {

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            Android.Webkit.CookieManager.Instance.Flush();
        }

        public override void OnReceivedSslError(WebView view, SslErrorHandler handler, Android.Net.Http.SslError error)
        {
            base.OnReceivedSslError(view, handler, error);

            if (Base.AnalyticsEnabled)
            {
                string eventName = "Content.OnReceivedSslError";
                Dictionary<string, string> properties = new Dictionary<string, string>
                {
                    {"URL", $"{error.Url}"}
                };
                // Only these four error kinds get an "SSL Error" description; any other kind is
                // logged with just its URL and time.
                switch (error.PrimaryError)
                {
                    case Android.Net.Http.SslErrorType.Untrusted:
                        properties.Add("SSL Error", "The certificate authority is not trusted.");
                        break;
                    case Android.Net.Http.SslErrorType.Expired:
                        properties.Add("SSL Error", "The certificate has expired.");
                        break;
                    case Android.Net.Http.SslErrorType.Idmismatch:
                        properties.Add("SSL Error", "The certificate Hostname mismatch.");
                        break;
                    case Android.Net.Http.SslErrorType.Notyetvalid:
                        properties.Add("SSL Error", "The certificate is not yet valid.");
                        break;
                }
                properties.Add("Time", $"{System.DateTime.UtcNow}");
                Analytics.TrackEvent(eventName, properties);
            }
            // The load is cancelled whether or not analytics is enabled, so a page with a
            // certificate error never shows.
            handler.Cancel();
        }
    }
}

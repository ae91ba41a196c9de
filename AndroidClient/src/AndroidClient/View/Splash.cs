/*
 * Launcher activity that prepares process-wide state and then hands off to Startup. It sets up
 * Xamarin.Essentials, the file-system and service-layer contexts, and the screen scale factors
 * from the display width. App Center and Mobile Ads start only when their shared flags are on.
 * NoHistory keeps this screen off the back stack.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Gcm.Client;
using Xamarin.Essentials;
using Android.Util;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Android.Gms.Ads;

namespace AndroidClient.View
{
	[Activity(MainLauncher = true, Theme = "@style/Theme.Splash", NoHistory = true, Icon = "@drawable/icon", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public class Splash : Activity
	{
		public static Splash Instance = null;

		private void RegisterWithGCM()
		{
			// Check to ensure everything's set up right
			GcmClient.CheckDevice(this);
			GcmClient.CheckManifest(this);

			Android.Util.Log.Info("MainActivity", "Registering...");

			GcmClient.Register(this, new string[] { "YOUR_GCM_SENDER_ID" });

		}

		protected override void OnCreate(Bundle bundle)
		{
			// Set before base.OnCreate, so the static reference is available as soon as setup
			// starts.
			Splash.Instance = this;

			base.OnCreate(bundle);

			Platform.Init(this, bundle);

			// Replaces any existing context every time. Index.OnResume only fills it when it is
			// null.
			FileSystem.Context.Instance = new AndroidContext();

			ServiceLayer.Context.Instance = new AndroidServiceAccessLayerContext(this);

			DisplayMetrics displayMetrics = this.Resources.DisplayMetrics;

			int screenHeight = displayMetrics.HeightPixels;

			int screenWidth = displayMetrics.WidthPixels;

			// Screen width divided by the normalized width. For example, a width of 1080 against a
			// normalized width of 720 gives 1.5.
			Shared.ViewModel.Base.DeviceScaleFactor = ((double)screenWidth) / Shared.ViewModel.Base.NormalizedScreenWidth;

			if (screenWidth < Shared.ViewModel.Base.NormalizedScreenWidth)
			{
				Shared.ViewModel.Base.GridFontScaleFactor = Shared.ViewModel.Base.NormalizedScreenWidth / 330d;
				// On screens narrower than the normalized width, list fonts are doubled.
				Shared.ViewModel.Base.ListFontScaleFactor = 2;
			}
			else
			{
				Shared.ViewModel.Base.GridFontScaleFactor = 1;
				Shared.ViewModel.Base.ListFontScaleFactor = 1;
			}

			if (Shared.ViewModel.Base.AnalyticsEnabled)
			{
				// Started under the same flag that guards Analytics.TrackEvent in Index.OnStart.
				AppCenter.Start(Shared.ViewModel.Base.AnalyticsKey, typeof(Analytics), typeof(Crashes));
			}

			if (Shared.ViewModel.Base.AdsEnabled)
			{
				MobileAds.Initialize(this);
			}

			var startActivity = new Intent(this, typeof(Startup));

			// ClearTop removes any activities above an existing Startup before it is shown.
			startActivity.AddFlags(ActivityFlags.ClearTop);

			StartActivity(startActivity);
		}
	}
}

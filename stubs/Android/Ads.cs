// Stand-in for Google Mobile Ads (Android.Gms.Ads): there is no ad network here, so a banner that
// loads reports a failed load (network error) to its listener, as an offline phone does.
using Android.Content;
using Android.Host;

namespace Android.Gms.Ads
{
    public static class MobileAds
    {
        public static bool Initialized { get; private set; }

        public static void Initialize(Context context)
        {
            Initialized = true;
        }
    }

    public sealed class AdSize : Java.Lang.Object
    {
        private AdSize(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public static AdSize SmartBanner { get; } = new AdSize("SMART_BANNER");
    }

    public class LoadAdError : Java.Lang.Object
    {
        public const int ErrorCodeNetworkError = 2;

        public LoadAdError(int code, string message)
        {
            Code = code;
            Message = message;
        }

        public int Code { get; }
        public string Message { get; }
    }

    public abstract class AdListener : Java.Lang.Object
    {
        public virtual void OnAdLoaded()
        {
        }

        public virtual void OnAdFailedToLoad(LoadAdError error)
        {
        }
    }

    public class AdRequest : Java.Lang.Object
    {
        public class Builder : Java.Lang.Object
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdView : Android.Views.ViewGroup
    {
        public AdView(Context context) : base(context)
        {
        }

        public string AdUnitId { get; set; }
        public AdSize AdSize { get; set; }
        public AdListener AdListener { get; set; }
        public LoadAdError LoadError { get; private set; }

        /// <summary>
        /// The request can't reach an ad network; the listener hears of the failure on the UI thread.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            Device.Current.Post(() =>
            {
                LoadError = new LoadAdError(LoadAdError.ErrorCodeNetworkError, "Network error: no ad network can be reached");
                AdListener?.OnAdFailedToLoad(LoadError);
            });
        }
    }
}

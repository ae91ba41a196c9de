/*
 * Declares platform-specific lookups: locality id and name, icon, wallpaper and coach-mark
 * entities with image bytes by id, grid and list scale factors for images, text and line height,
 * navigation and tool bar colours, and analytics and ads settings.
 */
using Shared.Model;
using Silverlight;
using System.Collections.Generic;

namespace Shared.DataAccessLayer
{
    interface IPlatformSpecificInfoRepository
    {
        string GetLocalityId();
        string GetLocalityName();
        Dictionary<string, Entity> GetIcons();
        /// <summary>
        /// Wallpaper and coach marks come back as a single id-entity pair, unlike icons, which come
        /// back as a dictionary.
        /// </summary>
        KeyValuePair<string, Entity> GetWallpaper();
        KeyValuePair<string, Entity> GetCoachMarks();
        byte[] GetWallpaperImage(string id);
        byte[] GetCoachMarksImage(string id);
        byte[] GetIconImage(string id);
        double GetGridImageScaleFactor();
        double GetListImageScaleFactor();
        double GetListTextScaleFactor();
        double GetListLineHeightScaleFactor();
        double GetGridTextScaleFactor();
        double GetGridLineHeightScaleFactor();
        Color GetAppearanceNavBarColor();
        Color GetAppearanceNavBarTextColor();
        Color GetAppearanceToolBarColor();
        Color GetAppearanceToolBarIconColor();
        Analytics GetAnalyticsInfo();
        Ads GetAdsInfo();
    }
}

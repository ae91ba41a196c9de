/*
 * Reads platform-specific settings from one XML document, loaded once by a lazily created
 * singleton, and turns them into entities, decoded images, scale factors, colours and SDK options.
 * The constructor gets the XDocument from DocumentDataContext, and each lookup method then queries
 * ipsml.Root on every call without caching. Icons, wallpaper and coach marks become Entity objects
 * keyed by their id attribute, and their image bytes are base64 text inside the same elements,
 * decoded by the matching Get...Image methods. Missing optional elements or attributes fall back
 * to defaults, while missing icons, wallpaper or coachmarks elements, or a missing id, throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using Shared.Model;
using Microsoft.AppCenter.Crashes;
using Silverlight;

namespace Shared.DataAccessLayer
{
	/// <summary>
	/// Platform specific information repository
	/// </summary>
	public sealed class PlatformSpecificInfoRepository : IPlatformSpecificInfoRepository
	{
		/// <summary>
		/// static singleton instance
		/// </summary>
		private static volatile PlatformSpecificInfoRepository _psir;

		/// <summary>
		/// application document data context
		/// </summary>
		private DocumentDataContext _document;

		/// <summary>
		/// ipsml document, containing platform specific information
		/// </summary>
		private XDocument ipsml;

		/// <summary>
		/// Lock object for the double-checked creation in Repository.
		/// </summary>
		private static object syncRoot = new object();

		/// <summary>
		/// static singleton instance of platform specific information
		/// </summary>
		public static PlatformSpecificInfoRepository Repository
		{
			get
			{
				// The outer check skips the lock once the instance exists. The inner check stops
				// two racing threads from each building an instance. The field is volatile so a
				// reader does not see a reference before construction has finished.
				if (_psir == null)
				{
					lock (syncRoot)
					{
						if (_psir == null)
						{
							_psir = new PlatformSpecificInfoRepository();
						}
					}
				}
				return _psir;
			}
		}

		public Wallpaper Wallpaper { get; set; }

		/// <summary>
		/// private constructor
		/// </summary>
		private PlatformSpecificInfoRepository()
		{
			_document = new DocumentDataContext();
			// Every query below depends on this document having a root element.
			ipsml = _document.GetPlatformSpecificInfo();
		}

		public string GetLocalityId()
		{
			// Returns null when either the locality element or its id attribute is absent, and
			// never an empty string.
			var locality = ipsml.Root.Element("locality");

			if (locality != null)
			{
				if (locality.Attribute("id") != null)
					return locality.Attribute("id").Value;
				else
					return null;
			}
			else
				return null;
		}

		public string GetLocalityName()
		{
			var locality = ipsml.Root.Element("locality");

			if (locality != null)
			{
				if (locality.Attribute("name") != null)
					return locality.Attribute("name").Value;
				else
					return null;
			}
			else
			{ return null; }
		}

		public Dictionary<string, Entity> GetIcons()
		{
			var pls = new Dictionary<string, Entity>();

			// The icons element must exist or this throws NullReferenceException. With no image
			// children the result is an empty dictionary. A duplicate id makes Add throw
			// ArgumentException.
			var icons = ipsml.Root.Element("icons").Elements("image").ToList<XElement>();

			foreach (var icon in icons)
			{
				var entity = new Entity(Entity.Type.Icon);

				entity.Id = icon.Attribute("id").Value;
				entity.Path = icon.Attribute("path") != null ? icon.Attribute("path").Value : string.Empty;
				entity.Name = icon.Attribute("name") != null ? icon.Attribute("name").Value : string.Empty;
				// new Uri(string) requires an absolute URI, so a relative src value throws
				// UriFormatException.
				entity.Source = icon.Attribute("src") != null ? new Uri(icon.Attribute("src").Value) : null;
				// Cached defaults to true. The XAttribute bool cast accepts only XML boolean text
				// such as "true" or "1" and throws FormatException on other text.
				entity.Cached = icon.Attribute("cached") != null ? (bool)icon.Attribute("cached") : true;

				pls.Add(entity.Id, entity);
			}

			return pls;
		}

		public KeyValuePair<string, Entity> GetWallpaper()
		{
			// Only the first image child of wallpaper is read, and further images are ignored.
			var wallpaper = ipsml.Root.Element("wallpaper").Element("image");

			var entity = new Entity(Entity.Type.Wallpaper);

			entity.Id = wallpaper.Attribute("id").Value;
			entity.Path = wallpaper.Attribute("path") != null ? wallpaper.Attribute("path").Value : string.Empty;
			entity.Name = wallpaper.Attribute("name") != null ? wallpaper.Attribute("name").Value : string.Empty;
			entity.Source = wallpaper.Attribute("src") != null ? new Uri(wallpaper.Attribute("src").Value) : null;
			entity.Cached = wallpaper.Attribute("cached") != null ? (bool)wallpaper.Attribute("cached") : true;

			var pls = new KeyValuePair<string, Entity>(entity.Id, entity);

			return pls;
		}

		public KeyValuePair<string, Entity> GetCoachMarks()
		{
			var coachmarks = ipsml.Root.Element("coachmarks").Element("image");

			var entity = new Entity(Entity.Type.CoachMarks);

			entity.Id = coachmarks.Attribute("id").Value;
			entity.Path = coachmarks.Attribute("path") != null ? coachmarks.Attribute("path").Value : string.Empty;
			entity.Name = coachmarks.Attribute("name") != null ? coachmarks.Attribute("name").Value : string.Empty;
			entity.Source = coachmarks.Attribute("src") != null ? new Uri(coachmarks.Attribute("src").Value) : null;
			entity.Cached = coachmarks.Attribute("cached") != null ? (bool)coachmarks.Attribute("cached") : true;

			var pls = new KeyValuePair<string, Entity>(entity.Id, entity);

			return pls;
		}

		public byte[] GetIconImage(string id)
		{
			// Unlike the wallpaper and coach mark lookups, an unknown id here throws
			// InvalidOperationException from First instead of returning null.
			return Convert.FromBase64String(
				ipsml.Root.Element("icons").
				Elements("image").
				Where(el => (string)el.Attribute("id") == id).First().Value);
		}

		public byte[] GetWallpaperImage(string id)
		{
			var images = ipsml.Root.Element("wallpaper").
				Elements("image").
				Where(el => (string)el.Attribute("id") == id);

			// Any runs the query once, then the branch runs it again, so the element list is
			// scanned twice for a found id. A missing id gives null.
			if (images.Any())
			{
				return Convert.FromBase64String(
					ipsml.Root.Element("wallpaper").
					Elements("image").
					Where(el => (string)el.Attribute("id") == id).First().Value);
			}
			else
				return null;
		}

		public byte[] GetCoachMarksImage(string id)
		{
			var images = ipsml.Root.Element("coachmarks").
				Elements("image").
				Where(el => (string)el.Attribute("id") == id);

			if (images.Any())
			{
				return Convert.FromBase64String(
					ipsml.Root.Element("coachmarks").
					Elements("image").
					Where(el => (string)el.Attribute("id") == id).First().Value);
			}
			else
				return null;
		}

		public double GetGridImageScaleFactor()
		{
			// A missing scale element or attribute gives 1, so callers multiplying by the factor
			// keep their sizes unchanged. For example, grid-image="1.5" returns 1.5. The double
			// cast parses XML number format, so "1,5" throws FormatException.
			var scaleText = ipsml.Root.Element("scale");

			if (scaleText == null)
				return 1;

			if (scaleText.Attribute("grid-image") == null)
				return 1;
			else
				return (double)scaleText.Attribute("grid-image");
		}

		public double GetListImageScaleFactor()
		{
			var scaleText = ipsml.Root.Element("scale");

			if (scaleText == null)
				return 1;

			if (scaleText.Attribute("list-image") == null)
				return 1;
			else
				return (double)scaleText.Attribute("list-image");
		}

		public double GetListTextScaleFactor()
		{
			var scaleText = ipsml.Root.Element("scale");

			if (scaleText == null)
				return 1;

			if (scaleText.Attribute("list-text") == null)
				return 1;
			else
				return (double)scaleText.Attribute("list-text");
		}

		public double GetListLineHeightScaleFactor()
		{
			var scaleText = ipsml.Root.Element("scale");

			if (scaleText == null)
				return 1;

			if (scaleText.Attribute("list-lineheight") == null)
				return 1;
			else
				return (double)scaleText.Attribute("list-lineheight");
		}

		public double GetGridTextScaleFactor()
		{
			var scaleText = ipsml.Root.Element("scale");

			if (scaleText == null)
				return 1;

			if (scaleText.Attribute("grid-text") == null)
				return 1;
			else
				return (double)scaleText.Attribute("grid-text");
		}

		public double GetGridLineHeightScaleFactor()
		{
			var scaleText = ipsml.Root.Element("scale");

			if (scaleText == null)
				return 1;

			if (scaleText.Attribute("grid-lineheight") == null)
				return 1;
			else
				return (double)scaleText.Attribute("grid-lineheight");
		}

		public Color GetAppearanceNavBarColor()
		{
			var appearance = ipsml.Root.Element("appearance");

			// Falls back to opaque white, ARGB 255,255,255,255, both when appearance is missing
			// and when the attribute is missing. The text and icon colour methods fall back to
			// opaque black instead.
			if (appearance == null)
				return Color.FromArgb(255, 255, 255, 255);

			if (appearance.Attribute("navbar-color") == null)
				return Color.FromArgb(255, 255, 255, 255);
			else
				return Utilities.ConvertCssToColor(appearance.Attribute("navbar-color").Value);
		}

		public Color GetAppearanceNavBarTextColor()
		{
			var appearance = ipsml.Root.Element("appearance");

			if (appearance == null)
				return Color.FromArgb(255, 0, 0, 0);

			if (appearance.Attribute("navbar-text-color") == null)
				return Color.FromArgb(255, 0, 0, 0);
			else
				return Utilities.ConvertCssToColor(appearance.Attribute("navbar-text-color").Value);
		}

		public Color GetAppearanceToolBarColor()
		{
			var appearance = ipsml.Root.Element("appearance");

			if (appearance == null)
				return Color.FromArgb(255, 255, 255, 255);

			if (appearance.Attribute("toolbar-color") == null)
				return Color.FromArgb(255, 255, 255, 255);
			else
				return Utilities.ConvertCssToColor(appearance.Attribute("toolbar-color").Value);
		}

		public Color GetAppearanceToolBarIconColor()
		{
			var appearance = ipsml.Root.Element("appearance");

			if (appearance == null)
				return Color.FromArgb(255, 0, 0, 0);

			if (appearance.Attribute("toolbar-icon-color") == null)
				return Color.FromArgb(255, 0, 0, 0);
			else
				return Utilities.ConvertCssToColor(appearance.Attribute("toolbar-icon-color").Value);
		}

		/// <summary>
		/// Get Analytics information for the SDK
		/// </summary>
		public Analytics GetAnalyticsInfo()
		{
			var analyticsInfo = new Analytics();

			try
			{
				// If analytics is missing, the attribute access throws NullReferenceException,
				// which the catch absorbs. The caller then gets the Analytics object as its
				// constructor left it.
				var analyticsElement = ipsml.Root.Element("analytics");

				// Analytics is on by default when enable is absent, while ads below default to
				// off.
				analyticsInfo.Enabled = analyticsElement.Attribute("enable") != null ? (bool)analyticsElement.Attribute("enable") : true;
				analyticsInfo.Key = analyticsElement.Attribute("key") != null ? analyticsElement.Attribute("key").Value : string.Empty;
			}
			catch (Exception ex)
			{

			}

			return analyticsInfo;
		}

		/// <summary>
		/// Get Ads information for the SDK
		/// </summary>
		public Ads GetAdsInfo()
		{
			var adsInfo = new Ads();

			try
			{
				var adsElement = ipsml.Root.Element("ads");

				// A malformed enable value throws FormatException here. Any values already
				// assigned stay in the returned object, and the rest keep their constructed
				// defaults.
				adsInfo.Enabled = adsElement.Attribute("enable") != null ? (bool)adsElement.Attribute("enable") : false;
				adsInfo.AdUnitId = adsElement.Attribute("ad-unit-id") != null ? adsElement.Attribute("ad-unit-id").Value : string.Empty;
				// When ad-position is absent, the ad position defaults to "footer".
				adsInfo.AdPosition = adsElement.Attribute("ad-position") != null ? adsElement.Attribute("ad-position").Value : "footer";
			}
			catch (Exception ex)
			{

			}

			return adsInfo;
		}
	}
}

/*
 * Shows one level of a navigation tree as a themed list screen and opens the next screen when a
 * row is tapped. OnCreate reads the "Page" extra and points the shared index and menu view models
 * at it. It then styles the action bar, wallpaper, header and footer from shared settings and sets
 * the adapter last. IndexAdapter keeps no items of its own: every call reads
 * Shared.ViewModel.Index.CurrentNodes, so the rows follow whatever page the shared state last
 * navigated to. A tap on a "node" row starts another Index and a tap on a "page" row starts
 * Content, each with the row id as its "Page" extra. The wallpaper bytes, bitmap and drawable are
 * cached in static fields of Utilities.Utl and reused by later screens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Text;
using Android.Text.Style;
using Microsoft.AppCenter.Analytics;

namespace AndroidClient.View
{
	[Activity(Label = "Index", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    [MetaData("android.app.default_searchable", // Define name for activity to use SearchManager (specific to Android)
                Value = "androidclient.view.SearchIndex")]

	public class Index : ListActivity
	{
		/// <summary>
		/// Header and footer containers from the layout. Each one receives an ad banner or the
		/// node's header or footer text, or it is set to Gone.
		/// </summary>
		protected ViewGroup headerView;
		protected ListView listView;
		protected ViewGroup footerView;
		/// <summary>
		/// Display height in pixels, passed to SetupAdBanner so it can size the banner.
		/// </summary>
		protected int screenHeight;

		/// <summary>
		/// Id of the node this screen shows, taken from the "Page" intent extra. GetStringExtra
		/// returns null when the extra is absent. The value drives NavigatedTo and the analytics
		/// event.
		/// </summary>
		protected string Page { get; set; }
		protected Menu Toolbar { get; set; }

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			// Read before the NavigatedTo calls below, which need it.
			this.Page = Intent.GetStringExtra ("Page");

			var actionBarColor = Shared.ViewModel.Base.AppearanceNavBarColor;
			// The shared colour is copied component by component into an Android Color, using the
			// (r, g, b, a) constructor.
			this.ActionBar.SetBackgroundDrawable(new ColorDrawable(new Android.Graphics.Color (actionBarColor.R, actionBarColor.G, actionBarColor.B, actionBarColor.A)));

			// Must come before the FindViewById calls and the ListView access, which resolve views
			// inside this layout.
			this.SetContentView(Resource.Layout.Index);

			this.headerView = base.FindViewById<ViewGroup>(Resource.Id.HeaderArea);
			this.listView = this.ListView;
			this.footerView = base.FindViewById<ViewGroup>(Resource.Id.FooterArea);

			DisplayMetrics displayMetrics = new DisplayMetrics();
			WindowManager.DefaultDisplay.GetMetrics(displayMetrics);
			this.screenHeight = displayMetrics.HeightPixels;

			var portraitWallpaperColor = Shared.ViewModel.Wallpaper.Wallpapr.Color;
			Android.Graphics.Color wallpaperColor = new Color(portraitWallpaperColor.R, portraitWallpaperColor.G, portraitWallpaperColor.B, portraitWallpaperColor.A);

			// The layout must place the list directly inside a RelativeLayout. The solid wallpaper
			// colour is painted there, under the wallpaper image view.
			RelativeLayout mainArea = this.listView.Parent as RelativeLayout;
			mainArea.SetBackgroundColor(wallpaperColor);

			ImageView wallpaperImageView = base.FindViewById<ImageView>(Resource.Id.WallpaperImageView);

			// Three-level cache of bytes, then decoded bitmap, then drawable. Each level is filled
			// only when null, so later Index screens reuse the first decode. If the shared
			// wallpaper has no image, the buffer stays null and only the solid colour shows.
			if (Utilities.Utl.WallpaperImageBuffer == null)
			{
				Utilities.Utl.WallpaperImageBuffer = Shared.ViewModel.Wallpaper.Wallpapr.Image;
			}

			if (Utilities.Utl.WallpaperImageBuffer != null)
			{
				if (Utilities.Utl.WallpaperBitmap == null)
				{
					Utilities.Utl.WallpaperBitmap = BitmapFactory.DecodeByteArray(Utilities.Utl.WallpaperImageBuffer, 0, Utilities.Utl.WallpaperImageBuffer.Length);
				}

				if (Utilities.Utl.WallpaperBitmapDrawable == null)
				{
					// Built with mainArea's Resources, so the drawable takes its target density
					// from them.
					Utilities.Utl.WallpaperBitmapDrawable = new BitmapDrawable(mainArea.Resources, Utilities.Utl.WallpaperBitmap);
				}

				// Maps an opacity of 0 to 1 onto an alpha of 0 to 255. For example, 0.5 gives
				// (int)127.5, which is 127. The drawable is shared through the static cache, so
				// this alpha is set again on every OnCreate.
				Utilities.Utl.WallpaperBitmapDrawable.SetAlpha((int)(Shared.ViewModel.Wallpaper.Wallpapr.Opacity * 255));

				wallpaperImageView.SetImageDrawable(Utilities.Utl.WallpaperBitmapDrawable);
			}

			// Both view models must move to this page before the title is read from CurrentNode
			// and before the adapter reads CurrentNodes.
			Shared.ViewModel.Index.Idx.NavigatedTo(this.Page);
			Shared.ViewModel.Menu.Mnu.NavigatedTo(this.Page);

			this.ActionBar.Title = Shared.ViewModel.Base.CurrentNode.Label;
			var titleText = new SpannableString (this.ActionBar.Title);
			var appearanceNavBarTextColor = Shared.ViewModel.Base.AppearanceNavBarTextColor;
			// The colour span covers the whole title, from 0 to Length().
			titleText.SetSpan(new ForegroundColorSpan(new Android.Graphics.Color(appearanceNavBarTextColor.R, appearanceNavBarTextColor.G, appearanceNavBarTextColor.B, appearanceNavBarTextColor.A)), 0, titleText.Length(), SpanTypes.InclusiveInclusive);
			this.ActionBar.TitleFormatted = titleText;

			// Removes the ListView's separator lines. Each row draws its own border through
			// ApplyBorderCharacteristics.
			this.listView.DividerHeight = 0;

			// When ads are on and placed in the header, the banner takes the header slot and the
			// node's header content is not shown. AdPosition must equal "header" exactly,
			// including case.
			if ((Shared.ViewModel.Base.AdsEnabled) && (Shared.ViewModel.Base.AdPosition == "header"))
			{
				Utilities.Utl.SetupAdBanner(this, headerView, Shared.ViewModel.Base.CurrentNode.Header.Height, screenHeight);
			}
			else if (Shared.ViewModel.Base.CurrentNode.Header.Visibility != Silverlight.Visibility.Collapsed)
			{
				// Inflated without a parent. AddView below then gives it headerView's default
				// layout params.
				Android.Views.View view = this.LayoutInflater.Inflate(Resource.Layout.ElementTextArea, null);

				view.FindViewById<TextView>(Resource.Id.TextField).Text = Shared.ViewModel.Base.CurrentNode.Header.Content;

				Shared.ViewModel.Characteristics elementCharacteristics = Shared.ViewModel.Base.CurrentNode.Header.Characteristics;

				Utilities.Utl.ApplyBorderCharacteristics(view.FindViewById<RelativeLayout>(Resource.Id.Border), elementCharacteristics.Border, elementCharacteristics.Background);
				// Header and footer use a scale of 1, while list rows use the shared list scale
				// factors.
				Utilities.Utl.ApplyTextCharacteristics(view.FindViewById<TextView>(Resource.Id.TextField), elementCharacteristics.Text, elementCharacteristics.Border, 1);
				Utilities.Utl.ApplyFontCharacteristics(view.FindViewById<TextView>(Resource.Id.TextField), elementCharacteristics.Font, 1);
				Utilities.Utl.ApplyImageCharacteristics(view.FindViewById<ImageView>(Resource.Id.ImageField), elementCharacteristics.Background, elementCharacteristics.Border, 1);

				headerView.AddView(view);
			}
			else
			{
				// Gone rather than Invisible, so the empty header takes no space.
				headerView.Visibility = ViewStates.Gone;
			}

			// Same choice as for the header: a footer ad replaces the node's footer content.
			if ((Shared.ViewModel.Base.AdsEnabled) && (Shared.ViewModel.Base.AdPosition == "footer"))
			{
				Utilities.Utl.SetupAdBanner(this, footerView, Shared.ViewModel.Base.CurrentNode.Footer.Height, screenHeight);
			}
			else if (Shared.ViewModel.Base.CurrentNode.Footer.Visibility != Silverlight.Visibility.Collapsed)
			{
				Android.Views.View view = this.LayoutInflater.Inflate(Resource.Layout.ElementTextArea, null);

				view.FindViewById<TextView>(Resource.Id.TextField).Text = Shared.ViewModel.Base.CurrentNode.Footer.Content;

				Shared.ViewModel.Characteristics elementCharacteristics = Shared.ViewModel.Base.CurrentNode.Footer.Characteristics;

				Utilities.Utl.ApplyBorderCharacteristics(view.FindViewById<RelativeLayout>(Resource.Id.Border), elementCharacteristics.Border, elementCharacteristics.Background);
				Utilities.Utl.ApplyTextCharacteristics(view.FindViewById<TextView>(Resource.Id.TextField), elementCharacteristics.Text, elementCharacteristics.Border, 1);
				Utilities.Utl.ApplyFontCharacteristics(view.FindViewById<TextView>(Resource.Id.TextField), elementCharacteristics.Font, 1);
				Utilities.Utl.ApplyImageCharacteristics(view.FindViewById<ImageView>(Resource.Id.ImageField), elementCharacteristics.Background, elementCharacteristics.Border, 1);

				footerView.AddView(view);
			}
			else
			{
				footerView.Visibility = ViewStates.Gone;
			}

			// Set after NavigatedTo, so the adapter's first reads of CurrentNodes already see this
			// page.
			this.ListAdapter = new IndexAdapter(this);

			Android.Util.Log.Info("Index.OnStart", "Done");
		}

		protected override void OnStart()
		{
			base.OnStart();

			if (Shared.ViewModel.Base.AnalyticsEnabled)
			{
				// Runs on every OnStart, including a return from a child screen. The same flag
				// guards AppCenter.Start in Splash.
				Analytics.TrackEvent("Index.OnStart", new Dictionary<string, string> { { "Page", this.Page }, { "Time", DateTime.UtcNow.ToString() } });
			}
		}

		protected override void OnPause()
		{
			base.OnPause();
		}

		protected override void OnResume()
		{
			base.OnResume();

			// The static file-system context is recreated when it is null. Code that runs after a
			// resume then does not depend on Splash having set it in this process.
			if (FileSystem.Context.Instance == null)
			{
				FileSystem.Context.Instance = new AndroidContext();
			}

			// The shared index and menu state is global, so it is reset to this page on return from
			// a child page. Without this, the list would keep showing the child's nodes and menu.
			Shared.ViewModel.Index.Idx.NavigatedTo(Page);
			Shared.ViewModel.Menu.Mnu.NavigatedTo(Page);

			Android.Util.Log.Info("Index.OnResume", "Done");
		}

		protected override void OnStop()
		{
			base.OnStop();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}

		public override bool OnCreateOptionsMenu (IMenu menu)
		{
			// The menu is built only when the shared menu, moved to this page in OnCreate, has a
			// current menu.
			if (Shared.ViewModel.Menu.CurrentMenu != null)
			{
				var clickListeners = new Utilities.MenuClickListeners (this.ApplicationContext, this);

				Utilities.Utl.SetupMenu(this.ApplicationContext, this, menu, clickListeners);
			}

			return base.OnCreateOptionsMenu(menu);
		}
		protected override void OnListItemClick (ListView l, Android.Views.View v, int position, long id)
		{
			base.OnListItemClick (l, v, position, id);       

			// The position maps straight onto CurrentNodes. This holds because the header area is
			// a separate view and not a ListView header row, so there is no offset.
			var item = Shared.ViewModel.Index.CurrentNodes[position];

			var command = item.Id;

			Intent intent = null;

			// Only ids starting with "node" or "page" give a target. Any other id gives no intent,
			// and the tap does nothing.
			if (command.StartsWith("node"))
			{
				// A "node" id opens another Index one level down, and a "page" id opens Content.
				// No id can start with both prefixes.
				intent = new Intent(this, typeof(Index));
			}

			if (command.StartsWith("page"))
			{
				intent = new Intent(this, typeof(Content));
			}

			if (intent != null)
			{
				// The row id becomes the child screen's Page, which the child passes to
				// NavigatedTo.
				intent.PutExtra("Page", command);

				StartActivity(intent);
			}
		}
	}

	/// <summary>
	/// Count, the indexer and GetView all read the shared CurrentNodes when called. The adapter
	/// therefore shows whatever list the shared index holds at that moment.
	/// </summary>
	public class IndexAdapter : BaseAdapter<Shared.ViewModel.IndexElement>
	{
		/// <summary>
		/// Used only for its LayoutInflater.
		/// </summary>
		Activity context;

		public IndexAdapter (Activity context) 
		: base()
		{
			this.context = context;
		}
		public override long GetItemId (int position)
		{
			// The position serves as the id, so ids are not stable if CurrentNodes changes.
			return position;
		}
		public override Shared.ViewModel.IndexElement this[int position] {
			get {
				return Shared.ViewModel.Index.CurrentNodes [position];
			}
		}
		public override int Count {
			get {
				return Shared.ViewModel.Index.CurrentNodes.Count;
			}
		}
		public override Android.Views.View GetView (int position, Android.Views.View convertView, ViewGroup parent)
		{
			IndexViewHolder holder = null;

			var view = convertView;

			// A recycled row carries its holder in Tag. When the row is missing or its tag is not
			// a holder, a new row is inflated.
			if (view != null)
			{
				holder = view.Tag as IndexViewHolder;
			}

			if (holder == null)
			{
				holder = new IndexViewHolder();

				// Passing parent with false applies the parent's layout params without attaching
				// the row; the ListView attaches it itself.
				view = this.context.LayoutInflater.Inflate(Resource.Layout.IndexElement, parent, false);

				holder.Border = view.FindViewById<RelativeLayout>(Resource.Id.Border);
				holder.Image = view.FindViewById<ImageView>(Resource.Id.Image);
				holder.TextArea = view.FindViewById<RelativeLayout>(Resource.Id.TextArea);
				holder.Label = view.FindViewById<TextView>(Resource.Id.Label);
				holder.LeftDetailLabel = view.FindViewById<TextView>(Resource.Id.LeftDetailLabel);
				holder.LeftDetailValue = view.FindViewById<TextView>(Resource.Id.LeftDetailValue);
				holder.RightDetailLabel = view.FindViewById<TextView>(Resource.Id.RightDetailLabel);
				holder.RightDetailValue = view.FindViewById<TextView>(Resource.Id.RightDetailValue);
				holder.TopLine = view.FindViewById<TextView>(Resource.Id.TopLine);
				holder.BottomLine = view.FindViewById<TextView>(Resource.Id.BottomLine);

				// Tag accepts only a Java object, which is why IndexViewHolder derives from
				// Java.Lang.Object.
				view.Tag = holder;
			}

			Shared.ViewModel.IndexElement item = Shared.ViewModel.Index.CurrentNodes[position];

			Utilities.Utl.ApplyBorderCharacteristics(holder.Border, item.Characteristics.Border, item.Characteristics.Background);
			Utilities.Utl.ApplyImageCharacteristics(holder.Image, item.Characteristics.Background, item.Characteristics.Border, Shared.ViewModel.Base.ListImageScaleFactor);

			holder.Label.Text = item.Label;
			// The label's text settings get line-height scale times font scale, and its font gets
			// text scale times font scale. No border is passed.
			Utilities.Utl.ApplyTextCharacteristics(holder.Label, item.Characteristics.Text, null, Shared.ViewModel.Base.ListLineHeightScaleFactor * Shared.ViewModel.Base.ListFontScaleFactor);
			Utilities.Utl.ApplyFontCharacteristics(holder.Label, item.Characteristics.Font, Shared.ViewModel.Base.ListTextScaleFactor * Shared.ViewModel.Base.ListFontScaleFactor);

			// Row text height is 256 × ListImageScaleFactor × DeviceScaleFactor × 220 / 256,
			// truncated to an int. For example, 0.5 and 1.5 give 128, then 192, then 42240, then
			// 165. The top margin of 10 is in raw pixels.
			RelativeLayout.LayoutParams rlp = (RelativeLayout.LayoutParams)holder.TextArea.LayoutParameters;
			rlp.TopMargin = 10;
			rlp.Height = (int)(256 * Shared.ViewModel.Base.ListImageScaleFactor * Shared.ViewModel.Base.DeviceScaleFactor * 220 / 256);
			holder.TextArea.LayoutParameters = rlp;

			// A recycled row's alignment rule from an earlier item is removed before this item's
			// rule is added.
			var verticalAlignment = item.Characteristics.Text.VerticalAlignment;

			rlp = (RelativeLayout.LayoutParams)holder.Label.LayoutParameters;
			rlp.RemoveRule (LayoutRules.AlignParentTop);
			rlp.RemoveRule (LayoutRules.CenterInParent);
			rlp.RemoveRule (LayoutRules.AlignParentBottom);

			// A VerticalAlignment other than these three leaves the label with none of the rules.
			// It then takes RelativeLayout's default top-left placement.
			if (verticalAlignment == Silverlight.VerticalAlignment.Top)
			{
				rlp.AddRule (LayoutRules.AlignParentTop);
			}

			if (verticalAlignment == Silverlight.VerticalAlignment.Center)
			{
				rlp.AddRule (LayoutRules.CenterInParent);
			}

			if (verticalAlignment == Silverlight.VerticalAlignment.Bottom)
			{
				rlp.AddRule (LayoutRules.AlignParentBottom);
			}

			// Assigning the params back asks for a new layout pass, so the changed rules take
			// effect.
			holder.Label.LayoutParameters = rlp;

			string command = item.Id;

			// A "page" row sets up its details and lines, and shows again those that a recycled
			// row had hidden for an earlier item.
			if (command.StartsWith ("page"))
			{
				// Label and value are hidden or shown as a pair.
				if (item.LeftDetail.Visibility == Silverlight.Visibility.Collapsed)
				{
					holder.LeftDetailLabel.Visibility = ViewStates.Gone;
					holder.LeftDetailValue.Visibility = ViewStates.Gone;
				}
				else
				{
					holder.LeftDetailLabel.Visibility = ViewStates.Visible;
					holder.LeftDetailValue.Visibility = ViewStates.Visible;
					holder.LeftDetailLabel.Text = item.LeftDetail.Label;
					Utilities.Utl.ApplyTextCharacteristics(holder.LeftDetailLabel, item.LeftDetail.LabelCharacteristics.Text, null, Shared.ViewModel.Base.ListLineHeightScaleFactor * Shared.ViewModel.Base.ListFontScaleFactor);
					Utilities.Utl.ApplyFontCharacteristics(holder.LeftDetailLabel, item.LeftDetail.LabelCharacteristics.Font, Shared.ViewModel.Base.ListTextScaleFactor * Shared.ViewModel.Base.ListFontScaleFactor);

					holder.LeftDetailValue.Text = item.LeftDetail.Value;
					Utilities.Utl.ApplyTextCharacteristics(holder.LeftDetailValue, item.LeftDetail.ValueCharacteristics.Text, null, Shared.ViewModel.Base.ListLineHeightScaleFactor * Shared.ViewModel.Base.ListFontScaleFactor);
					Utilities.Utl.ApplyFontCharacteristics(holder.LeftDetailValue, item.LeftDetail.ValueCharacteristics.Font, Shared.ViewModel.Base.ListTextScaleFactor * Shared.ViewModel.Base.ListFontScaleFactor);
				}

				if (item.RightDetail.Visibility == Silverlight.Visibility.Collapsed)
				{
					holder.RightDetailLabel.Visibility = ViewStates.Gone;
					holder.RightDetailValue.Visibility = ViewStates.Gone;
				}
				else
				{
					holder.RightDetailLabel.Visibility = ViewStates.Visible;
					holder.RightDetailValue.Visibility = ViewStates.Visible;
					holder.RightDetailLabel.Text = item.RightDetail.Label;
					Utilities.Utl.ApplyTextCharacteristics(holder.RightDetailLabel, item.RightDetail.LabelCharacteristics.Text, null, Shared.ViewModel.Base.ListLineHeightScaleFactor * Shared.ViewModel.Base.ListFontScaleFactor);
					Utilities.Utl.ApplyFontCharacteristics(holder.RightDetailLabel, item.RightDetail.LabelCharacteristics.Font, Shared.ViewModel.Base.ListTextScaleFactor * Shared.ViewModel.Base.ListFontScaleFactor);

					holder.RightDetailValue.Text = item.RightDetail.Value;
					Utilities.Utl.ApplyTextCharacteristics(holder.RightDetailValue, item.RightDetail.ValueCharacteristics.Text, null, Shared.ViewModel.Base.ListLineHeightScaleFactor * Shared.ViewModel.Base.ListFontScaleFactor);
					Utilities.Utl.ApplyFontCharacteristics(holder.RightDetailValue, item.RightDetail.ValueCharacteristics.Font, Shared.ViewModel.Base.ListTextScaleFactor * Shared.ViewModel.Base.ListFontScaleFactor);
				}

				if (item.TopLine.Visibility == Silverlight.Visibility.Collapsed)
				{
					holder.TopLine.Visibility = ViewStates.Gone;
				}
				else
				{
					holder.TopLine.Visibility = ViewStates.Visible;
					holder.TopLine.Text = item.TopLine.Content;
					// Top and bottom lines pass ListTextScaleFactor alone to the text settings,
					// unlike the label, which passes line-height times font scale.
					Utilities.Utl.ApplyTextCharacteristics(holder.TopLine, item.TopLine.Characteristics.Text, null, Shared.ViewModel.Base.ListTextScaleFactor);
					Utilities.Utl.ApplyFontCharacteristics(holder.TopLine, item.TopLine.Characteristics.Font, Shared.ViewModel.Base.ListTextScaleFactor * Shared.ViewModel.Base.ListFontScaleFactor);
				}

				if (item.BottomLine.Visibility == Silverlight.Visibility.Collapsed)
				{
					holder.BottomLine.Visibility = ViewStates.Gone;
				}
				else
				{
					holder.BottomLine.Visibility = ViewStates.Visible;
					holder.BottomLine.Text = item.BottomLine.Content;
					Utilities.Utl.ApplyTextCharacteristics(holder.BottomLine, item.BottomLine.Characteristics.Text, null, Shared.ViewModel.Base.ListTextScaleFactor);
					Utilities.Utl.ApplyFontCharacteristics(holder.BottomLine, item.BottomLine.Characteristics.Font, Shared.ViewModel.Base.ListTextScaleFactor * Shared.ViewModel.Base.ListFontScaleFactor);
				}

			}
			else if (command.StartsWith ("node"))
			{
				holder.LeftDetailLabel.Visibility = ViewStates.Gone;
				holder.LeftDetailValue.Visibility = ViewStates.Gone;
				holder.RightDetailLabel.Visibility = ViewStates.Gone;
				holder.RightDetailValue.Visibility = ViewStates.Gone;
				holder.TopLine.Visibility = ViewStates.Gone;
				holder.BottomLine.Visibility = ViewStates.Gone;
			}

			return view;
		}

		/// <summary>
		/// Caches the row's child views so that FindViewById runs only when a row is first
		/// inflated.
		/// </summary>
		private class IndexViewHolder : Java.Lang.Object 
		{
			public RelativeLayout Border { get; set; }
			public ImageView Image { get; set; }
			public RelativeLayout TextArea { get; set; }
			public TextView Label { get; set; }
			public TextView LeftDetailLabel { get; set; }
			public TextView LeftDetailValue { get; set; }
			public TextView RightDetailLabel { get; set; }
			public TextView RightDetailValue { get; set; }
			public TextView TopLine { get; set; }
			public TextView BottomLine { get; set; }
		}

	}
}

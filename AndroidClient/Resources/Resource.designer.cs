#pragma warning disable 1591
// The app's resource ids, in the form and numbering that the Xamarin build gives them,
// written by hand because that build does not run here.

namespace AndroidClient
{
	public partial class Resource
	{
		public partial class Drawable
		{
			public const int icon = 2130837504;

			private Drawable()
			{
			}
		}

		public partial class Id
		{
			public const int Border = 2131034112;
			public const int BottomLine = 2131034113;
			public const int BottomLineTextView = 2131034114;
			public const int FooterArea = 2131034115;
			public const int FooterRelativeLayout = 2131034116;
			public const int GridView = 2131034117;
			public const int HeaderAndFooterImageView = 2131034118;
			public const int HeaderAndFooterRelativeLayout = 2131034119;
			public const int HeaderAndFooterTextView = 2131034120;
			public const int HeaderArea = 2131034121;
			public const int HeaderRelativeLayout = 2131034122;
			public const int Image = 2131034123;
			public const int ImageField = 2131034124;
			public const int Label = 2131034125;
			public const int LeftDetailLabel = 2131034126;
			public const int LeftDetailValue = 2131034127;
			public const int ListItemDetailLeftLabelTextView = 2131034128;
			public const int ListItemDetailLeftValueTextView = 2131034129;
			public const int ListItemDetailRightLabelTextView = 2131034130;
			public const int ListItemDetailRightValueTextView = 2131034131;
			public const int ListItemImageView = 2131034132;
			public const int ListItemTextView = 2131034133;
			public const int ProgressBarLinearLayout = 2131034134;
			public const int RightDetailLabel = 2131034135;
			public const int RightDetailValue = 2131034136;
			public const int TextArea = 2131034137;
			public const int TextField = 2131034138;
			public const int TopLine = 2131034139;
			public const int TopLineTextView = 2131034140;
			public const int TopRelativeLayout = 2131034141;
			public const int TopScrollView = 2131034142;
			public const int WallpaperImageView = 2131034143;
			public const int footerView = 2131034144;
			public const int headerView = 2131034145;
			public const int iconborder = 2131034146;
			public const int imageView = 2131034147;
			public const int textView = 2131034148;
			public const int wallpaperImageView = 2131034149;
			public const int webview = 2131034150;

			private Id()
			{
			}
		}

		public partial class Layout
		{
			public const int Content = 2130903040;
			public const int DefaultLayout = 2130903041;
			public const int ElementTextArea = 2130903042;
			public const int HeaderAndFooter = 2130903043;
			public const int Index = 2130903044;
			public const int IndexElement = 2130903045;
			public const int IndexGrid = 2130903046;
			public const int IndexGridRow = 2130903047;
			public const int SearchIndex = 2130903048;
			public const int SearchRow = 2130903049;
			public const int Startup = 2130903050;

			private Layout()
			{
			}
		}

		public partial class String
		{
			public const int app_name = 2131099648;
			public const int no_results = 2131099649;
			public const int search_hint = 2131099650;

			private String()
			{
			}
		}

		public partial class Style
		{
			public const int Theme_Splash = 2131165184;

			private Style()
			{
			}
		}

		public partial class Xml
		{
			public const int searchable = 2130968576;

			private Xml()
			{
			}
		}
	}
}
#pragma warning restore 1591

/*
 * Holds the display options of an XY plot as read/write properties. Each property is backed by a
 * private field whose initializer supplies the default until a caller sets it. Setters store the
 * value as given with no checks, so null strings, empty labels or any integer reach the field
 * unchanged. Every property is virtual, so a subclass can override either accessor. The class is
 * partial, and these members share the instance with the rest of XYConfigurations.
 */
using System;

namespace Zalrotor.Scope.Applications.PWR.XYplots.Util
{
	/// <summary>
	/// Summary description for XYConfigurations.
	/// </summary>
	public partial class XYConfigurations
	{
		/// <summary>
		/// Defaults to true, as do LogScaleReqd, HalfScreenCursorLinkageReqd, ScopeYTWfmZoomReqd,
		/// CursorReqd and ToolsReqd; every other flag here starts as false.
		/// </summary>
		public virtual bool FullHalfToggleReqd
		{
			set
			{
				fullHalfToggleReqd = value;
			}

			get
			{
				return fullHalfToggleReqd;
			}
		}
		private bool fullHalfToggleReqd = true;

		public virtual bool LogScaleReqd
		{
			set
			{
				logScaleReqd = value;
			}

			get
			{
				return logScaleReqd;
			}
		}
		private bool logScaleReqd = true;

		public virtual bool CrosshairReqd
		{
			set
			{
				crosshairReqd = value;
			}

			get
			{
				return crosshairReqd;
			}
		}
		private bool crosshairReqd = false;

		public virtual bool MaskReqd
		{
			set
			{
				maskReqd = value;
			}

			get
			{
				return maskReqd;
			}
		}
		private bool maskReqd = false;

		public virtual bool SecondCursorReqd
		{
			set
			{
				secondCursorReqd = value;
			}

			get
			{
				return secondCursorReqd;
			}
		}
		private bool secondCursorReqd = false;

		public virtual bool HalfScreenCursorLinkageReqd
		{
			set
			{
				halfScreenCursorLinkageReqd = value;
			}

			get
			{
				return halfScreenCursorLinkageReqd;
			}
		}
		private bool halfScreenCursorLinkageReqd = true;

		public virtual bool ScopeYTWfmZoomReqd
		{
			set
			{
				scopeYTWfmZoomReqd = value;
			}

			get
			{
				return scopeYTWfmZoomReqd;
			}
		}
		private bool scopeYTWfmZoomReqd = true;

		public virtual bool OverlayReqd
		{
			set
			{
				overlayReqd = value;
			}

			get
			{
				return overlayReqd;
			}
		}
		private bool overlayReqd = false;

		public virtual String PlotTitle
		{
			set
			{
				plotTitle = value;
			}

			get
			{
				return plotTitle;
			}
		}
		private String plotTitle = "XY Plot";

		/// <summary>
		/// This property and ZoomTempFilePath start with the same directory string, so until one of
		/// them is set they name the same place.
		/// </summary>
		public virtual String ImageFilePath
		{
			set
			{
				imageFilePath = value;
			}

			get
			{
				return imageFilePath;
			}
		}
		private String imageFilePath = "c:\\temp";

		public virtual String ZoomTempFilePath
		{
			set
			{
				zoomTempFilePath = value;
			}

			get
			{
				return zoomTempFilePath;
			}
		}
		private String zoomTempFilePath = "c:\\temp";

		/// <summary>
		/// Xunits and Xlabel both default to "X", and Yunits and Ylabel both default to "Y"; they
		/// are separate fields, so setting one leaves the other unchanged.
		/// </summary>
		public virtual String Xunits
		{
			set
			{
				xunits = value;
			}

			get
			{
				return xunits;
			}
		}
		private String xunits = "X";

		public virtual String Yunits
		{
			set
			{
				yunits = value;
			}

			get
			{
				return yunits;
			}
		}
		private String yunits = "Y";

		public virtual String Xlabel
		{
			set
			{
				xlabel = value;
			}

			get
			{
				return xlabel;
			}
		}
		private String xlabel = "X";

		public virtual String Ylabel
		{
			set
			{
				ylabel = value;
			}

			get
			{
				return ylabel;
			}
		}
		private String ylabel = "Y";

		public virtual bool CursorReqd 
		{
			set
			{
				cursorReqd = value;
			}

			get
			{
				return cursorReqd;
			}
		}
		private bool cursorReqd = true;

		public virtual bool ToolsReqd 
		{
			set
			{
				toolsReqd = value;
			}

			get
			{
				return toolsReqd;
			}
		}
		private bool toolsReqd = true;

		public virtual bool ZoomReqd 
		{
			set
			{
				zoomReqd = value;
			}

			get
			{
				return zoomReqd;
			}
		}
		private bool zoomReqd = false;

		public virtual bool FixedLimitsReqd 
		{
			set
			{
				fixedLimitsReqd = value;
			}

			get
			{
				return fixedLimitsReqd;
			}
		}
		private bool fixedLimitsReqd = false;

		public virtual bool HighlightReqd 
		{
			set
			{
				highlightReqd = value;
			}

			get
			{
				return highlightReqd;
			}
		}
		private bool highlightReqd = false;

		/// <summary>
		/// Nothing ties HighlightStart to HighlightStop: both start at 0, and either may be set to
		/// any int, including a negative value or a start above the stop.
		/// </summary>
		public virtual int HighlightStart 
		{
			set
			{
				highlightStart = value;
			}

			get
			{
				return highlightStart;
			}
		}
		private int highlightStart = 0;

		public virtual int HighlightStop 
		{
			set
			{
				highlightStop = value;
			}

			get
			{
				return highlightStop;
			}
		}
		private int highlightStop = 0;

		public virtual bool SilentMode 
		{
			set
			{
				silentMode = value;
			}

			get
			{
				return silentMode;
			}
		}
		private bool silentMode = false;
	}
}

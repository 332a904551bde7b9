/*
 * Holds the fixed drawing settings for the spectral analysis plot: colors, pixel sizes, grid
 * counts, table layout offsets, axis titles, unit suffixes, fonts and image file paths. Every
 * member is static readonly, so each value is set once when the type is first used and then shared
 * by every reader.
 */
namespace Zalrotor.Scope.Applications.PWR.SpectralPlot
{
	using Color = System.Drawing.Color;
	using FontStyle = System.Drawing.FontStyle;
	using Point = System.Drawing.Point;
	using Font = System.Drawing.Font;

	/// <summary>
	/// As a struct with only static members, an instance carries no data; callers read the values
	/// through the type name.
	/// </summary>
	public struct PSPlotConstants_Fields
	{
		public static readonly Color GRID_COLOR = Color.Gray;
		public static readonly Color RECT_COLOR = Color.Gray;
		public static readonly Color WFM_COLOR = Color.Yellow;
		public static readonly Color MARKER_COLOR = Color.Red;
		// Plot Area total width = 570
		public static readonly int WIDTH = 570;
		// Plot Area total height = 570
		public static readonly int HEIGHT = 570;

		// Each quadrant width used for cursor display is 190
		public static readonly int HALF_SCREEN_WIDTH = 190;
		// Each quadrant height used for cursor display is 190
		public static readonly int HALF_SCREEN_HEIGHT = 190;

		// Each quadrant starting point 
		public static readonly int HALF_SCREEN_X_START = 0;
		// Each quadrant starting point 
		public static readonly int HALF_SCREEN_Y_START = 0;

		public static readonly int HOR_LINES = 10;
		public static readonly int VER_LINES = 10;

		/// <summary>
		/// Start and end are both 0 here and for the Y pair below, so any span computed as end
		/// minus start gives 0.
		/// </summary>
		public static readonly short X_START = 0;
		public static readonly short X_END = 0;

		public static readonly short Y_START = 0;
		public static readonly short Y_END = 0;

		/// <summary>
		/// These and the table values are short; C# widens them to int in arithmetic, so results
		/// must be cast back to store them as short.
		/// </summary>
		public static readonly short ROW_HEIGHT = 25;
		public static readonly short ROW_WIDTH = 120;

		/// <summary>
		/// From 650 to 800 is 150, which differs from TABLE_WIDTH 225, and TABLE_CENTER 625 is
		/// below TABLE_START, so none of these values is derived from the others.
		/// </summary>
		public static readonly short TABLE_START = 650;
		public static readonly short TABLE_END = 800;

		public static readonly short TABLE_CENTER = 625;

		public static readonly short TABLE_WIDTH = 225;

		public static readonly Color ARROW_COLOR = System.Drawing.Color.Black;
		public static readonly string TITLE = "Spectral Analysis Plot";
		public static readonly string X_LABEL = "Frequency";
		public static readonly string Y_LABEL = "Amplitude";
		public static readonly string X_UNIT = "Hz";
		public static readonly string Y_V_UNIT = "Volts";
		public static readonly string Y_A_UNIT = "Amperes";
		/// <summary>
		/// The peak and RMS suffixes hold the same text, so the suffix alone does not show which
		/// kind of value a label carries.
		/// </summary>
		public static readonly string Y_V_PEAK_UNIT = "V";
		public static readonly string Y_A_PEAK_UNIT = "A";
		public static readonly string Y_V_RMS_UNIT = "V";
		public static readonly string Y_A_RMS_UNIT = "A";
		public static readonly string Y_DB_UNIT = "dB";
		public static readonly string Y_DBM_UNIT = "dBm";
		public static readonly string Y_DBU_UNIT = "dBu";
		public static readonly string X_TABLE_UNIT = "Hz";
		public static readonly string Y_V_TABLE_UNIT = "V";
		public static readonly string Y_A_TABLE_UNIT = "A";
		public static readonly string Y_TABLE_DB_UNIT = "dB";
		public static readonly string Y_TABLE_DBM_UNIT = "dBm";
		public static readonly string Y_TABLE_DBU_UNIT = "dBu";
		public static readonly Color ANNOTATION_COLOR = System.Drawing.Color.Black;
		public static readonly Color TITLE_COLOR = System.Drawing.Color.Black;
		/// <summary>
		/// Each Font is created once and shared; System.Drawing.Font is IDisposable, so disposing
		/// one would break every later use of it.
		/// </summary>
		public static readonly Font ARIAL_8_POINT_FONT = new Font("Arial", 8, FontStyle.Regular);
		public static readonly Font ARIAL_12_POINT_FONT = new Font("Arial", 12, FontStyle.Regular);
		public static readonly Font ARIAL_14_POINT_FONT = new Font("Arial", 14, FontStyle.Regular);
		public static readonly Font ARIAL_16_POINT_FONT = new Font("Arial", 16, FontStyle.Regular);
		public static readonly Font ARIAL_12_POINT_FONT_BOLD = new Font("Arial", 12, FontStyle.Bold);
		public static readonly Font ARIAL_14_POINT_FONT_BOLD = new Font("Arial", 14, FontStyle.Bold);
		public static readonly Font ARIAL_16_POINT_FONT_BOLD = new Font("Arial", 16, FontStyle.Bold);
		public static readonly Font ARIAL_18_POINT_FONT_BOLD = new Font("Arial", 18, FontStyle.Bold);
		public static readonly Color ZERO_CURSOR_COLOR = System.Drawing.Color.Green;
		/// <summary>
		/// Both paths end in the same file name but use different base directories, joined with a
		/// backslash separator.
		/// </summary>
		public static readonly string PS_IMAGE_PATH = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_IMAGES_DIRECTORY + @"\spa.jpg";
		public static readonly string PS_DEFAULTIMAGE_PATH = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_TEMP_DIRECTORY + @"\spa.jpg";
	}
}

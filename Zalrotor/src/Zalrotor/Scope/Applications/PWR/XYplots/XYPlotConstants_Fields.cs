using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zalrotor.Scope.Applications.PWR.XYplots
{
	
	/// <summary> This interface defines the conformance to be implemented by all the classes that want to make use of the
	/// CommonPanel UI components of the PWR Application. It defines the constants.
	/// </summary>
	public struct XYPlotConstants_Fields
	{
		/// <summary> Constant represeting the componet name CURSORS.</summary>
		public static readonly System.String CURSORS = "CURSORS";
		
		/// <summary> Constant represeting the componet name ZOOM.</summary>
		public static readonly System.String ZOOM = "ZOOM";
		
		/// <summary> Constant represeting the componet name HALF_SCREEN.</summary>
		public static readonly System.String HALF_SCREEN = "halfscreen";
		
		/// <summary> Constant represeting the componet name ZOOM_PLUS.</summary>
		public static readonly System.String ZOOM_PLUS = "ZOOM_PLUS";
		
		/// <summary> Constant represeting the componet name ZOOM_MINUS.</summary>
		public static readonly System.String ZOOM_MINUS = "ZOOM_MINUS";
		
		/// <summary> Constant represeting the componet name MOUSE_DRAGGING.</summary>
		public static readonly System.String MOUSE_DRAGGING = "MOUSE_DRAGGING";
		
		/// <summary> The Constant TITLE.</summary>
		public static readonly System.String TITLE = "Safe Operating Area";
		
		/// <summary> The Constant X_LABEL.</summary>
		public static readonly System.String X_LABEL = "Voltage";
		
		/// <summary> The Constant Y_LABEL.</summary>
		public static readonly System.String Y_LABEL = "Current";
		
		/// <summary> The Constant X_UNIT.</summary>
		public static readonly System.String X_UNIT = "(volts)";
		
		/// <summary> The Constant Y_UNIT.</summary>
		public static readonly System.String Y_UNIT = "(amps)";
		
		/// <summary> The Constant ANNOTATION_COLOR.</summary>
		public static readonly System.Drawing.Color ANNOTATION_COLOR = System.Drawing.Color.Black;
		
		/// <summary> The Constant TITLE_COLOR.</summary>
		public static readonly System.Drawing.Color TITLE_COLOR = System.Drawing.Color.Black;
		
		/// <summary> The Constant GRID_COLOR.</summary>
		public static readonly System.Drawing.Color GRID_COLOR = System.Drawing.Color.Gray;
		
		/// <summary> The Constant RECT_COLOR.</summary>
		public static readonly System.Drawing.Color RECT_COLOR = System.Drawing.Color.White;
		
		/// <summary> The Constant XGA_FACTOR.</summary>
		public static readonly double XGA_FACTOR = 1.6;
		
		/// <summary> The Constant XGA_RESCALED_FACTOR.</summary>
		public static readonly double XGA_RESCALED_FACTOR = 1.3;
		
		/// <summary> The Constant WIDTH.</summary>
		public static readonly int WIDTH = 570;
		
		/// <summary> The Constant HEIGHT.</summary>
		public static readonly int HEIGHT = 570;
		
		/// <summary> The Constant HALF_SCREEN_WIDTH.</summary>
		public static readonly int HALF_SCREEN_WIDTH = 190;
		
		/// <summary> The Constant HALF_SCREEN_HEIGHT.</summary>
		public static readonly int HALF_SCREEN_HEIGHT = 190;
		
		/// <summary> The Constant HOR_LINES.</summary>
		public static readonly int HOR_LINES = 10;
		
		/// <summary> The Constant VER_LINES.</summary>
		public static readonly int VER_LINES = 10;
		
		/// <summary> The Constant X_START.</summary>
		public static readonly short X_START = 0;
		
		/// <summary> The Constant X_END.</summary>
		public static readonly short X_END = 569;
		
		/// <summary> The Constant Y_START.</summary>
		public static readonly short Y_START = 0;
		
		/// <summary> The Constant Y_END.</summary>
		public static readonly short Y_END = 569;
		
		/// <summary> The Constant HALF_SCREEN_X_START.</summary>
		public static readonly short HALF_SCREEN_X_START = 35;
		
		/// <summary> The Constant HALF_SCREEN_Y_START.</summary>
		public static readonly short HALF_SCREEN_Y_START = 15;
		
		/// <summary> The Constant SOA_IMAGE_PATH.</summary>
		public static readonly System.String SOA_IMAGE_PATH = "c:\\temp\\soa.jpg";
		
		/// <summary> The Constant CORE_SATURATION_IMAGE_PATH.</summary>
		public static readonly System.String CORE_SATURATION_IMAGE_PATH = "c:\\temp\\core_sat.jpg";
		
		/// <summary> The Constant XY_AXIS_EXTENSION.</summary>
		public static readonly int XY_AXIS_EXTENSION = 2;
		
		/// <summary> The Constant SELECTABLE_RECTANGLE.</summary>
		public static readonly int SELECTABLE_RECTANGLE = 5;
		
		/// <summary> The Constant TEMP_SOLID_LINE_COLOR.</summary>
		public static readonly System.Drawing.Color TEMP_SOLID_LINE_COLOR = System.Drawing.Color.White;
		
		/// <summary> The Constant TEMP_DASH_LINE_COLOR.</summary>
		public static readonly System.Drawing.Color TEMP_DASH_LINE_COLOR = System.Drawing.Color.White;
		
		/// <summary> The Constant TEMP_DOT_CONNECT_COLOR.</summary>
		public static readonly System.Drawing.Color TEMP_DOT_CONNECT_COLOR = System.Drawing.Color.Magenta;
		
		/// <summary> The Constant PASS_ZONE_COLOR.</summary>
		public static readonly System.Drawing.Color PASS_ZONE_COLOR = System.Drawing.Color.Black;
		
		/// <summary> The Constant FAIL_ZONE_COLOR.</summary>
		public static readonly System.Drawing.Color FAIL_ZONE_COLOR = System.Drawing.Color.FromArgb(128, 165, 198);
		
		/// <summary> The Constant PASS_ZONE_RGB.</summary>
		public static readonly int PASS_ZONE_RGB = PASS_ZONE_COLOR.ToArgb();
		
		/// <summary> The Constant FAIL_ZONE_RGB.</summary>
		public static readonly int FAIL_ZONE_RGB = FAIL_ZONE_COLOR.ToArgb();
		
		/// <summary> The Constant TRANSPARENT_LIMIT_COLOR.</summary>
		public static readonly System.Drawing.Color TRANSPARENT_LIMIT_COLOR = System.Drawing.Color.FromArgb(71, 71, 0);
		
		/// <summary> The Constant PASS_COLOR.</summary>
		public static readonly System.Drawing.Color PASS_COLOR = System.Drawing.Color.Yellow;
		
		/// <summary> The Constant FAIL_COLOR.</summary>
		public static readonly System.Drawing.Color FAIL_COLOR = System.Drawing.Color.Red;
		
		/// <summary> The Constant XOR_COLOR_FOR_PhoenixLookAndFeel_PHX_MED_BLUE.</summary>
		public static readonly System.Drawing.Color XOR_COLOR_FOR_PhoenixLookAndFeel_PHX_MED_BLUE = System.Drawing.Color.FromArgb(128, 90, 198);
		
		/// <summary> The Constant XOR_COLOR_FOR_PhoenixLookAndFeel_PHX_KEYPAD_DARK_BLUE.</summary>
		public static readonly System.Drawing.Color XOR_COLOR_FOR_PhoenixLookAndFeel_PHX_KEYPAD_DARK_BLUE = System.Drawing.Color.FromArgb(54, 147, 161);
		
		/// <summary> The Constant DEFAULT_CURSOR.</summary>
		public static readonly System.Windows.Forms.Cursor DEFAULT_CURSOR = System.Windows.Forms.Cursors.Default;
		
		/// <summary> The Constant CROSS_HAIR_CURSOR.</summary>
		public static readonly System.Windows.Forms.Cursor CROSS_HAIR_CURSOR = System.Windows.Forms.Cursors.Cross;
		
		/// <summary> The Constant WAIT_CURSOR.</summary>
		public static readonly System.Windows.Forms.Cursor WAIT_CURSOR = System.Windows.Forms.Cursors.WaitCursor;
		
		/// <summary> The Constant ARIAL_8_POINT_FONT.</summary>
		public static readonly System.Drawing.Font ARIAL_8_POINT_FONT = new System.Drawing.Font(
				"Arial", 12, System.Drawing.FontStyle.Regular);
		
		/// <summary> The Constant ARIAL_12_POINT_FONT.</summary>
		public static readonly System.Drawing.Font ARIAL_12_POINT_FONT = new System.Drawing.Font(
				"Arial", 16, System.Drawing.FontStyle.Regular);
		
		/// <summary> The Constant ARIAL_14_POINT_FONT.</summary>
		public static readonly System.Drawing.Font ARIAL_14_POINT_FONT = new System.Drawing.Font(
				"Arial", 18, System.Drawing.FontStyle.Regular);
		
		/// <summary> The Constant ARIAL_16_POINT_FONT.</summary>
		public static readonly System.Drawing.Font ARIAL_16_POINT_FONT = new System.Drawing.Font(
				"Arial", 20, System.Drawing.FontStyle.Regular);
		
		/// <summary> The Constant ARIAL_12_POINT_FONT_BOLD.</summary>
		public static readonly System.Drawing.Font ARIAL_12_POINT_FONT_BOLD = new System.Drawing.Font(
				"Arial", 16, System.Drawing.FontStyle.Bold);
		
		/// <summary> The Constant ARIAL_14_POINT_FONT_BOLD.</summary>
		public static readonly System.Drawing.Font ARIAL_14_POINT_FONT_BOLD = new System.Drawing.Font(
				"Arial", 18, System.Drawing.FontStyle.Bold);
		
		/// <summary> The Constant ARIAL_16_POINT_FONT_BOLD.</summary>
		public static readonly System.Drawing.Font ARIAL_16_POINT_FONT_BOLD = new System.Drawing.Font(
				"Arial", 20, System.Drawing.FontStyle.Bold);
		
		/// <summary> The Constant ARIAL_18_POINT_FONT_BOLD.</summary>
		public static readonly System.Drawing.Font ARIAL_18_POINT_FONT_BOLD = new System.Drawing.Font(
				"Arial", 22, System.Drawing.FontStyle.Bold);
		
		// constant for mask adjustment.
		/// <summary> The Constant MASK_X_MIN.</summary>
		public static readonly double MASK_X_MIN = 0.0;
		
		/// <summary> The Constant MASK_X_MAX.</summary>
		public static readonly double MASK_X_MAX = 500;
		
		/// <summary> The Constant MASK_Y_MIN.</summary>
		public static readonly double MASK_Y_MIN = 0.0;
		
		/// <summary> The Constant MASK_Y_MAX.</summary>
		public static readonly double MASK_Y_MAX = 10.0;
		
		/// <summary> The Constant MASK_LOG_X_MIN.</summary>
		public static readonly double MASK_LOG_X_MIN = 0.01;
		
		/// <summary> The Constant MASK_LOG_X_MAX.</summary>
		public static readonly double MASK_LOG_X_MAX = 500.0;
		
		/// <summary> The Constant MASK_LOG_Y_MIN.</summary>
		public static readonly double MASK_LOG_Y_MIN = 0.01;
		
		/// <summary> The Constant MASK_LOG_Y_MAX.</summary>
		public static readonly double MASK_LOG_Y_MAX = 10.0;
		
		/// <summary> The Constant ARROW_COLOR.</summary>
		public static readonly System.Drawing.Color ARROW_COLOR = System.Drawing.Color.Black;
		
		/// <summary> The Constant ZERO_CURSOR_COLOR.</summary>
		public static readonly System.Drawing.Color ZERO_CURSOR_COLOR = System.Drawing.Color.Green;
		
		/// <summary> The Constant WFM_COLORS.</summary>
		public static readonly Color[] WFM_COLORS = new Color[]{System.Drawing.Color.White, System.Drawing.Color.Blue, System.Drawing.Color.Red, System.Drawing.Color.Cyan, System.Drawing.Color.Yellow};
		
		/// <summary> The Constant PLT_EXTENSION.</summary>
		public static readonly System.String PLT_EXTENSION = ".plt";
		
		/// <summary> The Constant JPG_EXTENSION.</summary>
		public static readonly System.String JPG_EXTENSION = ".jpg";
		
		// Delta symbol for the cursor
		/// <summary> The Constant DELTA.</summary>
		public static readonly System.String DELTA = "" + ((char) 0x0394);
		
		/// <summary> The Constant SAVE_IMAGE_WIDTH.</summary>
		public static readonly int SAVE_IMAGE_WIDTH = 1000;
		
		/// <summary> The Constant SAVE_IMAGE_HEIGHT.</summary>
		public static readonly int SAVE_IMAGE_HEIGHT = 600;
	}
}

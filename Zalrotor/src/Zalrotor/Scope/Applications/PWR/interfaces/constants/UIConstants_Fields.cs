using System;
namespace Zalrotor.Scope.Applications.PWR.interfaces.constants
{
    /// <summary>
    /// Labels are static readonly rather than const, so they are read at run time and callers pick
    /// up a changed value without being recompiled.
    /// </summary>
    public struct UIConstants_Fields
    {
        /// <summary>
        /// Constant added to display SOA in the User interface.
        /// </summary>
        public static readonly string UI_SOA = "SOA";

        /// <summary>
        /// Constant added to display Power / Energy in the User interface.
        /// </summary>
        public static readonly string UI_POWER_ENERGY = "Power-Dissipation";

        /// <summary>
        /// Constant added to display Dynamic Resistance in the User interface.
        /// </summary>
        public static readonly string UI_DYNAMIC_RESISTANCE = "Dynamic Resistance";

        /// <summary>
        /// Constant added to display Current Transient Response in the User interface.
        /// </summary>
        public static readonly string UI_CURRENT_TRANSIENT_RESPONSE = "di/dt";

        /// <summary>
        /// Constant added to display Voltage Transient Response in the User interface.
        /// </summary>
        public static readonly string UI_VOLTAGE_TRANSIENT_RESPONSE = "dv/dt";

        /// <summary>
        /// Constant added to display Core Saturation in the User interface.
        /// </summary>
        public static readonly string UI_CORE_SATURATION = "Core Saturation";

        /// <summary>
        /// Constant added to display Power Quality in the User interface.
        /// </summary>
        public static readonly string UI_POWER_QUALITY = "Power Quality";

        /// <summary>
        /// Constant added to display Current Harmonics in the User interface.
        /// </summary>
        public static readonly string UI_CURRENT_HARMONICS = "Current Harmonics";

        /// <summary>
        /// Constant added to display Ripple in the User interface.
        /// </summary>
        public static readonly string UI_RIPPLE = "Ripple";

        /// <summary>
        /// Constant added to display Ripple in the User interface.
        /// </summary>
        public static readonly string UI_RIPPLE_LINE = "Ripple-Line";

        /// <summary>
        /// Constant added to display Ripple in the User interface.
        /// </summary>
        public static readonly string UI_RIPPLE_SWITCHING = "Ripple-Switching";

        /// <summary>
        /// Constant added to display Turn-On Time in the User interface.
        /// </summary>
        public static readonly string UI_TURNON_TIME = "Turn-On Time";

        /// <summary>
        /// Constant added to display Symmetry and Modulation in the User interface.
        /// </summary>
        public static readonly string UI_PULSE_WIDTH_MODULATION = "Pulse Width Modulation";

        /// <summary>
        /// Constant added to display Symmetry and Modulation in the User interface.
        /// </summary>
        public static readonly string UI_CLOCK_PERIOD_MODULATION = "Clock Period Modulation";

        /// <summary>
        /// Constant added to display Symmetry and Modulation in the User interface.
        /// </summary>
        public static readonly string UI_DUTY_CYCLE_MODULATION = "Duty Cycle Modulation";

        /// <summary>
        /// Constant added to display Symmetry and Modulation in the User interface.
        /// </summary>
        public static readonly string UI_FREQUENCY_MODULATION = "Frequency Modulation";

        /// <summary>
        /// Constant added for Total loss measurement display.
        /// </summary>
        public static readonly string UI_TOTAL_LOSS = "Total Loss";

        /// <summary>
        /// Constant added for Total Power Quality measurement display.
        /// </summary>
        public static readonly string UI_TOTAL_POWER_QUALITY = "Total Power Quality";

        /// <summary>
        /// Constant added for configuration display.
        /// </summary>
        public static readonly string UI_CONFIGURATION = " - Configuration";

        /// <summary>
        /// Constant added for results display.
        /// </summary>
        public static readonly string UI_RESULTS = " - Results ";

        /// <summary>
        /// Constant added for "Average Plot" display.
        /// </summary>
        public static readonly string UI_AVERAGE_PLOT = "Average Plot";

        /// <summary>
        /// Constant added for "Direct Plot" display.
        /// </summary>
        public static readonly string UI_DIRECT_PLOT = "Direct Plot";

        /// <summary>
        /// Constant added to display - in the User interface.
        /// </summary>
        public static readonly string UI_SPACE_HYPHEN_SPACE = " - ";

        /// <summary>
        /// Constant added for displaying Table1 label.
        /// </summary>
        public static readonly string UI_TABLE_1 = "Table 1";

        /// <summary>
        /// Constant added for displaying Table2 label.
        /// </summary>
        public static readonly string UI_TABLE_2 = "Table 2";

        /// <summary>
        /// Constant added for displaying Table3 label.
        /// </summary>
        public static readonly string UI_TABLE_3 = "Table 3";

        /// <summary>
        /// Constant added for displaying Table4 label.
        /// </summary>
        public static readonly string UI_TABLE_4 = "Table 4";

        /// <summary>
        /// Constant added for displaying Table5 label.
        /// </summary>
        public static readonly string UI_TABLE_5 = "Table 5";

        /// <summary>
        /// Constant added for displaying Table6 label.
        /// </summary>
        public static readonly string UI_TABLE_6 = "Table 6";

        /// <summary>
        /// Constant added for displaying Table7 label.
        /// </summary>
        public static readonly string UI_TABLE_7 = "Table 7";

        /// <summary>
        /// Constant added for displaying Table8 label.
        /// </summary>
        public static readonly string UI_TABLE_8 = "Table 8";

        /// <summary>
        /// Constant added for displaying Table9 label.
        /// </summary>
        public static readonly string UI_TABLE_9 = "Table 9";

        /// <summary>
        /// Constant added for displaying Table10 label.
        /// </summary>
        public static readonly string UI_TABLE_10 = "Table 10";

        /// <summary>
        /// Constant added for displaying Class A label.
        /// </summary>
        public static readonly string UI_CLASS_A = "Class A";

        /// <summary>
        /// Constant added for displaying Class B label.
        /// </summary>
        public static readonly string UI_CLASS_B = "Class B";

        /// <summary>
        /// Constant added for displaying Class C label.
        /// </summary>
        public static readonly string UI_CLASS_C = "Class C";

        /// <summary>
        /// Constant added for displaying Class D label.
        /// </summary>
        public static readonly string UI_CLASS_D = "Class D";

        /// <summary>
        /// Constant added for displaying "-NA-" label.
        /// </summary>
        public static readonly string UI_NOT_APPLICABLE = "-NA-";

        /// <summary>
        /// Constant added for displaying "OK" label.
        /// </summary>
        public static readonly string UI_OK = "Ok";

        /// <summary>
        /// Constant added for displaying the AppName in Default Results table 
        /// </summary>
        public static readonly string UI_APPNAME = PWR2App.Application.AppName;

        /// <summary>
        /// Constant added for displaying the App Details.
        /// </summary>
        public static readonly string UI_APP_DETAILS = "Power Measurements Application";

        /// <summary>
        /// Copyright information
        /// </summary>
        public static readonly string UI_COPYRIGHT_NOTICE = "Copyright(c) 2003 Zalrotor Inc.";

        /// <summary>
        /// Copyright information
        /// </summary>
        public static readonly string UI_RIGHTS_INFO = "All Rights Reserved";

        /// <summary>
        /// Constant added for displaying the version text in default results table.
        /// </summary>
        public static readonly string UI_VERSION = "Version";

        /// <summary>
        /// Constant added for displaying the edit mode in reports.
        /// </summary>
        public static readonly string UI_EDIT_MODE = "Edit";

        /// <summary>
        /// Constant added for displaying the view mode in reports.
        /// </summary>
        public static readonly string UI_VIEW_MODE = "View";

        /// <summary>
        /// US Patent Numbers
        /// </summary>
        public static readonly string UI_PATENTS = "US Patents: 6,856,127; 6,876,936";

        /// <summary>
        /// Constant added for displaying the sequence mode in status bar
        /// </summary>
        public static readonly string UI_SEQ_MODE_STRING_SINGLE_RUN = "Single Run";

        /// <summary>
        /// Constant added for displaying the  string "Status:" for the status bar.
        /// </summary>
        public static readonly string UI_STATUS = " Status:";

        /// <summary>
        /// The SOA image saved to the RTE will be got via SOA_IMAGE_PATH
        /// </summary>
        public static readonly string SOA_IMAGE_PATH = DefaultValues_Fields.DEFAULT_TEMP_DIRECTORY + @"\soa.jpg";

        /// <summary>
        /// Constant added for displaying "IEC 61000-3-2" label.
        /// </summary>
        public static readonly string UI_IEC = "IEC 61000-3-2";

        /// <summary>
        /// Constant added for displaying "MIL 1399" label.
        /// </summary>
        public static readonly string UI_MIL = "MIL 1399";

        /// <summary>
        /// Constant added for displaying "Half Cycle with Class D Envelope" label.
        /// </summary>
        public static readonly string UI_HALF_CYCLE_CLASSD_ENV = "Half Cycle with Class D Envelope";

        /// <summary>
        /// Constant string to display Ohms.
        /// </summary>
        public static readonly string OHM = "" + '\u2126';
    }
}

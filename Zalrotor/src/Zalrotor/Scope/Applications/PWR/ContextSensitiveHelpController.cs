/*
 * Picks the help-file topic path to show for the current help context. A caller sets
 * ContextSensitiveHelpType to one of the public type strings and then reads HelpID, which checks
 * that type on every read. Selection and configuration look up the current measurement name in one
 * table, results look it up in a second table, errors pick a page by error code range, and the
 * other handled types return fixed paths. The constructor fills both tables once, and the last ID
 * found is kept in a field shared across reads.
 */
namespace Zalrotor.Scope.Applications.PWR
{
	using System;
	using Zalrotor.Scope.Applications.PWR.interfaces.results;
	using CONSTANTS = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants;
	using CONSTANTS_FIELDS = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields;
	using RESULT_INTERFACE = Zalrotor.Scope.Applications.PWR.interfaces.results;
	using ERROR_NOTIFIER = Zalrotor.Scope.Applications.PWR.util.ErrorNotifier;


	/// <summary>
	/// This class will open the appropriate context sensitive
	/// help topic in the help file based on the type of context 
	/// sensitive help being requested.
	/// </summary>
	public class ContextSensitiveHelpController
	{
		/// <summary>
		/// Type values are compared with Equals, so a caller may pass any string with the same
		/// text; SOURCE_CONFIG and any unlisted text match no branch in HelpID.
		/// </summary>
		public static System.String SELECT = "SELECT";
		public static System.String CONFIG = "CONFIG";
		public static System.String RESULT = "RESULT";
		public static System.String SOA_OVERLAY = "SOA_OVERLAY";
		public static System.String SOA_MASK = "SOA_MASK";
		public static System.String ERROR = "ERROR";
		public static System.String RG = "RG";
		public static System.String SOURCE_CONFIG = "SOURCE_CONFIG";
		public static System.String ABOUT_APP = "ABOUT_APP";

		/// <summary>
		/// Holds the last ID that HelpID produced. It starts empty and is returned unchanged when
		/// the current type or error code matches no branch, so a stale ID can come back.
		/// </summary>
		private System.String m_objHelpID = "";
		/// <summary>
		/// Defaults to SELECT, so a new controller reports measurement selection topics until the
		/// type is set.
		/// </summary>
		private System.String m_objContextSensitiveHelpType = SELECT;
		/// <summary>
		/// Both tables map a measurement name to a topic path relative to the help file.
		/// </summary>
		private System.Collections.Hashtable m_objMeasTable = null;
		private System.Collections.Hashtable m_objResultTable = null;

		// Create context sensitive hash tables.

		/// <summary>
		/// Creates a new ContextSensitiveHelpController object
		/// </summary>
		public ContextSensitiveHelpController()
		{
			// Building the tables here means each instance has them ready before HelpID is first
			// read.
			Initialize();
		}

		private void Initialize()
		{
			// The capacity of 23 matches the 23 entries added below. Hashtable.Add throws
			// ArgumentException on a duplicate key, so every measurement constant used here must
			// have distinct text or construction fails.
			m_objMeasTable = new System.Collections.Hashtable(23);

			// In the method "CHMeasSelectionEventHandlers.cs:handleListViewSelectedIndexChanged",
			// the string of the measurement name does not include the space characters.
			// So,  please remove spaces in the name of measurements: Turn_On_Time,
			// Switching_Losses, hi_power_finder
			m_objMeasTable.Add(CONSTANTS.SWITCHING_LOSS, "Power_Dissipation\\Selecting_and_Configuring_Measurements_Power_Dissipation.htm");
			m_objMeasTable.Add(CONSTANTS.HI_POWER_FINDER, "Selecting_and_Configuring_Measurements-Hi-Power_Finder.htm");


			// SOA and SOA_XY share one topic, as do the four B-H analysis keys below.
			m_objMeasTable.Add(CONSTANTS.SOA, "Safe_Operating_Area\\Selecting_and_Configuring_Measurements-Safe_Operating_Area.htm");
			m_objMeasTable.Add(CONSTANTS.SOA_XY, "Safe_Operating_Area\\Selecting_and_Configuring_Measurements-Safe_Operating_Area.htm");
			m_objMeasTable.Add(CONSTANTS.DV_DT, "Voltage_Transient_Response\\Selecting_and_Configuring_dv_dt.htm");
			m_objMeasTable.Add(CONSTANTS.DI_DT, "Current_Transient_Response\\Selecting_and_Configuring_Measurements_di_dt.htm");
			m_objMeasTable.Add(CONSTANTS.RDS_ON, "Dynamic_Resistance\\Selecting_and_Configuring_Measurements_dr.htm");
			m_objMeasTable.Add(CONSTANTS.PULSE_WIDTH, "Pulse_Width_Modulation\\Selecting_and_Configuring_Measurements_pwm.htm");
			m_objMeasTable.Add(CONSTANTS.DUTY_CYCLE, "Duty_Cycle_Modulation\\Selecting_and_Configuring_Measurements_dcm.htm");
			m_objMeasTable.Add(CONSTANTS.PERIOD, "Clock_Period_Modulation\\Selecting_and_Configuring_Measurements_cpm.htm");
			m_objMeasTable.Add(CONSTANTS.FREQUENCY, "Frequency_Modulation\\Selecting_and_Configuring_Measurements_fm.htm");

			m_objMeasTable.Add(CONSTANTS.INDUCTANCE, "B_H_Analysis\\Selecting_and_Configuring_Measurements_B_H_Analysis.htm");
			m_objMeasTable.Add(CONSTANTS.MAGNETIC_LOSS, "B_H_Analysis\\Selecting_and_Configuring_Measurements_B_H_Analysis.htm");
			m_objMeasTable.Add(CONSTANTS.MAGNETIC_PROP, "B_H_Analysis\\Selecting_and_Configuring_Measurements_B_H_Analysis.htm");
			m_objMeasTable.Add(CONSTANTS.IvsINTEGRALV, "B_H_Analysis\\Selecting_and_Configuring_Measurements_B_H_Analysis.htm");
			m_objMeasTable.Add(CONSTANTS.POWER_QUALITY, "Power_Quality\\Selecting_and_Configuring_Measurements_power_quality.htm");
			m_objMeasTable.Add(CONSTANTS.CURRENT_HARMONICS, "Current_Harmonics\\Selecting_and_Configuring_Measurements_currentharmonics.htm");
			m_objMeasTable.Add(CONSTANTS.TOTAL_POWER_QUALITY, "Total_Power_Quality\\Selecting_and_Configuring_Measurements_tpq.htm");

			m_objMeasTable.Add(CONSTANTS.LINE_RIPPLE, "Ripple\\Selecting_and_Configuring_Measurements.htm");
			m_objMeasTable.Add(CONSTANTS.SWITCHING_RIPPLE, "Ripple\\Selecting_and_Configuring_Measurements_ripple.htm");
			m_objMeasTable.Add(CONSTANTS.SPECTRAL_ANALYSIS, "Selecting_and_Configuring_Measurement.htm");
			m_objMeasTable.Add(CONSTANTS.TURN_ON_TIME, "AC_Turn_on_Time\\Selecting_and_Configuring_Measurements_AC.htm");
			// The deskew key comes from Constants_Fields rather than Constants, and it maps to the
			// same page in both tables.
			m_objMeasTable.Add(CONSTANTS_FIELDS.MEAS_DESKEW, "Deskewing\\Deskewing_Probes_and_Channels.htm");

			// Holds the same 23 keys as the measurement table, so a name found in one is found in
			// the other; only the paths differ.
			m_objResultTable = new System.Collections.Hashtable(23);

			// In the method "CHMeasSelectionEventHandlers.cs:handleListViewSelectedIndexChanged",
			// the string of the measurement name does not include the space characters.
			// So,  please remove spaces in the name of measurements: Turn_On_Time,
			// Switching_Losses, hi_power_finder
			m_objResultTable.Add(CONSTANTS.SWITCHING_LOSS, "Viewing_Results-Switching_Loss.htm");
			m_objResultTable.Add(CONSTANTS.HI_POWER_FINDER, "Power_Dissipation\\Viewing_Results_Power_Dissipation.htm");

			m_objResultTable.Add(CONSTANTS.SOA, "Safe_Operating_Area\\Viewing_Results-Safe_Operating_Area.htm");
			m_objResultTable.Add(CONSTANTS.SOA_XY, "Safe_Operating_Area\\Viewing_Results-Safe_Operating_Area.htm");
			m_objResultTable.Add(CONSTANTS.DV_DT, "Voltage_Transient_Response\\Viewing_Results_dv_dt.htm");
			m_objResultTable.Add(CONSTANTS.DI_DT, "Current_Transient_Response\\Viewing_Results_di_dt.htm");
			m_objResultTable.Add(CONSTANTS.RDS_ON, "Dynamic_Resistance\\Viewing_Results_dr.htm");
			m_objResultTable.Add(CONSTANTS.PULSE_WIDTH, "Pulse_Width_Modulation\\Viewing_Results_pwm.htm");
			m_objResultTable.Add(CONSTANTS.DUTY_CYCLE, "Duty_Cycle_Modulation\\Viewing_Results_dcm.htm");
			m_objResultTable.Add(CONSTANTS.PERIOD, "Clock_Period_Modulation\\Viewing_Results_cpm.htm");
			m_objResultTable.Add(CONSTANTS.FREQUENCY, "Frequency_Modulation\\Viewing_Results_fm.htm");

			m_objResultTable.Add(CONSTANTS.INDUCTANCE, "B_H_Analysis\\Viewing_Results_B_H_Analysis.htm");
			m_objResultTable.Add(CONSTANTS.MAGNETIC_LOSS, "B_H_Analysis\\Viewing_Results_B_H_Analysis.htm");
			m_objResultTable.Add(CONSTANTS.MAGNETIC_PROP, "B_H_Analysis\\Viewing_Results_B_H_Analysis.htm");
			m_objResultTable.Add(CONSTANTS.IvsINTEGRALV, "B_H_Analysis\\Viewing_Results_B_H_Analysis.htm");
			m_objResultTable.Add(CONSTANTS.POWER_QUALITY, "Power_Quality\\Viewing_Results_power_quality.htm");
			m_objResultTable.Add(CONSTANTS.CURRENT_HARMONICS, "Current_Harmonics\\Viewing_Results_currentharmonics.htm");
			m_objResultTable.Add(CONSTANTS.TOTAL_POWER_QUALITY, "Total_Power_Quality\\Viewing_Results_tpq.htm");

			m_objResultTable.Add(CONSTANTS.LINE_RIPPLE, "Ripple\\Viewing_Results_Ripple_Line.htm");
			m_objResultTable.Add(CONSTANTS.SWITCHING_RIPPLE, "Ripple\\Viewing_Results_ripple.htm");
			m_objResultTable.Add(CONSTANTS.SPECTRAL_ANALYSIS, "Viewing_Results.htm");
			m_objResultTable.Add(CONSTANTS.TURN_ON_TIME, "AC_Turn_on_Time\\Viewing_Results_AC.htm");

			m_objResultTable.Add(CONSTANTS_FIELDS.MEAS_DESKEW, "Deskewing\\Deskewing_Probes_and_Channels.htm");
		}

		/// <summary>
		/// Gets help id
		/// </summary>
		/// <value> helpID of either measurement,  result,  or another type. </value>
		public System.String HelpID
		{
			get
			{
				// SELECT and CONFIG share the measurement table, so both show the selecting and
				// configuring page for the current measurement.
				if (m_objContextSensitiveHelpType.Equals(SELECT) || m_objContextSensitiveHelpType.Equals(CONFIG))
				{
					// The name is read afresh on each get, so the ID follows whichever measurement
					// is current. A name absent from the table gives null from the Hashtable
					// indexer, and HelpID then returns null; a null name makes the indexer throw
					// ArgumentNullException.
					System.String stringName = PWR2App.Application.PWRMeasurementController.MeasurementName;
					m_objHelpID = (System.String)m_objMeasTable[stringName];
				}

				else if (m_objContextSensitiveHelpType.Equals(RESULT))
				{
					System.String stringName = PWR2App.Application.PWRMeasurementController.MeasurementName;
					// Same name, different table: this returns the viewing results page for the
					// current measurement, or null if the name is not a key.
					m_objHelpID = (System.String)m_objResultTable[stringName];
				}

				else if (m_objContextSensitiveHelpType.Equals(SOA_MASK))
				{
					m_objHelpID = "Octopus\\SOA_Mask_Editor.htm";
				}

				else if (m_objContextSensitiveHelpType.Equals(SOA_OVERLAY))
				{
					m_objHelpID = "Deskewing\\SOA_Overlay.htm";
				}

				else if (m_objContextSensitiveHelpType.Equals(ERROR))
				{
					// Codes are sorted into six inclusive ranges with gaps between them. For
					// example, 250 falls in 201 to 351 and picks the TDSPWR23 page, while 180 or 0
					// matches no range and leaves the previous ID in place.
					int errorCode = ERROR_NOTIFIER.Notifier.ErrorCode;

					if ((errorCode >= 101) && (errorCode <= 175))
					{
						m_objHelpID = "Reference\\Error_Codes_and_Warnings.htm";
					}
					else if ((errorCode >= 201) && (errorCode <= 351))
					{
						m_objHelpID = "Error_Codes_for_TDSPWR23.htm";
					}
					else if ((errorCode >= 401) && (errorCode <= 498))
					{
						m_objHelpID = "Error_Codes_for_TDSPWR24.htm";
					}
					else if ((errorCode >= 503) && (errorCode <= 606))
					{
						m_objHelpID = "Error_Codes_for_TDSPWR25.htm";
					}
					else if ((errorCode >= 801) && (errorCode <= 873))
					{
						m_objHelpID = "Error_Codes_for_TDSPWR26.htm";
					}
					else if ((errorCode >= 901) && (errorCode <= 975))
					{
						m_objHelpID = "Error_Codes_for_TDSPWR27.htm";
					}
				}

				else if (m_objContextSensitiveHelpType.Equals(ABOUT_APP))
				{
					m_objHelpID = "TDSPWR2\\Welcome.htm";
				}

				else if (m_objContextSensitiveHelpType.Equals(RG))
				{
					m_objHelpID = "About_Basic_Operations\\Report_Generator.htm";
				}

				// Returns the field rather than a local, which is why unmatched cases yield
				// whatever was computed last.
				return m_objHelpID;
			}
		}

		/// <summary>
		/// Gets or sets the context sensitive help type.
		/// </summary>
		/// <value> help type,  i.e.  selection,  configuration,  result. </value>
		public System.String ContextSensitiveHelpType
		{
			get
			{
				return m_objContextSensitiveHelpType;
			}

			// Any string is accepted without checks, and the value only takes effect on the next
			// read of HelpID.
			set
			{
				m_objContextSensitiveHelpType = value;
			}
		}
	}
}

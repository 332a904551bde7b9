using System;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;

namespace Zalrotor.Scope.Applications.PWR.meas
{
	/// <summary>
	/// Maps the current algorithm name to a bit set that says which waveforms, mid edges and
	/// chunking that measurement needs.
	/// </summary>
	public class WfmSelector : WfmSelectorInterface
	{
		//wfm selector masks
		private sbyte SOA_DIRECT = 91;
		private sbyte SOA_GATED =123;
		private sbyte DESKEW = 79;  //(64 | 15);
		private sbyte HARMONICS_NAME = 66; //(2|64);
		private sbyte PWR_QUALITY = 67; //(3|64);
		private sbyte ACTURNON_NAME =76; //(12|64);
		private sbyte CORE_DIRECT_PLOT = 83;     //(18 | 64 | 1);
		private sbyte CORE_AVERAGE_PLOT = 79; //(64 | 15);
		/// <summary>
		/// Zero means none of the getters below reports any requirement for these measurements.
		/// </summary>
		private sbyte CURRENT_TRANS = 0;
		private sbyte VOLT_TRANS = 0;
		private sbyte RIPPLE_NAME = 0;
		private sbyte DYN_RES = 0;
		private sbyte SOA_FREERUN =0;
		/// <summary>
		/// 95 = 64|16|8|4|2|1, which is every bit except the cursor bit.
		/// </summary>
		private sbyte POWER_PEAK_FINDER=95;
		private sbyte POWER_LOSS = 79;
		private sbyte MOD_CLK=85;
		private sbyte MOD_WIDTH=85;
		private sbyte MOD_DUTY=85;
		private sbyte MOD_FREQ=85;
		private sbyte TOTAL_PQ=65;
		private sbyte TOTAL_LOSS=79;

		private sbyte VOLT_MASK = 1; 
		private sbyte CURR_MASK = 2; 
		private sbyte CURR_MID_MASK = 8;
		private sbyte VOLT_MID_MASK = 4; 
		private sbyte CHUNK_MASK = 16;
		private sbyte CURSOR_MASK = 32;
		private sbyte IMPORT_MASK = 64;

		//class attributes
		protected internal static WfmSelector aSelector;
		private sbyte requiredEdges = 0;

		protected internal virtual string CurrentAlgoName
		{
			get
			{
				return (PWR2App.Application.Measurement.getAlgorithmName());
			}			
		}		
	
		private WfmSelector()
		{
		}
		
		/// <summary>
		/// Any algorithm name not listed here leaves the value at 0, so every requirement getter
		/// returns false. The power energy waveform measurement reuses the power quality mask, 67 =
		/// 64|2|1.
		/// </summary>
		private void  computeEdgeRequirement()
		{
			sbyte localRequired = 0;
			string algoName = CurrentAlgoName;
			if (algoName.Equals(interfaces.constants.Constants_Fields.MEAS_CURRENT_HARMONICS))
			{
				localRequired = HARMONICS_NAME;
			}
			else if (algoName.Equals(interfaces.constants.Constants_Fields.MEAS_RIPPLE))
			{
				localRequired = RIPPLE_NAME;
			}
			else if (algoName.Equals(interfaces.constants.Constants_Fields.MEAS_SOA))
			{
				localRequired = SOA_DIRECT;
			}
			else if (algoName.Equals(interfaces.constants.Constants_Fields.MEAS_AC_TURNON_TIME))
			{
				localRequired = ACTURNON_NAME;
			}
			else if (algoName.Equals(interfaces.constants.Constants_Fields.MEAS_POWER_ENERGY))
			{
				localRequired = POWER_PEAK_FINDER;
			}
			else if (algoName.Equals(interfaces.constants.Constants_Fields.MEAS_CORE_SATURATION))
			{
				localRequired = CORE_DIRECT_PLOT;
			}
			else if (algoName.Equals(interfaces.constants.Constants_Fields.MEAS_CURRENT_TRANSIENT_RESPONSE))
			{
				localRequired = CURRENT_TRANS;
			}
			else if (algoName.Equals(interfaces.constants.Constants_Fields.MEAS_POWER_QUALITY))
			{
				localRequired = PWR_QUALITY;
			}
			else if (algoName.Equals(interfaces.constants.Constants_Fields.MEAS_CLOCK_PERIOD_MODULATION))
			{
				localRequired = MOD_CLK;
			}
			else if (algoName.Equals(interfaces.constants.Constants_Fields.MEAS_DUTY_CYCLE_MODULATION))
			{
				localRequired = MOD_DUTY;
			}
			else if (algoName.Equals(interfaces.constants.Constants_Fields.MEAS_FREQUENCY_MODULATION))
			{
				localRequired = MOD_FREQ;
			}
			else if (algoName.Equals(interfaces.constants.Constants_Fields.MEAS_POWER_ENERGY_WAVEFORM))
			{
				localRequired = PWR_QUALITY;
			}
			else if (algoName.Equals(interfaces.constants.Constants_Fields.MEAS_PULSE_WIDTH_MODULATION))
			{
				localRequired = MOD_WIDTH;
			}
			else if (algoName.Equals(interfaces.constants.Constants_Fields.MEAS_VOLTAGE_TRANSIENT_RESPONSE))
			{
				localRequired = VOLT_TRANS;
			}
			else if (algoName.Equals(interfaces.constants.Constants_Fields.MEAS_DYNAMIC_RESISTANCE))
			{
				localRequired = DYN_RES;
			}
			RequiredEdges = localRequired;
		}
		
		private sbyte RequiredEdges
		{
			get
			{
				return requiredEdges;
			}			
			set
			{
				requiredEdges = value;
			}			
		}

		/// <summary> check for voltage wfm. Finds out
		/// if voltage wfm required.
		/// 
		/// </summary>
		/// <returns> true if voltage wfm required, false - if not.
		/// 
		/// </returns>
		public virtual bool VoltageWfmReqd
		{
			get
			{
				bool returns = false;
				// Each getter recomputes from the current algorithm name, so the answer follows
				// whichever measurement is selected at the time of the call.
				computeEdgeRequirement();
				if ((RequiredEdges & VOLT_MASK) != 0)
				{
					returns = true;
				}
				return returns;
			}			
		}
		/// <summary> check for current wfm. Finds out
		/// if current wfm required.
		/// 
		/// </summary>
		/// <returns> true if current wfm required, false - if not.
		/// 
		/// </returns>
		public virtual bool CurrentWfmRequired
		{
			get
			{
				bool returns = false;
				computeEdgeRequirement();
				if ((RequiredEdges & CURR_MASK) != 0)
				{
					returns = true;
				}
				// end of if edges required
				return returns;
			}			
		}
		/// <summary> check for mid edge for Voltage. Finds out
		/// if voltage mid edge required.
		/// 
		/// </summary>
		/// <returns> true if voltage mid edge required, false - if not.
		/// 
		/// </returns>
		public virtual bool VoltageMidEdgeRequired
		{
			get
			{
				bool returns = false;
				computeEdgeRequirement();
				// check for midedges required
				if ((RequiredEdges & VOLT_MID_MASK) != 0)
				{
					// mid edge reqd.
					returns = true;
				}
				// end of if mid edge required
				return returns;
			}			
		}
		/// <summary> check for mid edge for current. Finds
		/// out if current mid edge required.
		/// 
		/// </summary>
		/// <returns> true if current mid edge required, false - if not.
		/// 
		/// </returns>
		public virtual bool CurrentMidEdgeRequired
		{
			get
			{
				bool returns = false;
				computeEdgeRequirement();
				// check for midedges required
				if ((RequiredEdges & CURR_MID_MASK) != 0)
				{
					// mid edge reqd.
					returns = true;
				}
				// end of if mid edge required
				return returns;
			}			
		}
		/// <summary> Is chunking required?</summary>
		/// <returns> true if chunking required , else false
		/// 
		/// </returns>
		public virtual bool ChunkingRequired
		{
			get
			{
				bool returns = false;
				computeEdgeRequirement();
				// check for chunking required
				if ((RequiredEdges & CHUNK_MASK) != 0)
				{
					// chunking required.
					returns = true;
				}
				return returns;
			}			
		}

		/// <summary>
		/// Lazily created single shared instance; the constructor is private.
		/// </summary>
		public static WfmSelectorInterface getWfmSelector()
		{
			if (null == aSelector)
				aSelector = new WfmSelector();
			return aSelector;
		}
	}
}

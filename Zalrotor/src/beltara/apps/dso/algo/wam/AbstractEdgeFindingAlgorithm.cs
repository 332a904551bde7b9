using System;
using beltara.api.tds.waveform;
using beltara.api.tds;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.util;
using beltara.apps.dso.algo.wam.util;

namespace beltara.apps.dso.algo.wam
{
	/// <summary>
	/// Summary description for AbstractEdgeFindingAlgorithm.
	/// </summary>
	public abstract class AbstractEdgeFindingAlgorithm
	{
		/// <summary>
		/// The filter length
		/// </summary>
		private static sbyte filterLength = 2;
		/// <summary>
		/// The DPP's value for the horizontal offset of the waveform
		/// </summary>
		private double horizOffset = 0;
		/// <summary>
		/// The DPP's value for the horizontal scale of the waveform
		/// </summary>
		private double horizScale = 0;
		/// <summary>
		/// The DPP's value for the vertical offset of the waveform
		/// </summary>
		private double vertOffset = 0;
		/// <summary>
		/// The DPP's value for the vertical scale of the waveform
		/// </summary>
		private double vertScale = 0;
		/// <summary>
		/// The peak-to-peak value (in DLin counts) for the waveform.  Calculated if the EPP is not given.
		/// </summary>
		private int pkpkVoltageInDL = 0;
		/// <summary>
		/// These are the waveform minimum and maximum in DL counts, filled by calcPkPkVoltageInDL.
		/// </summary>
		private short minLevelIDL = 0;
		private short maxLevelIDL = 0;
		/// <summary>
		/// Constructor
		/// </summary>
		public AbstractEdgeFindingAlgorithm()
		{
		}

		/// <summary>
		/// Calculates the peak-to-peak for the specified datasource waveform in counts.
        /// If ever there have to be more edge finding algorithms, put the min/max point getting in a separate method.
        /// For now, we only have one edge finding algorithm, so no use trying to divide this.
		/// </summary>
		private void calcPkPkVoltageInDL()
		{
			short minimumDL, maximumDL, minimum;
			int range;
			int i;
		    int end;
		    // DataType 1 means the waveform holds short samples; any other type is read as int
		    // samples and narrowed to short.
		    if (AbstractMandatoryInputs.Waveform.DataType == 1)
		    {
		        minimumDL = maximumDL = ((StaticAllocatedShortWaveform) AbstractMandatoryInputs.Waveform).data[0];
                end = AbstractMandatoryInputs.Waveform.Length;
                // The loop reads every second sample, so a peak that sits on an odd index is
                // missed.
                for (i = 0; i < end; i += 2)
                {
                    if (minimumDL > ((StaticAllocatedShortWaveform) AbstractMandatoryInputs.Waveform).data[i])
                    {
                        minimumDL = ((StaticAllocatedShortWaveform) AbstractMandatoryInputs.Waveform).data[i];
                    }
                    if (maximumDL < ((StaticAllocatedShortWaveform) AbstractMandatoryInputs.Waveform).data[i])
                    {
                        maximumDL = ((StaticAllocatedShortWaveform) AbstractMandatoryInputs.Waveform).data[i];
                    }
                }
                range = maximumDL - minimumDL;
                minimum = minimumDL;
                setPkpkVoltageInDL(range);
                MinLevelIDL = minimum;
                MaxLevelIDL = maximumDL;
		    }
		    else
		    {
		        minimumDL = maximumDL = (short) ((StaticAllocatedIntWaveform) AbstractMandatoryInputs.Waveform).data[0];
                end = AbstractMandatoryInputs.Waveform.Length;
                for (i = 0; i < end; i += 2)
                {
                    if (minimumDL > ((StaticAllocatedIntWaveform) AbstractMandatoryInputs.Waveform).data[i])
                    {
                        minimumDL = (short) ((StaticAllocatedIntWaveform) AbstractMandatoryInputs.Waveform).data[i];
                    }
                    if (maximumDL < ((StaticAllocatedIntWaveform) AbstractMandatoryInputs.Waveform).data[i])
                    {
                        maximumDL = (short) ((StaticAllocatedIntWaveform) AbstractMandatoryInputs.Waveform).data[i];
                    }
                }
                // As in the short branch, the range is passed as an int.
                range = maximumDL - minimumDL;
                setPkpkVoltageInDL(range);
                minimum = minimumDL;
                MinLevelIDL = minimum;
                MaxLevelIDL = maximumDL;
		    }
		}

		/// <summary>
		/// Converts the given voltage and hysteresis values into their corresponding values in DL.
		/// </summary>
		/// <param name="levelInVolts">The level in volts?</param>
		/// <param name="hysteresis">The hysteresis amount</param>
		/// <returns>The calculated level at DLMinus</returns>
		protected internal virtual short getCalculateLevelDLMinus(double levelInVolts, double hysteresis)
		{
			double newhysteresis = 0;
			double vscale = AbstractMandatoryInputs.Waveform.VerticalScale;
			double voffset = AbstractMandatoryInputs.Waveform.VerticalOffset;
			if (!AbstractExpectedInputs.HysteresisInVolt)
			{
			    // In percent mode the level and the hysteresis are percentages of the peak-to-peak
			    // range in volts, measured from the waveform minimum.
			    double range = PkPkVoltageInDL * VertScale;
			    newhysteresis = (range * hysteresis) / 100;
			    double minimum =(MinLevelIDL * vscale - voffset);
			    double tempVoltage = (minimum + ((range * levelInVolts) / 100));
			    // The lower threshold sits half the hysteresis below the level. For example a 50%
			    // level with 10% hysteresis on a range of 100 counts is 5 counts below the
			    // midpoint.
			    double levelInDL = (tempVoltage - newhysteresis / 2 + VertOffset) / VertScale;
			    // The cast to short truncates toward zero rather than rounding.
			    return (short) levelInDL;
			}
		    newhysteresis = hysteresis;
		    double calculatedLevelDLMinus = (levelInVolts - newhysteresis / 2 + VertOffset) / VertScale;
		    return (short) calculatedLevelDLMinus;
		}

		/// <summary>
		/// Converts the given voltage and hysteresis values into their corresponding values in DL.
		/// </summary>
		/// <param name="levelInVolts">The level in volts?</param>
		/// <param name="hysteresis">The hysteresis amount</param>
		/// <returns>The calculated level at DLPlus</returns>
		protected internal virtual short getCalculateLevelDLPlus(double levelInVolts, double hysteresis)
		{
			double newhysteresis = 0;
			if (!AbstractExpectedInputs.HysteresisInVolt)
			{
			    double vscale = AbstractMandatoryInputs.Waveform.VerticalScale;
			    double voffset = AbstractMandatoryInputs.Waveform.VerticalOffset;
			    double range = PkPkVoltageInDL * VertScale;
			    newhysteresis = (range * hysteresis) / 100;
			    double minimum =(MinLevelIDL * vscale - voffset);
			    double tempVoltage = (minimum + ((range * levelInVolts) / 100));
			    // The upper threshold sits half the hysteresis above the level, so together with
			    // getCalculateLevelDLMinus the band is centred on the level.
			    double levelInDL = (tempVoltage + newhysteresis / 2 + VertOffset) / VertScale;
			    return (short) levelInDL;
			}
		    newhysteresis = hysteresis;
		    double calculatedLevelDLPlus = (levelInVolts + newhysteresis / 2 + VertOffset) / VertScale;
		    return (short) calculatedLevelDLPlus;
		}

		/// <summary>
		///Getter for the filter length.  
		/// </summary>
		/// <returns>the length of the filter in SublengthmS</returns>
		public virtual int getFilterLength()
		{
			return filterLength;
		}

		/// <summary>
		/// sets local variables with the values of the waveform attributes
		/// </summary>
		protected internal void initializeWfmAttributes()
		{
			try
			{
				HorizOffset = AbstractMandatoryInputs.Waveform.HorizontalOffset;
				HorizScale = AbstractMandatoryInputs.Waveform.HorizontalScale;

				VertOffset = AbstractMandatoryInputs.Waveform.VerticalOffset;
				VertScale = AbstractMandatoryInputs.Waveform.VerticalScale;
			}
			catch (System.NullReferenceException)
			{
			}
		}

		/// <summary>
		/// executes the pre-execute code for any algorithm.
		/// </summary>
		protected internal virtual void preExecute()
		{
			initializeWfmAttributes();
			if (!AbstractExpectedInputs.HysteresisInVolt)
			{
			    // The peak-to-peak has to be computed before the levels are set, because the
			    // percent-based level conversions use PkPkVoltageInDL and MinLevelIDL.
			    calcPkPkVoltageInDL();
			}
		    initializeVoltageLevelsInDL();
		}

		/// <summary>
		/// Setter for the filter length.
		/// </summary>
		/// <param name="newFileterLength">the new length of the filter in SublengthmS</param>
		public static void setFilterLength(sbyte newFileterLength)
		{
			filterLength = newFileterLength;
		}

		/// <summary>
		/// Stores the peak-to-peak value of the waveform.
		/// </summary>
		/// <param name="newPkpkVoltageInDL">The new peak-to-peak value, in DL</param>
		protected internal virtual void setPkpkVoltageInDL(int newPkpkVoltageInDL)
		{
			pkpkVoltageInDL = newPkpkVoltageInDL;
		}

		/// <summary>
		/// Stores the peak-to-peak value of the waveform.
		/// </summary>
		/// <param name="newPkpkVoltageInDL">The new peak-to-peak value, in DL</param>
		protected internal virtual void setPkpkVoltageInDL(short newPkpkVoltageInDL)
		{
			pkpkVoltageInDL = newPkpkVoltageInDL;
		}

		/// <summary>
		/// Carries over the state at the end of a chunk.
		/// </summary>
		protected internal abstract void carryOverAtEndOfChunk();

		/// <summary>
		/// Carries over the state at the start of a chunk.
		/// </summary>
		protected internal abstract void carryOverAtStartOfChunk();

		/// <summary>
		/// Executes the edge finding algorithm for the upto 8 edges and stores results.
		/// </summary>
		protected internal abstract void execute();

		/// <summary>
		/// Executes the edge finding algorithm for 2 edges and stores results.
		/// </summary>
		public abstract void executeEdgeFinding();

		/// <summary>
		/// Executes the post-execute code for any edge-finding algorithm.
		/// </summary>
		protected internal abstract void postExecute();

		/// <summary>
		/// Returns the hysteresis in DL for the minus DL.
		/// </summary>
		/// <returns>the hysteresis in DL</returns>
		public abstract double getHysteresislevelOneMinus();

		/// <summary>
		/// Returns the hysteresis in DL for the Plus DL.
		/// </summary>
		/// <returns>the hysteresis in DL</returns>
		public abstract double getHysteresislevelOnePlus();

		/// <summary>
		/// Returns the Hysteresis for In DL.
		/// </summary>
		protected internal virtual short HysteresisInDL
		{
			get
			{
				// In volt mode the hysteresis defaults to 1 DL count.
				short calculatedHysteresisInDL = 1;
				if (!AbstractExpectedInputs.HysteresisInVolt)
				{
				    // For example 10% hysteresis with a peak-to-peak of 500 counts gives 50
				    // counts.
				    calculatedHysteresisInDL = (short) (AbstractExpectedInputs.Hysteresis * PkPkVoltageInDL / 100.0);
				}
			    return calculatedHysteresisInDL;
			}
		}

		/// <summary>
		/// Returns the number of edges in the first buffer
		/// </summary>
		/// <returns>returns the number of detected edges in buffer one</returns>
		protected internal abstract int getNumEdgesInBufferOne();

		/// <summary>
		/// Calculates the voltage level in DL, passed to the DPP as a PAGD argument, based on how the user
		/// specified the source-one levels in the Inputs. 
		/// </summary>
		protected internal abstract void initializeVoltageLevelsInDL();

		/// <summary>
		/// setter for the horizontal offset in seconds
		/// </summary>
		protected internal virtual double HorizOffset
		{
			set
			{
				horizOffset = value;
			}
			get
			{
				return horizOffset;
			}
		}
		/// <summary>
		/// setter for the horizontal scale in seconds
		/// </summary>
		protected internal virtual double HorizScale
		{
			set
			{
				horizScale = value;
			}
			get
			{
				return horizScale;
			}
		}
		/// <summary>
		/// setter for the vertical offset in volts
		/// </summary>
		protected internal virtual double VertOffset
		{
			set
			{
				vertOffset = value;
			}
			get
			{
				return vertOffset;
			}
		}
		/// <summary>
		/// setter for the vertical scale in volts
		/// </summary>
		protected internal virtual double VertScale
		{
			set
			{
				vertScale = value;
			}
			get
			{
				return vertScale;
			}
		}
		/// <summary>
		/// getter for the peak-to-peak value of the selected waveform
		/// </summary>
		/// <returns>the peak-to-peak value of the selected waveform</returns>
		protected internal virtual int PkPkVoltageInDL
		{
			get
			{
				return pkpkVoltageInDL;
			}
		}
		/// <summary>
		/// Gets or sets the maximum level of the waveform in DL.
		/// </summary>
		public virtual short MaxLevelIDL
		{
            get {
                return maxLevelIDL;
            }
            set {
                maxLevelIDL = value;
            }
		}

		/// <summary>
		/// Gets or sets the minimum level of the waveform in DL.
		/// </summary>
		public virtual short MinLevelIDL
		{
            get {
                return minLevelIDL;
            }
            set {
                minLevelIDL = value;
            }
		}

		/// <summary>
		/// sets the hysteresis in DL for the Minus DL level.
		/// </summary>
		/// <param name="newhysteresisBandPlus"></param>
		protected internal abstract void setHysteresislevelOneMinus(short newhysteresisBandPlus);

		/// <summary>
		/// sets the hysteresis in DL for the Plus DL Level.
		/// </summary>
		/// <param name="newhysteresisBandPlus"></param>
		protected internal abstract void setHysteresislevelOnePlus(short newhysteresisBandPlus);

		/// <summary>
		///  Sets the number of edges in buffer one to given value.
		/// </summary>
		/// <param name="newNumEdgesInBufferOne"></param>
		public abstract void setNumEdgesInBufferOne(int newNumEdgesInBufferOne);

	}
}

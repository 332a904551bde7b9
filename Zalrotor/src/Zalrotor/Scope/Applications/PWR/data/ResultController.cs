/*
 * Exposes the result of each power measurement as a typed view by looking up the algorithm
 * registered under a constant key in PWR2App.Application.Measurement and casting it to the
 * matching results interface. Most properties return the algorithm object itself. The power-finder
 * and power-loss properties cast the algorithm's Result instead, and the two current-harmonics
 * properties pick a selected sub-algorithm with an IEC fallback. Nothing is cached, so every read
 * repeats the lookup and reflects whichever algorithm is registered at that moment. The casts are
 * unchecked, so a registered object of the wrong type surfaces as an InvalidCastException at the
 * caller.
 */
using Zalrotor.Scope.Applications.PWR.interfaces.results;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.peakfinder;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.meas;
namespace Zalrotor.Scope.Applications.PWR.data
{
    /// <summary>
    /// Holds no fields. Every property is virtual and independent, so a subclass can override one
    /// lookup without affecting the others.
    /// </summary>
    public class ResultController
    {
        #region AC TurnOn Time measurement

        /// <summary>
        /// Looked up under Constants.TURN_ON_TIME. The registered algorithm must itself implement
        /// the results interface, or the cast in the getter throws.
        /// </summary>
        public virtual AcTurnOnTimeResultsInterface AcTurnOnTimeResultsInterface
		{
			get
            {
                PWRAlgorithm aLg = PWR2App.Application.Measurement.
               getAlgorithm(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.TURN_ON_TIME);

                AcTurnOnTimeResultsInterface pwrResultsInterface =
                   (AcTurnOnTimeResultsInterface)aLg;
                return pwrResultsInterface;
			}
		}

		#endregion

		#region Clock Period Modulation

		/// <summary>
		/// Clock period modulation results come from the algorithm registered under
		/// Constants.PERIOD, cast to the modulation results view.
		/// </summary>
		public virtual ClockPeriodModulationResultsInterface ClockPeriodModulationResultsInterface
		{
			get
			{

                PWRAlgorithm aLg = PWR2App.Application.Measurement.
               getAlgorithm(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.PERIOD);

                ClockPeriodModulationResultsInterface pwrResultsInterface =
                  (ClockPeriodModulationResultsInterface)aLg;
                return pwrResultsInterface;
			}
		}

		#endregion

		#region Current Transient Response - CTR

		public virtual CTRResultsInterface CTRResultsInterface
		{
			get
			{
                PWRAlgorithm aLg = PWR2App.Application.Measurement.
               getAlgorithm(Constants_Fields.MEAS_CURRENT_TRANSIENT_RESPONSE);

                CTRResultsInterface pwrResultsInterface =
                    (CTRResultsInterface)aLg;
                return pwrResultsInterface;
			}
		}

		#endregion
		
		#region Current Harmonics

        /// <summary>
        /// Returns the sub-algorithm that the CurrentHarmonics measurement has currently selected,
        /// or the IEC current-harmonics algorithm when nothing is selected.
        /// </summary>
        public virtual CurrentHarmonicsResultsInterface CurrentHarmonicsResultsInterface
        {
            get
            {
                PWRAlgorithm aLg = PWR2App.Application.Measurement.
               getAlgorithm(interfaces.constants.Constants_Fields.MEAS_CURRENT_HARMONICS);
                // The IEC algorithm is fetched and cast before the selection is checked. Whatever
                // is registered under the IEC key must therefore cast to
                // CurrentHarmonicsIECAlgorithm even when a selected sub-algorithm exists, or this
                // getter throws.
                CurrentHarmonicsIECAlgorithm iecAlgorithm = (CurrentHarmonicsIECAlgorithm)PWR2App.Application.Measurement.
               getAlgorithm(interfaces.constants.Constants_Fields.MEAS_CURRENT_HARMONICS_IEC);
                // The algorithm under MEAS_CURRENT_HARMONICS must be a CurrentHarmonics. Its
                // CurrentHarmonicsSelectedAlgo is cast, and a null selection stays null through
                // the cast and triggers the fallback below.
                CurrentHarmonicsResultsInterface pwrResultsInterface =
                    (CurrentHarmonicsResultsInterface)((CurrentHarmonics)aLg).CurrentHarmonicsSelectedAlgo;

                // Example: with no sub-algorithm selected, the cast yields null and the caller
                // receives the IEC algorithm instead. If the IEC lookup was also null, null is
                // returned.
                if (pwrResultsInterface == null)
                {
                    pwrResultsInterface = iecAlgorithm;
                }
                return pwrResultsInterface;
            }
        }





		#endregion
		
		#region Duty Cycle Modulation

        /// <summary>
        /// Keyed by Constants.DUTY_CYCLE. The registered algorithm doubles as its own results view.
        /// </summary>
        public virtual DutyCycleModResultsInterface DutyCycleModResultsInterface
		{
			get
			{
                PWRAlgorithm aLg = PWR2App.Application.Measurement.
                getAlgorithm(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.DUTY_CYCLE);

				DutyCycleModResultsInterface pwrResultsInterface =
					(DutyCycleModResultsInterface)aLg;
				return pwrResultsInterface;
			}
		}

		#endregion
		
		#region DynamicResistance

        public virtual DynamicResistanceResultsInterface DynamicResistanceResultsInterface
		{
			get
			{
                PWRAlgorithm aLg = PWR2App.Application.Measurement.
                getAlgorithm(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.RDS_ON);

                DynamicResistanceResultsInterface pwrResultsInterface =
                      (DynamicResistanceResultsInterface)aLg;
                return pwrResultsInterface;
			}
		}

		#endregion
		
		#region FREQUENCY MODULATION

		public virtual FreqModResultsInterface FreqModResultsInterface
		{
			get
			{
                PWRAlgorithm aLg = PWR2App.Application.Measurement.
                getAlgorithm(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.FREQUENCY);

                FreqModResultsInterface pwrResultsInterface =
                    (FreqModResultsInterface)aLg;
                return pwrResultsInterface;
			}
		}

		#endregion
		
		#region Power Energy Findpeaks
		/// <summary>
		/// Returns the algorithm's Result rather than the algorithm, cast to the concrete
		/// PowerEnergyPeakFinderSortingAlgorithm class instead of an interface.
		/// </summary>
		public virtual PowerEnergyPeakFinderSortingAlgorithm PowerEnergyPeakFinderResultsInterface
		{
			get
			{
				PWRAlgorithm aLg = PWR2App.Application.Measurement.
					getAlgorithm(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.HI_POWER_FINDER);

				// aLg is dereferenced here, so a null lookup raises NullReferenceException instead
				// of passing through as null the way the direct casts elsewhere in this class do.
				return (PowerEnergyPeakFinderSortingAlgorithm)aLg.Result;

			}
		}
		#endregion

        #region Power Quality

        public virtual PowerQualityResultsInterface PowerQualityResultsInterface
        {
            get
            {
                PWRAlgorithm aLg = PWR2App.Application.Measurement.
                   getAlgorithm(interfaces.constants.Constants_Fields.MEAS_POWER_QUALITY);

                PowerQualityResultsInterface pwrResultsInterface =
                         (PowerQualityResultsInterface)aLg;
                return pwrResultsInterface;
            }
        }

		#endregion

        #region PULSE WIDTH MODULATION

        public virtual PulseWidthModulationResultsInterface PulseWidthModulationResultsInterface
        {
            get
            {
                PWRAlgorithm aLg = PWR2App.Application.Measurement.
                   getAlgorithm(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.PULSE_WIDTH);

                PulseWidthModulationResultsInterface pwrResultsInterface =
                    (PulseWidthModulationResultsInterface)aLg;
                return pwrResultsInterface;
            }
        }

		#endregion		

        #region RIPPLE LINE

        public virtual RippleLineResultsInterface RippleLineResultsInterface
        {
            get
            {
                PWRAlgorithm aLg = PWR2App.Application.Measurement.
                   getAlgorithm(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.LINE_RIPPLE);

                RippleLineResultsInterface pwrResultsInterface =
                    (RippleLineResultsInterface)aLg;
                return pwrResultsInterface;
            }
        }

		#endregion

        #region RIPPLE SWITCHING

        public virtual RippleResultsInterface RippleResultsInterface
        {
            get
            {
                PWRAlgorithm aLg = PWR2App.Application.Measurement.
                   getAlgorithm(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.SWITCHING_RIPPLE);

                RippleResultsInterface pwrResultsInterface =
                   (RippleResultsInterface)aLg;
                return pwrResultsInterface;
            }
        }

		#endregion


		#region Voltage Transient Response

		/// <summary>
		/// Returns the concrete VTRAlgorithm rather than an interface, so callers can reach members
		/// beyond a results view.
		/// </summary>
		public virtual VTRAlgorithm VTRResultsInterface
		{
			get
			{
                PWRAlgorithm aLg = PWR2App.Application.Measurement.
               getAlgorithm(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MEAS_VOLTAGE_TRANSIENT_RESPONSE);

                VTRAlgorithm pwrResultsInterface =
                     (VTRAlgorithm)aLg;
                return pwrResultsInterface;
			}
		}

		#endregion
        #region Power_Energy_PowerLoss
        public virtual PowerEnergyPowerLossResultsInterface PowerEnergyPowerLossResultsInterface
        {
            get
            {
                PWRAlgorithm aLg = PWR2App.Application.Measurement.
                   getAlgorithm(Constants_Fields.MEAS_POWER_ENERGY_POWERLOSS);

                // As with the peak finder, the view is the algorithm's Result, not the algorithm.
                // That Result must implement PowerEnergyPowerLossResultsInterface.
                return (PowerEnergyPowerLossResultsInterface)aLg.Result;
            }
        }
        #endregion Power_Energy_PowerLoss

        #region CoreSaturation
        /// <summary>
        /// Keyed by Constants.INDUCTANCE. The same interface type is also served by
        /// TotalLossMagneticLossResultsInterface under a different key, so the two return separate
        /// algorithms.
        /// </summary>
        public virtual CoreSaturationResultsInterface CoreSaturationResultsInterface
        {
            get
            {
                PWRAlgorithm aLg = PWR2App.Application.Measurement.
               getAlgorithm(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.INDUCTANCE);

                CoreSaturationResultsInterface pwrResultsInterface =
                   (CoreSaturationResultsInterface)aLg;
                return pwrResultsInterface;
            }
        }

        #endregion
        
        #region totalpowerquality
        /// <summary>
        /// Uses the same selection-with-IEC-fallback logic as CurrentHarmonicsResultsInterface.
        /// Here the primary algorithm must cast to TotalPowerQualityCurrentHarmonicsAlgorithm, and
        /// the fallback is the same IEC algorithm.
        /// </summary>
        public virtual CurrentHarmonicsResultsInterface TotalPowerQualityCurrentHarmonicsResultsInterface
        {
            get
            {
                PWRAlgorithm aLg = PWR2App.Application.Measurement.
               getAlgorithm(interfaces.constants.Constants_Fields.MEAS_TOTAL_POWER_QUALITY_CURRENT_HARMONICS);
                CurrentHarmonicsIECAlgorithm iecAlgorithm = (CurrentHarmonicsIECAlgorithm)PWR2App.Application.Measurement.
               getAlgorithm(interfaces.constants.Constants_Fields.MEAS_CURRENT_HARMONICS_IEC);
                CurrentHarmonicsResultsInterface pwrResultsInterface =
                    (CurrentHarmonicsResultsInterface)((TotalPowerQualityCurrentHarmonicsAlgorithm)aLg).CurrentHarmonicsSelectedAlgo;

                if (pwrResultsInterface == null)
                {
                    pwrResultsInterface = iecAlgorithm;
                }
                return pwrResultsInterface;
            }
        }

        /// <summary>
        /// Total-power-quality counterpart of PowerQualityResultsInterface, read from its own key
        /// so the two measurements keep separate results.
        /// </summary>
        public virtual PowerQualityResultsInterface TotalPowerQualityPowerQualityResultsInterface
        {
            get
            {
                PWRAlgorithm aLg = PWR2App.Application.Measurement.
                  getAlgorithm(interfaces.constants.Constants_Fields.MEAS_TOTAL_POWER_QUALITY_POWER_QUALITY);

                PowerQualityResultsInterface pwrResultsInterface =
                         (PowerQualityResultsInterface)aLg;
                return pwrResultsInterface;
            }
        }

		#endregion

        #region TOTALLOSS
        /// <summary>
        /// Serves the total-loss magnetic part through the core-saturation results interface, keyed
        /// by MEAS_TOTAL_LOSS_AVERAGE_PLOT.
        /// </summary>
        public virtual CoreSaturationResultsInterface TotalLossMagneticLossResultsInterface
        {
            get
            {
                PWRAlgorithm aLg = PWR2App.Application.Measurement.
                   getAlgorithm(interfaces.constants.Constants_Fields.MEAS_TOTAL_LOSS_AVERAGE_PLOT);

                CoreSaturationResultsInterface pwrResultsInterface =
                    (CoreSaturationResultsInterface)aLg;
                return pwrResultsInterface;

            }
        }

        /// <summary>
        /// Reads the Result of the MEAS_TOTAL_LOSS_POWER_LOSS algorithm, mirroring
        /// PowerEnergyPowerLossResultsInterface.
        /// </summary>
        public virtual PowerEnergyPowerLossResultsInterface TotalLossSwitchingLossResultsInterface
        {
            get
            {
                PWRAlgorithm aLg = PWR2App.Application.Measurement.
                   getAlgorithm(interfaces.constants.Constants_Fields.MEAS_TOTAL_LOSS_POWER_LOSS);

                return (PowerEnergyPowerLossResultsInterface)aLg.Result;


            }
        }
        #endregion TOTALLOSS


        #region AL_PWR_IECA14_CURRENT_HARMONICS
        public virtual CurrentHarmonicsIECA14ResultsInterface CurrentHarmonicsIECA14ResultsInterface
        {
            get
			{
                PWRAlgorithm aLg = PWR2App.Application.Measurement.
               getAlgorithm(Constants_Fields.MEAS_CURRENT_HARMONICS_IECA14);

                CurrentHarmonicsIECA14ResultsInterface pwrResultsInterface =
                    (CurrentHarmonicsIECA14ResultsInterface)aLg;
                return pwrResultsInterface;
			}
        }
        #endregion AL_PWR_IECA14_CURRENT_HARMONICS
        #region CURRENT_HARMONICS_IEC
        /// <summary>
        /// Direct view of the IEC algorithm. The same registered object is the fallback returned by
        /// both current-harmonics getters when no sub-algorithm is selected.
        /// </summary>
        public virtual CurrentHarmonicsIECResultsInterface CurrentHarmonicsIECResultsInterface
        {
            get
            {
                PWRAlgorithm aLg = PWR2App.Application.Measurement.
               getAlgorithm(Constants_Fields.MEAS_CURRENT_HARMONICS_IEC);

                CurrentHarmonicsIECResultsInterface pwrResultsInterface =
                    (CurrentHarmonicsIECResultsInterface)aLg;
                return pwrResultsInterface;
			}
        }

        #endregion CURRENT_HARMONICS_IEC


        #region CURRENT_HARMONICS_MIL
        public virtual CurrentHarmonicsMILResultsInterface CurrentHarmonicsMILResultsInterface
        {

            get
			{
                PWRAlgorithm aLg = PWR2App.Application.Measurement.
               getAlgorithm(Constants_Fields.MEAS_CURRENT_HARMONICS_MIL);

                CurrentHarmonicsMILResultsInterface pwrResultsInterface =
                    (CurrentHarmonicsMILResultsInterface)aLg;
                return pwrResultsInterface;
			}
        }
        #endregion CURRENT_HARMONICS_MIL

        #region SpectralAnalysis
        public virtual SpectralAnalysisResultsInterface SpectralAnalysisResultsInterface
        {
            get
            {
                PWRAlgorithm aLg = PWR2App.Application.Measurement.
               getAlgorithm(Constants_Fields.MEAS_SPECTRAL_ANALYSIS);

                SpectralAnalysisResultsInterface pwrResultsInterface =
                     (SpectralAnalysisResultsInterface)aLg;
                return pwrResultsInterface;
            }
        }
		#endregion

        #region CoreSaturationMagneticLoss
        /// <summary>
        /// Keyed by MEAS_CORE_SATURATION_MAGNETIC_LOSS_PWR_QUALITY, separate from the plain
        /// CoreSaturation lookup under Constants.INDUCTANCE.
        /// </summary>
        public virtual CoreSaturationMagLossResultsInterface CoreSaturationMagneticLossResultsInterface
        {
            get
            {
                PWRAlgorithm aLg = PWR2App.Application.Measurement.
                getAlgorithm(Constants_Fields.MEAS_CORE_SATURATION_MAGNETIC_LOSS_PWR_QUALITY);

                CoreSaturationMagLossResultsInterface pwrResultsInterface =
                   (CoreSaturationMagLossResultsInterface)aLg;
                return pwrResultsInterface;
            }
        }
        #endregion
    }
}

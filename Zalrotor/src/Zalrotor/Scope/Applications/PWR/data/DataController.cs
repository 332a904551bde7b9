/*
 * Gives one access point to the configuration objects of the power-analysis measurements. Most
 * properties look up the algorithm for a measurement key in the application's measurement registry
 * on every read. They then cast it to its concrete algorithm type or return an inputs object that
 * algorithm holds. Nothing from the registry is cached, so each read sees the algorithm registered
 * at that moment. The controller itself owns two objects: the common-inputs object, rebuilt by
 * initialize, and the RG model built once in the constructor. A key whose algorithm is of another
 * type makes the cast throw InvalidCastException.
 */
using Zalrotor.Scope.Applications.PWR.interfaces.currentharmonics;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.PWR.currentharmonics;
using Zalrotor.Scope.Applications.PWR.totalpowerquality;
using Zalrotor.Scope.Applications.PWR.totalloss;
using Zalrotor.Scope.Applications.PWR.deskew;
namespace Zalrotor.Scope.Applications.PWR.data
{
    public class DataController
    {
        /// <summary>
        /// Assigned by initialize. Calling initialize again replaces it, so references taken
        /// earlier keep pointing at the old object.
        /// </summary>
        internal CommonInputs fieldCommonInputConfig;
        internal CurrentHarmonicsConfigInterface fieldCurrentHarmonicsConfig;

        public virtual ACTurnOnTime ACturnOnConfigInterface
        {
            get
            {
                // Both casts let a null lookup result through as null. A registered object of
                // another type throws InvalidCastException.
                PWRAlgorithm algo = (PWRAlgorithm)PWR2App.Application.Measurement.getAlgorithm(Constants.TURN_ON_TIME);
                return (ACTurnOnTime)algo;
            }

        }
        /// <summary>
        /// Keys come from two constant holders, Constants and Constants_Fields, so a maintainer
        /// must check both when adding a measurement.
        /// </summary>
        public virtual ClockPeriodModulationAlgo ClockPeriodConfigInterface
        {
            get
            {
                PWRAlgorithm algo = (PWRAlgorithm)PWR2App.Application.Measurement.getAlgorithm(Constants.PERIOD);
                return (ClockPeriodModulationAlgo)algo;
            }

        }
        public virtual CommonInputs CommonInputsConfigInterface
        {
            get
            {
                return fieldCommonInputConfig;
            }

        }
        public virtual CoreSaturationAlgorithm CoreSaturationConfigInterface
        {
            get
            {
                PWRAlgorithm algo = (PWRAlgorithm)PWR2App.Application.Measurement.getAlgorithm(Constants_Fields.MEAS_CORE_SATURATION);
                return (CoreSaturationAlgorithm)algo;
            }

        }
        public virtual CTRAlgorithm CTRConfigInterface
        {
            get
            {
                PWRAlgorithm algo = (PWRAlgorithm)PWR2App.Application.Measurement.getAlgorithm(Constants_Fields.MEAS_CURRENT_TRANSIENT_RESPONSE);
                return (CTRAlgorithm)algo;
            }

        }
        public virtual currentharmonics.CurrentHarmonicsConfigInputs CurrentHarmonicsConfigInterface
        {
            get
            {
                // Unlike the plain cast getters, this one reads a member of the algorithm, so a
                // null lookup result throws NullReferenceException instead of returning null. The
                // same holds for every getter that returns an inputs object.
                CurrentHarmonics algo = (CurrentHarmonics)PWR2App.Application.Measurement.getAlgorithm(Constants_Fields.MEAS_CURRENT_HARMONICS);
                return (algo.CurrentHarmonicsConfigInputs);
            }

        }
        public virtual deskew.DeskewConfigInputs DeskewConfigInterface
        {
            get
            {
                // Returns the deskew algorithm's ConfigInput rather than the algorithm itself.
                PWRAlgorithm algo = (PWRAlgorithm)PWR2App.Application.Measurement.getAlgorithm(Constants.DESKEW);
                return ((DeskewAlgorithm)algo).ConfigInput;
            }

        }
        public virtual DutyCycleModulationAlgo DutyCycleConfigInterface
        {
            get
            {
                PWRAlgorithm algo = (PWRAlgorithm)PWR2App.Application.Measurement.getAlgorithm(Constants.DUTY_CYCLE);
                return (DutyCycleModulationAlgo)algo;
            }

        }
        public virtual DynamicResistanceAlgo DynamicResistanceConfigInterface
        {
            get
            {
                PWRAlgorithm algo = (PWRAlgorithm)PWR2App.Application.Measurement.getAlgorithm(Constants.RDS_ON);
                return (DynamicResistanceAlgo)algo;
            }

        }
        public virtual FrequencyModulationAlgo FrequencyConfigInterface
        {
            get
            {
                PWRAlgorithm algo = (PWRAlgorithm)PWR2App.Application.Measurement.getAlgorithm(Constants.FREQUENCY);
                return (FrequencyModulationAlgo)algo;
            }

        }
        public virtual PowerEnergyConfigInterface PowerEnergyConfigInterface
        {
            get
            {
                // Returns the power-dissipation algorithm's SelectedAlgorithm as read now, not the
                // composite. The PowerDissipationAlgorithm property gives the composite.
                PowerDissipationAlgorithm algo = (PowerDissipationAlgorithm)PWR2App.Application.Measurement.getAlgorithm(Constants_Fields.MEAS_POWER_DISSIPATION);
                return (algo.SelectedAlgorithm);
            }

        }
        public virtual PWRQualityAlgo PowerQualityConfigInterface
        {
            get
            {
                PWRAlgorithm algo = (PWRAlgorithm)PWR2App.Application.Measurement.getAlgorithm(Constants_Fields.MEAS_POWER_QUALITY);
                return (PWRQualityAlgo)algo;
            }

        }
        public virtual PulseWidthModulationAlgo PulseWidthConfigInterface
        {
            get
            {
                PWRAlgorithm algo = (PWRAlgorithm)PWR2App.Application.Measurement.getAlgorithm(Constants.PULSE_WIDTH);
                return (PulseWidthModulationAlgo)algo;
            }

        }
        public virtual RGModel RGInterface
        {
            get
            {
                // Returns the model created in the constructor, not one from the measurement
                // registry.
                return (aRGModel);
            }

        }
        public virtual RippleAlgorithm RippleConfigInterface
        {
            get
            {
                PWRAlgorithm algo = (PWRAlgorithm)PWR2App.Application.Measurement.getAlgorithm(Constants.SWITCHING_RIPPLE);
                return (RippleAlgorithm)algo;
            }

        }
        public virtual RippleLineAlgorithm RippleLineConfigInterface
        {
            get
            {
                PWRAlgorithm algo = (PWRAlgorithm)PWR2App.Application.Measurement.getAlgorithm(Constants.LINE_RIPPLE);
                return (RippleLineAlgorithm)algo;
            }

        }
        public virtual SOACompositeAlgorithm SOAConfigInterface
        {
            get
            {
                PWRAlgorithm algo = (PWRAlgorithm)PWR2App.Application.Measurement.getAlgorithm(Constants.SOA);
                return (SOACompositeAlgorithm)algo;
            }

        }
        public virtual totalpowerquality.TotalPowerQualityCurrentHarmonicsConfigInputs TotalPowerQualityConfigInterface
        {
            get
            {
                // Returns the TPQConfigInputs object held by the total-power-quality algorithm, so
                // changes made through it act on that algorithm's inputs.
                TotalPowerQualityAlgo algo = (TotalPowerQualityAlgo)PWR2App.Application.Measurement.getAlgorithm(Constants_Fields.MEAS_TOTAL_POWER_QUALITY);
                return (algo.TPQConfigInputs);
            }

        }
        public virtual VTRAlgorithm VTRConfigInterface
        {
            get
            {
                PWRAlgorithm algo = (PWRAlgorithm)PWR2App.Application.Measurement.getAlgorithm(Constants_Fields.MEAS_VOLTAGE_TRANSIENT_RESPONSE);
                return (VTRAlgorithm)algo;
            }

        }

        public virtual totalloss.TotalLossMagneticLossCommonInputsConfig TotalLossMagneticLossConfigInterface
        {
            get
            {
                // The second cast narrows TotalLossMagLossCommInputConfig to the concrete
                // magnetic-loss type and throws InvalidCastException if it holds another type.
                TotalLossCompositeAlgorithm algo = (TotalLossCompositeAlgorithm)PWR2App.Application.Measurement.getAlgorithm(Constants_Fields.MEAS_TOTAL_LOSS);
                return (TotalLossMagneticLossCommonInputsConfig)(algo.TotalLossMagLossCommInputConfig);
            }

        }

        public virtual totalloss.TotalLossPowerLossCommonInputsConfig TotalLossPowerLossConfigInterface
        {
            get
            {
                TotalLossCompositeAlgorithm algo = (TotalLossCompositeAlgorithm)PWR2App.Application.Measurement.getAlgorithm(Constants_Fields.MEAS_TOTAL_LOSS);
                return (algo.TotalLossPowerLossCommInputConfig);
            }

        }
        /// <summary>
        /// All four total-loss properties read the same MEAS_TOTAL_LOSS entry. This one gives the
        /// composite, and the others give its two input configurations and the composite viewed as
        /// TotalLossCommonConfigInterface.
        /// </summary>
        public virtual TotalLossCompositeAlgorithm TotalLossCompositeAlgorithm
        {
            get
            {
                TotalLossCompositeAlgorithm algo = (TotalLossCompositeAlgorithm)PWR2App.Application.Measurement.getAlgorithm(Constants_Fields.MEAS_TOTAL_LOSS);
                return algo;
            }

        }

        public virtual TotalLossCommonConfigInterface TotalLossCommonConfigInterface
        {
            get
            {
                PWRAlgorithm algo = (PWRAlgorithm)PWR2App.Application.Measurement.getAlgorithm(Constants_Fields.MEAS_TOTAL_LOSS);
                // Works only if the registered total-loss algorithm implements
                // TotalLossCommonConfigInterface; otherwise the cast throws InvalidCastException.
                return ((TotalLossCommonConfigInterface)algo);
            }

        }

        public virtual SpectralAnalysisAlgorithm SpectralAnalysisConfigInterface
        {
            get
            {
                PWRAlgorithm algo = (PWRAlgorithm)PWR2App.Application.Measurement.getAlgorithm(Constants_Fields.MEAS_SPECTRAL_ANALYSIS);
                return (SpectralAnalysisAlgorithm)algo;
            }

        }

        public virtual PowerDissipationAlgorithm PowerDissipationAlgorithm
        {
            get
            {
                PowerDissipationAlgorithm algo = (PowerDissipationAlgorithm)PWR2App.Application.Measurement.getAlgorithm(Constants_Fields.MEAS_POWER_DISSIPATION);
                return (algo);
            }

        }
        internal RGModel aRGModel;
        /// <summary>
        /// The RG model is built once here, while initialize builds only the common inputs. Because
        /// initialize is virtual, a subclass override runs from this constructor before the
        /// subclass constructor body.
        /// </summary>
        public DataController()
            : base()
        {
            aRGModel = new RGModel();
            initialize();
        }

        /// <summary>
        /// Each call swaps in a fresh CommonInputs, setting the common inputs back to that
        /// constructor's values; the RG model is left as it is.
        /// </summary>
        public virtual void initialize()
        {
            fieldCommonInputConfig = new CommonInputs();
        }


    }
}

/*
 * Keeps a report generator control pointed at the template, report and layout files that fit the
 * current power measurement, and forwards the control's button clicks to PWR2App.RGHandler. The
 * constructor builds the control, subscribes to property changes from the measurement controller
 * and both harmonics configs, and sets the first paths. Each later change goes through
 * Meas_PropertyChanged into UpdateRGFilePaths, which rewrites the generator's three path
 * properties. Button events from the generator and its generate-report and layout sub-handlers all
 * reach ReportGeneratorEventHandler, which reads those paths back from the control. Only the
 * generate-report button calls UpdateMeasurementData, which refills the m_strArrayData table
 * before it is passed on.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.UI.Constants;
using Zalrotor.Scope.UI.Error;

namespace Zalrotor.Scope.Applications.PWR.View 
{
    /// <summary>
    /// Report tab pane. It keeps the report generator's template, report and layout paths in step
    /// with the current measurement and its harmonics settings, and routes the generator's button
    /// events to PWR2App.RGHandler.
    /// </summary>
    public class ReportNavigationBasePane : Zalrotor.Scope.Applications.UI.CommonControls.NavigationBasePane
    {
        /// <summary>
        /// Data table handed to GenerateReport. Only UpdateMeasurementData refills it, so its
        /// contents come from the last report generation, not from the last measurement change.
        /// </summary>
        private string[,] m_strArrayData;
		#region Constructors
        /// <summary>
        /// Nothing in the constructor catches exceptions, so a failure in a subscription or in the
        /// first UpdateRGFilePaths call propagates out and the pane is not created.
        /// </summary>
        public ReportNavigationBasePane() : base()
        {
            // Must run before the subscriptions below. It creates beltaraReportGenerator1, and
            // reaching its events or sub-handlers while the field is still null would throw
            // NullReferenceException.
            InitializeComponent();

            // Every property change from the measurement controller and from both harmonics
            // configs reruns the path selection, so the paths follow a change of measurement,
            // harmonics standard or filter setting.
            PWRMeasurementController.PropertyChange +=
                new PWRPropertyChangedEventHandler(this.Meas_PropertyChanged);

            // The current harmonics config is subscribed through its interface. The total power
            // quality config needs an as cast to CurrentHarmonicsConfigInputs to reach
            // PropertyChange, and an object of another type would give null, so the += would
            // throw.
            PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.PropertyChange +=
                new PWRPropertyChangedEventHandler(this.Meas_PropertyChanged);
            (PWR2App.Application.DataController.TotalPowerQualityConfigInterface as currentharmonics.CurrentHarmonicsConfigInputs).PropertyChange +=
                new PWRPropertyChangedEventHandler(this.Meas_PropertyChanged);

            // The generator and its two sub-handlers raise their events separately. All three go
            // to one handler, which tells the buttons apart by event name.
            this.beltaraReportGenerator1.OnReportGeneratorEventChanged +=
                new BeltaraReportGenerator.ReportGeneratorEventChanged(this.ReportGeneratorEventHandler);

            // Each sub-handler declares its own delegate type, so a separate delegate is built for
            // each, all wrapping the same method. The handler looks only at e.Name and ignores
            // which object sent the event.
            beltaraReportGenerator1.GenerateReportHandler.OnReportGeneratorEventChanged += new GenerateReport.ReportGeneratorEventChanged(this.ReportGeneratorEventHandler);

            // UpdateRGFilePaths writes layout paths to this same ReportLayoutHandler, and the
            // edit-layout action reads them back from it together with its own ErrorMsg.
            beltaraReportGenerator1.ReportLayoutHandler.OnReportGeneratorEventChanged += new ReportLayout.ReportGeneratorEventChanged(this.ReportGeneratorEventHandler);

            // Sets the starting paths. "N/A" is not the harmonics standard-type property, so the
            // normal per-measurement branches apply.
            UpdateRGFilePaths("N/A");
        }
        #endregion

        /// <summary>
        /// Refills m_strArrayData for the current measurement just before a report is generated.
        /// Each fill call gets the existing array and start index 0. If the name matches none of
        /// the branches, the array is left as it was.
        /// </summary>
        private void UpdateMeasurementData()
        {
            // Some measurements share one fill routine: SOA and SOA_XY, high power finder and
            // switching loss, and the four magnetics measurements.
            if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.SOA))
            {
                // Each fill routine receives the current table and returns the table to keep, and
                // the field is replaced by that return value. On the first generation the field
                // still holds its default null, so null is what gets passed.
                this.m_strArrayData = ArziiDataProvider.getArziiDataProvider().fillSOADataforRG(this.m_strArrayData, 0);
            }
            else if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.SOA_XY))
            {
                // SOA_XY is filled the same way as SOA. UpdateRGFilePaths still gives it its own
                // SOA_DPO_TEMPLATE, and for SOA it also checks the plot type.
                this.m_strArrayData = ArziiDataProvider.getArziiDataProvider().fillSOADataforRG(this.m_strArrayData, 0);
            }
            else if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.HI_POWER_FINDER))
            {
                this.m_strArrayData = ArziiDataProvider.getArziiDataProvider().fillPower_EnergyDataforRG(this.m_strArrayData, 0);
            }
            else if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.SWITCHING_LOSS))
            {
                this.m_strArrayData = ArziiDataProvider.getArziiDataProvider().fillPower_EnergyDataforRG(this.m_strArrayData, 0);
            }
            else if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.RDS_ON))
            {
                // Every test calls Equals on MeasurementName, so a null name throws at the first
                // test. That exception reaches the catch in ReportGeneratorEventHandler, which
                // shows the not-installed message.
                this.m_strArrayData = ArziiDataProvider.getArziiDataProvider().fillDynamicResistanceDataforRG(this.m_strArrayData, 0);
            }
            else if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.DI_DT))
            {
                this.m_strArrayData = ArziiDataProvider.getArziiDataProvider().fillCTRDataforRG(this.m_strArrayData, 0);
            }
            else if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.DV_DT))
            {
                this.m_strArrayData = ArziiDataProvider.getArziiDataProvider().fillVTRDataforRG(this.m_strArrayData, 0);
            }
            else if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.INDUCTANCE))
            {
                // The four magnetics measurements share this fill routine. Their file paths still
                // differ, since UpdateRGFilePaths gives each its own template.
                this.m_strArrayData = ArziiDataProvider.getArziiDataProvider().fillCSDataforRG(this.m_strArrayData, 0);
            }
            else if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.IvsINTEGRALV))
            {
                this.m_strArrayData = ArziiDataProvider.getArziiDataProvider().fillCSDataforRG(this.m_strArrayData, 0);
            }
            else if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.MAGNETIC_LOSS))
            {
                this.m_strArrayData = ArziiDataProvider.getArziiDataProvider().fillCSDataforRG(this.m_strArrayData, 0);
            }
            else if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.MAGNETIC_PROP))
            {
                this.m_strArrayData = ArziiDataProvider.getArziiDataProvider().fillCSDataforRG(this.m_strArrayData, 0);
            }
            else if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.POWER_QUALITY))
            {
                // Power quality, current harmonics and total power quality each have their own
                // fill routine. The harmonics standard and the Amendment 14 filter affect only the
                // file paths, not which routine runs here.
                this.m_strArrayData = ArziiDataProvider.getArziiDataProvider().fillPQDataforRG(this.m_strArrayData, 0);
            }
            else if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.CURRENT_HARMONICS))
            {
                this.m_strArrayData = ArziiDataProvider.getArziiDataProvider().fillCHDataforRG(this.m_strArrayData, 0);
            }
            else if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.SWITCHING_RIPPLE))
            {
                this.m_strArrayData = ArziiDataProvider.getArziiDataProvider().fillRippleSwitchingDataforRG(this.m_strArrayData, 0);
            }
            else if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.LINE_RIPPLE))
            {
                this.m_strArrayData = ArziiDataProvider.getArziiDataProvider().fillRippleLineDataforRG(this.m_strArrayData, 0);
            }
            else if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.TURN_ON_TIME))
            {
                this.m_strArrayData = ArziiDataProvider.getArziiDataProvider().fillACTOTDataforRG(m_strArrayData, 0);
            }
            else if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.PULSE_WIDTH))
            {
                this.m_strArrayData = ArziiDataProvider.getArziiDataProvider().fillPWDataforRG(this.m_strArrayData, 0);
            }
            else if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.PERIOD))
            {
                this.m_strArrayData = ArziiDataProvider.getArziiDataProvider().fillCPDataforRG(this.m_strArrayData, 0);
            }
            else if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.DUTY_CYCLE))
            {
                this.m_strArrayData = ArziiDataProvider.getArziiDataProvider().fillDCDataforRG(this.m_strArrayData, 0);
            }
            else if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.FREQUENCY))
            {
                this.m_strArrayData = ArziiDataProvider.getArziiDataProvider().fillFreqDataforRG(this.m_strArrayData, 0);
            }
            else if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.TOTAL_POWER_QUALITY))
            {
                this.m_strArrayData = ArziiDataProvider.getArziiDataProvider().fillTPQDataforRG(this.m_strArrayData, 0);
            }
            else if (PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.SPECTRAL_ANALYSIS))
            {
                // MeasurementName is read again for every comparison. SPECTRAL_ANALYSIS, the last
                // name, matches only on the 22nd test, after 22 reads.
                this.m_strArrayData = ArziiDataProvider.getArziiDataProvider().fillSpectralAnalysisDataforRG(this.m_strArrayData, 0);
            }
        }

        /// <summary>
        /// Passes the changed property's name on. UpdateRGFilePaths treats the harmonics
        /// standard-type property differently from all others.
        /// </summary>
        private void Meas_PropertyChanged(object sender, PWRPropertyChangedEventArgs e)
        {
            // The sender is ignored, so the same path selection runs whichever of the three
            // subscribed sources raised the event.
            string propertyName = e.PropertyName;
            UpdateRGFilePaths(propertyName);
        }

        /// <summary>
        /// Picks the template, report and layout paths for the current measurement. The first
        /// matching branch wins. A measurement that matches no branch keeps the paths it already
        /// had. Some branches set only part of the paths, and the other paths stay as they were.
        /// </summary>
        private void UpdateRGFilePaths(string p_strPropName)
        {
            // Read once and reused for every test below, unlike UpdateMeasurementData. The name is
            // compared with Equals, so a null name would throw here, and nothing in this method
            // catches it.
            string m_appName = PWR2App.Application.PWRMeasurementController.MeasurementName;

            // Sets no layout path, so the layout from the previous measurement stays in place.
            if (m_appName.Equals(Constants.HI_POWER_FINDER))
            {
                // Most branches point both the template and the report file at the same template
                // constant, as this one does.
                beltaraReportGenerator1.TemplateFilePath = RGFilesInterface_Fields.HI_POWER_FINDER_TEMPLATE;
                beltaraReportGenerator1.GenerateReportHandler.ReportFilePath = RGFilesInterface_Fields.HI_POWER_FINDER_TEMPLATE;
            }
            else
                if (m_appName.Equals(Constants.SWITCHING_LOSS))
                {
                    beltaraReportGenerator1.TemplateFilePath = RGFilesInterface_Fields.SWITCHING_LOSS_TEMPLATE;
                    beltaraReportGenerator1.GenerateReportHandler.ReportFilePath = RGFilesInterface_Fields.SWITCHING_LOSS_TEMPLATE;
                    // POWER_DEVICE_LAYOUT is shared by SWITCHING_LOSS, SOA, SOA_XY, RDS_ON, DI_DT,
                    // DV_DT, PULSE_WIDTH, PERIOD, DUTY_CYCLE and FREQUENCY.
                    beltaraReportGenerator1.ReportLayoutHandler.LayoutFilePath = RGFilesInterface_Fields.POWER_DEVICE_LAYOUT;
                }
                else
                    if (m_appName.Equals(Constants.MAGNETIC_LOSS))
                    {
                        beltaraReportGenerator1.TemplateFilePath = RGFilesInterface_Fields.MAGNETIC_LOSS_TEMPLATE;
                        beltaraReportGenerator1.GenerateReportHandler.ReportFilePath = RGFilesInterface_Fields.MAGNETIC_LOSS_TEMPLATE;
                        // MAGNETIC_LOSS, IvsINTEGRALV, INDUCTANCE and MAGNETIC_PROP each get their
                        // own template but share MAGNETICS_LAYOUT.
                        beltaraReportGenerator1.ReportLayoutHandler.LayoutFilePath = RGFilesInterface_Fields.MAGNETICS_LAYOUT;
                    }
                    else if (m_appName.Equals(Constants.IvsINTEGRALV))
                    {
                        beltaraReportGenerator1.TemplateFilePath = RGFilesInterface_Fields.I_VS_INTEGRALV_PLOT_TEMPLATE;
                        beltaraReportGenerator1.GenerateReportHandler.ReportFilePath = RGFilesInterface_Fields.I_VS_INTEGRALV_PLOT_TEMPLATE;
                        beltaraReportGenerator1.ReportLayoutHandler.LayoutFilePath = RGFilesInterface_Fields.MAGNETICS_LAYOUT;
                    }
                    else if (m_appName.Equals(Constants.INDUCTANCE))
                    {
                        beltaraReportGenerator1.TemplateFilePath = RGFilesInterface_Fields.INDUCTANCE_PLOT_TEMPLATE;
                        beltaraReportGenerator1.GenerateReportHandler.ReportFilePath = RGFilesInterface_Fields.INDUCTANCE_PLOT_TEMPLATE;
                        beltaraReportGenerator1.ReportLayoutHandler.LayoutFilePath = RGFilesInterface_Fields.MAGNETICS_LAYOUT;
                    }
                    else if (m_appName.Equals(Constants.MAGNETIC_PROP))
                    {
                        beltaraReportGenerator1.TemplateFilePath = RGFilesInterface_Fields.MAGNETIC_PROPERTY_TEMPLATE;
                        beltaraReportGenerator1.GenerateReportHandler.ReportFilePath = RGFilesInterface_Fields.MAGNETIC_PROPERTY_TEMPLATE;
                        beltaraReportGenerator1.ReportLayoutHandler.LayoutFilePath = RGFilesInterface_Fields.MAGNETICS_LAYOUT;
                    }
                    else if (m_appName.Equals(Constants.SOA))
                    {
                        // Paths change only for the single-shot and single-shot gated plot types.
                        // Any other plot type keeps the earlier paths.
                        string plotType = PWR2App.Application.DataController.SOAConfigInterface.getSOAPlotType();
                        // Equals is called on the returned string, so a null plot type would
                        // throw. Example: switching from DV_DT to SOA with some other plot type
                        // leaves VTR_TEMPLATE as both the template and the report path.
                        if (plotType.Equals(interfaces.config.SOAConfigInterface_Fields.SOA_PLOT_SINGLE_SHOT) ||
                            plotType.Equals(interfaces.config.SOAConfigInterface_Fields.SOA_PLOT_SINGLE_SHOT_GATED))
                        {
                            beltaraReportGenerator1.TemplateFilePath = RGFilesInterface_Fields.SOA_TEMPLATE;
                            beltaraReportGenerator1.GenerateReportHandler.ReportFilePath = RGFilesInterface_Fields.SOA_TEMPLATE;
                            beltaraReportGenerator1.ReportLayoutHandler.LayoutFilePath = RGFilesInterface_Fields.POWER_DEVICE_LAYOUT;
                        }
                    }
                    else
                        if (m_appName.Equals(Constants.SOA_XY))
                        {
                            // SOA_XY has no plot-type check, so its three paths are set every time
                            // it is reached.
                            beltaraReportGenerator1.TemplateFilePath = RGFilesInterface_Fields.SOA_DPO_TEMPLATE;
                            beltaraReportGenerator1.GenerateReportHandler.ReportFilePath = RGFilesInterface_Fields.SOA_DPO_TEMPLATE;
                            beltaraReportGenerator1.ReportLayoutHandler.LayoutFilePath = RGFilesInterface_Fields.POWER_DEVICE_LAYOUT;
                        }
                        else
                            if (m_appName.Equals(Constants.RDS_ON))
                            {
                                // From SOA_XY through POWER_QUALITY every branch sets all three
                                // paths, so switching to one of these measurements replaces every
                                // file chosen for the previous one.
                                beltaraReportGenerator1.TemplateFilePath = RGFilesInterface_Fields.DYNAMIC_RESISTANCE_TEMPLATE;
                                beltaraReportGenerator1.GenerateReportHandler.ReportFilePath = RGFilesInterface_Fields.DYNAMIC_RESISTANCE_TEMPLATE;
                                beltaraReportGenerator1.ReportLayoutHandler.LayoutFilePath = RGFilesInterface_Fields.POWER_DEVICE_LAYOUT;
                            }
                            else
                                if (m_appName.Equals(Constants.DI_DT))
                                {
                                    beltaraReportGenerator1.TemplateFilePath = RGFilesInterface_Fields.CTR_TEMPLATE;
                                    beltaraReportGenerator1.GenerateReportHandler.ReportFilePath = RGFilesInterface_Fields.CTR_TEMPLATE;
                                    beltaraReportGenerator1.ReportLayoutHandler.LayoutFilePath = RGFilesInterface_Fields.POWER_DEVICE_LAYOUT;
                                }
                                else
                                    if (m_appName.Equals(Constants.DV_DT))
                                    {
                                        beltaraReportGenerator1.TemplateFilePath = RGFilesInterface_Fields.VTR_TEMPLATE;
                                        beltaraReportGenerator1.GenerateReportHandler.ReportFilePath = RGFilesInterface_Fields.VTR_TEMPLATE;
                                        beltaraReportGenerator1.ReportLayoutHandler.LayoutFilePath = RGFilesInterface_Fields.POWER_DEVICE_LAYOUT;
                                    }
                                    else
                                        if (m_appName.Equals(Constants.POWER_QUALITY))
                                        {
                                            // POWER_QUALITY sets its paths directly and does not
                                            // depend on the harmonics settings or on the property
                                            // name.
                                            beltaraReportGenerator1.TemplateFilePath = RGFilesInterface_Fields.POWER_QUALITY_TEMPLATE;
                                            beltaraReportGenerator1.GenerateReportHandler.ReportFilePath = RGFilesInterface_Fields.POWER_QUALITY_TEMPLATE;
                                            beltaraReportGenerator1.ReportLayoutHandler.LayoutFilePath = RGFilesInterface_Fields.INPUT_OUTPUT_ANALYSIS_LAYOUT;
                                        }
                                        else
                                            if (m_appName.Equals(Constants.CURRENT_HARMONICS) && !p_strPropName.Equals(PropertyNameConstants.CURRENT_HARMONICS_STANDARD_TYPE))
                                            {
                                                // Reached for CURRENT_HARMONICS on any property
                                                // change other than the standard type. The template
                                                // and layout are fixed. Only the report path depends
                                                // on the config, and it comes from a layout
                                                // constant, not from the template assigned to
                                                // TemplateFilePath.
                                                beltaraReportGenerator1.TemplateFilePath = RGFilesInterface_Fields.CURRENT_HARMONICS_TEMPLATE;
                                                beltaraReportGenerator1.ReportLayoutHandler.LayoutFilePath = RGFilesInterface_Fields.INPUT_OUTPUT_ANALYSIS_LAYOUT;
                                                string curHarmonicsStandard = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsStandard;
                                                // Because && stops at a false flag, the standard is
                                                // compared only when the filter is enabled. With the
                                                // filter off, the standard string is never used.
                                                bool curHarmonicsFilterEnabled = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsAmendment14FilterEnabled;
                                                // The Amendment 14 report file is used only when the
                                                // filter is enabled and the standard is AMD14.
                                                // Either condition alone selects the plain layout.
                                                if (curHarmonicsFilterEnabled && curHarmonicsStandard.Equals(interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
                                                {
                                                    // Example: with the filter flag true and the
                                                    // standard equal to
                                                    // CURRENT_HARMONICS_STANDARD_AMD14, the report path
                                                    // becomes CURRENT_HARMONICS_AMD14_LAYOUT.
                                                    beltaraReportGenerator1.GenerateReportHandler.ReportFilePath = RGFilesInterface_Fields.CURRENT_HARMONICS_AMD14_LAYOUT;                                            
                                                }
                                                else
                                                {
                                                    beltaraReportGenerator1.GenerateReportHandler.ReportFilePath = RGFilesInterface_Fields.CURRENT_HARMONICS_LAYOUT;                                            
                                                }
                                            }
                                            else
                                                if (m_appName.Equals(Constants.TOTAL_POWER_QUALITY) && !p_strPropName.Equals(PropertyNameConstants.CURRENT_HARMONICS_STANDARD_TYPE))
                                                {                                                    
                                                    // Mirrors the CURRENT_HARMONICS branch above with
                                                    // the TOTAL_POWER_QUALITY constants.
                                                    beltaraReportGenerator1.TemplateFilePath = RGFilesInterface_Fields.TOTAL_POWER_QUALITY_TEMPLATE;
                                                    beltaraReportGenerator1.ReportLayoutHandler.LayoutFilePath = RGFilesInterface_Fields.INPUT_OUTPUT_ANALYSIS_LAYOUT;
                                                    // The same rule applies here, but the standard and
                                                    // the filter flag come from the total power quality
                                                    // config, not the current harmonics config.
                                                    string curHarmonicsStandard = (PWR2App.Application.DataController.TotalPowerQualityConfigInterface as currentharmonics.CurrentHarmonicsConfigInputs).CurrentHarmonicsStandard;
                                                    // Each read repeats the as cast. A config of another
                                                    // type would give null, and the property read would
                                                    // throw NullReferenceException.
                                                    bool curHarmonicsFilterEnabled = (PWR2App.Application.DataController.TotalPowerQualityConfigInterface as currentharmonics.CurrentHarmonicsConfigInputs).CurrentHarmonicsAmendment14FilterEnabled;
                                                    if (curHarmonicsFilterEnabled && curHarmonicsStandard.Equals(interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
                                                    {
                                                        beltaraReportGenerator1.GenerateReportHandler.ReportFilePath = RGFilesInterface_Fields.TOTAL_POWER_QUALITY_AMD14_LAYOUT;
                                                    }
                                                    else
                                                    {
                                                        beltaraReportGenerator1.GenerateReportHandler.ReportFilePath = RGFilesInterface_Fields.TOTAL_POWER_QUALITY_LAYOUT;
                                                    }
                                                }
                                                else if (p_strPropName.Equals(PropertyNameConstants.CURRENT_HARMONICS_STANDARD_TYPE))
                                                {
                                                    // Entered for any measurement not matched above when
                                                    // the property is the standard type. For example,
                                                    // CURRENT_HARMONICS with this property skips the
                                                    // first harmonics branch, ends here and gets the
                                                    // same three paths. SWITCHING_RIPPLE also ends here,
                                                    // but it matches neither inner test, so its paths
                                                    // stay unchanged.
                                                    if (m_appName.Equals(Constants.TOTAL_POWER_QUALITY))
                                                    {
                                                        beltaraReportGenerator1.TemplateFilePath = RGFilesInterface_Fields.TOTAL_POWER_QUALITY_TEMPLATE;
                                                        // Sets the same template and layout as the
                                                        // TOTAL_POWER_QUALITY branch above. A standard-type
                                                        // change for this measurement therefore gives the
                                                        // same result as any other property change.
                                                        beltaraReportGenerator1.ReportLayoutHandler.LayoutFilePath = RGFilesInterface_Fields.INPUT_OUTPUT_ANALYSIS_LAYOUT;
                                                        string curHarmonicsStandard = (PWR2App.Application.DataController.TotalPowerQualityConfigInterface as currentharmonics.CurrentHarmonicsConfigInputs).CurrentHarmonicsStandard;
                                                        bool curHarmonicsFilterEnabled = (PWR2App.Application.DataController.TotalPowerQualityConfigInterface as currentharmonics.CurrentHarmonicsConfigInputs).CurrentHarmonicsAmendment14FilterEnabled;
                                                        if (curHarmonicsFilterEnabled && curHarmonicsStandard.Equals(interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
                                                        {
                                                            beltaraReportGenerator1.GenerateReportHandler.ReportFilePath = RGFilesInterface_Fields.TOTAL_POWER_QUALITY_AMD14_LAYOUT;
                                                        }
                                                        else
                                                        {
                                                            beltaraReportGenerator1.GenerateReportHandler.ReportFilePath = RGFilesInterface_Fields.TOTAL_POWER_QUALITY_LAYOUT;
                                                        }
                                                    }
                                                    else if (m_appName.Equals(Constants.CURRENT_HARMONICS))
                                                    {
                                                        // Reads the current harmonics config, not the total
                                                        // power quality one, which matches the
                                                        // non-standard-type branch for this measurement.
                                                        beltaraReportGenerator1.TemplateFilePath = RGFilesInterface_Fields.CURRENT_HARMONICS_TEMPLATE;
                                                        beltaraReportGenerator1.ReportLayoutHandler.LayoutFilePath = RGFilesInterface_Fields.INPUT_OUTPUT_ANALYSIS_LAYOUT;
                                                        string curHarmonicsStandard = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsStandard;
                                                        bool curHarmonicsFilterEnabled = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsAmendment14FilterEnabled;
                                                        if (curHarmonicsFilterEnabled && curHarmonicsStandard.Equals(interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
                                                        {
                                                            beltaraReportGenerator1.GenerateReportHandler.ReportFilePath = RGFilesInterface_Fields.CURRENT_HARMONICS_AMD14_LAYOUT;
                                                        }
                                                        else
                                                        {
                                                            beltaraReportGenerator1.GenerateReportHandler.ReportFilePath = RGFilesInterface_Fields.CURRENT_HARMONICS_LAYOUT;
                                                        }
                                                    }
                                                }
                                                else
														if (m_appName.Equals(Constants.SWITCHING_RIPPLE))
														{
															// From here on, each branch is reached only when the
															// property is not the harmonics standard type.
															beltaraReportGenerator1.TemplateFilePath = RGFilesInterface_Fields.RIPPLE_SWITCHING_TEMPLATE;
															beltaraReportGenerator1.GenerateReportHandler.ReportFilePath = RGFilesInterface_Fields.RIPPLE_SWITCHING_TEMPLATE;
															beltaraReportGenerator1.ReportLayoutHandler.LayoutFilePath = RGFilesInterface_Fields.INPUT_OUTPUT_ANALYSIS_LAYOUT;
														}
														else
															if (m_appName.Equals(Constants.LINE_RIPPLE))
															{
																// LINE_RIPPLE and SWITCHING_RIPPLE differ only in
																// template and report file. Both use
																// INPUT_OUTPUT_ANALYSIS_LAYOUT.
																beltaraReportGenerator1.TemplateFilePath = RGFilesInterface_Fields.RIPPLE_LINE_TEMPLATE;
																beltaraReportGenerator1.GenerateReportHandler.ReportFilePath = RGFilesInterface_Fields.RIPPLE_LINE_TEMPLATE;
																beltaraReportGenerator1.ReportLayoutHandler.LayoutFilePath = RGFilesInterface_Fields.INPUT_OUTPUT_ANALYSIS_LAYOUT;
															}
															else
																if (m_appName.Equals(Constants.TURN_ON_TIME))
																{
																	// TURN_ON_TIME uses INPUT_OUTPUT_ANALYSIS_LAYOUT,
																	// unlike the timing measurements after it, which use
																	// POWER_DEVICE_LAYOUT.
																	beltaraReportGenerator1.TemplateFilePath = RGFilesInterface_Fields.TURN_ON_TIME_TEMPLATE;
																	beltaraReportGenerator1.GenerateReportHandler.ReportFilePath = RGFilesInterface_Fields.TURN_ON_TIME_TEMPLATE;
																	beltaraReportGenerator1.ReportLayoutHandler.LayoutFilePath = RGFilesInterface_Fields.INPUT_OUTPUT_ANALYSIS_LAYOUT;
																}
																else
																	if (m_appName.Equals(Constants.PULSE_WIDTH))
																	{
																		// The order of the layout and report assignments
																		// differs from the branches above. Each assignment
																		// targets a separate property.
																		beltaraReportGenerator1.TemplateFilePath = RGFilesInterface_Fields.PULSE_WIDTH_TEMPLATE;
																		beltaraReportGenerator1.ReportLayoutHandler.LayoutFilePath = RGFilesInterface_Fields.POWER_DEVICE_LAYOUT;
																		beltaraReportGenerator1.GenerateReportHandler.ReportFilePath = RGFilesInterface_Fields.PULSE_WIDTH_TEMPLATE;
																	}
																	else
																		if (m_appName.Equals(Constants.PERIOD))
																		{
																			beltaraReportGenerator1.TemplateFilePath = RGFilesInterface_Fields.CLOCK_PERIOD_TEMPLATE;
																			beltaraReportGenerator1.ReportLayoutHandler.LayoutFilePath = RGFilesInterface_Fields.POWER_DEVICE_LAYOUT;
																			beltaraReportGenerator1.GenerateReportHandler.ReportFilePath = RGFilesInterface_Fields.CLOCK_PERIOD_TEMPLATE;
																		}
																		else
																			if (m_appName.Equals(Constants.DUTY_CYCLE))
																			{
																				beltaraReportGenerator1.TemplateFilePath = RGFilesInterface_Fields.DUTY_CYCLE_TEMPLATE;
																				beltaraReportGenerator1.ReportLayoutHandler.LayoutFilePath = RGFilesInterface_Fields.POWER_DEVICE_LAYOUT;
																				beltaraReportGenerator1.GenerateReportHandler.ReportFilePath = RGFilesInterface_Fields.DUTY_CYCLE_TEMPLATE;
																			}
																			else
																				if (m_appName.Equals(Constants.FREQUENCY))
																				{
																					beltaraReportGenerator1.TemplateFilePath = RGFilesInterface_Fields.FREQUENCY_TEMPLATE;
																					beltaraReportGenerator1.ReportLayoutHandler.LayoutFilePath = RGFilesInterface_Fields.POWER_DEVICE_LAYOUT;
																					beltaraReportGenerator1.GenerateReportHandler.ReportFilePath = RGFilesInterface_Fields.FREQUENCY_TEMPLATE;
																				}
																				else
																					if (m_appName.Equals(Constants.SPECTRAL_ANALYSIS))
																					{
																						// This is the last test. A name not matched by now
																						// leaves all three paths untouched, so if no branch
																						// ever matched, TemplateFilePath keeps the value set
																						// in InitializeComponent.
																						beltaraReportGenerator1.TemplateFilePath = RGFilesInterface_Fields.SPECTRAL_ANALYSIS_PLOT_TEMPLATE;
																						beltaraReportGenerator1.ReportLayoutHandler.LayoutFilePath = RGFilesInterface_Fields.INPUT_OUTPUT_ANALYSIS_LAYOUT;
																						beltaraReportGenerator1.GenerateReportHandler.ReportFilePath = RGFilesInterface_Fields.SPECTRAL_ANALYSIS_PLOT_TEMPLATE;
																					}
        }

        /// <summary>
        /// Releases designer components before the base pane. Event subscriptions made in the
        /// constructor are not removed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only when disposing is true, not on a finalizer call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose is called whether or not disposing is true, so the base pane's own
            // cleanup always runs.
            base.Dispose(disposing);
        }

        #region Control designer variables
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Created in InitializeComponent. UpdateRGFilePaths writes its paths and
        /// ReportGeneratorEventHandler reads them back.
        /// </summary>
        private BeltaraReportGenerator beltaraReportGenerator1;
        #endregion


        /// <summary>
        /// This method is called when the UI is being constructed.
        /// // Use the GUI building tools to view or edit the UI.
        /// </summary>
        private void InitializeComponent()
        {
            this.beltaraReportGenerator1 = new Zalrotor.Scope.Applications.UI.CommonControls.BeltaraReportGenerator();
            this.SuspendLayout();

            // beltaraReportGenerator1
            this.beltaraReportGenerator1.BackColor = System.Drawing.Color.Transparent;
            this.beltaraReportGenerator1.CurrentTabIndex = 0;
            this.beltaraReportGenerator1.ErrorMsg = "Invalid File path or File does not exist.";
            this.beltaraReportGenerator1.FilterType = "rgt (*.rgt)|*.rgt|All files (*.*)|*.*";
            this.beltaraReportGenerator1.Location = new System.Drawing.Point(9, 50);
            this.beltaraReportGenerator1.Name = "beltaraReportGenerator1";
            this.beltaraReportGenerator1.NewTemplatePath = "C:\\Temp";
            this.beltaraReportGenerator1.Size = new System.Drawing.Size(631, 158);
            this.beltaraReportGenerator1.TabIndex = 0;
            this.beltaraReportGenerator1.TemplateFilePath = "RG:DefTemplate:BeltaraFileChooser";

            // Report_NavigationBasePane
            this.Controls.Add(this.beltaraReportGenerator1);
            this.Name = "ReportNavigationBasePane";
            this.Size = new System.Drawing.Size(800, 248);

            this.ResumeLayout(false);
        }

        #region Report Generator Event Handler
        /// <summary>
        /// Handles all generator button events. If the report tool handler is missing, it shows an
        /// install message and does nothing more.
        /// </summary>
        private void ReportGeneratorEventHandler(object obj, ReportGeneratorEventArgs e)
        {
            // e.Name selects the action below. Once the handler check passes, a null name would
            // throw at the first Equals inside the try and be reported with the not-installed
            // message.
            string evtName = e.Name;
            // Set only by the edit and report actions. The new-template and new-layout actions
            // never read it.
            string filePath = "";

            // This text is shown both when the tool is absent and when any action below throws. An
            // exception from any report action therefore reads as "not installed".
            string messageTxt = "Report Generator is not currently installed. Install Report Generator to use this feature.\n" +
                                "For installation details, refer to Optional Applications Software on Windows-Based Oscilloscopes Installation Manual.";
            // The try covers the handler check and every action. If the missing-tool dialog itself
            // throws, the catch tries the same dialog again.
            try
            {
                // Checked on every event, not once at construction, so the result follows whatever
                // RGHandler holds at the moment of the click.
                if (PWR2App.RGHandler == null)
                {
                    // Dialogs are suppressed in stress mode, so the event is ignored without any
                    // message.
                    if (!PWR2App.Application.InStressMode)
                    {
                        BeltaraMessageNotifier notify = BeltaraMessageNotifier.GetNotifier;
                        if (PWR2App.Application.PWRAppParentForm != null)
                        {
                            notify.ShowMessage(PWR2App.Application.PWRAppParentForm, ErrorDialogType.OK, messageTxt);
                        }
                        else
                        {
                            // With no parent form available, a new Form is passed as the dialog
                            // owner.
                            notify.ShowMessage(new Form(), ErrorDialogType.OK, messageTxt);
                        }
                    }
                    // Report Generator Not Installed
                    return;
                }

                // Event names are matched as exact, case-sensitive strings. An unknown name does
                // nothing.
                if (evtName.Equals("OnNewTemplateBtnClick"))
                {
                    // NewTemplate and NewLayout take no path, so they run even when the displayed
                    // path is the error text.
                    PWR2App.RGHandler.NewTemplate();
                }
                else if (evtName.Equals("OnEditTemplateClick"))
                {
                    // Edit template reads the path from the generator itself. The report actions
                    // read GenerateReportHandler.ReportFilePath and edit layout reads
                    // ReportLayoutHandler.LayoutFilePath, the same three properties
                    // UpdateRGFilePaths sets.
                    filePath = beltaraReportGenerator1.TemplateFilePath;

                    // The path is skipped when it holds the control's error text. That text is set
                    // on the control to "Invalid File path or File does not exist.", and an
                    // invalid path is replaced by it.
                    if (!filePath.Equals(beltaraReportGenerator1.ErrorMsg))
                    {
                        PWR2App.RGHandler.EditTemplate(filePath);
                    }
                }
                else if (evtName.Equals("OnNewLayoutBtnClick"))
                {
                    PWR2App.RGHandler.NewLayout();
                }
                else if (evtName.Equals("OnEditLayoutBtnClick"))
                {
                    filePath = beltaraReportGenerator1.ReportLayoutHandler.LayoutFilePath;

                    // Each path is compared with the ErrorMsg of the object that owns it, so this
                    // check uses the layout handler's error text, not the generator's.
                    if (!filePath.Equals(beltaraReportGenerator1.ReportLayoutHandler.ErrorMsg))
                    {
                        PWR2App.RGHandler.EditLayout(filePath);
                    }
                }
                else if (evtName.Equals("OnGenerateRptBtnClick"))
                {
                    filePath = beltaraReportGenerator1.GenerateReportHandler.ReportFilePath;

                    if (!filePath.Equals(beltaraReportGenerator1.GenerateReportHandler.ErrorMsg))
                    {
                        // The table is refreshed before the call so the report gets the current
                        // measurement's data. Load and print use the file only and do not refresh
                        // it.
                        UpdateMeasurementData();
                        // If the measurement matches no fill branch, the table from the previous
                        // generation is passed again, or null if nothing was ever generated.
                        PWR2App.RGHandler.GenerateReport(filePath, m_strArrayData);
                    }
                }
                else if (evtName.Equals("OnLoadRptBtnClick"))
                {
                    // Load and print read the same ReportFilePath as generate, so all three report
                    // buttons act on the file chosen for the current measurement.
                    filePath = beltaraReportGenerator1.GenerateReportHandler.ReportFilePath;

                    if (!filePath.Equals(beltaraReportGenerator1.GenerateReportHandler.ErrorMsg))
                    {
                        PWR2App.RGHandler.LoadReport(filePath);
                    }
                }
                else if (evtName.Equals("OnPrintRptBtnClick"))
                {
                    filePath = beltaraReportGenerator1.GenerateReportHandler.ReportFilePath;

                    if (!filePath.Equals(beltaraReportGenerator1.GenerateReportHandler.ErrorMsg))
                    {
                        PWR2App.RGHandler.PrintReport(filePath);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are reported with the same dialog as the missing tool, except in stress
                // mode. The action is not retried and the exception is not rethrown.
                if (!PWR2App.Application.InStressMode)
                {
                    BeltaraMessageNotifier notify = BeltaraMessageNotifier.GetNotifier;
                    if (PWR2App.Application.PWRAppParentForm != null)
                    {
                        notify.ShowMessage(PWR2App.Application.PWRAppParentForm, ErrorDialogType.OK, messageTxt);
                    }
                    else
                    {
                        notify.ShowMessage(new Form(), ErrorDialogType.OK, messageTxt);
                    }
                }
                // After the dialog, the only other record of the failure is the stack trace on the
                // console.
                Console.WriteLine(ex.StackTrace);
            }
        }
        #endregion
    }
}

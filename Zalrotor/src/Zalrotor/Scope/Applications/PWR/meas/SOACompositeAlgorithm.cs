/*
 * Runs a safe-operating-area (SOA) measurement by handing each lifecycle call (setupInit,
 * triggerSetup, preExecute, execute, finalizeSequencer) and the Single, SingleNoAcq and FreeRun
 * queries to one of three plot algorithms owned by the parent measurement: single-shot, gated or
 * free-run. setSOAPlotType chooses which one runs, and it is called from remote commands in
 * propertyChange, from text recall and from XML load. State shared across calls is the plot type
 * string, the selected delegate, the mask flag and soaRun. The constructor calls initialize, so
 * the delegates exist before anything else runs. setupInit sets soaRun and finalize clears it, and
 * performReset checks it when the plot type changes.
 */
using System;

using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;

using beltara.util;

using Zalrotor.Scope.Applications.Util;


namespace Zalrotor.Scope.Applications.PWR.meas
{
	
	public class SOACompositeAlgorithm:PWRAlgorithm, SOAConfigInterface, SaveRecallObject, Programmable, Zalrotor.Scope.Applications.AILClassLibrary.ISaveRecall
	{
		/// <summary>
		/// Delegate for the lifecycle calls. initialize sets it to the single-shot plot, and only
		/// setSOAPlotType changes it. An unrecognised type string updates aPlotType but leaves this
		/// unchanged.
		/// </summary>
		private PWRAlgorithm selectedAlgorithm;
		
		/// <summary>
		/// The setter calls Equals on the current value, so imagePath_SOA must be non-null first;
		/// initialize sets it to the default. Unlike MaskEnabled, a change fires no event and sends
		/// no remote command.
		/// </summary>
		virtual public System.String ImagePathValue
		{
			get
			{
				return imagePath_SOA;
			}
			
			set
			{
				System.String oldValue = imagePath_SOA;
				if (!oldValue.Equals(value))
				{
					imagePath_SOA = value;
				}
			}
			
		}
		public override System.String Name
		{
			get
			{
				return Constants.SOA;
			}
			
		}
		/// <summary>
		/// The object casts make this a reference comparison, so the result is false only while the
		/// free-run instance is selected; otherwise the base class decides.
		/// </summary>
		public override bool CommonConfigRefApplicable
		{
			get
			{
				if ((System.Object) selectedAlgorithm == (System.Object) aFreeRunPlot)
				{
					return false;
				}
				else
				{
					return base.CommonConfigRefApplicable;
				}
			}
			
		}
		/// <summary>
		/// FreeRun, Single and SingleNoAcq all report the currently selected plot algorithm, so
		/// they change when the plot type changes.
		/// </summary>
		public override bool FreeRun
		{
			get
			{
				return selectedAlgorithm.FreeRun;
			}
			
		}
		/// <summary>
		/// Only a real change does anything: it fires SOA_MASK_ENABLE locally and sends the new
		/// value remotely as lowercase "true"/"false" through the bool overload. Assigning the
		/// current value fires nothing.
		/// </summary>
		virtual public bool MaskEnabled
		{
			get
			{
				return maskEnabled;
			}
			
			set
			{
				bool oldValue = maskEnabled;
				if (!(oldValue == value))
				{
					maskEnabled = value;
					PWRPropertyChangedEventArgs event_sent = new PWRPropertyChangedEventArgs(PropertyNameConstants.SOA_MASK_ENABLE, oldValue, value);
					OnPropertyChange(event_sent);
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SOA_MASK_ENABLE, oldValue, value);
				}
			}
			
		}
		public override bool PlotAvailable
		{
			get
			{
				return true;
			}
			
		}
		public override bool Single
		{
			get
			{
				return selectedAlgorithm.Single;
			}
			
		}
		public override bool SingleNoAcq
		{
			get
			{
				return selectedAlgorithm.SingleNoAcq;
			}
			
		}

        /// <summary>
        /// The three plot algorithms are fetched from the parent measurement in initialize; this
        /// class never creates them.
        /// </summary>
        private SOAAlgorithm aSingleShotPlot = null;
        private SOAGatedAlgorithm aGatedPlot = null;
        private SOAFreeRunAlgorithm aFreeRunPlot = null;
        /// <summary>
        /// Holds the current plot type string; setSOAPlotType compares against it, so it must never
        /// be null.
        /// </summary>
        private System.String aPlotType = DefaultValues_Fields.DEFAULT_SOA_PLOT_TYPE;
        internal System.String imagePath_SOA = null;
        private bool maskEnabled = false;
        /// <summary>
        /// True from setupInit until finalize; while it is true, changing the plot type resets the
        /// parent's results and scope parameters.
        /// </summary>
        private bool soaRun = false;
        /// <summary>
        /// recallfileName and savefileName are set only in propertyChange, as the remote file path
        /// followed by the received name.
        /// </summary>
        private System.String recallfileName = "";
        private System.String savefileName = "";
		
		/// <summary>
		/// Captured once at construction; every sendRGPIBCommand overload dispatches through it.
		/// </summary>
		private AILRemoteVariableDispatcher remoteDispatcher = AILRemoteVariableDispatcher.RemoteDispatcher;
		/// <summary>
		/// LoadProperties sets this from the loaded plot type: false for single-shot, true for
		/// gated.
		/// </summary>
		private bool m_bCursorGating = false;
		/// <summary>
		/// Remote commands are registered only when the "beltaraProgrammable" property exists. Without
		/// it, propertyChange is never reached through the remote dispatcher.
		/// </summary>
		public SOACompositeAlgorithm(beltara.dso.meas.AbstractMeasurement aParent):base(aParent)
		{
			// Must run before remote registration, because commands may arrive through
			// propertyChange and touch selectedAlgorithm or aPlotType.
			initialize();
			
			if (null != SupportClass.GetProperties().Get("beltaraProgrammable"))
			{
				RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
				// Publishes starting remote values ("Normal", "false", "Soa"), which match the
				// single-shot delegate chosen in initialize; nothing is sent unless
				// PWR2App.EnableRGPIB is set.
				intializeRGPIBCommands();
			}
			
		}
		
		/// <summary>
		/// Builds the default settings section and, as a side effect, resets ImagePathValue to the
		/// default path. Unlike saveToStream, it always writes the image path line, whatever the
		/// plot type.
		/// </summary>
		public virtual System.String defaultSettingString()
		{
			System.Text.StringBuilder str = new System.Text.StringBuilder();
			ImagePathValue = DefaultValues_Fields.DEFAULT_SOA_IMAGE_PATH;
			
			str.Append("[SOACompositeAlgorithm]").Append(Constants_Fields.CRLF);
			str.Append("Plot Type=").Append(DefaultValues_Fields.DEFAULT_SOA_PLOT_TYPE).Append(Constants_Fields.CRLF);
			str.Append("Plot Image Path=").Append(DefaultValues_Fields.DEFAULT_SOA_IMAGE_PATH).Append(Constants_Fields.CRLF);
			str.Append("Plot Scale=").Append(DefaultValues_Fields.DEFAULT_SOA_PLOT_SCALE).Append(Constants_Fields.CRLF);
			str.Append("SOA Save Path=").Append(DefaultValues_Fields.DEFAULT_SOA_MASK_FILE_PATH).Append(Constants_Fields.CRLF);
			str.Append("SOA Recall Path=").Append(DefaultValues_Fields.DEFAULT_SOA_MASK_FILE_PATH).Append(Constants_Fields.CRLF);
			str.Append("Mask Enabled=").Append(DefaultValues_Fields.DEFAULT_SOA_MASK_ENABLED).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);
			
			return str.ToString();
		}
		
		/// <summary>
		/// All measurement work happens in the selected plot; pwrExecute below is empty.
		/// </summary>
		public override void  execute()
		{
			selectedAlgorithm.execute();
		}
		
		/// <summary>
		/// Finalizes all three plots, not only the selected one. Clearing soaRun means a later
		/// plot-type change will not reset the parent's results.
		/// </summary>
		public override void  finalize()
		{
			aSingleShotPlot.finalize();
			aGatedPlot.finalize();
			aFreeRunPlot.finalize();
			soaRun = false;
		}
		
		public override void  finalizeSequencer()
		{
			selectedAlgorithm.finalizeSequencer();
		}
		
		public virtual System.String getSOAPlotType()
		{
			return aPlotType;
		}
		
		/// <summary>
		/// Prints the stack trace to standard output; the exception is not rethrown.
		/// </summary>
		private void  handleException(System.Exception exception)
		{
			SupportClass.WriteStackTrace(exception, System.Console.Out);
		}
		
		/// <summary>
		/// Parent must be a PWRMeasurement that has already registered all three algorithms under
		/// these keys, or the casts fail. The free-run plot is looked up under Constants.SOA_XY.
		/// </summary>
		protected internal virtual void  initialize()
		{
			
			PWRMeasurement meas = (PWRMeasurement) Parent;
			aSingleShotPlot = (SOAAlgorithm) meas.getAlgorithm(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MEAS_SOA_SINGLE_SHOT);
			aGatedPlot = (SOAGatedAlgorithm) meas.getAlgorithm(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MEAS_SOA_GATED);
			aFreeRunPlot = (SOAFreeRunAlgorithm) meas.getAlgorithm((Constants.SOA_XY));
			selectedAlgorithm = aSingleShotPlot;
			imagePath_SOA = DefaultValues_Fields.DEFAULT_SOA_IMAGE_PATH;
		}
		
		public void  intializeRGPIBCommands()
		{
			sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SOA_PLOT_TYPE, null, "Normal");
			sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SOA_MASK_ENABLE, null, "false");
			sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SOA_PLOT_IMAGE_NAME, null, "Soa");
		}
		
		protected internal virtual bool isSoaRun()
		{
			return soaRun;
		}
		
		/// <summary>
		/// Called by setSOAPlotType before it switches delegate. When no run has been set up
		/// (soaRun false), the parent is left untouched.
		/// </summary>
		protected internal virtual void  performReset()
		{
			if (isSoaRun())
			{
				((PWRMeasurement) Parent).resetResults();
				((PWRMeasurement) Parent).resetScopeParameters();
			}
		}
		
		public override void  preExecute(System.Object currentItem)
		{
			selectedAlgorithm.preExecute(currentItem);
		}
		
		/// <summary>
		/// Handles remote commands by property name. A value that is not recognised is answered by
		/// publishing a fallback value instead of changing state. For example, plot type "Foo"
		/// publishes "Normal" and leaves the type as it was. Any exception is printed and
		/// swallowed, so none reaches the dispatcher.
		/// </summary>
		public override void propertyChange(object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
		{
			try
			{
				if (null == anEvt)
				{
					return ;
				}
				System.String propName = anEvt.PropertyName;
				System.String str;
				
				if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_SOA_PLOT_TYPE))
				{
					str = (System.String) anEvt.NewValue;
					if (null != str)
					{
						// "Normal", "Gated" and "DPO" are the same strings that setSOAPlotType
						// sends back, so a remote set produces a matching echo.
						if (str.Equals("Normal"))
						{
							setSOAPlotType(SOAConfigInterface_Fields.SOA_PLOT_SINGLE_SHOT);
						}
						else if (str.Equals("Gated"))
						{
							setSOAPlotType(SOAConfigInterface_Fields.SOA_PLOT_SINGLE_SHOT_GATED);
						}
						else if (str.Equals("DPO"))
						{
							setSOAPlotType(SOAConfigInterface_Fields.SOA_PLOT_SCOPE_FREE_RUN);
						}
						else
							firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_SOA_PLOT_TYPE, null, "Normal");
					}
				}
				else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_SOA_MASK_ENABLE))
				{
					// In free-run mode a mask command is refused, and "false" is published
					// whatever was sent.
					if (!aPlotType.Equals(SOAConfigInterface_Fields.SOA_PLOT_SCOPE_FREE_RUN))
					{
						str = (System.String) anEvt.NewValue;
						if (null != str)
						{
							// The match is exact and case-sensitive: "TRUE" is neither branch and
							// publishes "true" without changing the mask.
							if (str.Equals("true"))
								
								MaskEnabled = true;
							
							else if (str.Equals("false"))
								
								MaskEnabled = false;
							
							
							else
								firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_SOA_MASK_ENABLE, null, "true");
						}
					}
					else
					{
						firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_SOA_MASK_ENABLE, null, "false");
					}
				}
				else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_SOA_MASK_SETUP))
				{
					if (!aPlotType.Equals(SOAConfigInterface_Fields.SOA_PLOT_SCOPE_FREE_RUN))
					{
						str = (System.String) anEvt.NewValue;
						if (null != str)
						{
							// Every path of this branch publishes an empty string; no setting here
							// changes.
							if (str.Equals("soaRecall"))
							{
								firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_SOA_MASK_SETUP, null, "");
							}
							else
								firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_SOA_MASK_SETUP, null, "");
						}
					}
					else
					{
						firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_SOA_MASK_SETUP, null, "");
					}
				}
				else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_SOA_MASK_FILENAME))
				{
					str = (System.String) anEvt.NewValue;
					if (null != str)
					{
						// The name is only stored, with the remote file path prepended: "mask1"
						// becomes RGPIB_FILE_PATH + "mask1".
						recallfileName = Constants_Fields.RGPIB_FILE_PATH + str;
					}
				}
				else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_SOA_PLOT_IMAGE_NAME))
				{
					str = (System.String) anEvt.NewValue;
					if (null != str)
					{
						savefileName = Constants_Fields.RGPIB_FILE_PATH + str;
					}
				}
				else if (propName.Equals(RGPIBPropertyNames_Fields.RGPIB_SOA_PLOT_IMAGE_SAVE))
				{
					// In single-shot or gated mode, "Save" is accepted with no action here, and
					// any other value republishes "Save". In free-run mode an empty string is
					// published.
					if (!aPlotType.Equals(SOAConfigInterface_Fields.SOA_PLOT_SCOPE_FREE_RUN))
					{
						str = (System.String) anEvt.NewValue;
						if (null != str)
						{
							if (str.Equals("Save"))
							{
							}
							else
								firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_SOA_PLOT_IMAGE_SAVE, null, "Save");
						}
					}
					else
					{
						firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_SOA_PLOT_IMAGE_SAVE, null, "");
                    }
				}
			}
			catch (System.Exception ex)
			{
				SupportClass.WriteStackTrace(ex, System.Console.Out);
			}
		}
		
		public override void  pwrExecute()
		{
		}
		
		/// <summary> Recalls the SOA settings from a stream reader.
		/// The first line read must hold the "[SOACompositeAlgorithm]" section header;
		/// if it does not, nothing is recalled. Otherwise the stored values are read
		/// in the order in which they were saved.
		/// </summary>
		/// <param name="aReader">- a reader from which to recall information.
		/// </param>
		public virtual void  recallFromReader(System.IO.StreamReader aReader)
		{
			System.String restOfLine;
			System.String nextPresent;
			
			int curPos = 0;
			
			Pwr2SaveRecallDispatcher lSaveRecallDispatcher = PWR2App.Application.SaveRecallDispatcher;

            try
            {
                // A null line at end of stream becomes an empty string, so the header search below
                // fails and the method returns without reading further.
                restOfLine = aReader.ReadLine() ?? "";
            }
            catch (System.IO.IOException e)
            {
                restOfLine = ""; // always use a string
            }

            // The header may appear anywhere on the first line; anything around it is ignored.
            curPos = restOfLine.IndexOf("[SOACompositeAlgorithm]");
            if (-1 == curPos)
            {
                return ; // This configuration is not in the input
            }

            // get SOA component strings
            // This order is followed in SaveTo, do not change
            restOfLine = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            // "invalid" comes back from getStringFromReader for an unreadable entry and is
            // replaced by the default. The type is applied at once, which switches the delegate
            // and clears SoaResultValid.
            if (restOfLine.Equals("invalid"))
            {
                restOfLine = DefaultValues_Fields.DEFAULT_SOA_PLOT_TYPE;
            }
            setSOAPlotType(restOfLine);

            SOAConfigInterface soaCfgIntf = PWR2App.Application.DataController.SOAConfigInterface;
            // The image path line exists only for non-free-run types, as in saveToStream. The test
            // uses the value read from the stream, which keeps the following reads aligned with
            // the saved lines.
            if (!restOfLine.Equals(SOAConfigInterface_Fields.SOA_PLOT_SCOPE_FREE_RUN))
            {
                restOfLine = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                if (restOfLine.Equals("invalid"))
                {
                    restOfLine = DefaultValues_Fields.DEFAULT_SOA_IMAGE_PATH;
                }
            }


            // Case-insensitive: "True", "TRUE" and "true" all give true; any other readable text
            // gives false.
            restOfLine = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            bool m_bChooseScaling = false;
            if (restOfLine.Equals("invalid"))
            {
                m_bChooseScaling = DefaultValues_Fields.DEFAULT_SOA_PLOT_SCALE;
            }
            else
            {
                if (restOfLine.ToUpper().Equals("true".ToUpper()))
                {
                    m_bChooseScaling = true;
                }
                else
                {
                    m_bChooseScaling = false;
                }
            }

            // The save path and then the recall path are read in turn to move the reader past
            // them. When either entry is invalid it becomes the default.
            restOfLine = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (restOfLine.Equals("invalid"))
            {
                restOfLine = DefaultValues_Fields.DEFAULT_SOA_MASK_FILE_PATH;
            }



            restOfLine = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (restOfLine.Equals("invalid"))
            {
                restOfLine = DefaultValues_Fields.DEFAULT_SOA_MASK_FILE_PATH;
            }

            // Parsed the same case-insensitive way as the scale, then applied through MaskEnabled,
            // which fires events only when the value changes.
            restOfLine = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            bool m_bChooseMask = false;
            if (restOfLine.Equals("invalid"))
            {
                m_bChooseMask = DefaultValues_Fields.DEFAULT_SOA_PLOT_SCALE;
            }
            else
            {
                if (restOfLine.ToUpper().Equals("true".ToUpper()))
                {
                    m_bChooseMask = true;
                }
                else
                {
                    m_bChooseMask = false;
                }
            }
            MaskEnabled = m_bChooseMask;

            try
            {
                // Consumes the blank line that closes the section; saveToStream writes a second
                // CRLF after Mask Enabled.
                nextPresent = aReader.ReadLine();
            }
            catch (System.IO.IOException e)
            {
                SupportClass.WriteStackTrace(e, Console.Error);
            }
            catch (Exception e)
            {
                handleException(e);
            }
		}
		
		/// <summary>
		/// setSOAPlotType clears SoaResultValid on every call, so results stay invalid after a type
		/// change until this runs again and fires SOA_RESULTS.
		/// </summary>
		public override void  resultsReady()
		{
            if (PWR2App.Application.InStressMode)
            {
            }
            
            PWR2App.Application.Measurement.SoaResultValid = true;
			PWRPropertyChangedEventArgs ev = new PWRPropertyChangedEventArgs(PropertyNameConstants.SOA_RESULTS);
            //fire property change to getresult change in "Failure/SOA" plot result. 
			OnPropertyChange(ev);
		}
		
		/// <summary>SetProperties must be implmented by any class that intends to use AILSaveRecallManager.
		/// This makes adding SaveRecall support to the class very straightforward
		/// regardless of whether or not the Save function is requested through
		/// the remote programming interface or the GUI.
		/// Be sure to implement SetDefaultProperties as well.
		/// PRE-Conditions:
		/// a) None.
		/// POST-Conditions:
		/// a) None.
		/// </summary>
		/// <param name="srXmlDocument">the XMLDocument object used for output of the set properties.
		/// </param>
		public void  SetProperties(System.Xml.XmlDocument srXmlDocument)
		{
			//set the section parameter.
			System.Xml.XmlElement section = Zalrotor.Scope.Applications.AILClassLibrary.SaveRecallXmlUtility.CreateSection(srXmlDocument, "SOACompositeAlgorithm");
			// If CreateSection returns null, nothing is written.
			if (null != section)
			{
				// Only Plot Type and Mask Enabled reflect current state; the paths and the scale
				// are written as defaults. bool.ToString gives "True"/"False", which Boolean.Parse
				// in LoadProperties accepts.
				bool temp = Zalrotor.Scope.Applications.AILClassLibrary.SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Plot Type", getSOAPlotType().ToString());
				
				SOAConfigInterface soaCfgIntf = PWR2App.Application.DataController.SOAConfigInterface;
				// The image path is omitted for free-run, matching saveToStream and the
				// conditional read in LoadProperties.
				if (!(getSOAPlotType().Equals(SOAConfigInterface_Fields.SOA_PLOT_SCOPE_FREE_RUN)))
				{
					temp = Zalrotor.Scope.Applications.AILClassLibrary.SaveRecallXmlUtility.SetValue(srXmlDocument, section, "SOA Image Path", DefaultValues_Fields.DEFAULT_SOA_IMAGE_PATH.ToString());
				}
				temp = Zalrotor.Scope.Applications.AILClassLibrary.SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Plot Scale", DefaultValues_Fields.DEFAULT_SOA_PLOT_SCALE.ToString());
				temp = Zalrotor.Scope.Applications.AILClassLibrary.SaveRecallXmlUtility.SetValue(srXmlDocument, section, "SOA Save Path", DefaultValues_Fields.DEFAULT_SOA_IMAGE_PATH.ToString());
				temp = Zalrotor.Scope.Applications.AILClassLibrary.SaveRecallXmlUtility.SetValue(srXmlDocument, section, "SOA Recall Path", DefaultValues_Fields.DEFAULT_SOA_IMAGE_PATH.ToString());
				temp = Zalrotor.Scope.Applications.AILClassLibrary.SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Mask Enabled", MaskEnabled.ToString());
			}
		}
		
		/// <summary>SetDefaultProperties must be implmented by any class that intends to use AILSaveRecallManager.
		/// This makes resetting defaults to the class very straightforward.
		/// Be sure to implement this.
		/// PRE-Conditions:
		/// a) None.
		/// POST-Conditions:
		/// a) None.
		/// </summary>
		/// <param name="srXmlDocument">the XMLDocument object used for output of the set properties.
		/// </param>
		public void  SetDefaultProperties(System.Xml.XmlDocument srXmlDocument)
		{
			//set the section parameter.
			System.Xml.XmlElement section = Zalrotor.Scope.Applications.AILClassLibrary.SaveRecallXmlUtility.CreateSection(srXmlDocument, "SOACompositeAlgorithm");
			if (null != section)
			{
				// Writes every key with its default value, including the image path, whatever the
				// current plot type.
				bool temp = Zalrotor.Scope.Applications.AILClassLibrary.SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Plot Type", DefaultValues_Fields.DEFAULT_SOA_PLOT_TYPE.ToString());
				temp = Zalrotor.Scope.Applications.AILClassLibrary.SaveRecallXmlUtility.SetValue(srXmlDocument, section, "SOA Image Path", DefaultValues_Fields.DEFAULT_SOA_IMAGE_PATH.ToString());
				temp = Zalrotor.Scope.Applications.AILClassLibrary.SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Plot Scale", DefaultValues_Fields.DEFAULT_SOA_PLOT_SCALE.ToString());
				temp = Zalrotor.Scope.Applications.AILClassLibrary.SaveRecallXmlUtility.SetValue(srXmlDocument, section, "SOA Save Path", DefaultValues_Fields.DEFAULT_SOA_MASK_FILE_PATH.ToString());
				temp = Zalrotor.Scope.Applications.AILClassLibrary.SaveRecallXmlUtility.SetValue(srXmlDocument, section, "SOA Recall Path", DefaultValues_Fields.DEFAULT_SOA_MASK_FILE_PATH.ToString());
				temp = Zalrotor.Scope.Applications.AILClassLibrary.SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Mask Enabled", DefaultValues_Fields.DEFAULT_SOA_MASK_ENABLED.ToString());
			}
		}
		
		/// <summary>LoadProperties must be implmented by any class that intends to use AILSaveRecallManager.
		/// This makes adding SaveRecall support to the class very straightforward
		/// regardless of whether or not the Load Function is requested through
		/// the remote programming interface or the GUI.
		/// Be sure to implement SetDefaultProperties as well.
		/// PRE-Conditions:
		/// a) None.
		/// POST-Conditions:
		/// a) None.
		/// </summary>
		/// <param name="srXmlDocument"> the XMLDocument object from which the properties are loaded.
		/// </param>
		public void  LoadProperties(System.Xml.XmlDocument srXmlDocument)
		{
			System.Xml.XmlElement section = Zalrotor.Scope.Applications.AILClassLibrary.SaveRecallXmlUtility.GetSection(srXmlDocument, "SOACompositeAlgorithm");
			if (null != section)
			{
				System.String value_Renamed = Zalrotor.Scope.Applications.AILClassLibrary.SaveRecallXmlUtility.GetValue(section, "Plot Type");
				// The type is applied before cursor gating is derived from it. For free-run, or an
				// unrecognised type, the cursor gating flag keeps its previous value.
				setSOAPlotType(value_Renamed);
				if (getSOAPlotType().Equals(SOAConfigInterface_Fields.SOA_PLOT_SINGLE_SHOT))
				{
					CursorGatingEnabled = false;
				}
				else if (getSOAPlotType().Equals(SOAConfigInterface_Fields.SOA_PLOT_SINGLE_SHOT_GATED))
				{
					CursorGatingEnabled = true;
				}
				else
				{
				}
				
				SOAConfigInterface soaCfgIntf = PWR2App.Application.DataController.SOAConfigInterface;
				
				// Values are looked up by key, so unlike the text recall their order does not
				// matter. The image path is read only for non-free-run types, and its value is
				// replaced by the next read.
				if (!value_Renamed.Equals(SOAConfigInterface_Fields.SOA_PLOT_SCOPE_FREE_RUN))
				{
					value_Renamed = Zalrotor.Scope.Applications.AILClassLibrary.SaveRecallXmlUtility.GetValue(section, "SOA Image Path");
				}
				
				value_Renamed = Zalrotor.Scope.Applications.AILClassLibrary.SaveRecallXmlUtility.GetValue(section, "Plot Scale");
				bool m_bChooseScaling = DefaultValues_Fields.DEFAULT_SOA_PLOT_SCALE;
				// Boolean.Parse accepts "true"/"false" in any case. A missing or other value
				// throws out of this method, because nothing here catches it.
				if (System.Boolean.Parse(value_Renamed))
				{
					m_bChooseScaling = true;
				}
				else
				{
					m_bChooseScaling = false;
				}
				
				value_Renamed = Zalrotor.Scope.Applications.AILClassLibrary.SaveRecallXmlUtility.GetValue(section, "SOA Save Path");
				
				
				value_Renamed = Zalrotor.Scope.Applications.AILClassLibrary.SaveRecallXmlUtility.GetValue(section, "SOA Recall Path");
				
				value_Renamed = Zalrotor.Scope.Applications.AILClassLibrary.SaveRecallXmlUtility.GetValue(section, "Mask Enabled");
				bool m_bChooseMask = DefaultValues_Fields.DEFAULT_SOA_PLOT_SCALE;
				// Mask Enabled is parsed the same way as the scale; a non-boolean value throws
				// before MaskEnabled is assigned.
				if (System.Boolean.Parse(value_Renamed))
				{
					m_bChooseMask = true;
				}
				else
				{
					m_bChooseMask = false;
				}
				MaskEnabled = m_bChooseMask;
			}
		}
		/// <summary>  Save this object to the specified stream so that it can
		/// be recalled at a later date.
		/// 
		/// </summary>
		/// <param name="aStream">the stream in which to save this object
		/// </param>
		public virtual void  saveToStream(System.IO.BinaryWriter aStream)
		{
			// The line order must match the sequence recallFromReader reads: type, optional image
			// path, scale, save path, recall path, mask.
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			sb.Append("[SOACompositeAlgorithm]").Append(Constants_Fields.CRLF);
			sb.Append("Plot Type=").Append(getSOAPlotType()).Append(Constants_Fields.CRLF);
			SOAConfigInterface soaCfgIntf = PWR2App.Application.DataController.SOAConfigInterface;
			if (!getSOAPlotType().Equals(SOAConfigInterface_Fields.SOA_PLOT_SCOPE_FREE_RUN))
			{
				sb.Append("SOA Image Path=").Append(DefaultValues_Fields.DEFAULT_SOA_IMAGE_PATH).Append(Constants_Fields.CRLF);
			}
			sb.Append("Plot Scale=").Append(DefaultValues_Fields.DEFAULT_SOA_PLOT_SCALE).Append(Constants_Fields.CRLF);
			sb.Append("SOA Save Path=").Append(DefaultValues_Fields.DEFAULT_SOA_IMAGE_PATH).Append(Constants_Fields.CRLF);
			sb.Append("SOA Recall Path=").Append(DefaultValues_Fields.DEFAULT_SOA_IMAGE_PATH).Append(Constants_Fields.CRLF);
			sb.Append("Mask Enabled=").Append(MaskEnabled).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);
			
			try
			{
                // BinaryWriter.Write(string) writes the whole section as one length-prefixed
                // string.
                aStream.Write(sb.ToString());
			}
			catch (System.IO.IOException)
			{
				// Write failures are reported to the console and not rethrown, so the caller
				// cannot tell the save failed.
				System.Console.Error.WriteLine("IOException in saveToStream(): Failed to write bytes");
			}
			catch (System.Exception e)
			{
				System.Console.Out.WriteLine(this.GetType().FullName + ".propertyChange:");
				handleException(e);
			}
		}
		
		/// <summary>
		/// Only a real change updates the type, fires SOA_PLOT_TYPE, resets and switches the
		/// delegate, and publishes the remote name. A string matching none of the three constants
		/// is still stored and announced, but the delegate stays as it was.
		/// </summary>
		public virtual void  setSOAPlotType(System.String newPlotType)
		{
			System.String oldPlotType = aPlotType;
			if (!oldPlotType.Equals(newPlotType))
			{
				aPlotType = newPlotType;
				PWRPropertyChangedEventArgs event_sent = new PWRPropertyChangedEventArgs(PropertyNameConstants.SOA_PLOT_TYPE, oldPlotType, aPlotType);
				OnPropertyChange(event_sent);
				
				// Each branch maps a type to its remote name: single-shot to "Normal", gated to
				// "Gated", free-run to "DPO"; propertyChange maps them back.
				if (newPlotType.Equals(SOAConfigInterface_Fields.SOA_PLOT_SINGLE_SHOT))
				{
					// need to reset the scopes parameters first.
					performReset();
					selectedAlgorithm = aSingleShotPlot;
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SOA_PLOT_TYPE, oldPlotType, "Normal");
				}
				else if (newPlotType.Equals(SOAConfigInterface_Fields.SOA_PLOT_SINGLE_SHOT_GATED))
				{
					// need to reset the scopes parameters first.
					performReset();
					selectedAlgorithm = aGatedPlot;
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SOA_PLOT_TYPE, oldPlotType, "Gated");
				}
				else if (newPlotType.Equals(SOAConfigInterface_Fields.SOA_PLOT_SCOPE_FREE_RUN))
				{
					// need to reset the scopes parameters first.
					performReset();
					selectedAlgorithm = aFreeRunPlot;
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_SOA_PLOT_TYPE, oldPlotType, "DPO");
				}
			}
			// Runs on every call, even when the type is unchanged, so recall and load always
			// invalidate the previous SOA result.
			PWR2App.Application.Measurement.SoaResultValid = false;
		}
		
		public virtual void  setSoaRun(bool newSoaRun)
		{
			soaRun = newSoaRun;
		}
		
		/// <summary>
		/// The free-run plot records the common voltage source's current record length before any
		/// setup runs. Then the base and the selected plot are set up, and only after that is
		/// soaRun set, which arms performReset.
		/// </summary>
		public override void  setupInit()
		{
			CommonInputsConfigInterface ccfIntf = PWR2App.Application.DataController.CommonInputsConfigInterface;
			WaveformChunkingModuleInterface wfmChunkIntf = PWR2App.Application.WfmChunkModule;
			int curValue = wfmChunkIntf.getRecordLength(ccfIntf.CommonConfigVoltageSource);
			aFreeRunPlot.OldRecLength = curValue;
			base.setupInit();
			selectedAlgorithm.setupInit();
			soaRun = true;
		}
		
		
		/// <summary>submitPropertyNames() - this routine tells the RemoteCommand object (or any class you care that
		/// is interested) which property Strings to respond to.  It is invoked when the class
		/// is added as a observable Property.
		/// PRE-Conditions:
		/// a) None.
		/// POST-Conditions:
		/// a) The class is ready to receive messages from constructed proepertyStrings.
		/// </summary>
		public override System.Collections.ArrayList submitPropertyNames()
		{
			//Submit propertyNames to the remoteCommand handler here:
			System.Collections.ArrayList propList = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
			// These names route remote commands to propertyChange. RGPIB_SOA_STATUS has no branch
			// there, so it passes through without effect.
			propList.Add(RGPIBPropertyNames_Fields.RGPIB_SOA_PLOT_TYPE);
			propList.Add(RGPIBPropertyNames_Fields.RGPIB_SOA_MASK_ENABLE);
			propList.Add(RGPIBPropertyNames_Fields.RGPIB_SOA_MASK_SETUP);
			propList.Add(RGPIBPropertyNames_Fields.RGPIB_SOA_MASK_FILENAME);
			propList.Add(RGPIBPropertyNames_Fields.RGPIB_SOA_MASK_ENABLE);
			propList.Add(RGPIBPropertyNames_Fields.RGPIB_SOA_PLOT_IMAGE_NAME);
			propList.Add(RGPIBPropertyNames_Fields.RGPIB_SOA_PLOT_IMAGE_SAVE);
			propList.Add(RGPIBPropertyNames_Fields.RGPIB_SOA_STATUS);
			
			return propList;
		}
		
		public override void  triggerSetup()
		{
			// Only the selected plot sets up triggering; the other two are not called.
			selectedAlgorithm.triggerSetup();
		}
		
		
		
		public bool CursorGatingEnabled
		{
			set
			{
				m_bCursorGating = value;
			}
			
			get
			{
				return m_bCursorGating;
			}
			
		}
		
		/// <summary>
		/// Every overload sends only when PWR2App.EnableRGPIB is set. This one passes the strings
		/// as given; a null old value is used for the initial values.
		/// </summary>
		protected void  sendRGPIBCommand(System.String VariableName, System.String OldValue, System.String NewValue)
		{
			if (PWR2App.EnableRGPIB)
			{
				remoteDispatcher.DispatchEventToScope(VariableName, OldValue, NewValue);
			}
		}
		
		protected void  sendRGPIBCommand(System.String VariableName, double OldValue, double NewValue)
		{
			if (PWR2App.EnableRGPIB)
			{
				// double.ToString uses the current culture, so 1.5 may be sent as "1,5" on some
				// systems.
				remoteDispatcher.DispatchEventToScope(VariableName, OldValue.ToString(), NewValue.ToString());
			}
		}
		
		protected void  sendRGPIBCommand(System.String VariableName, bool OldValue, bool NewValue)
		{
			// Lowercase "true"/"false" matches the exact strings propertyChange accepts for mask
			// enable, whereas bool.ToString would give "True".
			System.String xStr = OldValue?"true":"false";
			System.String oldValueStr = xStr;
			System.String yStr = NewValue?"true":"false";
			System.String newValueStr = yStr;
			if (PWR2App.EnableRGPIB)
			{
				remoteDispatcher.DispatchEventToScope(VariableName, oldValueStr, newValueStr);
			}
		}
	}
}

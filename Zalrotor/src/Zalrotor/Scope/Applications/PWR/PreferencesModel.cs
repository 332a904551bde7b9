/*
 * Holds three on/off preferences (acquisition warning message, last recalled settings and SOA
 * default frame mode) and moves them between memory and two saved forms: a "[Preferences]" text
 * section and a "Preferences" XML section. Text is written by saveToStream or defaultSettingString
 * and read back by recallFromReader. XML is written by SetProperties or SetDefaultProperties and
 * read by LoadProperties. These save and load methods go through the shared instance at
 * PWR2App.Application.PreferencesModel, not through this. Changes to the warning message and SOA
 * frame mode raise PropertyChange, while the last recalled settings flag changes without an event.
 */
using System;
using System.Xml;
using System.ComponentModel;
using Zalrotor.Scope.Applications.AILClassLibrary;
using SaveRecallDispatcher = beltara.util.SaveRecallDispatcher;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.util;
using beltara.util;
using System.Text;
using System.IO;

namespace Zalrotor.Scope.Applications.PWR
{	
	public class PreferencesModel : PreferencesInterface, PropertySupport, SaveRecallObject, ISaveRecall
	{
		/// <summary>
		/// NonSerialized keeps this field out of runtime formatter serialization, so it is
		/// persisted only through the text and XML paths below.
		/// </summary>
		[NonSerialized]
		public bool DisplayWarningMessage = DefaultValues_Fields.DEFAULT_PREFERENCES_SHOW_WARNING;
        public bool LastRecalledSettings = DefaultValues_Fields.DEFAULT_LAST_RECALLED_SETTINGS;

		private bool soaDefaultFrameMode;
        /// <summary>
        /// Calls the virtual initialize, so an override in a subclass runs before that subclass's
        /// own constructor body.
        /// </summary>
        public PreferencesModel()
		{
			initialize();
		}	
		
		/// <returns> default settings in string format
		/// </returns>
		
		public virtual string defaultSettingString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("[Preferences]").Append(Constants_Fields.CRLF);
			sb.Append("Acquisition alert message=").Append(DefaultValues_Fields.DEFAULT_PREFERENCES_SHOW_WARNING).Append(Constants_Fields.CRLF);
            sb.Append("Last Recalled Settings=").Append(DefaultValues_Fields.DEFAULT_LAST_RECALLED_SETTINGS).Append(Constants_Fields.CRLF);
            // Two CRLFs end the section with the blank line that recallFromReader skips after
            // reading the three values.
            sb.Append("SOA Default Frame Mode=").Append(DefaultValues_Fields.DEFAULT_PREFERENCES_SOA_FRAME_MODE).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);
			
			return sb.ToString();
		}
		
		/// <summary>
		/// Reports a failure on standard output with its stack trace instead of rethrowing, so
		/// exceptions caught by the callers here do not reach their own callers.
		/// </summary>
		private void  handleException(System.String message, System.Exception exception)
		{
			System.Console.Out.WriteLine(message);
			SupportClass.WriteStackTrace(exception, Console.Out);
		}

		/// <summary>
		/// Boolean.TryParse accepts "true" or "false" in any letter case and ignores surrounding
		/// whitespace. Anything else, including null, returns currentValue. For example, "FALSE "
		/// yields false, while "yes" keeps the current value.
		/// </summary>
		private static bool ParseFlag(string text, bool currentValue)
		{
			bool result;
			return System.Boolean.TryParse(text, out result) ? result : currentValue;
		}

		
		/// <summary> Gets invoked with intial settings when a object of this class is instantiated
		/// </summary>
		public virtual void  initialize()
		{
		}
		
		public virtual bool isDisplayWarningMessage()
		{
			return DisplayWarningMessage;
		}
		
		/// <summary>
		/// The expected layout is a "[Preferences]" header line followed by three values in order:
		/// warning message, last recalled settings and SOA frame mode. Any value other than
		/// "true", in any letter case, counts as false.
		/// </summary>
		public virtual void recallFromReader(System.IO.StreamReader aReader)
		{
			string lineIn, lineTmp;
							
			try
			{
				const string PREFERENCES = "[Preferences]";

				try
				{
					lineIn = aReader.ReadLine();
				}
				catch (System.IO.IOException)
				{
					// An IOException is treated as an empty line, which lacks the header, so no
					// setting is changed.
					lineIn = System.String.Empty;
				}
				
				// The header may appear anywhere in the line. If ReadLine returned null at end of
				// stream, this call throws, and the outer catch logs the exception.
				int tmpIndex = lineIn.IndexOf(PREFERENCES);
				if (tmpIndex != - 1)
				{
					//settings
				    lineTmp = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				    if (lineTmp.Equals("true", StringComparison.OrdinalIgnoreCase))
				    {
				        // Values go to the shared application instance, and this setter raises
				        // PropertyChange.
				        PWR2App.Application.PreferencesModel.setDisplayWarningMessage(true);
				    }
				    else
				    {
				        PWR2App.Application.PreferencesModel.setDisplayWarningMessage(false);
				    }

				    //Last Recalled Settings
                    lineTmp = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                    if (lineTmp.Equals("true", StringComparison.OrdinalIgnoreCase))
                    {
                        PWR2App.Application.PreferencesModel.setLastRecalledSettings(true);
                    }
                    else
                    {
                        PWR2App.Application.PreferencesModel.setLastRecalledSettings(false);
                    }

                    //SOA Default Frame Mode
                    lineTmp = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                    if (lineTmp.Equals("true", StringComparison.OrdinalIgnoreCase))
                    {
                        PWR2App.Application.PreferencesModel.SoaDefaultFrameMode = true;
                    }
                    else
                    {
                        PWR2App.Application.PreferencesModel.SoaDefaultFrameMode = false;
                    }
				}
			    
                
                // Runs whether or not the header matched, which leaves the reader past the blank
                // separator line that follows the section.
                try
                {
                    aReader.ReadLine(); // to skip a empty line    
                }
                catch (System.IO.IOException)
                {                
                }
			}
			catch (System.Exception exception)
			{
				handleException("Error from PreferencesModel while recalling from Reader", exception);
			}
		}
		
		/// <summary> Saves current settings to the XML document
		/// </summary>
		public void SetProperties(XmlDocument srXmlDocument)
        {
			// If CreateSection returns null, nothing is written.
			XmlElement recXmlElement = SaveRecallXmlUtility.CreateSection(srXmlDocument, "Preferences");
			if (recXmlElement != null)
			{
				bool setSuccess;

				// bool.ToString gives "True" or "False", and both ParseFlag and the
				// case-insensitive text recall accept these.
				setSuccess = SaveRecallXmlUtility.SetValue(srXmlDocument, recXmlElement, "Acquisition alert message", PWR2App.Application.PreferencesModel.isDisplayWarningMessage().ToString());
				setSuccess = SaveRecallXmlUtility.SetValue(srXmlDocument, recXmlElement, "Last Recalled Settings", PWR2App.Application.PreferencesModel.LastRecalledSettingsEnabled.ToString());
                setSuccess = SaveRecallXmlUtility.SetValue(srXmlDocument, recXmlElement, "SOA Default Frame Mode", PWR2App.Application.PreferencesModel.SoaDefaultFrameMode.ToString());
			}
		}

		/// <summary>
		/// Writes the compile-time defaults, the same values that defaultSettingString puts in text
		/// form.
		/// </summary>
		public void SetDefaultProperties(XmlDocument srXmlDocument)
		{
			XmlElement recXmlElement = SaveRecallXmlUtility.CreateSection(srXmlDocument, "Preferences");
			if (recXmlElement != null)
			{
				bool setSuccess;
                setSuccess = SaveRecallXmlUtility.SetValue(srXmlDocument, recXmlElement, "Acquisition alert message", DefaultValues_Fields.DEFAULT_PREFERENCES_SHOW_WARNING.ToString());
                setSuccess = SaveRecallXmlUtility.SetValue(srXmlDocument, recXmlElement, "Last Recalled Settings", DefaultValues_Fields.DEFAULT_LAST_RECALLED_SETTINGS.ToString());
                setSuccess = SaveRecallXmlUtility.SetValue(srXmlDocument, recXmlElement, "SOA Default Frame Mode", DefaultValues_Fields.DEFAULT_PREFERENCES_SOA_FRAME_MODE.ToString());
			}
		}

		public void LoadProperties(XmlDocument srXmlDocument)
		{
			// If there is no Preferences section, all three settings stay unchanged.
			XmlElement recXmlElement = SaveRecallXmlUtility.GetSection(srXmlDocument, "Preferences");
			if (recXmlElement != null)
			{
				string temp = SaveRecallXmlUtility.GetValue(recXmlElement, "Acquisition alert message");
				// A missing or malformed value keeps the current setting, and the preferences
				// that follow are still loaded.
				if (ParseFlag(temp, PWR2App.Application.PreferencesModel.isDisplayWarningMessage()))
				{
					PWR2App.Application.PreferencesModel.setDisplayWarningMessage(true);
				}
				else
				{
					PWR2App.Application.PreferencesModel.setDisplayWarningMessage(false);
				}

				temp = SaveRecallXmlUtility.GetValue(recXmlElement, "Last Recalled Settings");
				// Example: a stored "False" with a current value of true gives false, while an
				// absent key keeps true.
				if (ParseFlag(temp, PWR2App.Application.PreferencesModel.LastRecalledSettings))
				{
					PWR2App.Application.PreferencesModel.setLastRecalledSettings(true);
				}
				else
				{
					PWR2App.Application.PreferencesModel.setLastRecalledSettings(false);
				}

                temp = SaveRecallXmlUtility.GetValue(recXmlElement, "SOA Default Frame Mode");
			    if (ParseFlag(temp, PWR2App.Application.PreferencesModel.SoaDefaultFrameMode))
			    {
                    PWR2App.Application.PreferencesModel.SoaDefaultFrameMode = true;
			    }
			    else
			    {
                    PWR2App.Application.PreferencesModel.SoaDefaultFrameMode = false;
			    }
			}
		}

        /// <summary>
        /// Uses the same keys and layout as defaultSettingString, but with current values taken
        /// from the shared instance.
        /// </summary>
        public virtual void saveToStream(BinaryWriter aStream)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("[Preferences]").Append(Constants_Fields.CRLF);
            sb.Append("Acquisition alert message=").Append(PWR2App.Application.PreferencesModel.isDisplayWarningMessage()).Append(Constants_Fields.CRLF);
            sb.Append("Last Recalled Settings=").Append(PWR2App.Application.PreferencesModel.LastRecalledSettingsEnabled).Append(Constants_Fields.CRLF);
            sb.Append("SOA Default Frame Mode=").Append(PWR2App.Application.PreferencesModel.SoaDefaultFrameMode).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);
            try
            {
                // Written as plain text lines, in the layout that recallFromReader reads.
                aStream.Write(sb.ToString());
            }
            catch (System.IO.IOException)
            {
                // Write failures are logged instead of thrown, so the caller sees no exception.
                Console.Error.WriteLine("IOException in saveToStream(): Failed to write bytes");
            }
            catch (System.Exception exception)
            {
                handleException("Error in saving to Stream", exception);
            }
        }

        public virtual void setDisplayWarningMessage(bool newDisplayWarningMessage)
        {
            bool oldValue = DisplayWarningMessage;
            DisplayWarningMessage = newDisplayWarningMessage;
            // The event fires on every call, even when the value did not change, and carries the
            // old and new values.
            SupportClass.PropertyChangingEventArgs ev = new SupportClass.PropertyChangingEventArgs(PropertyNameConstants.PREFERENCES_WARNING_MESSAGE, oldValue, newDisplayWarningMessage);
            if (PropertyChange != null)
                PropertyChange(this, ev);
        }

		public virtual bool SoaDefaultFrameMode
		{
		    get { return soaDefaultFrameMode; }
			// Like setDisplayWarningMessage, it notifies on every assignment, including those made
			// by the recall and load paths.
			set
			{
				bool oldValue = soaDefaultFrameMode;
				soaDefaultFrameMode = value;
                SupportClass.PropertyChangingEventArgs ev = new SupportClass.PropertyChangingEventArgs(PropertyNameConstants.PREFERENCES_SOA_DEFAULT_FRAME_MODE, oldValue, value);
                if (PropertyChange != null)
                    PropertyChange(this, ev);
			}
		}

		/// <summary>
		/// Unlike the other two setters, this one raises no PropertyChange.
		/// </summary>
		public virtual void  setLastRecalledSettings(bool newLastRecalledSettings)
		{
            LastRecalledSettings = newLastRecalledSettings;
		}

        public virtual bool LastRecalledSettingsEnabled
		{
			get
			{
				bool lastRecalledSettings = false;
				return lastRecalledSettings;
			}		
		}

		/// <summary>
		/// Browsable(true) shows the event in designer property grids.
		/// </summary>
		[Browsable(true)]
		public event SupportClass.PropertyChangeEventHandler PropertyChange;
	}
}

/*
 * Exposes the oscilloscope's vertical settings for channels, reference waveforms and math
 * waveforms as query and command strings sent through Device, with doubles written and parsed in
 * the invariant culture. The constructor asks the device for its selection reply once and builds
 * the list of source names from it. SelectControl and the selected-state methods check names
 * against that list before talking to the device, and print a message instead when a name is not
 * found. Labels and math definitions are sent wrapped in quotes and have their first and last
 * characters stripped on reading. verifyProxyCommands runs set-then-get round trips on channel 1
 * and math 1 and prints each comparison.
 */
namespace beltara.tds.proxies
{
	using System;
	using System.Collections;
	using beltara.api.gpib;
	using beltara.apps.dso.proxies;
	public class VerticalSystemProxy:AbstractGpibProxy,VerticalSystemInterface
	{
		public virtual System.String SelectControl
		{
			get
			{
				System.String selectedSource = Device.getReplyForQuery("SELECT:CONTROL?");
				
				return selectedSource;
			}
			
			set
			{
				// The value must match an entry of the source list, ignoring case, so CH1 is
				// accepted because Ch1 is listed; otherwise nothing is sent and a message is
				// printed.
				if (isSourceAvailable(value))
				{
					Device.send("SELECT:CONTROL " + value);
				}
				else
				{
                    Console.Out.WriteLine(GetType().FullName + ": " + value + " not valid.");
				}
			}
			
		}
		
		/// <summary> A collection of the sources available on the scope. Lazily initialized.</summary>
		private System.Collections.ArrayList sourceList;
		/// <summary> Returns the proxy of the current registry. </summary>
		public static VerticalSystemProxy GetVerticalSystemProxy()
		{
			// The cast throws InvalidCastException if the registry entry is not a
			// VerticalSystemProxy.
			return (VerticalSystemProxy)beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.VerticalSystemProxy;
		}

		/// <summary> Constructs a VerticalSystemProxy for a given device.</summary>
		/// <param name="aDevice">the device to use
		/// </param>
		public VerticalSystemProxy(GpibDevice aDevice)
		{
			Device = aDevice;
			// The source list is built only here, so it reflects the device's reply at
			// construction time.
			determineAvailableSources();
		}
		
		/// <summary> Determines what sources are available.</summary>
		/// <postcondition>
		/// The sourceList is filled in.
		/// </postcondition>
		private void  determineAvailableSources()
		{
			System.String sourceInfo = Device.getReplyForQuery(" SELECT? ");
			SupportClass.Tokenizer tok = new SupportClass.Tokenizer(sourceInfo, ";");
			// The reply is split on semicolons and one token is dropped for the response header.
			// The remaining count, divided by three with integer division, gives how many names
			// are made for each prefix. Example: 13 tokens leave 12, giving 4, so the list holds
			// Ch1 to Ch4, Ref1 to Ref4 and Math1 to Math4; 14 tokens also give 4.
			int numTokens = tok.Count - 1;
			// skip SELECT: response header
			
			int numChannels = numTokens / 3;
			// The capacity of 12 is only a sizing hint; TrimToSize below shrinks the list to the
			// number of names actually added.
			System.Collections.ArrayList newSourceList = new System.Collections.ArrayList(12);
			
			// Add channel sources to list
			for (int i = 0; i < numChannels; i++)
			{
				newSourceList.Add("Ch" + (i + 1));
			}
			
			// Add reference sources to list
			for (int i = 0; i < numChannels; i++)
			{
				newSourceList.Add("Ref" + (i + 1));
			}
			
			// Add math sources to list
			for (int i = 0; i < numChannels; i++)
			{
				newSourceList.Add("Math" + (i + 1));
			}
			
			newSourceList.TrimToSize();
			setSourceList(newSourceList);
		}
		
		public virtual System.String getBandwidthForChannel(System.String aChName)
		{
			// The channel name is placed directly before the command header and is not checked
			// against the source list, so it must be a name the device accepts, such as CH1.
			System.String aValue = Device.getReplyForQuery(aChName + ":BANDWIDTH? ");
			return aValue;
		}
		
		public virtual System.String getCouplingForChannel(System.String aChName)
		{
			System.String aValue = Device.getReplyForQuery(aChName + ":COUPLING? ");
			return aValue;
		}
		
		public virtual System.String getDefinitionForMath(System.String aMathName)
		{
			// Substring(1, Length - 2) drops the first and last characters, so the reply INV(Ch1)
			// in quotes becomes INV(Ch1); a reply shorter than two characters throws
			// ArgumentOutOfRangeException.
			System.String aValue = Device.getReplyForQuery(aMathName + ":DEFINE? ");
			
			// strip off quotes
			return aValue.Substring(1, (aValue.Length - 1) - 1);
		}
		
		public virtual double getDeskewForChannel(System.String aChName)
		{
			double aValue;
			System.String valueString = Device.getReplyForQuery(aChName + ":DESKEW? ");
			// The reply must be a bare number in the invariant (point) format, or Parse throws
			// FormatException.
			aValue = System.Double.Parse(valueString, System.Globalization.CultureInfo.InvariantCulture);
			
			return aValue;
		}
		
		public virtual System.String getImpedanceForChannel(System.String aChName)
		{
			System.String aValue = Device.getReplyForQuery(aChName + ":IMPEDANCE? ");
			return aValue;
		}
		
		public virtual System.String getLabelForChannel(System.String aChName)
		{
			System.String aLabel = "";
			// The empty initial value is always replaced by the reply, which then goes through the
			// same first-and-last-character stripping as in getDefinitionForMath.
			aLabel = Device.getReplyForQuery(aChName + ":LABEL:NAME? ");
			
			// strip off quotes
			aLabel = aLabel.Substring(1, (aLabel.Length - 1) - 1);
			
			return aLabel;
		}
		
		public virtual int getNumavgForMath(System.String aMathName)
		{
			int aValue;
			System.String valueString = Device.getReplyForQuery(aMathName + ":NUMAVG? ");
			// Int32.Parse uses the current culture and throws FormatException if the reply is not
			// a plain integer.
			aValue = System.Int32.Parse(valueString);
			
			return aValue;
		}
		
		public virtual double getOffsetForChannel(System.String aChName)
		{
			double aValue;
			System.String valueString = Device.getReplyForQuery(aChName + ":OFFSET? ");
			aValue = System.Double.Parse(valueString, System.Globalization.CultureInfo.InvariantCulture);
			
			return aValue;
		}
		
		public virtual double getPositionForChannel(System.String aChName)
		{
			double aValue;
			System.String valueString = Device.getReplyForQuery(aChName + ":POSITION? ");
			aValue = System.Double.Parse(valueString, System.Globalization.CultureInfo.InvariantCulture);
			
			return aValue;
		}
		
		public virtual System.String getProbeCalForChannel(System.String aChName)
		{
			System.String aValue = Device.getReplyForQuery(aChName + ":PROBECAL? ");
			return aValue;
		}
		
		public virtual double getProbeForChannel(System.String aChName)
		{
			double aValue;
			System.String valueString = Device.getReplyForQuery(aChName + ":PROBE? ");
			aValue = System.Double.Parse(valueString, System.Globalization.CultureInfo.InvariantCulture);
			
			return aValue;
		}
		
		public virtual double getProbefuncExtattenForChannel(System.String aChName)
		{
			double aValue;
			System.String valueString = Device.getReplyForQuery(aChName + ":PROBEFUNC:EXTATTEN? ");
			aValue = System.Double.Parse(valueString, System.Globalization.CultureInfo.InvariantCulture);
			
			return aValue;
		}
		
		public virtual double getProbefuncExtdbattenForChannel(System.String aChName)
		{
			double aValue;
			System.String valueString = Device.getReplyForQuery(aChName + ":PROBEFUNC:EXTDBATTEN? ");
			aValue = System.Double.Parse(valueString, System.Globalization.CultureInfo.InvariantCulture);
			
			return aValue;
		}
		
		public virtual System.String getProcessingForMath(System.String aMathName)
		{
			System.String aValue = Device.getReplyForQuery(aMathName + ":PROCESSING? ");
			return aValue;
		}
		
		public virtual double getScaleForChannel(System.String aChName)
		{
			double aValue;
			System.String valueString = Device.getReplyForQuery(aChName + ":SCALE? ");
			aValue = System.Double.Parse(valueString, System.Globalization.CultureInfo.InvariantCulture);
			
			return aValue;
		}
		
		public virtual System.String getSelectedStateForWaveform(System.String waveform)
		{
			// 0 is returned for a name not in the source list, so isSelectedWaveform reports false
			// for unknown names without querying the device.
			System.String theState = "0";
			
			if (isSourceAvailable(waveform))
			{
				theState = Device.getReplyForQuery(" SELECT:" + waveform + "? ");
			}
			else
			{
                Console.Out.WriteLine(GetType().FullName + ": " + waveform + " not valid.");
			}
			return theState;
		}
		
		/// <summary> Gets the list of sources available on the oscilloscope.
		/// 
		/// </summary>
		/// <returns> an ArrayList filled with Strings naming the available sources
		/// </returns>
		public System.Collections.ArrayList getSourceList()
		{
			// The list itself is returned, not a copy, so changes made through it by a caller
			// affect isSourceAvailable.
			return sourceList;
		}
		
		public virtual bool isSelectedWaveform(System.String aWfmName)
		{
			System.String state = getSelectedStateForWaveform(aWfmName);
			
			// Only the exact reply 1 counts as selected; ON or any other text gives false.
			return state.Equals("1");
		}
		
		/// <summary> Determines whether a specified waveform source is available. </summary>
		/// <param name="aSource">the waveform source of interest
		/// </param>
		/// <returns> true if the waveform is available; false otherwise
		/// </returns>
		public virtual bool isSourceAvailable(System.String aSource)
		{
			bool result = false;
			// A linear, case-insensitive scan that stops at the first match; with an empty list
			// the result stays false.
			System.Collections.IEnumerator sourceIterator = getSourceList().GetEnumerator();
			while (sourceIterator.MoveNext())
			{
				if (((System.String) sourceIterator.Current).ToUpper().Equals(aSource.ToUpper()))
				{
					result = true;
					break;
				}
			}
			
			return result;
		}
		
		public virtual bool isWaveformDisplayed(System.String aWfmName)
		{
			
			// Displayed is treated the same as selected, so this costs one selection query.
			return isSelectedWaveform(aWfmName);
		}
		
		public virtual void setBandwidthForChannel(System.String aChName, System.String bandwidth)
		{
			Device.send(aChName + ":BANDWIDTH " + bandwidth);
		}
		
		public virtual void setCouplingForChannel(System.String aChName, System.String coupling)
		{
			Device.send(aChName + ":COUPLING " + coupling);
		}
		
		public virtual void setDefinitionForMath(System.String aMathName, System.String definition)
		{
			// The definition is wrapped in double quotes, which getDefinitionForMath strips when
			// it is read back.
			Device.send(aMathName + ":DEFINE \"" + definition + "\"");
		}
		
		public virtual void setDeskewForChannel(System.String aChName, double deskew)
		{
			// The double is converted with the invariant culture, so the command text always
			// uses a decimal point.
			Device.send(aChName + ":DESKEW " + deskew.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}
		
		public virtual void setImpedanceForChannel(System.String aChName, System.String impedance)
		{
			Device.send(aChName + ":IMPEDANCE " + impedance);
		}
		
		public virtual void setLabelForChannel(System.String aChName, System.String aLabel)
		{
			// The label is wrapped in double quotes, matching the two characters
			// getLabelForChannel strips on reading.
			Device.send(aChName + ":LABEL:NAME \"" + aLabel + "\"");
		}
		
		public virtual void setNumavgForMath(System.String aMathName, int numavg)
		{
			// The int is appended using default string conversion.
			Device.send(aMathName + ":NUMAVG " + numavg);
		}
		
		public virtual void setOffsetForChannel(System.String aChName, double aValue)
		{
			Device.send(aChName + ":OFFSET " + aValue.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}
		
		public virtual void setPositionForChannel(System.String aChName, double aValue)
		{
			Device.send(aChName + ":POSITION " + aValue.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}
		
		public virtual void setProbefuncExtattenForChannel(System.String aChName, double atten)
		{
			Device.send(aChName + ":PROBEFUNC:EXTATTEN " + atten.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}
		
		public virtual void setProbefuncExtdbattenForChannel(System.String aChName, double atten)
		{
			Device.send(aChName + ":PROBEFUNC:EXTDBATTEN " + atten.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}
		
		public virtual void setProcessingForMath(System.String aMathName, System.String mode)
		{
			Device.send(aMathName + ":PROCESSING " + mode);
		}
		
		
		public virtual void setScaleForChannel(System.String aChName, double aValue)
		{
			Device.send(aChName + ":SCALE " + aValue.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}
		
		public virtual void setSelectedStateForWaveform(System.String waveform, System.String state)
		{
			if (isSourceAvailable(waveform))
			{
				// Names not in the source list are printed and not sent.
				Device.send("SELECT:" + waveform + " " + state);
			}
			else
			{
				Console.Out.WriteLine(GetType().FullName + ": " + waveform + " not valid.");
			}
		}
		
		/// <summary> Sets the list of sources available on the oscilloscope.
		/// 
		/// 
		/// </summary>
		/// <param name="newSourceList">the ArrayList holding the sources
		/// </param>
		/// <postcondition>
		/// The sourceList instance var is filled in with the available sources.
		/// </postcondition>
		private void  setSourceList(System.Collections.ArrayList newSourceList)
		{
			sourceList = newSourceList;
		}
		
		public virtual void  verifyProxyCommands()
		{
		    Console.Out.WriteLine("Begin VerticalSystemProxy verification");
			System.String theValue;
			double aValue;
			int newValue;
            ScopeProxyRegistry registry = ScopeProxyRegistry.Registry;
            // Verbose output of the scope system proxy is switched off before the checks run.
            registry.ScopeSystemProxy.setVerbose(false);

			setBandwidthForChannel("CH1", "TWENTY");
			theValue = getBandwidthForChannel("CH1");
		    // Expected strings such as TWE, FIF and AVE are the forms these checks compare against
		    // after setting TWENTY, FIFTY and AVERAGE.
		    printStringComparisonResultFor("BandwidthForChannel", "TWE", theValue);
			setBandwidthForChannel("CH1", "TWOFIFTY");
			theValue = getBandwidthForChannel("CH1");
		    printStringComparisonResultFor("BandwidthForChannel", "TWO", theValue);
			setCouplingForChannel("CH1", "AC");
			theValue = getCouplingForChannel("CH1");
		    printStringComparisonResultFor("CouplingForChannel", "AC", theValue);
			setCouplingForChannel("CH1", "DC");
			theValue = getCouplingForChannel("CH1");
		    printStringComparisonResultFor("CouplingForChannel", "DC", theValue);
			setDefinitionForMath("MATH1", "INV(Ch1)");
			theValue = getDefinitionForMath("MATH1");
		    printStringComparisonResultFor("DefinitionForMath", "INV(Ch1)", theValue);
			// The definition is sent as INT( CH1 ) with spaces, while the expected value is
			// INT(Ch1).
			setDefinitionForMath("MATH1", "INT( CH1 )");
			theValue = getDefinitionForMath("MATH1");
		    printStringComparisonResultFor("DefinitionForMath", "INT(Ch1)", theValue);
			setDeskewForChannel("CH1", 0.000000012);
			aValue = getDeskewForChannel("CH1");
		    // Each numeric check writes a value, reads it back, and passes 1.01 as the last
		    // argument to printDoubleComparisonResultFor.
		    printDoubleComparisonResultFor("DeskewForChannel", 0.000000012, aValue, 1.01);
			setImpedanceForChannel("CH1", "FIFTY");
			theValue = getImpedanceForChannel("CH1");
		    printStringComparisonResultFor("ImpedanceForChannel", "FIF", theValue);
			setImpedanceForChannel("CH1", "MEG");
			theValue = getImpedanceForChannel("CH1");
		    printStringComparisonResultFor("ImpedanceForChannel", "MEG", theValue);
			setNumavgForMath("MATH1", 12);
			newValue = getNumavgForMath("MATH1");
		    printIntComparisonResultFor("NumAvgForMath", 12, newValue);
			setOffsetForChannel("CH1", 0.123);
			aValue = getOffsetForChannel("CH1");
		    printDoubleComparisonResultFor("OffsetForChannel", 0.123, aValue, 1.01);
			setPositionForChannel("CH1", 0.123);
			aValue = getPositionForChannel("CH1");
		    printDoubleComparisonResultFor("PositionForChannel", 0.123, aValue, 1.01);
			setProbefuncExtattenForChannel("CH1", 1.23);
			aValue = getProbefuncExtattenForChannel("CH1");
		    printDoubleComparisonResultFor("ProbefuncExtattenForChannel", 1.23, aValue, 1.01);
			setProbefuncExtdbattenForChannel("CH1", 1.23);
			aValue = getProbefuncExtdbattenForChannel("CH1");
		    printDoubleComparisonResultFor("ProbefuncExtdbattenForChannel", 1.23, aValue, 1.01);
			setProcessingForMath("MATH1", "AVERAGE");
			theValue = getProcessingForMath("MATH1");
		    printStringComparisonResultFor("ProcessingForMath", "AVE", theValue);
			setProcessingForMath("MATH1", "OFF");
			theValue = getProcessingForMath("MATH1");
		    printStringComparisonResultFor("ProcessingForMath", "OFF", theValue);
			setScaleForChannel("CH1", 0.2);
			aValue = getScaleForChannel("CH1");
		    printDoubleComparisonResultFor("ScaleForChannel", 0.2, aValue, 1.01);
			// SelectControl goes through isSourceAvailable, so these commands are sent only if Ch1
			// and Ch2 were found at construction.
			SelectControl = "CH1";
			theValue = SelectControl;
		    printStringComparisonResultFor("SelectControl", "CH1", theValue);
			SelectControl = "CH2";
			theValue = SelectControl;
		    printStringComparisonResultFor("SelectControl", "CH2", theValue);
			setSelectedStateForWaveform("CH1", "OFF");
			theValue = getSelectedStateForWaveform("CH1");
		    printStringComparisonResultFor("SelectedStateForWaveform", "0", theValue);
			// The last check leaves channel 1 selected.
			setSelectedStateForWaveform("CH1", "ON");
			theValue = getSelectedStateForWaveform("CH1");
		    printStringComparisonResultFor("SelectedStateForWaveform", "1", theValue);
			
            Console.Out.WriteLine("VerticalSystemProxy verification complete\n");
		}
	}
}

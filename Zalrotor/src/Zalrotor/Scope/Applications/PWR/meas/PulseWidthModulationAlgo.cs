namespace Zalrotor.Scope.Applications.PWR.meas
{
	using System;
	using System.Collections;
	using System.IO;
	using System.Text;
	using Zalrotor.Scope.Applications.AILClassLibrary;
	using Zalrotor.Scope.Applications.PWR;
	using Zalrotor.Scope.Applications.PWR.interfaces.config;
	using Zalrotor.Scope.Applications.PWR.interfaces.constants;
	using Zalrotor.Scope.Applications.PWR.interfaces.results;
	using Zalrotor.Scope.Applications.PWR.util;
	using Zalrotor.Scope.Applications.Util;
	/// <summary>
	/// The <code>PulseWidthModulationAlgo</code> provides the basic implementation of the
	/// PulseWidthModulation algorithm.
	/// </summary>
	/// 
	/// <seealso cref="beltara.dso.meas.AbstractMeasurement"/>
	/// 
	public class PulseWidthModulationAlgo:ModulationAnalysisAlgorithm, PulseWidthConfigInterface, PulseWidthModulationResultsInterface, beltara.util.SaveRecallObject, beltara.util.Programmable, ISaveRecall
	{
		/// <summary>
		/// This is always the opposite of StartEdgeType, so a pulse is measured from one edge kind
		/// to the other.
		/// </summary>
		public virtual string EndEdgeType
		{
			get
			{
				if (StartEdgeType.Equals("Rise"))
				{
					return "Fall";
				}
				else
				{
					return "Rise";
				}
			}
			
		}
		public override string Name
		{
			get
			{
				return Constants.PULSE_WIDTH;
			}
			
		}
		/// <summary>
		/// The default absolute hysteresis reflevel value.
		/// </summary>
		
		/// <value> double pulseWidthAbsoluteHysteresisReflevel.
		/// </value>
		public virtual double PulseWidthAbsoluteHysteresisReflevel
		{
			get
			{
				return abshystLevel;
			}
			
			set
			{
				double oldValue = abshystLevel;
				// An unchanged value returns early, so no event fires and nothing is sent
				// remotely.
				if (oldValue == value)
					return ;
				
				// Of all the level setters, only this one does not send a remote command.
				abshystLevel = value;
				PWRPropertyChangedEventArgs PropertyChangedEvent = new PWRPropertyChangedEventArgs(PropertyNameConstants.PULSE_WIDTH_ABSOLUTE_HYSTERESIS_LEVEL, oldValue, value);
				OnPropertyChange(PropertyChangedEvent);
			}
			
		}
		/// <summary>
		/// The default percentage hysteresis reflevel value.
		/// </summary>
		
		/// <value> double pulseWidthHysteresisReflevel.
		/// </value>
		public virtual double PulseWidthHysteresisReflevel
		{
			get
			{
				return hystLevel;
			}
			
			set
			{
				double oldValue = hystLevel;
				if (oldValue == value)
					return ;
				
				hystLevel = value;
				PWRPropertyChangedEventArgs PropertyChangedEvent = new PWRPropertyChangedEventArgs(PropertyNameConstants.PULSE_WIDTH_HYSTERESIS_LEVEL, oldValue, value);
				OnPropertyChange(PropertyChangedEvent);
				
				// Fire a propertyChange event for communicating with remote devices via
				// MWDM.
				sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_PERCENTAGE_HYSTERISIS_LEVEL, oldValue, value);
				
			}
			
		}
		/// <summary>
		/// The default percentage mid reflevel value.
		/// </summary>
		
		/// <value> double pulseWidthMidReflevel.
		/// </value>
		public virtual double PulseWidthMidReflevel
		{
			get
			{
				return refLevel;
			}
			
			set
			{
				double oldValue = refLevel;
				if (oldValue == value)
					return ;
				
				refLevel = value;
				PWRPropertyChangedEventArgs PropertyChangedEvent = new PWRPropertyChangedEventArgs(PropertyNameConstants.PULSE_WIDTH_MID_REF_LEVEL, oldValue, value);
				OnPropertyChange(PropertyChangedEvent);
				
				// Fire a propertyChange event for communicating with remote devices via
				// MWDM.
				sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_PERCENTAGE_REF_LEVEL, oldValue, value);
				
			}
			
		}
		/// <summary>
		/// The default absolute mid reflevel value.
		/// </summary>
		
		/// <value> double pulseWidthAbsoluteMidReflevel.
		/// </value>
		public virtual double PulseWidthAbsoluteMidReflevel
		{
			get
			{
				return absrefLevel;
			}
			
			set
			{
				double oldValue = absrefLevel;
				if (oldValue == value)
					return ;
				
				absrefLevel = value;
				PWRPropertyChangedEventArgs PropertyChangedEvent = new PWRPropertyChangedEventArgs(PropertyNameConstants.PULSE_WIDTH_ABSOLUTE_MID_REF_LEVEL, oldValue, value);
				OnPropertyChange(PropertyChangedEvent);
				
				// Fire a propertyChange event for communicating with remote devices via
				// MWDM.
				sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_ABSOLUTE_REF_LEVEL, oldValue, value);
				
			}
			
		}
		public virtual string PulseWidthModulationPolarityMessage
		{
			get
			{
				string pwMessage;
				// Any polarity other than the positive constant produces the negative message.
				if (PulseWidthPolarity.Equals(PulseWidthConfigInterface_Fields.PULSE_WIDTH_POLARITY_POSITIVE))
				{
					pwMessage = "The Result is the Trend Plot of Positive Pulse Width vs Time.";
				}
				else
				{
					pwMessage = "The Result is the Trend Plot of Negative Pulse Width vs Time.";
				}
				return pwMessage; //returning Positive/Negative message
			}
			
		}
		public virtual string PulseWidthModulationResultsMessage
		{
			get
			{
				return message;
			}
			
		}
		/// <summary>
		/// Get the pulse width polarity value.
		/// </summary>
		
		/// <returns> String pulseWidthPolarity.
		/// </returns>
		/// <summary>
		/// Set the pulse width polarity value.
		/// </summary>
		
		/// <param name="aString">The pulse width polarity value.
		/// 
		/// </param>
		public virtual string PulseWidthPolarity
		{
			get
			{
				return polarity;
			}
			
			set
			{
				string oldValue = polarity;
				if (oldValue != value)
				{
					polarity = value;
					PWRPropertyChangedEventArgs PropertyChangedEvent = new PWRPropertyChangedEventArgs(PropertyNameConstants.PULSE_WIDTH_POLARITY, oldValue, value);
					OnPropertyChange(PropertyChangedEvent);
					// Fire a propertyChange event for communicating with remote devices via
					// MWDM.
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_POLARITY, oldValue, value);
				}
			}
			
		}
		/// <summary>
		/// The pulse width reference destination source.
		/// </summary>
		
		/// <value> String refDestn.
		/// </value>
		public virtual string PulseWidthRefDestination
		{
			get
			{
				return refDestn;
			}
			
			set
			{
				string oldValue = refDestn;
				if (oldValue != value)
				{
					refDestn = value;
					PWRPropertyChangedEventArgs PropertyChangedEvent = new PWRPropertyChangedEventArgs(PropertyNameConstants.PULSE_WIDTH_REF_DESTINATION, oldValue, value);
					OnPropertyChange(PropertyChangedEvent);
					// Fire a propertyChange event for communicating with remote devices via
					// MWDM.
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_DESTINATION, oldValue, value);
				}
			}
			
		}
		/// <summary>
		/// The default pulse width reference level type value.
		/// </summary>
		
		/// <value> String refLevelType.
		/// </value>
		public virtual string PulseWidthRefLevelType
		{
			get
			{
				return refLevelType;
			}
			
			set
			{
				string oldValue = refLevelType;
				if (oldValue != value)
				{
					refLevelType = value;
					PWRPropertyChangedEventArgs PropertyChangedEvent = new PWRPropertyChangedEventArgs(PropertyNameConstants.PULSE_WIDTH_REF_LEVEL_TYPE, oldValue, value);
					OnPropertyChange(PropertyChangedEvent);
					// Fire a propertyChange event for communicating with remote devices via
					// MWDM.
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_EDGE_TYPE, oldValue, value);
				}
			}
			
		}
		/// <summary>
		/// Returns the pulse width source.
		/// </summary>
		/// 
		/// <returns> String source.
		/// </returns>
		/// <summary>
		/// Sets the pulse width source.
		/// </summary>
		/// 
		/// <param name="aString">the source string.
		/// 
		/// </param>
		public virtual string PulseWidthSource
		{
			get
			{
				return source;
			}
			
			set
			{
				// Unlike the other setters, this one has no equality check. Assigning the same
				// source still fires all the events, reruns findSourceType and sends the remote
				// command.
				string oldValue = source;
				source = value;
				
				firePropertyChange(PropertyNameConstants.PULSE_WIDTH_SOURCE, oldValue, value);
				// findSourceType runs after the first notification and before the
				// modulation-analysis and remote source events are raised.
				findSourceType();
				firePropertyChange(PropertyNameConstants.MODULATION_ANALYSIS_SOURCE, oldValue, source);
				firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_SOURCE, oldValue, source);
				// Fire a propertyChange event for communicating with remote devices via
				// MWDM.
				sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_SOURCE, oldValue, value);
			}
			
		}
		/// <summary>
		/// The starting edge type for the pulsewidth Positive pulse width measures rising edge
		/// and negative pulse width measures falling edge.
		/// </summary>
		
		/// <value> String EdgeType.
		/// </value>
		protected internal virtual string StartEdgeType
		{
			get
			{
				// A positive pulse starts on a rising edge. Any polarity other than the positive
				// constant, including null, counts as negative, so a null polarity throws here.
				if (PulseWidthPolarity.Equals(PulseWidthConfigInterface_Fields.PULSE_WIDTH_POLARITY_POSITIVE))
				{
					return "Rise";
				}
				else
				{
					return "Fall";
				}
			}
			
		}
		public override string ValueUnits
		{
			get
			{
				return "s";
			}
			
		}
		public virtual bool PulseWidthModulationGatedEnabled
		{
			get
			{
				return isGated;
			}
			
		}
		/// <summary>
		/// Sets the boolean indicating whether the current measurement is in the
		/// gated mode. 
		/// Is used in a compound measurements to let us know if the user checked
		/// the checkbox that indicates gating is desired.
		/// </summary>
		/// 
		/// <value> boolean isGated.
		/// </value>
		public virtual bool IsPulseWidthModulationGatedEnabled
		{
			set
			{
				bool oldValue = isGated;
				if (oldValue != value)
				{
					isGated = value;
					PWRPropertyChangedEventArgs PropertyChangedEvent = new PWRPropertyChangedEventArgs(PropertyNameConstants.PULSE_WIDTH_GATED, oldValue, value);
					OnPropertyChange(PropertyChangedEvent);
					// The remote value is sent as the text "true" or "false", which matches the
					// strings propertyChange accepts for gating.
					sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_GATING, oldValue, isGated);
				}
			}
			
		}
		/// <summary>
		/// String dispatcher for remote commands. 
		/// </summary>
		private AILRemoteVariableDispatcher remoteDispatcher = Zalrotor.Scope.Applications.Util.AILRemoteVariableDispatcher.RemoteDispatcher;
		
		private string message = "Not Available";
		
		/// <summary>
		/// Initializes the pulse width measurement, then the programmable primitive which
		/// is used for providing remote command support.
		/// </summary>
		public PulseWidthModulationAlgo(beltara.dso.meas.AbstractMeasurement aParent):base(aParent)
		{
			// Remote commands are registered and the command stack is seeded only when the
			// "beltaraProgrammable" property exists.
			if (!(SupportClass.GetProperties().Get("beltaraProgrammable") == null))
			{
				beltara.util.RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
			}
			// A failure in initialize is written to the error console rather than thrown. The
			// object can then be left with default or unset fields.
			try
			{
				initialize();
			}
			catch (System.Exception e)
			{
				SupportClass.WriteStackTrace(e, System.Console.Error);
			}
			if (!(SupportClass.GetProperties().Get("beltaraProgrammable") == null))
			{
				intializeRGPIBCommands();
			}
		}
		
		/// <summary>
		/// Answers a String containing the default setting for the object.
		/// </summary>
		/// 
		/// <returns> String defaultSettingString.
		/// </returns>
		public virtual string defaultSettingString()
		{
			StringBuilder s = new StringBuilder();
			s.Append("[PulseWidthModulationAlgorithm]").Append(Constants_Fields.CRLF);
			s.Append("Source Channel=").Append(DefaultValues_Fields.DEFAULT_PULSE_WIDTH_SOURCE).Append(Constants_Fields.CRLF);
			s.Append("Reference Destination=").Append(DefaultValues_Fields.DEFAULT_PULSE_WIDTH_REF_DESTINATION).Append(Constants_Fields.CRLF);
			s.Append("Reference Level=").Append(DefaultValues_Fields.DEFAULT_PULSE_WIDTH_REF_LEVEL_TYPE).Append(Constants_Fields.CRLF);
			s.Append("Percentage Ref Value=").Append(DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_PERCENTAGE_MID).Append(Constants_Fields.CRLF);
			s.Append("Absolute Ref Value=").Append(DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_VOLTAGE_MID).Append(Constants_Fields.CRLF);
			s.Append("Percentage Hysteresis Value=").Append(DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_PERCENTAGE_HYSTERESIS).Append(Constants_Fields.CRLF);
			s.Append("Absolute Hysteresis Value=").Append(DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_VOLTAGE_HYSTERESIS).Append(Constants_Fields.CRLF);
			s.Append("PW Gated Meas=").Append(DefaultValues_Fields.DEFAULT_PULSE_WIDTH_GATING_ENABLED).Append(Constants_Fields.CRLF);
			s.Append("Polarity=").Append(DefaultValues_Fields.DEFAULT_PULSE_WIDTH_POLARITY).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);
			return s.ToString();
		}
		
		
		/// <summary>
		/// Performing the execute of the algorithm.
		/// </summary>
		public override void  execute()
		{
			// The message is reset at the start of every run. It stays "Not Available" until
			// resultsReady builds the destination message.
			message = "Not Available";
			base.execute();
			double[] buf = aMADataCon.getMADataBuffer();
			double temp1, temp2;
			int bufLen = EdgeBufferLength;
			
			// LastChunk is forced true before the edge-count check. Because of this, a short edge
			// buffer that brings no new population in Statistics always ends in E251.
			PWR2App.Application.WfmChunkModule.LastChunk = true;
			
			// Check if we have enough edges to make this really compute
			if (MIN_EDGES_REQUIRED > bufLen)
			{
				// An error is raised only when this is the last chunk and no new statistics were
				// added since the previous run. Otherwise the few edges are kept for the next
				// chunk.
				if (PWR2App.Application.WfmChunkModule.LastChunk && 0 == (Statistics.Population - Statistics.OldPopulation))
				{
					throw new PWRException("E251");
				}
				// need to carry over edges
				for (int i = 0; i < bufLen; i++)
				{
					lastCarryOverEdge[i] = getEdgeDataAt(i);
				}
				carryOver = bufLen;
			}
			else
			{
				// at least min requirement satisfied. Let's do the actual work
				ArrayList vResults = Results;
				ArrayList vResultsPos = ResultsPosition;
				
				int j;
				int i;
				
				// do the actual calculations
				for(i = 0,j = 0; i < bufLen - 1; i+=2,j++)
				{
					temp1 = getEdgeDataAt(i);
					temp2 = getEdgeDataAt(i + 1);
					// The width is the later edge time minus the earlier one. For example, edges
					// at 2.0e-6 s and 5.0e-6 s give a width of 3.0e-6 s.
					buf[j] = temp2 - temp1;
					vResults.Add((System.Double) buf[j]);
					// The plot position is the midpoint of the two edges. For the pair above, the
					// point is plotted at 3.5e-6 s.
					vResultsPos.Add((System.Double) (0.5 * (temp2 + temp1)));
				}
				
				// After the loop, j is the count of widths written to buf, so the range passed
				// here is 0 through j - 1. If the loop ran zero times, the end index is -1.
				updateStatsPwr(buf, 0, j - 1);
				
				mean = aMAStatistics.Mean;
				max = aMAStatistics.Max;
				
				// LastChunk is set true again immediately before it is tested, so the carry-over
				// branch below does not run with the code as shown.
				PWR2App.Application.WfmChunkModule.LastChunk = true;
				if (!PWR2App.Application.WfmChunkModule.LastChunk)
				{
					// When the loop stops before the final edge, that edge is carried into the
					// next chunk so it can begin the next pair.
					if (i < bufLen)
					{
						lastCarryOverEdge[0] = getEdgeDataAt(bufLen - 1);
						carryOver = 1;
					}
					else
					{
						carryOver = 0;
					}
				}
				aWfmPlotter.computeResults();
				try
				{
					aWfmPlotter.exportPlot();
				}
				catch (PWRException)
				{
					// Any export failure is reported to the caller as E107, and the original error
					// code is dropped.
					throw new PWRException("E107");
				}
				linkCursor();
			}
		}
		
		
		/// <summary>
		/// Method that initializes the RGPIB commandStack.
		/// </summary>
		public void  intializeRGPIBCommands()
		{
			// These calls seed the remote side with the current values. The edge type and polarity
			// are sent as the fixed strings "Percentage" and "Positive", not as the current
			// settings.
			sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_SOURCE, null, PulseWidthSource);
			sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_DESTINATION, null, PulseWidthRefDestination);
			sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_EDGE_TYPE, null, "Percentage");
			sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_PERCENTAGE_REF_LEVEL, 0, PulseWidthMidReflevel);
			sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_PERCENTAGE_HYSTERISIS_LEVEL, 0, PulseWidthHysteresisReflevel);
			sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_ABSOLUTE_REF_LEVEL, 0, PulseWidthAbsoluteMidReflevel);
			sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_ABSOLUTE_HYSTERISIS_LEVEL, 0, PulseWidthAbsoluteHysteresisReflevel);
			// The old value is sent as the opposite of the new value so that the remote side sees
			// a change.
			sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_GATING, !PulseWidthModulationGatedEnabled, PulseWidthModulationGatedEnabled);
			sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_POLARITY, null, "Positive");
		}
		
		
		/// <summary>
		/// Returns list of RGPIB string commands and quesries parsing for this algorithm
		/// 
		/// public class StringCommandSpecifier {
		/// public StringCommandSpecifier(String aCommand, 
		/// boolean canSet,
		/// boolean canGet,
		/// ) {
		/// command = aCommand;
		/// set     = canSet;
		/// get     = canGet;
		/// };
		/// public String command;
		/// public boolean set;
		/// public boolean get;
		/// };
		/// 
		/// </summary>
		public override ArrayList submitPropertyNames()
		{
			// The order here matches the order of the seeding calls in intializeRGPIBCommands.
			ArrayList vNamesList = ArrayList.Synchronized(new ArrayList(10));
			vNamesList.Add(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_SOURCE);
			vNamesList.Add(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_DESTINATION);
			vNamesList.Add(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_EDGE_TYPE);
			vNamesList.Add(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_PERCENTAGE_REF_LEVEL);
			vNamesList.Add(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_PERCENTAGE_HYSTERISIS_LEVEL);
			vNamesList.Add(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_ABSOLUTE_REF_LEVEL);
			vNamesList.Add(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_ABSOLUTE_HYSTERISIS_LEVEL);
			vNamesList.Add(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_GATING);
			vNamesList.Add(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_POLARITY);
			return vNamesList;
		}
		
		
		/// <summary>
		/// Method used to handle the propertychanges between the model and PulseWidthConfigView.
		/// </summary>
		public override void  propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
		{
			// The allowed sources and destinations depend on the channel count. For any count
			// other than 2 or 4, every value is rejected.
			int noOfChannel = PWR2App.Application.ApplicationInpts.getNOOFChannel();
			
			try
			{
				if (null == anEvt)
					return ;
				// A null PropertyName throws here, and the catch below only logs it.
				System.String name = anEvt.PropertyName;
				System.String newValue;
				if (name.Equals(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_SOURCE))
				{
					newValue = (System.String) anEvt.NewValue;
					if (null != newValue)
					{
						// Ensure a valid value
						if (((noOfChannel == 4) && (newValue.Equals(Constants_Fields.CH1) || newValue.Equals(Constants_Fields.CH2) || newValue.Equals(Constants_Fields.CH3) || newValue.Equals(Constants_Fields.CH4) || newValue.Equals(Constants_Fields.MATH1) || newValue.Equals(Constants_Fields.MATH2) || newValue.Equals(Constants_Fields.MATH3) || newValue.Equals(Constants_Fields.MATH4) || newValue.Equals(Constants_Fields.REF1) || newValue.Equals(Constants_Fields.REF2) || newValue.Equals(Constants_Fields.REF3) || newValue.Equals(Constants_Fields.REF4))) || ((noOfChannel == 2) && (newValue.Equals(Constants_Fields.CH1) || newValue.Equals(Constants_Fields.CH2) || newValue.Equals(Constants_Fields.MATH1) || newValue.Equals(Constants_Fields.MATH2) || newValue.Equals(Constants_Fields.REF1) || newValue.Equals(Constants_Fields.REF2))))
							PulseWidthSource = newValue;
						else
							firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_SOURCE, null, PulseWidthSource);
					}
				}
				else if (name.Equals(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_DESTINATION))
				{
					newValue = (System.String) anEvt.NewValue;
					if (null != newValue)
					{
						// Ensure a valid value
						if (((noOfChannel == 4) && (newValue.Equals(Constants_Fields.REF1) || newValue.Equals(Constants_Fields.REF2) || newValue.Equals(Constants_Fields.REF3) || newValue.Equals(Constants_Fields.REF4))) || ((noOfChannel == 2) && (newValue.Equals(Constants_Fields.REF1) || newValue.Equals(Constants_Fields.REF2))))
							PulseWidthRefDestination = newValue;
						else
							firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_DESTINATION, null, PulseWidthRefDestination);
					}
				}
				else if (name.Equals(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_EDGE_TYPE))
				{
					newValue = (System.String) anEvt.NewValue;
					if (null != newValue)
					{
						// Remote commands use the words "Absolute" and "Percentage", which are
						// mapped onto the internal level-type constants. An unknown word announces
						// "Percentage" but leaves the setting as it was.
						if (newValue.Equals("Absolute"))
							PulseWidthRefLevelType = PulseWidthConfigInterface_Fields.PULSE_WIDTH_REF_LEVEL_VOLTAGE;
						else if (newValue.Equals("Percentage"))
							PulseWidthRefLevelType = PulseWidthConfigInterface_Fields.PULSE_WIDTH_REF_LEVEL_PERCENTAGE;
						else
							firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_EDGE_TYPE, null, "Percentage");
					}
				}
				else if (name.Equals(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_PERCENTAGE_REF_LEVEL))
				{
					newValue = (System.String) anEvt.NewValue;
					if (null != newValue)
					{
						// Percentage levels are accepted only while the level type is percentage,
						// and absolute levels only while it is voltage. A value sent for the other
						// mode is silently ignored.
						if (PulseWidthRefLevelType.Equals(PulseWidthConfigInterface_Fields.PULSE_WIDTH_REF_LEVEL_PERCENTAGE))
						{
							// A value that cannot be parsed throws here. The catch at the end of
							// the method logs it, and the level stays unchanged.
							PulseWidthMidReflevel = System.Double.Parse(newValue);
						}
					}
				}
				else if (name.Equals(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_PERCENTAGE_HYSTERISIS_LEVEL))
				{
					newValue = (System.String) anEvt.NewValue;
					if (null != newValue)
					{
						if (PulseWidthRefLevelType.Equals(PulseWidthConfigInterface_Fields.PULSE_WIDTH_REF_LEVEL_PERCENTAGE))
						{
							PulseWidthHysteresisReflevel = System.Double.Parse(newValue);
						}
					}
				}
				else if (name.Equals(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_ABSOLUTE_REF_LEVEL))
				{
					newValue = (System.String) anEvt.NewValue;
					if (null != newValue)
					{
						if (PulseWidthRefLevelType.Equals(PulseWidthConfigInterface_Fields.PULSE_WIDTH_REF_LEVEL_VOLTAGE))
						{
							PulseWidthAbsoluteMidReflevel = System.Double.Parse(newValue);
						}
					}
				}
				else if (name.Equals(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_ABSOLUTE_HYSTERISIS_LEVEL))
				{
					newValue = (System.String) anEvt.NewValue;
					if (null != newValue)
					{
						if (PulseWidthRefLevelType.Equals(PulseWidthConfigInterface_Fields.PULSE_WIDTH_REF_LEVEL_VOLTAGE))
						{
							PulseWidthAbsoluteHysteresisReflevel = System.Double.Parse(newValue);
						}
					}
				}
				else if (name.Equals(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_GATING))
				{
					newValue = (System.String) anEvt.NewValue;
					if (null != newValue)
					{
						// The match is exact and case sensitive, so only the lowercase words
						// "true" and "false" are accepted.
						if (newValue.Equals("true"))
						{
							IsPulseWidthModulationGatedEnabled = true;
						}
						else if (newValue.Equals("false"))
						{
							IsPulseWidthModulationGatedEnabled = false;
						}
						else
						{
							firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_GATING, null, PulseWidthModulationGatedEnabled);
						}
					}
				}
				else if (name.Equals(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_POLARITY))
				{
					newValue = (System.String) anEvt.NewValue;
					if (null != newValue)
					{
						if (newValue.Equals("Positive"))
							PulseWidthPolarity = PulseWidthConfigInterface_Fields.PULSE_WIDTH_POLARITY_POSITIVE;
						else if (newValue.Equals("Negative"))
						{
							PulseWidthPolarity = PulseWidthConfigInterface_Fields.PULSE_WIDTH_POLARITY_NEGATIVE;
						}
						else
							firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_POLARITY, null, "Positive");
					}
				}
			}
			catch (System.Exception excp)
			{
				SupportClass.WriteStackTrace(excp, System.Console.Out);
			}
		}
		
		
		public override beltara.api.tds.waveform.StaticAllocatedShortWaveform getVoltageWfm()
		{
			return PWR2App.Application.WfmController.SourceOneWfm;
		}
		
		/// <summary>
		/// Handles any exceptions that occur while processing.
		/// </summary>
		private void  handleException(System.Exception exception)
		{
			SupportClass.WriteStackTrace(exception, System.Console.Out);
		}
		
		/// <summary>
		/// Used to setup the initialization values for pulse width attributes.
		/// </summary>
		public override void  initialize()
		{
			base.initialize();
			// The carry-over buffer is reallocated on every initialize, which discards any edges
			// held from earlier chunks.
			lastCarryOverEdge = new double[MAX_CARRY_OVER];
			// Fields are assigned directly, so no property-change events or remote commands fire
			// for these defaults.
			source = DefaultValues_Fields.DEFAULT_PULSE_WIDTH_SOURCE;
			refLevelType = DefaultValues_Fields.DEFAULT_PULSE_WIDTH_REF_LEVEL_TYPE;
			refDestn = DefaultValues_Fields.DEFAULT_PULSE_WIDTH_REF_DESTINATION;
			polarity = DefaultValues_Fields.DEFAULT_PULSE_WIDTH_POLARITY;
			hystLevel = DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_PERCENTAGE_HYSTERESIS;
			refLevel = DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_PERCENTAGE_MID;
			abshystLevel = DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_VOLTAGE_HYSTERESIS;
			absrefLevel = DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_VOLTAGE_MID;
		}
		
		
		public override void  pwrExecute()
		{
		}
		
		/// <summary>
		/// Recalls Pulse Width modulation analysis algorithm configuration from the
		/// specified InputStream.
		/// </summary>
		/// <param name="aReader">The reader from which to read the settings.
		/// 
		/// </param>
		public virtual void  recallFromReader(StreamReader aReader)
		{
			string input;
			string tempString;
			double tempDouble;
			int startOffset = 0;
			Pwr2SaveRecallDispatcher srDispatcher = PWR2App.Application.SaveRecallDispatcher;
			
			try
			{
			}
			catch (System.IO.IOException e)
			{
				SupportClass.WriteStackTrace(e, System.Console.Error);
				return ;
			}

			try
			{
				input = aReader.ReadLine() ?? "";
			}
			catch (System.IO.IOException)
			{
				input = "";
			}
			
			// A null line from the reader throws here, because only an IOException is turned into
			// an empty string.
			startOffset = (input.IndexOf("[PulseWidthModulationAlgorithm]"));
			
			if (startOffset == - 1)
			{
				try
				{
				}
				catch (System.IO.IOException e)
				{
					SupportClass.WriteStackTrace(e, System.Console.Error);
				}
			}
			else
			{
				// Values must be read in the same order that saveToStream writes them. Each read
				// consumes one line.
				tempString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("invalid"))
				{
					tempString = DefaultValues_Fields.DEFAULT_PULSE_WIDTH_SOURCE;
				}
				PulseWidthSource = tempString;
				tempString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("invalid"))
				{
					tempString = DefaultValues_Fields.DEFAULT_PULSE_WIDTH_REF_DESTINATION;
				}
				PulseWidthRefDestination = tempString;
				tempString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("invalid"))
				{
					tempString = DefaultValues_Fields.DEFAULT_PULSE_WIDTH_REF_LEVEL_TYPE;
				}
				PulseWidthRefLevelType = tempString;
				tempDouble = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				// Double values are not checked for "invalid" the way the string values are.
				PulseWidthMidReflevel = tempDouble;
				tempDouble = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				PulseWidthAbsoluteMidReflevel = tempDouble;
				tempDouble = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				PulseWidthHysteresisReflevel = tempDouble;
				tempDouble = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				PulseWidthAbsoluteHysteresisReflevel = tempDouble;
				tempString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				// Any value other than "true", in any letter case, disables gating.
				if (tempString.Equals("true", StringComparison.OrdinalIgnoreCase))
				{
					IsPulseWidthModulationGatedEnabled = true;
				}
				else
				{
					IsPulseWidthModulationGatedEnabled = false;
				}
				tempString = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tempString.Equals("invalid"))
				{
					tempString = DefaultValues_Fields.DEFAULT_PULSE_WIDTH_POLARITY;
				}
				PulseWidthPolarity = tempString;
				// Blank line at the end
				
				try
				{
					// This consumes the blank line that saveToStream writes after Polarity.
					aReader.ReadLine();
				}
				catch (System.IO.IOException e)
				{
					SupportClass.WriteStackTrace(e, System.Console.Error);
				}
				catch (System.Exception exception)
				{
					handleException(exception);
				}
			}
		}
		
		
		public override void  resetProfile()
		{
		}
		
		/// <summary>
		/// This method is called when Measurement Notifier is ready to
		/// notify us about the measurement results
		/// </summary>
		public override void  resultsReady()
		{
			base.resultsReady();
			// The message is rebuilt on every results notification from the current reference
			// destination.
			message = Constants_Fields.FIRST + PulseWidthRefDestination + Constants_Fields.SECOND;
			PWRPropertyChangedEventArgs PropertyChangedEvent = new PWRPropertyChangedEventArgs(PropertyNameConstants.PULSE_WIDTH_MODULATION_RESULTS);
			OnPropertyChange(PropertyChangedEvent);
		}
		
		/// <summary>
		/// Constructs the XmlElement for the algorithm and adds to the XmlDocument.
		/// </summary>
		public void  SetProperties(System.Xml.XmlDocument srXmlDocument)
		{
			System.Xml.XmlElement xmlSection = SaveRecallXmlUtility.CreateSection(srXmlDocument, "PulseWidthModulationAlgorithm");
			if (!(xmlSection == null))
			{
				// The XML keys match the text labels in saveToStream and defaultSettingString.
				// LoadProperties reads these same keys.
				bool valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Source Channel", PulseWidthSource.ToString());
				valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Reference Destination", PulseWidthRefDestination.ToString());
				valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Reference Level", PulseWidthRefLevelType.ToString());
				valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Percentage Ref Value", PulseWidthMidReflevel.ToString());
				valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Absolute Ref Value", PulseWidthAbsoluteMidReflevel.ToString());
				valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Percentage Hysteresis Value", PulseWidthHysteresisReflevel.ToString());
				valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Absolute Hysteresis Value", PulseWidthAbsoluteHysteresisReflevel.ToString());
				valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "PW Gated Meas", PulseWidthModulationGatedEnabled.ToString());
				valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Polarity", PulseWidthPolarity.ToString());
			}
		}
		
		/// <summary>
		/// Constructs the XmlElement for the default algorithm values and adds to the XmlDocument.
		/// </summary>
		public void  SetDefaultProperties(System.Xml.XmlDocument srXmlDocument)
		{
			System.Xml.XmlElement xmlSection = SaveRecallXmlUtility.CreateSection(srXmlDocument, "PulseWidthModulationAlgorithm");
			if (!(xmlSection == null))
			{
				bool valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Source Channel", DefaultValues_Fields.DEFAULT_PULSE_WIDTH_SOURCE.ToString());
				valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Reference Destination", DefaultValues_Fields.DEFAULT_PULSE_WIDTH_REF_DESTINATION.ToString());
				valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Reference Level", DefaultValues_Fields.DEFAULT_PULSE_WIDTH_REF_LEVEL_TYPE.ToString());
				valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Percentage Ref Value", DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_PERCENTAGE_MID.ToString());
				valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Absolute Ref Value", DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_VOLTAGE_MID.ToString());
				valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Percentage Hysteresis Value", DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_PERCENTAGE_HYSTERESIS.ToString());
				valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Absolute Hysteresis Value", DefaultValues_Fields.DEFAULT_CLO_REF_LEVEL_VOLTAGE_HYSTERESIS.ToString());
				valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "PW Gated Meas", DefaultValues_Fields.DEFAULT_PULSE_WIDTH_GATING_ENABLED.ToString());
				valueSet = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Polarity", DefaultValues_Fields.DEFAULT_PULSE_WIDTH_POLARITY.ToString());
			}
		}
		
		/// <summary>
		/// Loads the algorithm settings using the XmlDocument.
		/// </summary>
		public void  LoadProperties(System.Xml.XmlDocument srXmlDocument)
		{
			System.Xml.XmlElement xmlSection = SaveRecallXmlUtility.GetSection(srXmlDocument, "PulseWidthModulationAlgorithm");
			
			if (!(xmlSection == null))
			{
				System.String propertyValue = SaveRecallXmlUtility.GetValue(xmlSection, "Source Channel");
				// Values from XML are not checked against channel limits the way remote commands
				// are.
				PulseWidthSource = propertyValue;
				
				propertyValue = SaveRecallXmlUtility.GetValue(xmlSection, "Reference Destination");
				PulseWidthRefDestination = propertyValue;
				
				propertyValue = SaveRecallXmlUtility.GetValue(xmlSection, "Reference Level");
				PulseWidthRefLevelType = propertyValue;
				
				propertyValue = SaveRecallXmlUtility.GetValue(xmlSection, "Percentage Ref Value");
				// A missing or non-numeric value throws from Double.Parse, and this method does
				// not catch it.
				PulseWidthMidReflevel = System.Double.Parse(propertyValue);
				
				propertyValue = SaveRecallXmlUtility.GetValue(xmlSection, "Absolute Ref Value");
				PulseWidthAbsoluteMidReflevel = System.Double.Parse(propertyValue);
				
				propertyValue = SaveRecallXmlUtility.GetValue(xmlSection, "Percentage Hysteresis Value");
				PulseWidthHysteresisReflevel = System.Double.Parse(propertyValue);
				
				propertyValue = SaveRecallXmlUtility.GetValue(xmlSection, "Absolute Hysteresis Value");
				PulseWidthAbsoluteHysteresisReflevel = System.Double.Parse(propertyValue);
				
				propertyValue = SaveRecallXmlUtility.GetValue(xmlSection, "PW Gated Meas");
				// Boolean.Parse accepts "True" and "False" in any case, which matches what
				// bool.ToString writes in SetProperties.
				if (System.Boolean.Parse(propertyValue))
				{
					IsPulseWidthModulationGatedEnabled = true;
				}
				else
				{
					IsPulseWidthModulationGatedEnabled = false;
				}
				
				propertyValue = SaveRecallXmlUtility.GetValue(xmlSection, "Polarity");
				PulseWidthPolarity = propertyValue;
			}
		}
		/// <summary>
		/// Saves the settings of the algorithm.
		/// </summary>
		/// <param name="aStream">The stream for saving settings.</param>
		public virtual void  saveToStream(System.IO.BinaryWriter aStream)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("[PulseWidthModulationAlgorithm]").Append(Constants_Fields.CRLF);
			stringBuilder.Append("Source Channel=").Append(PulseWidthSource).Append(Constants_Fields.CRLF);
			stringBuilder.Append("Reference Destination=").Append(PulseWidthRefDestination).Append(Constants_Fields.CRLF);
			stringBuilder.Append("Reference Level=").Append(PulseWidthRefLevelType).Append(Constants_Fields.CRLF);
			stringBuilder.Append("Percentage Ref Value=").Append(PulseWidthMidReflevel).Append(Constants_Fields.CRLF);
			stringBuilder.Append("Absolute Ref Value=").Append(PulseWidthAbsoluteMidReflevel).Append(Constants_Fields.CRLF);
			stringBuilder.Append("Percentage Hysteresis Value=").Append(PulseWidthHysteresisReflevel).Append(Constants_Fields.CRLF);
			stringBuilder.Append("Absolute Hysteresis Value=").Append(PulseWidthAbsoluteHysteresisReflevel).Append(Constants_Fields.CRLF);
			// The boolean is written as "True" or "False" with a capital first letter.
			// recallFromReader compares against "true" ignoring case, so a saved true is recalled
			// as true.
			stringBuilder.Append("PW Gated Meas=").Append(PulseWidthModulationGatedEnabled).Append(Constants_Fields.CRLF);
			// The trailing extra CRLF is the blank line that recallFromReader skips.
			stringBuilder.Append("Polarity=").Append(PulseWidthPolarity).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);
			try
			{
				// The save dispatcher's writer puts the text in the file as plain lines.
				aStream.Write(stringBuilder.ToString());
			}
			catch (System.IO.IOException)
			{
				System.Console.Error.WriteLine("IOException in saveToStream(): Failed to write bytes");
				return ;
			}
			catch (System.Exception exception)
			{
				System.Console.Out.WriteLine(GetType().FullName + ".propertyChange:");
				handleException(exception);
			}
		}
		
		/// <summary>
		/// To set the user specified value for the first edge to be
		/// considered.  The sefault is to start with Rise.
		/// </summary>
		public override void  setFirstEdgeSlope()
		{
			try
			{
				// A failure while reading the WAM controller leaves slopeStateFirst unchanged.
				slopeStateFirst = beltara.apps.dso.algo.wam.WAMController.ResultWAMController.FirstEdgeOneType;
			}
			catch (System.Exception waam)
			{
				System.Console.Out.WriteLine("Exception in wam" + waam.Message);
			}
		}
		
		/// <summary>
		/// Sets up the increment for the index to be safely incremented each time.
		/// </summary>
		public override void  setupIndexIncrement()
		{
			increment = 1;
			sbyte edgeSlopAll = 3;
			System.String result = "";
			// The slope codes are 1 for rising and 2 for falling. Code 3 stands for all slopes.
			if (slopeStateFirst == 1)
			{
				result = "Rise";
			}
			else if (slopeStateFirst == 2)
			{
				result = "Fall";
			}
			else if (slopeStateFirst == edgeSlopAll)
			{
				result = "";
			}
			
			// startIndex is 0 when the first detected edge matches the start edge for the current
			// polarity. Otherwise the first edge is skipped so that every pair begins on a start
			// edge. An edgeSlopAll or unknown state gives an empty result, so startIndex is 1.
			if (result.Equals(StartEdgeType))
			{
				startIndex = 0;
			}
			else
			{
				startIndex = 1;
			}
		}
		/// <summary>
		/// Sets up the some initialized attributes.
		/// </summary>
		public override void  setupInit()
		{
			// The source is taken from the common voltage source before the base setup runs. This
			// setter always raises its events.
			PulseWidthSource = PWR2App.Application.DataController.CommonInputsConfigInterface.voltageSource;
			base.setupInit();
		}
		
		
		protected void  sendRGPIBCommand(System.String VariableName, System.String OldValue, System.String NewValue)
		{
			// Fire a propertyChange event for communicating with remote devices via
			// MWDM.
			if (PWR2App.EnableRGPIB)
			{
				this.remoteDispatcher.DispatchEventToScope(VariableName, OldValue, NewValue);
			}
		}
		
		
		protected void  sendRGPIBCommand(System.String VariableName, double OldValue, double NewValue)
		{
			if (PWR2App.EnableRGPIB)
			{
				this.remoteDispatcher.DispatchEventToScope(VariableName, OldValue.ToString(), NewValue.ToString());
			}
		}
		
		
		protected void  sendRGPIBCommand(System.String VariableName, bool OldValue, bool NewValue)
		{
			// Booleans are sent as the lowercase text that propertyChange parses.
			System.String curVal, newVal;
			
			if (OldValue == true)
				curVal = "true";
			else
				curVal = "false";
			
			if (NewValue == true)
				newVal = "true";
			else
				newVal = "false";
			
			if (PWR2App.EnableRGPIB)
			{
				this.remoteDispatcher.DispatchEventToScope(VariableName, curVal, newVal);
			}
		}
	}
}

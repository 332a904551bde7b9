/*
 * Exposes the oscilloscope's cursor settings as properties: each getter sends a query through
 * Device, each setter sends a command, and numeric replies are parsed in the invariant culture.
 * The percentage properties convert between device positions and a 0–100 scale using
 * waveform-preamble values from the registry's Wfmpre proxy. Horizontal-bar conversions use the
 * vertical multiplier, offset and bit count; vertical-bar and paired conversions use record
 * length, point offset and increment. One selected-cursor string backs SelectedHbar, SelectedVbar
 * and SelectedPaired. For monitoring, the constructor builds four watchdogs keyed by trait name;
 * addMonitorFor hands one to the dispatcher and seeds a cached value, updateScopeTrait rereads the
 * trait and raises a change when it differs from the cache, and removeMonitorFor clears it.
 */
namespace beltara.tds.proxies
{
	using System;
	using System.Threading;
	using System.Collections;
	using beltara.api.gpib;
	using beltara.apps.dso.proxies;
	public class CursorSystemProxy:AbstractGpibProxy,ScopeTraitMonitor,CursorSystemInterface
	{
		public virtual System.String CursorSource
		{
			get
			{
				// The reply text is returned as it comes back, with no parsing or checking against
				// known source names.
				System.String aValue = Device.getReplyForQuery("CURSOR:SOURCE?");
				return aValue;
			}
			
			set
			{
				Device.send("CURSOR:SOURCE " + value);
			}
			
		}
		
		public virtual System.String Function
		{
			get
			{
				System.String aMode = "";
				aMode = Device.getReplyForQuery("CURSOR:STATE?");
				// The function is only queried when the state reply is neither OFF nor 0, so a
				// disabled cursor reads back as the state reply itself, for example "OFF" or "0".
				if (!aMode.Equals("OFF") && !aMode.Equals("0"))
				{
					aMode = Device.getReplyForQuery("CURSOR:FUNCTION?");
				}
				// Storing through CurrentFunction passes the old and new text to
				// firePropertyChange on every read, even when the value has not changed.
				CurrentFunction = aMode;
				return aMode;
			}
			
			set
			{
				// OFF only turns the cursor state off and leaves the function as it was; any other
				// value is written as the function first and the state is turned on after it, so
				// the two commands go out in that order.
				if (value.Equals("OFF"))
				{
					Device.send("CURSOR:STATE " + value);
				}
				else
				{
					Device.send("CURSOR:FUNCTION " + value);
					Device.send("CURSOR:STATE ON");
				}
			}
			
		}
		
		public virtual double HbarsPosition1
		{
			get
			{
				System.String returnedString = Device.getReplyForQuery("CURSOR:HBARS:POSITION1?");
				// Double.Parse throws FormatException if the reply is not a bare number in
				// invariant (point) format; the same holds for every numeric getter in this class.
				double newValue = System.Double.Parse(returnedString, System.Globalization.CultureInfo.InvariantCulture);
				return newValue;
			}
			
			set
			{
				Device.send("CURSOR:HBARS:POSITION1 " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			
		}
		
		public virtual double HbarsPosition1AsPercent
		{
			get
			{
				// Reads the position from the device and converts it with
				// getHPositionAsPercentage, so one read costs a cursor query plus the preamble and
				// source queries.
				return getHPositionAsPercentage(HbarsPosition1);
			}
			
			set
			{
				// The percentage is turned into a device position before sending; this is the
				// inverse of getHPositionAsPercentage, so a value written reads back the same
				// while the preamble values stay unchanged.
				Device.send("CURSOR:HBARS:POSITION1 " + getHPercentAsPosition(value).ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			
		}
		
		public virtual double HbarsPosition2
		{
			get
			{
				System.String returnedString = Device.getReplyForQuery("CURSOR:HBARS:POSITION2?");
				double newValue = System.Double.Parse(returnedString, System.Globalization.CultureInfo.InvariantCulture);
				return newValue;
			}
			
			set
			{
				Device.send("CURSOR:HBARS:POSITION2 " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			
		}
		
		public virtual double HbarsPosition2AsPercent
		{
			get
			{
				return getHPositionAsPercentage(HbarsPosition2);
			}
			
			set
			{
				Device.send("CURSOR:HBARS:POSITION2 " + getHPercentAsPosition(value).ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			
		}
		
		public virtual System.String HbarsUnits
		{
			get
			{
				System.String theUnits = Device.getReplyForQuery("CURSOR:HBARS:UNITS?");
				return theUnits;
			}
			
		}
		
		public virtual double PairedHPos1
		{
			get
			{
				System.String returnedString = Device.getReplyForQuery("CURSOR:PAIRED:HPOS1?");
				double newValue = System.Double.Parse(returnedString, System.Globalization.CultureInfo.InvariantCulture);
				return newValue;
			}
			
		}
		
		public virtual double PairedHPos2
		{
			get
			{
				System.String returnedString = Device.getReplyForQuery("CURSOR:PAIRED:HPOS2?");
				double newValue = System.Double.Parse(returnedString, System.Globalization.CultureInfo.InvariantCulture);
				return newValue;
			}
			
		}
		
		public virtual double PairedPosition1
		{
			get
			{
				System.String returnedString = Device.getReplyForQuery("CURSOR:PAIRED:POSITION1?");
				double newValue = System.Double.Parse(returnedString, System.Globalization.CultureInfo.InvariantCulture);
				return newValue;
			}
			
			set
			{
				Device.send("CURSOR:PAIRED:POSITION1 " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			
		}
		
		public virtual double PairedPosition1AsPercent
		{
			get
			{
				// The getter and the setter both convert with the vertical-bar formula, so a
				// value written and read back round-trips.
				return getVPositionAsPercentage(PairedPosition1);
			}
			
			set
			{
				Device.send("CURSOR:PAIRED:POSITION1 " + getVPercentAsPosition(value).ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			
		}
		
		public virtual double PairedPosition2
		{
			get
			{
				System.String returnedString = Device.getReplyForQuery("CURSOR:PAIRED:POSITION2?");
				double newValue = System.Double.Parse(returnedString, System.Globalization.CultureInfo.InvariantCulture);
				return newValue;
			}
			
			set
			{
				Device.send("CURSOR:PAIRED:POSITION2 " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			
		}
		
		public virtual double PairedPosition2AsPercent
		{
			get
			{
				return getVPositionAsPercentage(PairedPosition2);
			}
			
			set
			{
				Device.send("CURSOR:PAIRED:POSITION2 " + getVPercentAsPosition(value).ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			
		}
		
		public virtual System.String PairedUnits
		{
			get
			{
				System.String theUnits = Device.getReplyForQuery("CURSOR:PAIRED:UNITS?");
				return theUnits;
			}
			
		}
		
		public virtual double PairedVDelta
		{
			get
			{
				System.String returnedString = Device.getReplyForQuery("CURSOR:PAIRED:VDELTA?");
				double newValue = System.Double.Parse(returnedString, System.Globalization.CultureInfo.InvariantCulture);
				return newValue;
			}
			
		}
		
		/// <summary>
		/// SelectedHbar, SelectedVbar and SelectedPaired all read fieldSelectedCursor, so setting
		/// one changes what the others return.
		/// </summary>
		public virtual System.String SelectedHbar
		{
			get
			{
				return fieldSelectedCursor;
			}
			
			set
			{
				fieldSelectedCursor = value;
			}
			
		}
		
		public virtual double SelectedHbarsPosition
		{
			get
			{
				double position = 0;
				// Only the exact string CURSOR1 selects the first bar; any other value, including
				// lowercase cursor1, selects the second.
				if (SelectedHbar.Equals("CURSOR1"))
				{
					position = HbarsPosition1;
				}
				else
				{
					position = HbarsPosition2;
				}
				return position;
			}
			
			set
			{
				if (SelectedHbar.Equals("CURSOR1"))
				{
					HbarsPosition1 = value;
				}
				else
				{
					HbarsPosition2 = value;
				}
			}
			
		}
		
		public virtual double SelectedHbarsPositionAsPercent
		{
			get
			{
				return getHPositionAsPercentage(SelectedHbarsPosition);
			}
			
			set
			{
				// The choice reads SelectedVbar, which returns the same shared field as
				// SelectedHbar, so the same cursor is picked as in the getter.
				if (SelectedVbar.Equals("CURSOR1"))
				{
					HbarsPosition1 = getHPercentAsPosition(value);
				}
				else
				{
					HbarsPosition2 = getHPercentAsPosition(value);
				}
			}
			
		}
		
		public virtual System.String SelectedPaired
		{
			get
			{
				return fieldSelectedCursor;
			}
			
		}
		
		public virtual double SelectedPairedPosition
		{
			get
			{
				double position = 0;
				if (SelectedPaired.Equals("CURSOR1"))
				{
					position = PairedPosition1;
				}
				else
				{
					position = PairedPosition2;
				}
				return position;
			}
			
		}
		
		public virtual System.String SelectedVbar
		{
			get
			{
				return fieldSelectedCursor;
			}
			
			set
			{
				fieldSelectedCursor = value;
			}
			
		}
		
		public virtual double SelectedVbarsPosition
		{
			get
			{
				double position;
				if (SelectedVbar.Equals("CURSOR1"))
				{
					position = VbarsPosition1;
				}
				else
				{
					position = VbarsPosition2;
				}
				return position;
			}
			
			set
			{
				if (SelectedVbar.Equals("CURSOR1"))
				{
					VbarsPosition1 = value;
				}
				else
				{
					VbarsPosition2 = value;
				}
			}
			
		}
		
		public virtual double SelectedVbarsPositionAsPercent
		{
			get
			{
				double position;
				if (SelectedVbar.Equals("CURSOR1"))
				{
					// Each branch reads its own percent property, which converts with
					// getVPositionAsPercentage and so queries the preamble proxy as well as the
					// cursor.
					position = VbarsPosition1AsPercent;
				}
				else
				{
					position = VbarsPosition2AsPercent;
				}
				return position;
			}
			
			set
			{
				if (SelectedVbar.Equals("CURSOR1"))
				{
					VbarsPosition1 = getVPercentAsPosition(value);
				}
				else
				{
					VbarsPosition2 = getVPercentAsPosition(value);
				}
			}
			
		}
		
		public virtual double VbarsPosition1
		{
			get
			{
				return System.Double.Parse(Device.getReplyForQuery("CURSOR:VBARS:POSITION1?"), System.Globalization.CultureInfo.InvariantCulture);
			}
			
			set
			{
				Device.send("CURSOR:VBARS:POSITION1 " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			
		}
		
		public virtual double VbarsPosition1AsPercent
		{
			get
			{
				return getVPositionAsPercentage(VbarsPosition1);
			}
			
			set
			{
				VbarsPosition1 = getVPercentAsPosition(value);
			}
			
		}
		
		public virtual double VbarsPosition2
		{
			get
			{
				return System.Double.Parse(Device.getReplyForQuery("CURSOR:VBARS:POSITION2?"), System.Globalization.CultureInfo.InvariantCulture);
			}
			
			set
			{
				Device.send("CURSOR:VBARS:POSITION2 " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			
		}
		
		public virtual double VbarsPosition2AsPercent
		{
			get
			{
				return getVPositionAsPercentage(VbarsPosition2);
			}
			
			set
			{
				VbarsPosition2 = getVPercentAsPosition(value);
			}
			
		}
		
		public virtual System.String VbarsUnits
		{
			get
			{
				System.String theUnits = Device.getReplyForQuery("CURSOR:VBARS:UNITS?");
				return theUnits;
			}
			
		}

		/// <summary>
		/// Holds the last value seen for each monitored trait, keyed by trait name, as boxed
		/// doubles.
		/// </summary>
		protected internal virtual System.Collections.Hashtable CacheValues
		{
			get
			{
				return fieldCacheValues;
			}
			
		}
		
		protected internal virtual System.String CurrentFunction
		{
			get
			{
				return fieldCurrentFunction;
			}
			
			set
			{
				System.String oldFunction = CurrentFunction;
				fieldCurrentFunction = value;
				firePropertyChange("cursor function", oldFunction, value);
			}
			
		}
		
		protected internal virtual System.Collections.Hashtable Watchdogs
		{
			get
			{
				return fieldWatchdogs;
			}
			
		}
		
		/// <summary>
		/// Both tables are Hashtable.Synchronized wrappers, so each individual call on them is
		/// serialized.
		/// </summary>
		private System.Collections.Hashtable fieldWatchdogs = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());
		private System.String fieldCurrentFunction = "";
		private System.Collections.Hashtable fieldCacheValues = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());
		/// <summary>
		/// Starts at CURSOR1, so the first bar is selected until a setter changes it.
		/// </summary>
		private System.String fieldSelectedCursor = "CURSOR1";
		
		/// <summary> Returns the proxy of the current registry. </summary>
		public static CursorSystemProxy GetCursorSystemProxy()
		{
			// The cast throws InvalidCastException if the registry entry is not a
			// CursorSystemProxy.
			return (CursorSystemProxy)beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.CursorSystemProxy;
		}

		public CursorSystemProxy(GpibDevice aDevice)
		{
			// Device is assigned before the watchdogs are built, and each watchdog is given this
			// proxy.
			Device = aDevice;
			initializeWatchdogs();
		}
		
		public virtual void  addMonitorFor(System.String aTrait)
		{
			Watchdog watchdog = (Watchdog) Watchdogs[aTrait];
			// The cache is seeded with 0 whether or not a watchdog exists for the trait, and an
			// existing cached value is kept as it is.
			if (!CacheValues.ContainsKey(aTrait))
			{
				CacheValues[aTrait] = (System.Double) 0;
			}
			// Only the four trait names set in initializeWatchdogs have watchdogs; any other name
			// is reported on standard error and nothing is dispatched.
			if (null == watchdog)
			{
				System.Console.Error.WriteLine("CursorManager does not monitor trait: " + aTrait + "\n");
			}
			else
			{
				WatchdogDispatcher.getDispatcher().addWatchdog(watchdog);
			}
		}
		
		public override void  firePropertyChange(System.String propertyName, System.Object oldValue, System.Object newValue)
		{
			SupportClass.PropertyChangingEventArgs changeEvent = new SupportClass.PropertyChangingEventArgs(propertyName, oldValue, newValue);
		}
		
		/// <summary>
		/// Maps a 0–100 percentage of screen height to a vertical value. The range is 51200 when
		/// the source's bit count is above 8 and 200 otherwise; the percentage is centred on 50,
		/// scaled to that range, then offset and multiplied. Example, 8-bit, yOff 0, yMult 0.04: 56
		/// percent gives 200*6/100 = 12, minus 0 is 12, times 0.04 is 0.48.
		/// </summary>
		protected internal virtual double getHPercentAsPosition(double aCursorPercent)
		{
			
			double effectiveRange = 0;
			double yOffset = 0;
			double yMult = 0;
			double units;
			// Preamble values are looked up by the cursor source name, and CursorSource itself is
			// a device query made on each call.
			System.String h_source = CursorSource;
			WfmpreSystemInterface wfmpreProxy = ScopeProxyRegistry.Registry.WfmpreSystemProxy;
			
			yMult = wfmpreProxy.getYmult(h_source);
			yOffset = (double) (System.Double) wfmpreProxy.getYoff(h_source);
			effectiveRange = (double) (System.Double) wfmpreProxy.getBit_nr(h_source);
			if (effectiveRange > 8)
			{
				// 12 bit bin format
				effectiveRange = 51200;
			}
			else
			{
				// 8 bit bin format
				effectiveRange = 200;
			}
			
			units = effectiveRange * (aCursorPercent - 50) / 100;
			
			units -= yOffset;
			units *= yMult;
			
			return units;
		}
		
		/// <summary>
		/// Inverse of getHPercentAsPosition: divides by the multiplier, adds the offset, then
		/// rescales around 50. With the values above, 0.48/0.04 = 12, plus 0 is 12, and 50 +
		/// 1200/200 = 56. A multiplier of 0 gives Infinity or NaN rather than an exception.
		/// </summary>
		protected internal virtual double getHPositionAsPercentage(double aPosition)
		{
			double effectiveRange = 0;
			double yOffset = 0;
			double yMult = 0;
			double position;
			System.String h_source = CursorSource;
			WfmpreSystemInterface wfmpreProxy = ScopeProxyRegistry.Registry.WfmpreSystemProxy;
			
			yMult = (double) (System.Double) wfmpreProxy.getYmult(h_source);
			yOffset = (double) (System.Double) wfmpreProxy.getYoff(h_source);
			effectiveRange = (double) (System.Double) wfmpreProxy.getBit_nr(h_source);
			
			if (effectiveRange > 8)
			{
				// 12 bit bin format
				effectiveRange = 51200;
			}
			else
			{
				// 8 bit bin format
				effectiveRange = 200;
			}
			
			
			position = aPosition / yMult;
			position += yOffset;
			
			return 50 + (100 * position) / effectiveRange;
		}
		
		/// <summary>
		/// Maps a 0–100 percentage of the record to a horizontal value: the percentage becomes a
		/// point index over the record length, the point offset is subtracted, and the result is
		/// scaled by the increment. Example, record length 1000, point offset 0, increment 1e-6: 10
		/// percent gives 100 points, and 100 * 1e-6 = 1e-4.
		/// </summary>
		protected internal virtual double getVPercentAsPosition(double aPercentage)
		{
			double x1, xzero;
			double xincr;
			double percent;
			double units;
			System.String v_source = CursorSource;

		    WfmpreSystemInterface wfmpreProxy = ScopeProxyRegistry.Registry.WfmpreSystemProxy;
			// The preamble proxy's source is switched to the cursor source only when the two
			// differ, ignoring case, and is switched back after the reads, so other users of that
			// proxy find their source unchanged.
			System.String lastSource = wfmpreProxy.Source;
			if (!v_source.ToUpper().Equals(lastSource.ToUpper()))
			{
				wfmpreProxy.Source = v_source;
			}
			
			xincr = wfmpreProxy.getXincr();
			
			xzero = wfmpreProxy.getPt_off();
			x1 = (double) (System.Double) wfmpreProxy.getRecordLength(v_source);
			if (!v_source.ToUpper().Equals(lastSource.ToUpper()))
			{
				wfmpreProxy.Source = lastSource;
			}

		    // return LAST SELECTED SOURCE to its original value
			percent = aPercentage * x1 / 100;
			units = (percent - xzero) * xincr;

		    return units;
		}
		
		/// <summary>
		/// Inverse of getVPercentAsPosition: position divided by increment, plus the point offset,
		/// gives a point index, which is returned as a percentage of the record length. With the
		/// values above, 1e-4/1e-6 = 100, plus 0, and 100*100/1000 = 10.
		/// </summary>
		protected internal virtual double getVPositionAsPercentage(double aPosition)
		{
			double x1, xzero;
			double xincr;
			double units;
			double position;
			System.String v_source = CursorSource;
		    WfmpreSystemInterface wfmpreProxy = ScopeProxyRegistry.Registry.WfmpreSystemProxy;
			System.String lastSource = wfmpreProxy.Source;
			if (!v_source.ToUpper().Equals(lastSource.ToUpper()))
			{
				wfmpreProxy.Source = v_source;
			}
			
			xincr = (double) (System.Double) wfmpreProxy.getXincr();
			
			int dataStart = wfmpreProxy.DataStart;
			
			// The point offset is read with DataStart forced to 1, and the earlier DataStart is
			// restored straight afterwards.
			wfmpreProxy.DataStart = 1;
			xzero = (double) (System.Double) wfmpreProxy.getPt_off();
			wfmpreProxy.DataStart = dataStart;
			
			x1 = (double) (System.Double) wfmpreProxy.getRecordLength(v_source);
			
			if (!v_source.ToUpper().Equals(lastSource.ToUpper()))
			{
				wfmpreProxy.Source = lastSource;
			}
			
			// return LAST SELECTED SOURCE to its original value
			position = xzero + aPosition / xincr;
			
			units = 100 * position / x1;
			return units;
		}
		
		/// <summary>
		/// Entries are assigned by key, so calling this again, as verifyProxyCommands does,
		/// replaces the four table entries with new Watchdog objects.
		/// </summary>
		protected internal virtual void  initializeWatchdogs()
		{
			Watchdogs["vbar1 position"] = new Watchdog("vbar1 position", this);
			
			Watchdogs["vbar2 position"] = new Watchdog("vbar2 position", this);
			
			Watchdogs["selected vbar position"] = new Watchdog("selected vbar position", this);
			
			Watchdogs["cursor function"] = new Watchdog("cursor function", this);
		}
		
		public virtual void  removeMonitorFor(System.String aTrait)
		{
			Watchdog watchdog = (Watchdog) Watchdogs[aTrait];
			if (null == watchdog)
			{
				System.Console.Error.WriteLine("CursorManager does not monitor trait: " + aTrait + "\n");
			}
			else
			{
				// Dropping the cached value means a later addMonitorFor seeds 0 again.
				CacheValues.Remove(aTrait);
				WatchdogDispatcher.getDispatcher().removeWatchdog(watchdog);
			}
		}
		// Send an event if the number has changed.
		
		public virtual void  updateScopeTrait(System.String aString)
		{
			double newValue;
			if (aString.Equals("vbar1 position"))
			{
				newValue = (double) VbarsPosition1;
				// Double.Equals(object) is true only for a boxed double of the same value, so a
				// missing cache entry always counts as a change, while the 0 seeded by
				// addMonitorFor suppresses a first reading of exactly 0. The event carries null as
				// its old value, and the cache is updated only after firing.
				if (!newValue.Equals(CacheValues[aString]))
				{
					firePropertyChange("vbar1 position", null, (System.Double) newValue);
					CacheValues[aString] = (System.Double) newValue;
				}
			}
			else if (aString.Equals("vbar2 position"))
			{
				newValue = (double) VbarsPosition2;
				if (!newValue.Equals(CacheValues[aString]))
				{
					firePropertyChange("vbar2 position", null, (System.Double) newValue);
					CacheValues[aString] = (System.Double) newValue;
				}
			}
			else if (aString.Equals("selected vbar position"))
			{
				newValue = (double) (System.Double) SelectedVbarsPosition;
				if (!newValue.Equals(CacheValues[aString]))
				{
					firePropertyChange("selected vbar position", null, (System.Double) newValue);
					CacheValues[aString] = (System.Double) newValue;
				}
			}
			else if (aString.Equals("cursor function"))
			{
				// Reading Function is enough here, because its getter stores the reply through
				// CurrentFunction, which calls firePropertyChange; no cache entry is used for this
				// trait.
				System.String answer = Function;
			}
		}
		
		public virtual void  verifyProxyCommands()
		{
		    Console.Out.WriteLine("Begin CursorSystemProxy verification");
			System.String v;
			double d;
			ScopeProxyRegistry registry = ScopeProxyRegistry.Registry;
			registry.ScopeSystemProxy.setVerbose(false);
			initializeWatchdogs();
			
			// Each function change is followed by a 2000 ms pause before readback, and any
			// exception from Thread.Sleep is swallowed.
			Function = "VBARS";
			try
			{
				System.Threading.Thread.Sleep(2000);
			}
			catch (System.Exception)
			{
			}
			
			v = Function;
		    printStringComparisonResultFor("CurrentFunction", "VBARS", v);
			
			v = Function;
		    printStringComparisonResultFor("CurrentFunction", "VBARS", v);
			
			SelectedVbar = "CURSOR1";
			v = SelectedVbar;
		    printStringComparisonResultFor("SelectedVbar", "CURSOR1", v);
			
			// Each position check writes a percentage, reads the raw position, writes that back
			// unchanged, and reads the percentage again. The result is compared with 10, passing
			// 0.01, so both conversion directions are exercised.
			SelectedVbarsPositionAsPercent = 10.0;
		    d = SelectedVbarsPosition;
			SelectedVbarsPosition = d;
			d = SelectedVbarsPositionAsPercent;
		    printDoubleComparisonResultFor("VbarsPositionAsPercent", 10.0, d, 0.01);
			
			Function = "HBARS";
			// SelectedVbar is set to CURSOR2 after the function has been switched to HBARS, so
			// this second vertical check runs with HBARS active.
			SelectedVbar = "CURSOR2";
			v = SelectedVbar;
		    printStringComparisonResultFor("SelectedVbar", "CURSOR2", v);
			
			SelectedVbarsPositionAsPercent = 10.0;
		    d = SelectedVbarsPosition;
			SelectedVbarsPosition = d;
			d = SelectedVbarsPositionAsPercent;
		    printDoubleComparisonResultFor("VbarsPositionAsPercent", 10.0, d, 0.01);
			
			Function = "HBARS";
			try
			{
				System.Threading.Thread.Sleep(2000);
			}
			catch
			{
			}
			
			// Setting SelectedHbar also changes SelectedVbar, since both write the shared field.
			SelectedHbar = "CURSOR1";
			v = SelectedHbar;
		    printStringComparisonResultFor("SelectedHbar", "CURSOR1", v);
			
			SelectedHbarsPositionAsPercent = 56.0;
		    d = SelectedHbarsPosition;
			SelectedHbarsPosition = d;
			d = SelectedHbarsPositionAsPercent;
		    printDoubleComparisonResultFor("HbarsPositionAsPercent", 56.0, d, 0.01);
			
			SelectedHbar = "CURSOR2";
			v = SelectedHbar;
		    printStringComparisonResultFor("SelectedHbar", "CURSOR2", v);
			
			SelectedHbarsPositionAsPercent = 56.0;
		    d = SelectedHbarsPosition;
			SelectedHbarsPosition = d;
			d = SelectedHbarsPositionAsPercent;
		    printDoubleComparisonResultFor("HbarsPositionAsPercent", 56.0, d, 0.01);
			
			Function = "PAIRED";
			try
			{
				System.Threading.Thread.Sleep(2000);
			}
			catch
			{
			}
			
			// The check ends by turning the cursor state off.
			Function = "OFF";
			
		    Console.Out.WriteLine("CursorSystemProxy verification complete\n");
		}
	}
}

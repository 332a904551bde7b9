/*
 * Describes one waveform transfer: the target waveform, source name, and start and stop percent
 * (default 0 to 100). It hands itself to the registry's waveform access proxy, which does the
 * reading.
 */
using System;
using beltara.apps.dso.proxies;

namespace beltara.api.tds.waveform
{
	public class ScopeWaveformImporter:WaveformImporter
	{
		private Waveform client;
		private System.String sourceName;
		private int clientDataType;
		private double start;
		private double stop;
		
		virtual public System.String SourceName
		{
			get
			{
				return sourceName;
			}
			
			set
			{
				sourceName = value;
			}
			
		}
		virtual public double StartPercent
		{
			get
			{
				return start;
			}
			
			set
			{
				start = value;
			}
			
		}
		virtual public double StopPercent
		{
			get
			{
				return stop;
			}
			
			set
			{
				stop = value;
			}
			
		}
		virtual public Waveform Waveform
		{
			get
			{
				return client;
			}
			
			// A null waveform throws here when DataType is read.
			set
			{
				client = value;
				clientDataType = value.DataType;
			}
			
		}
		
		/// <summary>
		/// Type codes matching Waveform.DataType; DoubleWaveform reports 4.
		/// </summary>
		internal int BYTE = 0;
		internal int SHORT = 1;
		internal int INT = 2;
		internal int FLOAT = 3;
		internal int DOUBLE = 4;
		
		public ScopeWaveformImporter(Waveform wfm, System.String src)
		{
			client = wfm;
			clientDataType = wfm.DataType;
			sourceName = src;
			start = 0.0;
			stop = 100.0;
		}
		
		public virtual void  importWaveform()
		{
			try
			{
				// Uses a default cap of 32,000,000 elements.
				importWaveform(32000000);
			}
			catch (WaveformImportException e)
			{
				throw e;
			}
		}
		
		public virtual void  importWaveform(int maxElements)
		{
			WaveformAccessInterface proxy = ScopeProxyRegistry.Registry.WaveformAccessProxy;
			try
			{
				proxy.importWaveformFor(this, maxElements);
			}
			catch (System.Exception)
			{
				// Any proxy failure is rethrown as a new WaveformImportException without the
				// proxy's exception attached.
				throw new WaveformImportException();
			}
		}
	}
}

namespace beltara.api.tds.waveform 
{
	using ScopeProxyRegistry = beltara.apps.dso.proxies.ScopeProxyRegistry;

	/// <summary> For use in exporting a non host based waveform.
	/// Files are for use in Scope only; not for the purpose of transfering between different hosts.
	/// </summary>
	public class ScopeWaveformExporter : WaveformExporter
	{
		/// <summary> Destination filename.</summary>
		virtual public string DestinationName
		{
			get
			{
				return destinationName;
			}
			
			set
			{
				destinationName = value;
			}
			
		}
		virtual public Waveform Waveform
		{
			get
			{
				return source;
			}
			
			set
			{
				source = value;
			}
			
		}
		private Waveform source;
		private string destinationName;
		
		/// <summary>Constructs a ScopeWaveFormExporter with source, wfm, and destination, dest.</summary>
		/// <param name="wfm">waveform being exported.
		/// </param>
		/// <param name="dest">name of destination file.
		/// </param>
		public ScopeWaveformExporter(Waveform wfm, string dest)
		{
			source = wfm;
			destinationName = dest;
		}
		
		/// <summary>Exports the waveform.</summary>
		public virtual void  exportWaveform()
		{
			try
			{
				// Export goes through the scope's waveform access proxy, so the file exists only
				// on the scope side.
				ScopeProxyRegistry.Registry.WaveformAccessProxy.exportWaveformFor(this);
			}
			catch (WaveformExportException wee)
			{
				// Export exceptions are passed on to the caller; a null reference, for example a
				// missing proxy, is only logged, so the caller gets no signal that the export
				// failed.
				throw wee;
			}
			catch (System.NullReferenceException e)
			{
				SupportClass.WriteStackTrace(e, System.Console.Error);
			}
		}
		
		
		/// <summary>Export waveform with specific start and length values.</summary>
		public virtual void  exportWaveform(int startPoint, int exportLength)
		{
			try
			{
				ScopeProxyRegistry.Registry.WaveformAccessProxy.exportWaveformFor(this, startPoint, exportLength);
			}
			catch (WaveformExportException wee)
			{
				throw wee;
			}
			catch (System.NullReferenceException npe)
			{
				SupportClass.WriteStackTrace(npe, System.Console.Error);
			}
		}
	}
}

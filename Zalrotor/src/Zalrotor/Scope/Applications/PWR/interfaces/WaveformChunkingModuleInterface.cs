using System;
using System.Collections;
namespace Zalrotor.Scope.Applications.PWR.interfaces
{
	
	/// <summary>This interface handles the chunking of waveforms for the measurements.
	/// 
	/// </summary>
	public interface WaveformChunkingModuleInterface
	{
		/// <returns> the ChuckVector
		/// </returns>
		System.Collections.ArrayList ChuckVector
		{
			get;
			
		}
		/// <returns> the NumberOfChunks
		/// </returns>
		int NumberOfChunks
		{
			get;
			
		}
		/// <returns> the ChunkingRequired
		/// </returns>
		bool ChunkingRequired
		{
			// Set before performChunkingOperation, because it decides whether splitting happens.
			get;
			
			set;
			
		}
		/// <returns> the CursorGatingRequired
		/// </returns>
		bool CursorGatingRequired
		{
			get;
			
			set;
			
		}
		/// <returns> the FirstChunk
		/// </returns>
		bool FirstChunk
		{
			// First and last chunk flags let measurements reset at the start and finish at the
			// end.
			get;
			
			set;
			
		}
		/// <returns> the LastChunk
		/// </returns>
		bool LastChunk
		{
			get;
			
			set;
			
		}
		/// <returns> the EnumerationObject
		/// </returns>
		System.Collections.ArrayList EnumerationObject
		{
			get;
			
		}
		
		/// <param name="sourceName">
		/// </param>
		/// <returns> recordlength
		/// </returns>
		/// <summary> To get the Record Length of the waveform.</summary>
		int getRecordLength(string sourceName);
		/// <summary> performChunkingOperation </summary>
		/// <param name="source"> 
		/// </param>
		void  performChunkingOperation(string source);
		/// <summary> setImportRequired </summary>
		/// <param name="newImportRequired"> 
		/// </param>
		void  setImportRequired(bool newImportRequired);
		/// <summary> set the Record Length of the waveform.</summary>
		void  setRecordLength(int newFieldRecordLength);
		/// <summary> invokeCursorforimport </summary>
		/// <param name="source"> 
		/// </param>
		void  invokeCursorforimport(string source);
		/// <summary> Set the Range of the cursor when user tryies to import waveform</summary>
		void  setCursorRangeforWfmImport();
		/// <summary>
		/// Record length inside the cursor gate, starting at getGatingStartIndex.
		/// </summary>
		int getGatedRecordlength(string Source);
		int getGatingStartIndex(string Source);
		double getRefSamplingRate(string source);
		/// <summary>
		/// Cursor positions for waveform import, given as a percentage of the record.
		/// </summary>
		double getCURSOR_WFM_IMPORT_START_PERCENTAGE();
		double getCURSOR_WFM_IMPORT_STOP_PERCENTAGE();
		void  setCURSOR_WFM_IMPORT_START_PERCENTAGE(double newCURSOR_WFM_IMPORT_START_PERCENTAGE);
		void  setCURSOR_WFM_IMPORT_STOP_PERCENTAGE(double newCURSOR_WFM_IMPORT_STOP_PERCENTAGE);
	}
}

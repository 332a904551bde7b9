using System;
using System.Collections;
using System.IO;
using System.Text;
using System.ComponentModel;
namespace beltara.util
{
	
	/// <summary> 
	/// RecordLogger stores the results objects it receives to a persistent medium.
	/// The results are simply appended to the end of the file. Table column headings are not
	/// placed at the head of the file.
	/// The results stored are any results obtained from performing measurements:
	/// minimum, maximum: etc  as well as screen shots and acquired waveforms.
	/// However, they are stored inside an array - and an array cannot be stored in a file stream. 
	/// Care must be taken to translate all records into storable objects before attempting persistent
	/// storage. 
	/// </summary>
	public class RecordLogger:ResultLogger
	{
		virtual public RecordProvider RecordProvider
		{
			get
			{
				return (RecordProvider) ValueSource;
			}
			
			set
			{
				ValueSource = value;
			}
			
		}
		
		/// <summary> 
		/// The concstructor initializes the log with a RecordProvider.
		/// </summary>
		public RecordLogger(RecordProvider aProvider):base(aProvider)
		{
		}
		
		private int recordsWritten = 0;
		
		/// <summary> 
		/// Appends each record as a comma-separated line to the destination file.
		/// 
		/// </summary>
		protected internal virtual void  addRecordsToFile(System.Collections.ArrayList recordSet)
		{
			
			
			try
			{
				System.Collections.IEnumerator setIterator = recordSet.GetEnumerator();
				// The file is named from Directory plus DestinationName plus ".csv" and opened
				// read-write.
				System.IO.FileStream recordFile = SupportClass.RandomAccessFileSupport.CreateRandomAccessFile(Directory + DestinationName + ".csv", "rw");
				// The file is positioned at its end, so every call appends and nothing already
				// written is changed.
				recordFile.Seek(recordFile.Length, System.IO.SeekOrigin.Begin);
				while (setIterator.MoveNext())
				{
					// Each record has to be an ArrayList. Any other type raises a cast failure and
					// ends the write through the catch below.
					System.Collections.IEnumerator singleRecord = ((System.Collections.ArrayList) setIterator.Current).GetEnumerator();
					System.Object recordElement;
					System.Text.StringBuilder lineBuffer = new System.Text.StringBuilder();
					bool firstElement = true;
					while (singleRecord.MoveNext())
					{
						if (!firstElement)
						{
							lineBuffer.Append(",");
						}
						firstElement = false;
						recordElement = singleRecord.Current;
						// A null element leaves an empty field between the commas, so the column
						// positions stay aligned.
						if (!(null == recordElement))
						{
							lineBuffer.Append(recordElement);
						}
					}
					lineBuffer.Append("\r\n");
					SupportClass.RandomAccessFileSupport.WriteBytes(lineBuffer.ToString(), recordFile);
				}
				recordFile.Close();
			}
			catch (System.Exception)
			{
				// Every failure, including a cast failure, is only printed. The stream is not
				// closed on this path, and lines written before the failure stay in the file.
				System.Console.Error.WriteLine("File Write Error");
			}
		}
		
		/// <summary> 
		/// This method handles changes to records, and saves them to a file. This, unlike the other
		/// records objects, does not discriminate between a record addition and a record change. Both
		/// events are treated equally by simply appending the result to the end of the file.
		/// </summary>
		protected internal override void  processResultEvent(System.Object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
		{
			// Only the records added since the last event are appended.
			System.Collections.ArrayList records = this.RecordProvider.ResultRecords;
			if (recordsWritten > records.Count)
			{
				recordsWritten = 0;
			}
			addRecordsToFile(records.GetRange(recordsWritten, records.Count - recordsWritten));
			recordsWritten = records.Count;
		}
		
		/// <summary> 
		/// Handle a records list event. This does nothing in our implementation.
		/// </summary>
		protected internal override void  processResultsEvent(System.Object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
		{
		}
	}
}

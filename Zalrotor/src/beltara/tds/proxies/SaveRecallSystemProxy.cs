/*
 * Turns save, recall and delete operations into GPIB command strings sent through Device, which
 * the constructor assigns. File-based commands then call checkFileErrors, which reads queued
 * instrument errors from the registry's event dispatcher. Code 256 becomes FileNotFoundException
 * and codes 250–259 become IOException. Deletes use checkErrors, which also prints each code.
 * Numbered setup save/recall and factory recall send without any check. The allocation members
 * never contact the instrument and return fixed values.
 */
using System;
using System.IO;
using beltara.apps.dso.proxies;
using beltara.api.gpib;

namespace beltara.tds.proxies
{
    public class SaveRecallSystemProxy : AbstractGpibProxy, SaveRecallSystemInterface
    {		
        public virtual int AllocateWaveformFree
		{
			//Null pattern useful for initial testing
			get
			{
				return(32000000);	//Assume full length of one channel x 2 bytes/sample
			}
			
		}

		public virtual string SaveWaveformFileFormat
		{
			// This property provides the waveform file format of the target instrument
			// Valid settings are INTERNAL or SPREADSHEET
			
			get
			{
				string rString = Device.getReplyForQuery("SAVE:WAVEFORM:FILEFORMAT?");
				return(rString);
			}
			set
			{
				// The value is sent as given after a space, for example "SAVE:WAVEFORM:FILEFORMAT
				// SPREADSHEET".
				Device.send("SAVE:WAVEFORM:FILEFORMAT " + value);
			}
			
		}
		
        public SaveRecallSystemProxy(GpibDevice aDevice):base()
        {
				Device = aDevice;
		}

		public virtual void  allocateWaveform(string target, int length)
		{
			//	Yet another noop
		}
		
		public virtual void  allocateWaveformRef(int target, int length)
		{
			//	Yet another noop - doesn't exist in TDS7000 SW
		}
		
		public virtual void  checkErrors()
		{
			int er = 0;
			// The loop ends only when Error reports false. Codes outside 250–259 are printed and
			// skipped.
			while (ScopeProxyRegistry.Registry.EventDispatcherProxy.Error)
			{
				er = ScopeProxyRegistry.Registry.EventDispatcherProxy.readError();
				System.Console.Error.WriteLine(er);
				if ((er >= 250) && (er < 260))
				{
					throw new System.IO.IOException();
				}
			}
			
		}
		
		public virtual void  checkFileErrors()
		{
			int er = 0;
			while (ScopeProxyRegistry.Registry.EventDispatcherProxy.Error)
			{
				er = ScopeProxyRegistry.Registry.EventDispatcherProxy.readError();
				// Code 256 is tested first because it also lies within 250–259. Swapping the two
				// tests would report it as a plain IOException.
				if (256 == er)
				{
					throw new System.IO.FileNotFoundException();
				}
				if ((er >= 250) && (er < 260))
				{
					throw new System.IO.IOException();
				}
			}		
		}
		
		public virtual void deleteSetup(int setupNumber)
		{
			Device.send(":DELETE:SETUP " + setupNumber);
			checkErrors();
		}
		public virtual void deleteSetupAll()
		{
			// Deletes setups 1 through 10 in order. The first delete that throws stops the rest.
			for (int i = 1; i <= 10; i++)
			{
				deleteSetup(i);
			}
		}

		public virtual void deleteWaveform(string aWfmName)
		{
			Device.send(":DELETE:WAVEFORM " + aWfmName);
			checkErrors();
		}
		
		public virtual int getAllocateWaveformRef(int referenceNumber)
		{
			//This one is NOT used in the Saverecall systems
			//presently, and doesn't exist in the TDS7000
			return(1);
		}


		public virtual void  recallAcqData(string source, string target)
		{
			// Only the source is quoted. Source "a.wfm" with target "REF1" sends RECALL:ACQDATA
			// "a.wfm",REF1.
			Device.send("RECALL:ACQDATA \"" + source + "\"," + target);
			checkFileErrors();
		}
		
		public virtual void  recallFactorySetup()
		{
			Device.send("RECALL:SETUP FACTORY");
		}
		
		public virtual void  recallImageHistogram(string source)
		{
			Device.send("RECALL:IMAGEHISTOGRAM \"" + source + "\"");
			checkFileErrors();
		}

		public virtual void  recallSetup(int setupNumber)
		{
			Device.send("RECALL:SETUP " + setupNumber);
		}
		
		public virtual void  recallSetup(System.String filepath)
		{
			Device.send("RECALL:SETUP \"" + filepath + "\"");
			checkFileErrors();
		}
		
		public virtual void  recallWaveform(string source, int target)
		{
			// The target number becomes a reference name: recallWaveform("x.wfm", 2) sends
			// RECALL:WAVEFORM "x.wfm", REF2.
			Device.send("RECALL:WAVEFORM \"" + source + "\", REF" + target);
			checkFileErrors();
		}
		
		public virtual void  saveAcqData(string source, string target)
		{
			Device.send("SAVE:ACQDATA " + source + ",\"" + target + "\"");
			checkFileErrors();
		}
		
		public virtual void  saveImageHistogram(string filePath)
		{
			Device.send("SAVE:IMAGEHISTOGRAM \"" + filePath + "\"");
			checkFileErrors();
		}
		
		public virtual void  saveSetup(int setupNumber)
		{
			Device.send("SAVE:SETUP " + setupNumber);
		}

		public virtual void  saveSetup(string filepath)
		{
			Device.send("SAVE:SETUP \"" + filepath + "\"");
			checkFileErrors();
		}
		
		public virtual void  saveWaveform(string source, string target)
		{
			GpibDevice device = Device;
			int oldTimeout = device.Timeout;
			// The timeout is raised to 15 for this save only. The finally block restores the old
			// value even when checkFileErrors throws.
			device.Timeout = 15;
			try
			{
				device.send("SAVE:WAVEFORM " + source + ",\"" + target + "\"");
				checkFileErrors();
			}
			finally
			{
				device.Timeout = oldTimeout;
			}
		}

		public virtual void  saveWaveformToRef(string source, int target)
		{
			Device.send("SAVE:WAVEFORM " + source + ",REF" + target);
			checkFileErrors();
		}

		public virtual void  saveWaveformToRef(string source, string target)
		{
			// Sends the same command as saveWaveform, but keeps the current device timeout.
			Device.send("SAVE:WAVEFORM " + source + ",\"" + target + "\"");
			checkFileErrors();
		}

		/// <summary>
		/// Runs save and recall of a waveform and a setup on CH1 using one test file name. Each
		/// step has its own try block, so one failure is printed and the next step still runs. It
		/// ends by comparing two allocation values against expected numbers with a 0.01 tolerance.
		/// </summary>
		public virtual void verifyProxyCommands()
		{
			string   targetFile = "valid987.wfm";
			

			// Save
			System.Console.Out.WriteLine("Begin SaveWaveform verification");
			System.Console.Out.WriteLine("SaveWaveform " + targetFile);
			try
			{
				saveWaveform("CH1", targetFile);
			}
			catch (System.Exception e)
			{
				System.Console.Out.WriteLine("***Failed, throws exception " + e);
			}
			
			System.Console.Out.WriteLine("Begin RecallWaveform verification");
			//Recall
			System.Console.Out.WriteLine("RecallWaveform " + targetFile);
			try
			{
				recallWaveform(targetFile, 1);
			}
			
			catch (System.Exception e)
			{
				System.Console.Out.WriteLine("***Failed, throws exception " + e);
			}
			
			//Save
			System.Console.Out.WriteLine("save:setup " + targetFile);
			try
			{
				saveSetup(targetFile);
			}
			
			catch (System.Exception e)
			{
				System.Console.Out.WriteLine("***Failed, throws exception " + e);
			}
			
			//Recall
			System.Console.Out.WriteLine("recall:setup " + targetFile);
			try
			{
				recallSetup(targetFile);
			}
			
			catch (System.Exception e)
			{
				System.Console.Out.WriteLine("***Failed, throws exception " + e);
			}
			
			//Set
			System.Console.Out.WriteLine("allocateWaveform REF1, 15000 ");
			try
			{
				allocateWaveform("REF1", 15000);
				allocateWaveform("REF2", 15000);
				allocateWaveform("REF3", 15000);
				allocateWaveform("REF4", 15000);
			}
			
			catch (System.Exception e)
			{
				System.Console.Out.WriteLine("***Failed, throws exception " + e);
			}

			//Get
			double result  = getAllocateWaveformRef(1);
			printDoubleComparisonResultFor("getAllocateWaveformRef1", 15000, result, 0.01);	
			
			
			//Get
			result  = AllocateWaveformFree;
			printDoubleComparisonResultFor("getAllocateWaveformFree", 199972, result, 0.01);
			
			System.Console.Out.WriteLine("SaveRecallSystemProxy verification complete\n");
		}
	}
}

/*
 * Saves a waveform to a binary file and loads one back. The file holds an int32 data-type code,
 * four doubles (horizontal offset, horizontal scale, vertical offset, vertical scale), an int32
 * length, and then that many samples in the stored type. recall reads the header in the same order
 * that save writes it. It then converts each sample from the file's type into the type the
 * waveform had when the agent was built, using C# casts. Each read or write step is wrapped
 * separately; on an IOException it prints a message to standard error and returns at once.
 */
using System;
using System.IO;
using beltara.util;

namespace beltara.api.tds.waveform
{
 public class WfmFilePersistenceAgent : WfmPersistenceAgent {
       /// <summary>
       /// These codes are compared with both the waveform's DataType and the code stored in the
       /// file, so changing their values changes how existing files are read.
       /// </summary>
       internal const int BYTE = 0;
       internal const int SHORT = 1;
       internal const int INT = 2;
       internal const int FLOAT = 3;
       internal const int DOUBLE = 4;

       /// <summary>
       /// Create file persistence agent to load or save the trace
       /// </summary>
       /// <param name="src"> src: file source</param>
       public WfmFilePersistenceAgent (Waveform wfm, string src) {
	 // The data type is captured once here, so recall and save use the waveform's type at
	 // construction time and not any later change.
	 client = wfm;
	 clientDataType = wfm.DataType;
	 sourceName = src;
       }

       public override void recall () {
	 int i;
	 FileStream inStream = null;
	 int val = 0;
	 try {inStream = 
	 new FileStream (sourceName, FileMode.Open, FileAccess.Read);}
	 catch (IOException e) {
	   Console.Error.WriteLine ("Can't open " + sourceName);
	   return;}
	 BinaryReader dataInStream = new BinaryReader (inStream);
	 // EndOfStreamException is an IOException, so a file too short for any header field or sample
	 // takes the "Read error" path.
	 try {val = dataInStream.ReadInt32 ();}
	 catch (IOException e) {
	   Console.Error.WriteLine ("Read error on " + sourceName);
	   return;}

	 try {client.HorizontalOffset = dataInStream.ReadDouble ();}
	 catch (IOException e) {
	   Console.Error.WriteLine ("Read error on " + sourceName);
	   return;}

	 try {client.HorizontalScale = dataInStream.ReadDouble ();}
	 catch (IOException e) {
	   Console.Error.WriteLine ("Read error on " + sourceName);
	   return;}

	 try {client.VerticalOffset = dataInStream.ReadDouble ();}
	 catch (IOException e) {
	   Console.Error.WriteLine ("Read error on " + sourceName);
	   return;}

	 try {client.VerticalScale = dataInStream.ReadDouble ();}
	 catch (IOException e) {
	   Console.Error.WriteLine ("Read error on " + sourceName);
	   return;}

	 // The sample loops below are bounded by this Length, so the waveform's data array must be
	 // able to hold that many samples.
	 try {client.Length = dataInStream.ReadInt32 ();}
	 catch (IOException e) {
	   Console.Error.WriteLine ("Read error on " + sourceName);
	   return;}
	 
	 // The outer switch picks the waveform's own type and the inner switch picks the stored type.
	 // A stored BYTE code, or any code without a case, leaves the samples unread. Narrowing casts
	 // apply as in C#: stored 3.9 becomes 3 in an integer waveform, and an int of 70000 becomes
	 // 4464 in a short waveform.
	 switch (clientDataType) {
	 case SHORT:
	   switch (val) {
          case SHORT:
	     for (i = 0; i < client.Length; i++) {
	       try {((ShortWaveform)client).getData ()
		       [i] = dataInStream.ReadInt16 ();}
	       catch (IOException e) {
		 Console.Error.WriteLine ("Read error on " + sourceName);
		 return;
	       }
	     }
	     break;
          case INT:
	     for (i = 0; i < client.Length; i++) {
	       try {((ShortWaveform)client).getData ()[
		       i] = (short)dataInStream.ReadInt32 ();}
	       catch (IOException e) {
		 Console.Error.WriteLine ("Read error on " + sourceName);
		 return;
	       }
	     }
	     break;
	   case FLOAT:
	     for (i = 0; i < client.Length; i++) {
	       try {((ShortWaveform)client).getData ()[
		       i] = (short)dataInStream.ReadSingle ();}
	       catch (IOException e) {
		 Console.Error.WriteLine ("Read error on " + sourceName);
		 return;
	       }
	     }
	     break;
	   case DOUBLE:
	     for (i = 0; i < client.Length; i++) {
	       try {((ShortWaveform)client).getData ()[
		       i] = (short)dataInStream.ReadDouble ();}
	       catch (IOException e) {
		 Console.Error.WriteLine ("Read error on " + sourceName);
		 return;
	       }
	     }
	     break;
	   }
	   break;
	 case INT:
	   switch (val) {
	   case SHORT:
	     for (i = 0; i < client.Length; i++) {
	       try {((IntWaveform)client).getData ()
		       [i] = dataInStream.ReadInt16 ();}
	       catch (IOException e) {
		 Console.Error.WriteLine ("Read error on " + sourceName);
		 return;
	       }
	     }
	     break;
	   case INT:
	     for (i = 0; i < client.Length; i++) {
	       try {((IntWaveform)client).getData ()[
		       i] = dataInStream.ReadInt32 ();}
	       catch (IOException e) {
		 Console.Error.WriteLine ("Read error on " + sourceName);
		 return;
	       }
	     }
	     break;
	   case FLOAT:
	     for (i = 0; i < client.Length; i++) {
	       try {((IntWaveform)client).getData ()[
		       i] = (int)dataInStream.ReadSingle ();}
	       catch (IOException e) {
		 Console.Error.WriteLine ("Read error on " + sourceName);
		 return;
	       }
	     }
	     break;
	   case DOUBLE:
	     for (i = 0; i < client.Length; i++) {
	       try {((IntWaveform)client).getData ()[
		       i] = (int)dataInStream.ReadDouble ();}
	       catch (IOException e) {
		 Console.Error.WriteLine ("Read error on " + sourceName);
		 return;
	       }
	     }
	     break;
	   }
	   break;
	 case FLOAT:
	   switch (val) {
	   case SHORT:
	     for (i = 0; i < client.Length; i++) {
	       try {((FloatWaveform)client).Data[i] = 
		       dataInStream.ReadInt16 ();}
	       catch (IOException e) {
		 Console.Error.WriteLine ("Read error on " + sourceName);
		 return;
	       }
	     }
	     break;
	   case INT:
	     for (i = 0; i < client.Length; i++) {
	       try {((FloatWaveform)client).Data[i] = 
		       dataInStream.ReadInt32 ();}
	       catch (IOException e) {
		 Console.Error.WriteLine ("Read error on " + sourceName);
		 return;}
	     }
	     break;
	   case FLOAT:
	     for (i = 0; i < client.Length; i++) {
	       try {((FloatWaveform)client).Data[i] = 
		       (float)dataInStream.ReadSingle ();}
	       catch (IOException e) {
		 Console.Error.WriteLine ("Read error on " + sourceName);
		 return;
	       }
	     }
	     break;
	   case DOUBLE:
	     for (i = 0; i < client.Length; i++) {
	       try {((FloatWaveform)client).Data[i] = 
		       (float)dataInStream.ReadDouble ();}
	       catch (IOException e) {
		 Console.Error.WriteLine ("Read error on " + sourceName);
		 return;
	       }
	     }
	     break;
	   }
	   break;
	 case DOUBLE:
	   switch (val) {
	   case SHORT:
	     for (i = 0; i < client.Length; i++) {
	       try {((DoubleWaveform)client).Data[i] = 
		       dataInStream.ReadInt16 ();}
	       catch (IOException e) {
		 Console.Error.WriteLine ("Read error on " + sourceName);
		 return;
	       }
	     }
	     break;
	   case INT:
	     for (i = 0; i < client.Length; i++) {
	       try {((DoubleWaveform)client).Data[i] = 
		       dataInStream.ReadInt32 ();}
	       catch (IOException e) {
		 Console.Error.WriteLine ("Read error on " + sourceName);
		 return;
	       }
	     }
	     break;
	   case FLOAT:
	     for (i = 0; i < client.Length; i++) {
	       try {((DoubleWaveform)client).Data[i] = 
		       dataInStream.ReadSingle ();}
	       catch (IOException e) {
		 Console.Error.WriteLine ("Read error on " + sourceName);
		 return;
	       }
	     }
	     break;
	   case DOUBLE:
	     for (i = 0; i < client.Length; i++) {
	       try {((DoubleWaveform)client).Data[i] = 
		       (double)dataInStream.ReadDouble ();}
	       catch (IOException e) {
		 Console.Error.WriteLine ("Read error on " + sourceName);
		 return;
	       }
	     }
	     break;
	   }
	   break;
	 }
	 dataInStream.Close ();
       }

       public override void save () {
	 int i;
	 FileStream dataOutStream = null;
	 try {dataOutStream = 
	 new FileStream (sourceName, FileMode.Create);}
	 catch (IOException e) {
	   Console.Error.WriteLine ("Can't open " + sourceName);
	   return;}
	 BinaryWriter dataOut = new BinaryWriter (dataOutStream);
		
	 try {dataOut.Write (client.DataType);}
	 catch (IOException e) {
	   Console.Error.WriteLine ("Write error on " + sourceName);
	   return;}
	 
	 try {dataOut.Write (client.HorizontalOffset);}
	 catch (IOException e) {
	   Console.Error.WriteLine ("Write error on " + sourceName);
	   return;}

	 try {dataOut.Write (client.HorizontalScale);}
	 catch (IOException e) {
	   Console.Error.WriteLine ("Write error on " + sourceName);
	   return;}

	 try {dataOut.Write (client.VerticalOffset);}
	 catch (IOException e) {
	   Console.Error.WriteLine ("Write error on " + sourceName);
	   return;}

	 try {dataOut.Write (client.VerticalScale);}
	 catch (IOException e) {
	   Console.Error.WriteLine ("Write error on " + sourceName);
	   return;}

	 try {dataOut.Write (client.Length);}
	 catch (IOException e) {
	   Console.Error.WriteLine ("Write error on " + sourceName);
	   return;}

	 // Samples are written in the waveform's own type, through the matching BinaryWriter.Write
	 // overload. Their byte sizes therefore match the ReadInt16, ReadInt32, ReadSingle or
	 // ReadDouble that recall uses for the same code.
	 switch (clientDataType) {
	 case SHORT:
	   for (i = 0; i < client.Length; i++) {
	     try {dataOut.Write (((ShortWaveform)client).getData ()[i]);}
	     catch (IOException e) {
	       Console.Error.WriteLine ("Write error on " + sourceName);
	       return;
	     }
	   }
	   break;
	 case INT:
	   for (i = 0; i < client.Length; i++) {
	     try {dataOut.Write (((IntWaveform)client).getData ()[i]);}
	     catch (IOException e) {
	       Console.Error.WriteLine ("Write error on " + sourceName);
	       return;
	     }
	   }
	   break;
	 case FLOAT:
	   for (i = 0; i < client.Length; i++) {
	     try {dataOut.Write (((FloatWaveform)client).Data[i]);}
	     catch (IOException e) {
	       Console.Error.WriteLine ("Write error on " + sourceName);
	       return;
	     }
	   }
	   break;
	 case DOUBLE:
	   for (i = 0; i < client.Length; i++) {
	     try {dataOut.Write (((DoubleWaveform)client).Data[i]);}
	     catch (IOException e) {
	       Console.Error.WriteLine ("Write error on " + sourceName);
	       return;
	     }
	   }
	   break;
	 }
	 // Closing the writer flushes buffered bytes and closes the underlying FileStream.
	 dataOut.Close ();
       }
 }
}

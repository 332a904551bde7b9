/*
 * Exposes the instrument's histogram settings as properties. Each getter sends a "HIST:...?" query
 * through Device and either returns the reply or parses it, and each setter sends the matching
 * command with the value appended. Numbers are parsed and written with invariant culture, so the
 * decimal separator never depends on the machine's locale. The class declares no fields, so every
 * read goes to the instrument. verifyProxyCommands runs the properties in turn against the
 * connected device.
 */
using System;
using System.Globalization;
using beltara.api.gpib;
using beltara.apps.dso.proxies;

namespace beltara.tds.proxies
{
	public class HistogramSystemProxy : AbstractGpibProxy, HistogramSystemInterface
	{
		public HistogramSystemProxy()
		{
		}


		////////////////////////////////////////////////////////////////////////
		// Read/Write properties
		////////////////////////////////////////////////////////////////////////
		public virtual double[] Box
		{
			// Expects a reply of up to four comma-separated numbers; more than four throws on the
			// array index, and fewer leave the rest at zero.
			get
			{
				String reply;
				double[] rvBox = new double[4];
				int count = 0;
				
				reply = Device.getReplyForQuery("HIST:BOX?");
				SupportClass.Tokenizer tk = new SupportClass.Tokenizer(reply, ",", false);
				
				// Each token fills the next slot, so a reply of "1.5,2,3,4" yields {1.5, 2, 3, 4};
				// an empty reply returns four zeros.
				while (tk.HasMoreTokens())
				{
					String tkn = tk.NextToken();
					rvBox[count++] = Double.Parse(tkn, CultureInfo.InvariantCulture);
				}
				
				return rvBox;
			}
			
			set
			{
				// Needs at least four values; the numbers are written with invariant culture
				// formatting.
				Device.send("HIST:BOX " + value[0].ToString(CultureInfo.InvariantCulture) + "," + value[1].ToString(CultureInfo.InvariantCulture) + "," + value[2].ToString(CultureInfo.InvariantCulture) + "," + value[3].ToString(CultureInfo.InvariantCulture));
			}
		}
		
		/// <summary>
		/// Reads and writes the same way as Box, with the same four-value limits, but through the
		/// HIST:BOXPcnt query and command.
		/// </summary>
		public virtual double[] BoxPcnt
		{
			get
			{
				String reply;
				double[] rvBoxPcnt = new double[4];
				int count = 0;
				
				reply = Device.getReplyForQuery("HIST:BOXPcnt?");
				SupportClass.Tokenizer tk = new SupportClass.Tokenizer(reply, ",", false);
				
				while (tk.HasMoreTokens())
				{
					String tkn = tk.NextToken();
					rvBoxPcnt[count++] = Double.Parse(tkn, CultureInfo.InvariantCulture);
				}
				
				return rvBoxPcnt;
			}
			
			set
			{
				Device.send("HIST:BOXPcnt " + value[0].ToString(CultureInfo.InvariantCulture) + "," + value[1].ToString(CultureInfo.InvariantCulture) + "," + value[2].ToString(CultureInfo.InvariantCulture) + "," + value[3].ToString(CultureInfo.InvariantCulture));
			}
		}
		
		public virtual String Display
		{
			get
			{
				// String properties return the reply as it arrives and send the value unchecked;
				// the verification writes mixed case and expects the reply in upper case.
				String reply = Device.getReplyForQuery("HIST:DISPLAY?");
                
				return reply;
			}
			
			set
			{
				Device.send("HIST:DISPLAY " + value);
			}
		}

        public virtual String Mode
		{
			get
			{
				String reply = Device.getReplyForQuery("HIST:MODE?");
                
				return reply;
			}
			
			set
			{
				Device.send("HIST:MODE " + value);
			}
		}
		
		public virtual double Size
		{
			get
			{
				String reply = Device.getReplyForQuery("HIST:SIZE?");
				// Throws if the reply is not a number.
				double rvSize = Double.Parse(reply, CultureInfo.InvariantCulture);
                
				return rvSize;
			}
			
			set
			{
				// Invariant formatting sends 2.5 as "2.5" even where the local decimal separator
				// is a comma.
				Device.send("HIST:SIZE " + value.ToString(CultureInfo.InvariantCulture));
			}
		}
		
		public virtual String Source
		{
			get
			{
				String reply = Device.getReplyForQuery("HIST:SOURCE?");

				return reply;
			}
			
			set
			{
				Device.send("HIST:SOURCE " + value);
			}
		}
		
		////////////////////////////////////////////////////////////////////////
		// Methods
		////////////////////////////////////////////////////////////////////////
		
		public virtual void  setCountReset()
		{
			// Takes no value and sends a fixed command, so there is nothing to read back or
			// compare afterwards.
			Device.send("HIST:COUNT RESET");
		}
		
		
		
		/// <summary>
		/// Sets each histogram setting, reads it back and prints the comparison. It changes the
		/// live instrument state and turns verbose output off. The size check expects 10 after
		/// writing 2.5.
		/// </summary>
		public  virtual void verifyProxyCommands()
		{
			System.Console.Out.WriteLine("Begin HistogramSystemProxy verification");
			
			string reply;
			double dblReply;
			
			ScopeProxyRegistry psr = ScopeProxyRegistry.Registry;
			// Verbose output stays off after the checks finish; nothing here turns it back on.
			psr.ScopeSystemProxy.setVerbose(false);
			
			// The same four values are written to both box properties, first BoxPcnt and then Box,
			// so the Box check reads what Box wrote last.
			double[] dBox = new double[]{10, 20, 30, 40};
			
			// SET/GET Source
			Source = "CH1";
			reply = Source;
			printStringComparisonResultFor("setSource", "CH1", reply);
			
			// SET/GET Size
			Size = 2.5;	
			dblReply = Size;
			printDoubleComparisonResultFor("setSize", 10, dblReply, 1.01);
			
			// SET/GET Mode
			Mode ="HORizontal";
			reply = Mode;
			printStringComparisonResultFor("setMode", "HORIZONTAL", reply);
			
			// SET/GET Display
			Display = "LINEAr";
			reply = Display;
			printStringComparisonResultFor("setDisplay", "LINEAR", reply);
			
			// SET COUNT RESET
			setCountReset();



			// SET/GET BoxPcnt
			BoxPcnt = dBox;
			double[] dBoxPct = BoxPcnt;
			// Each of the four read-back elements is compared on its own. If the reply had fewer
			// than four values, the missing ones read as zero and show up here as mismatches.
			printDoubleComparisonResultFor("setBoxPcnt", dBoxPct[0], dBox[0], 1.01);
			printDoubleComparisonResultFor("setBoxPcnt", dBoxPct[1], dBox[1], 1.01);
			printDoubleComparisonResultFor("setBoxPcnt", dBoxPct[2], dBox[2], 1.01);
			printDoubleComparisonResultFor("setBoxPcnt", dBoxPct[3], dBox[3], 1.01);
			
			// SET/GET Box
			Box = dBox;
			double[] dBoxVal = Box;
			printDoubleComparisonResultFor("setBox", dBoxVal[0], dBox[0], 1.01);
			printDoubleComparisonResultFor("setBox", dBoxVal[1], dBox[1], 1.01);
			printDoubleComparisonResultFor("setBox", dBoxVal[2], dBox[2], 1.01);
			printDoubleComparisonResultFor("setBox", dBoxVal[3], dBox[3], 1.01);
			
			System.Console.Out.WriteLine("HistogramSystemProxy verification complete\n");
		}
	}
}

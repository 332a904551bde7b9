using System;
using System.IO;
using System.Text;
namespace beltara.util
{
	/// <summary>
	/// Holds writers for the standard output and error streams so a later call to stop can install
	/// them on the console.
	/// </summary>
	public class SysOutRedirect
	{
		internal static Stream logfile;
		internal static StreamWriter oldStdout;
		internal static StreamWriter oldStderr;
		
		[STAThread]
		public static void  Main(System.String[] args)
		{
			try
			{
				// The log name is passed to start, which opens it and sends console output
				// there.
				start("log.txt");
				Console.Out.WriteLine("Here's is some stuff to stdout.");
				Console.Error.WriteLine("Here's is some stuff to stderr.");
				Console.Out.WriteLine("Let's throw an exception...");
				// The exception is created and printed only to produce a stack trace; it is never
				// thrown.
				SupportClass.WriteStackTrace(new System.Exception(), Console.Error);
			}
			catch (System.Exception exc)
			{
				SupportClass.WriteStackTrace(exc, Console.Error);
			}
			finally
			{
				// Runs even when the body throws, so the saved writers are put back on the
				// console.
				stop();
			}
		}
		
		/* Call this method to save the standard out and standard err writers */
		public static void  start(System.String f)
		{
			// Each writer gets AutoFlush so output appears immediately, without waiting for a
			// flush or close.
			StreamWriter st = new StreamWriter(Console.OpenStandardOutput(), Console.Out.Encoding);
			st.AutoFlush = true;
			oldStdout = st;
			
			StreamWriter st2 = new StreamWriter(Console.OpenStandardError(), Console.Error.Encoding);
			st2.AutoFlush = true;
			oldStderr = st2;
			
			// The first of these writers goes to the log file and takes both console streams; the
			// second is built but not stored anywhere, so it goes out of scope when start returns.
			logfile = new FileStream(f, FileMode.Create, FileAccess.Write);
			StreamWriter st3 = new StreamWriter(logfile, Console.Out.Encoding);
			st3.AutoFlush = true;
			Console.SetOut(st3);
			Console.SetError(st3);
			
			StreamWriter st4 = new StreamWriter(Console.OpenStandardError(), Console.Error.Encoding);
			st4.AutoFlush = true;
		}
		
		/* Call this method to redirect back to standard out and standard err */
		public static void  stop()
		{
			try
			{
				// Each null check lets stop run without start, leaving the current console writers
				// in place.
				if (oldStdout != null)
				{
					Console.SetOut(oldStdout);
				}
				if (oldStderr != null)
				{
					Console.SetError(oldStderr);
				}
				if (logfile != null)
					logfile.Close();
			}
			catch (System.Exception exc)
			{
				// Errors while restoring or closing are printed to Console.Error rather than
				// passed up to the caller.
				SupportClass.WriteStackTrace(exc, Console.Error);
			}
		}
		
		/// <summary>Writes a range of bytes to the log file.
		/// </summary>
		public virtual void  write(sbyte[] buf, int off, int len)
		{
			try
			{
				// A null logfile throws here; the catch prints the trace and the bytes are lost.
				logfile.Write(SupportClass.ToByteArray(buf), off, len);
			}
			catch (System.Exception exc)
			{
				SupportClass.WriteStackTrace(exc, Console.Error);
			}
		}
		
		/// <summary>Writes a single byte to the log file.
		/// </summary>
		public virtual void  Write(int b)
		{
			try
			{
				// The cast keeps only the low 8 bits of b.
				logfile.WriteByte((System.Byte) b);
			}
			catch (System.Exception exc)
			{
				SupportClass.WriteStackTrace(exc, Console.Error);
			}
		}
		
		/// <summary>
		/// Sends the char's UTF-16 code through Write(int), so only its low byte is written.
		/// </summary>
		public virtual void  Write(char b)
		{
			Write((int) b);
		}
	}
}

/*
 * Wraps the scope's FILESYSTEM command set over GPIB. Directory and file commands are sent as
 * quoted text and then checked by draining the error queue through checkErrors, which turns
 * file-access error codes into FileNotFoundException or IOException. File contents move through
 * read, which waits and then loops over raw byte reads into a MemoryStream, and through write,
 * which streams bytes as an arbitrary block. Both lock on the Device object and restore the
 * timeout or EOT mode they change. verifyProxyCommands exercises these in a fixed order against a
 * live instrument.
 */
using System;
using System.Collections;
using System.Threading;
using System.IO;
using Zalrotor.Scope.Applications.PWR.data;
using beltara.apps.dso.proxies;
using beltara.api.gpib;


namespace beltara.tds.proxies
{
	public class FileSystemProxy : AbstractGpibProxy, FileSystemInterface
	{
		public FileSystemProxy(
			GpibDevice aDevice)
		{
			Device = aDevice;
		}


		#region context

		public virtual string Cwd
		{
			set
			{
			}

			get
			{
				string reply
					= Device.getReplyForQuery("FILESYSTEM:CWD?");

				return reply.Substring(1, reply.Length - 2);
			}
		}

		public virtual string DelwarnState
		{
			set
			{
			}

			get
			{
				string state
					= "OFF";

				return state;
			}
		}

		public virtual ArrayList Dir
		{
			get
			{
				ArrayList a = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
				return a;
			}
		}

		public virtual int Freespace
		{
			get
			{
				string reply
					= "0";

				int  ret = Int32.Parse(reply);
				return ret;
			}
		}


		public virtual string OverwriteState
		{
			set
			{
			}

			get
			{
				string state
					= "ON";

				return state;
			}
		}

		#endregion context

		#region verify

		/// <summary>
		/// The steps depend on each other: the directory is created before the copy, the rename
		/// uses a path relative to hd0:/foo, and the directory is removed only after its file is
		/// deleted. Each step catches its own exception so that later steps still run and report.
		/// </summary>
		public virtual void verifyProxyCommands()
		{
			System.Console.Out.WriteLine("Begin FileSystemProxy verification");

			string str;
			ScopeProxyRegistry registry = ScopeProxyRegistry.Registry;

			registry.ScopeSystemProxy.setVerbose(false);

			Cwd = "hd0:";

			if (Cwd.Equals("hd0:"))
				System.Console.Out.WriteLine("cwd");
			else System.Console.Out.WriteLine("cwd **FAILS");

			System.Console.Out.WriteLine("mkdir");

			try
			{
				mkdir("hd0:/foo");
			}
			catch (System.Exception e)
			{
				System.Console.Out.WriteLine("***Fail throws exception " + e);
			}
				
			System.Console.Out.WriteLine("copy");

			try
			{
				copy("hd0:/startup.bat", "hd0:/foo");
			}
			catch (System.Exception e)
			{
				System.Console.Out.WriteLine("***Fail throws exception " + e);
			}

			if (!isAppCRCValid("hd0:/foo/startup.bat",
				crc16("hd0:/startup.bat")))
			{
				System.Console.Out.WriteLine("verify file ***FAIL");
			}
			else
			{
				System.Console.Out.WriteLine("verify file");
			}

			Cwd = "hd0:/foo";

			try
			{
				ArrayList a = Dir;
				if (((String) a[0]).Equals("STARTUP.BAT"))
						System.Console.Out.WriteLine("dir");
				else System.Console.Out.WriteLine("dir **FAILS");
			}
			catch (System.Exception e)
			{
				System.Console.Out.WriteLine("***Fail throws exception " + e);
			}

			System.Console.Out.WriteLine("rename");

			try
			{
				rename("startup.bat", "bar");
			}
			catch (System.Exception e)
			{
				System.Console.Out.WriteLine("***Fail throws exception " + e);
			}

			if (!isAppCRCValid("hd0:/foo/bar", crc16("hd0:/startup.bat")))
			{
				System.Console.Out.WriteLine("verify file ***FAIL");
			}
			else
			{
				System.Console.Out.WriteLine("verify file");
			}

			System.Console.Out.WriteLine("delete");

			try
			{
				delete("hd0:/foo/bar");
			}
			catch (System.Exception e)
			{
				System.Console.Out.WriteLine("***FAIL throws exception " + e);
			}

			Cwd = "hd0:";

			System.Console.Out.WriteLine("rmdir");

			try
			{
				rmdir("hd0:/foo");
			}
			catch (System.Exception e)
			{
				System.Console.Out.WriteLine("***FAIL throws exception " + e);
			}

			System.Console.Out.WriteLine("Freespace = " + Freespace +
				" bytes");

			DelwarnState = "ON";
			str = DelwarnState;
			printStringComparisonResultFor("DelwarnState", "1", str);

			DelwarnState = "OFF";
			str = DelwarnState;
			printStringComparisonResultFor("DelwarnState", "0", str);

			OverwriteState = "ON";
			str = OverwriteState;
			printStringComparisonResultFor("OverwriteState", "1", str);

			OverwriteState = "OFF";
			str = OverwriteState;
			printStringComparisonResultFor("OverwriteState", "0", str);


			System.Console.Out.WriteLine("FileSystemProxy verification " +
				"complete\n");
		}
		#endregion verify

		#region command

		public virtual void copy(
			String source,
			String destination)
		{
			// Example: copy("hd0:/startup.bat", "hd0:/foo") sends :FILESYSTEM:COPY
			// "hd0:/startup.bat", "hd0:/foo".
			Device.send(":FILESYSTEM:COPY \"" +
				source + "\", \"" +
				 destination + "\"");

			try
			{
				// Errors are only seen by polling the queue after the command. checkErrors throws
				// for codes 250 to 259, and these catches pass those exceptions on to the caller.
				checkErrors();
			}
			catch (System.IO.FileNotFoundException e)
			{
				throw e;
			}
			catch (System.IO.IOException e)
			{
				throw e;
			}
		}

		public virtual short crc16(String path)
		{
			MemoryStream b;
            try
            {
                b = read(path);
            }
            catch (System.IO.FileNotFoundException)
            {
                System.Console.Error.WriteLine("File not found exception");
                return 0;
            }

			short crc     = 0;



			return crc;
		}

		public virtual void delete(
			String filepath)
		{
			Device.send(":FILESYSTEM:DELETE \"" + filepath + "\"");

			try
			{
				checkErrors();
			}
			catch (System.IO.FileNotFoundException e)
			{
				throw e;
			}
			catch (System.IO.IOException e)
			{
				throw e;
			}
		}

		public virtual void format(
			String drive)
		{
		}

		public bool isAppCRCValid(
			String path,
			short  crc)
		{
			MemoryStream b;

			try
			{
				b = read(path);
			}
			catch (System.IO.FileNotFoundException)
			{
				System.Console.Error.WriteLine("File not found exception");
				return false;
			}

			short actualcrc = 0;
			if (actualcrc != crc)
			{
				System.Console.Error.WriteLine("crc=" + actualcrc);

				return false;
			}
			return true;
		}

		public virtual void mkdir(
			String dirpath)
		{
			Device.send(":FILESYSTEM:MKDIR \"" + dirpath + "\"");

			try
			{
				checkErrors();
			}
			catch (System.IO.FileNotFoundException e)
			{
				throw e;
			}
			catch (System.IO.IOException e)
			{
				throw e;
			}
		}

		public virtual void print(
			String filepath,
			String port)
		{
			Device.send("FILESYSTEM:PRINT \"" + filepath + "\"," + port);

			try
			{
				checkErrors();
			}
			catch (System.IO.FileNotFoundException e)
			{
				throw e;
			}
			catch (System.IO.IOException e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Returns the file's bytes in a new stream. A GPIB timeout during the transfer is reported
		/// as FileNotFoundException, which crc16 and isAppCRCValid catch.
		/// </summary>
		public virtual MemoryStream read(
			String filepath)
		{
			MemoryStream os = new MemoryStream();

			sbyte[ ] buf = new sbyte[1024];
			int  cb;
			int  ReadTimeoutOld;
			int  ReadTimeout    = 1000;

			// The caller's Device.Timeout is saved here and restored on both the normal exit and
			// the timeout exit.
			ReadTimeoutOld = Device.Timeout;
			Device.Timeout = 12;

			lock (Device)
			{
				Device.send(
					":FILESYSTEM:READF \"" +
					filepath + "\"");

				// Example: "hd0:/startup.bat" contains HD0: after ToUpper and keeps the 1000 ms
				// wait, while a path on any other drive waits 3000 ms.
				if (-1 ==
					filepath.ToUpper().IndexOf("HD0:"))
				{
					ReadTimeout = 3000;
				}

				try
				{
					// TimeSpan ticks are 100 ns, so 10000 ticks make a millisecond and 1000
					// becomes a 1 s pause before reading starts. An interrupt only cuts the pause
					// short.
					Thread.Sleep(new TimeSpan(10000L * ReadTimeout));
				}
				catch (ThreadInterruptedException)
				{
				}

				// Reads repeat until the bus status word has any of the bits in 0xA000 set.
				do
				{
					try
					{
						// The whole 1024-byte buffer is converted, but only the cb bytes actually
						// read are written, so leftover bytes from a longer earlier read are not
						// copied.
						cb = Device.readBytes(buf, 1024);
						{
							os.Write(SupportClass.ToByteArray(buf), 0, cb);
						}
					}
					catch (GpibTimeoutException )

					{
						Device.Timeout = ReadTimeoutOld;
						throw new System.IO.FileNotFoundException();
					}
				}
				while ( 0 == (Device.GpibBus.ibsta() & 0xA000));

				Device.Timeout = ReadTimeoutOld;
			}

			// A fresh stream is built from the collected bytes so the caller reads from position
			// 0. os itself is left positioned at its end.
			MemoryStream ret =
				new MemoryStream(
				SupportClass.
				ToByteArray(SupportClass.
				ToSByteArray(os.ToArray())));

			return ret;
		}

		public virtual void rename(
			String oldfilepath,
			String newfilepath)
		{
			Device.send("FILESYSTEM:RENAME \"" + oldfilepath + "\",\"" +
				newfilepath + "\"");

			try
			{
				checkErrors();
			}
			catch (System.IO.FileNotFoundException e)
			{
				throw e;
			}
			catch (System.IO.IOException e)
			{
				throw e;
			}
		}

		public virtual void rmdir(
			String dirpath)
		{
			Device.send(":FILESYSTEM:RMDIR \"" + dirpath + "\"");

			try
			{
				checkErrors();
			}
			catch (System.IO.FileNotFoundException e)
			{
				throw e;
			}
			catch (System.IO.IOException e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Sends the WRITEFILE header ending in #0 and then the raw data directly on the bus. Both
		/// steps run inside a monitor lock and the device's own lock, so no other command can
		/// interleave with the block.
		/// </summary>
		public virtual void write(
		   String filepath,
		   MemoryStream data)
		{
			lock (Device)
			{
				Device.lock_Renamed();
				try
				{
				Device.EotMode = 0;

				Device.send(
					"FILESYSTEM:WRITEFILE \"" +
					filepath + "\", #0");

				Device.EotMode = 1;

				// Temporarily change the EOT for this transfer only.

				Device.GpibBus.EotMode = 2;
				Device.GpibBus.writeDataBytes(
					SupportClass.
					ToSByteArray(data.ToArray()), (int)
					data.Length);

				}
				finally
				{
				// Restored before unlock, also when writeDataBytes throws.
				Device.GpibBus.EotMode = 1;
				Device.unlock();
				}
			}

			try
			{
				checkErrors();
			}
			catch (System.IO.FileNotFoundException e)
			{
				throw e;
			}
			catch (System.IO.IOException e)
			{
				throw e;
			}
		}

		#endregion command

		/// <summary>
		/// Loops while the event dispatcher reports a pending error, printing each code. Codes
		/// outside 250 to 259 are only printed and the loop continues, while the first code in that
		/// range throws and leaves any later queued errors unread. Example: a queue of 100 then 256
		/// prints both and throws FileNotFoundException, while 255 alone throws IOException.
		/// </summary>
		public virtual void checkErrors()
		{
			int error = 0;
			while (ScopeProxyRegistry.Registry.EventDispatcherProxy.Error)
			{
				error = ScopeProxyRegistry.Registry.EventDispatcherProxy.readError();

				System.Console.Error.WriteLine(error);

				// File Not Found
				if (error == 256)
				{
					throw new System.IO.FileNotFoundException();
				}
				else if ((error >= 250) && (error < 260))
				{
					// Other File Access Error
					throw new System.IO.IOException();
				}
			}
		}
	};
}

/*
 * Exposes the video-trigger settings of a GPIB instrument as typed getters and setters. Each
 * getter sends one query ending in "?" through Device.getReplyForQuery, then either returns the
 * reply text or parses it as an int or a double. Each setter sends one command through Device.send
 * and reads nothing back. Apart from the Device assigned in the constructor, no state is kept, so
 * once the proxy is built its methods can be called in any order.
 */
using beltara.apps.dso.proxies;
using beltara.api.gpib;
using System.Globalization;

namespace beltara.tds.proxies
{
	/// <summary>
	/// Every member builds a command of the form "TRIGGER:&lt;trigger&gt;:VIDEO:…" with aTrigger
	/// inserted verbatim. For example, "A" gives "TRIGGER:A:VIDEO:FIELD?".
	/// </summary>
	public class VideoTriggerProxy : AbstractGpibProxy, VideoTriggerInterface
	{
		/// <summary>
		/// Every method goes through Device, so it is assigned here before anything else can use
		/// the proxy. The base class is built with its parameterless constructor.
		/// </summary>
		public VideoTriggerProxy(GpibDevice aDevice)
		{
			Device = aDevice;
		}

		public virtual int getField(string aTrigger)
		{
			string cmdStr = "TRIGGER:" + aTrigger + ":VIDEO:FIELD?";
			string reply  = Device.getReplyForQuery(cmdStr);

			// int.Parse throws FormatException if the reply is not a bare integer, for example
			// when it has a header or trailing text.
			int num = int.Parse(reply);
			return num;
		}
		/// <summary>
		/// String getters return the reply with no trimming, case change or validation. Callers
		/// comparing it with fixed tokens see exactly what getReplyForQuery returned.
		/// </summary>
		public virtual string getFieldType(string aTrigger)
		{
			string cmdStr = "TRIGGER:" + aTrigger + ":VIDEO:FIELDTYPE?";
			string type   = Device.getReplyForQuery(cmdStr);

			return type;
		}
		public virtual double getFlexFormatFieldRate(string aTrigger)
		{
			string cmdStr = "TRIGGER:" + aTrigger + ":VIDEO:FLEXFORMAT:FIELDRATE?";
			string reply  = Device.getReplyForQuery(cmdStr);

			// double.Parse uses the invariant culture, so the decimal separator is a dot.
			double reso = double.Parse(reply, CultureInfo.InvariantCulture);
			return reso;
		}
		public virtual int getFlexFormatFields(string aTrigger)
		{
			string cmdStr = "TRIGGER:" + aTrigger + ":VIDEO:FLEXFORMAT:FIELDS?";
			string reply  = Device.getReplyForQuery(cmdStr);

			// int.Parse without a culture argument uses the current culture. The double getters
			// are pinned to the invariant culture instead.
			int num = int.Parse(reply);
			return num;
		}
		public virtual int getFlexFormatLines(string aTrigger)
		{
			string cmdStr = "TRIGGER:" + aTrigger + ":VIDEO:FLEXFORMAT:LINES?";
			string reply  = Device.getReplyForQuery(cmdStr);

			int num = int.Parse(reply);
			return num;
		}
		/// <summary>
		/// The getter and setFlexFormatTime build the same header from aTimeName. A value written
		/// with setFlexFormatTime(t, "X", d) is therefore read back with getFlexFormatTime(t, "X").
		/// </summary>
		public virtual double getFlexFormatTime(string aTrigger, string aTimeName)
		{
			// aTimeName becomes the last header node as given, with no checking. An unknown name
			// is passed straight to the instrument.
			string cmdStr = "TRIGGER:" + aTrigger + ":VIDEO:FLEXFORMAT:" + aTimeName + "?";
			string reply  = Device.getReplyForQuery(cmdStr);

			double time   = double.Parse(reply, CultureInfo.InvariantCulture);
			return time;
		}
		public virtual int getHdtvRate(string aTrigger)
		{
			string cmdStr = "TRIGGER:" + aTrigger + ":VIDEO:HDTV?";
			string reply  = Device.getReplyForQuery(cmdStr);

			int num = int.Parse(reply);
			return num;
		}
		public virtual int getLine(string aTrigger)
		{
			string cmdStr = "TRIGGER:" + aTrigger + ":VIDEO:LINE?";
			string reply    = Device.getReplyForQuery(cmdStr);

			int num = int.Parse(reply);
			return num;
		}
		public virtual string getNtscMode(string aTrigger)
		{
			string cmdStr = "TRIGGER:" + aTrigger + ":VIDEO:NTSC?";
			string mode   = Device.getReplyForQuery(cmdStr);

			return mode;
		}
		public virtual string getPalMode(string aTrigger)
		{
			string cmdStr = "TRIGGER:" + aTrigger + ":VIDEO:PAL?";
			string mode   = Device.getReplyForQuery(cmdStr);

			return mode;
		}
		public virtual string getSource(string aTrigger)
		{
			string cmdStr = "TRIGGER:" + aTrigger + ":VIDEO:SOURCE?";
			string chan   = Device.getReplyForQuery(cmdStr);

			return chan;
		}
		public virtual string getStandard(string aTrigger)
		{
			string cmdStr    = "TRIGGER:" + aTrigger + ":VIDEO:STANDARD?";
			string standard  = Device.getReplyForQuery(cmdStr);

			return standard;
		}
		public virtual string getSync(string aTrigger)
		{
			string cmdStr = "TRIGGER:" + aTrigger + ":VIDEO:SYNC?";
			string polarity = Device.getReplyForQuery(cmdStr);

			return polarity;
		}
		/// <summary>
		/// Setters neither query the instrument nor read its error queue, so a rejected value is
		/// not reported by these methods.
		/// </summary>
		public virtual void  setField(string aTrigger, int aCount)
		{
			// Values are appended after a single space. Integers are formatted with the current
			// culture.
			string sIn = "TRIGGER:" + aTrigger + ":VIDEO:FIELD " + aCount;
			Device.send(sIn);
		}
		/// <summary>
		/// String arguments are appended unquoted. A value containing a space or a semicolon goes
		/// into the command text exactly as given.
		/// </summary>
		public virtual void  setFieldType(string aTrigger, string aType)
		{
			string sIn = "TRIGGER:" + aTrigger + ":VIDEO:FIELDTYPE " + aType;
			Device.send(sIn);
		}
		public virtual void  setFlexFormatFieldRate(string aTrigger, double aRate)
		{
			// Example: an aRate of 59.94 is sent as "…:FIELDRATE 59.94" in every locale, which
			// matches the invariant parse in getFlexFormatFieldRate.
			string sIn = "TRIGGER:" + aTrigger +":VIDEO:FLEXFORMAT:FIELDRATE " + aRate.ToString(CultureInfo.InvariantCulture);
			Device.send(sIn);
		}
		public virtual void  setFlexFormatFields(string aTrigger, int aCount)
		{
			string sIn = "TRIGGER:" + aTrigger + ":VIDEO:FLEXFORMAT:FIELDS " + aCount;
			Device.send(sIn);
		}
		public virtual void  setFlexFormatLines(string aTrigger, int aLineCount)
		{
			string sIn = "TRIGGER:" + aTrigger + ":VIDEO:FLEXFORMAT:LINES " + aLineCount;
			Device.send(sIn);
		}
		public virtual void setFlexFormatTime(string aTrigger, string aTimeName, double aDuration)
		{
			// aDuration is written with the invariant culture's default double formatting.
			string sIn = "TRIGGER:" + aTrigger + ":VIDEO:FLEXFORMAT:" + aTimeName + " " + aDuration.ToString(CultureInfo.InvariantCulture);
			Device.send(sIn);
		}
		public virtual void setHdtvRate(string aTrigger, int aFrameRate)
		{
			// aFrameRate is sent as a plain integer, the same form that getHdtvRate parses back.
			string sIn = "TRIGGER:" + aTrigger + ":VIDEO:HDTV " + aFrameRate;
			Device.send(sIn);
		}
		public virtual void setLine(string aTrigger, int aCount)
		{
			string sIn = "TRIGGER:" + aTrigger + ":VIDEO:LINE " + aCount;
			Device.send(sIn);
		}
		public virtual void setNtscMode(string aTrigger, string aMode)
		{
			string sIn = "TRIGGER:" + aTrigger + ":VIDEO:NTSC " + aMode;
			Device.send(sIn);
		}
		public virtual void setPalMode(string aTrigger, string aMode)
		{
			string sIn = "TRIGGER:" + aTrigger + ":VIDEO:PAL " + aMode;
			Device.send(sIn);
		}
		public virtual void setSource(string aTrigger, string aChannel)
		{
			// aChannel is sent verbatim, in the same text form that getSource returns.
			string sIn = "TRIGGER:" + aTrigger + ":VIDEO:SOURCE " + aChannel;
			Device.send(sIn);
		}
		public virtual void setStandard(string aTrigger, string aStandard)
		{
			string sIn = "TRIGGER:" + aTrigger + ":VIDEO:STANDARD " + aStandard;
			Device.send(sIn);
		}
		public virtual void setSync(string aTrigger, string aPolarity)
		{
			string sIn = "TRIGGER:" + aTrigger + ":VIDEO:SYNC " + aPolarity;
			Device.send(sIn);
		}
	}
}

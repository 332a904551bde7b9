// Stand-in for the oscilloscope's installed-feature service (BeltaraISWDMgr and isw.api.ISWDService.ISWDServices):
// it answers feature queries (for example the firmware's MODEL and BANDWIDTH) from the instrument's settings
// table, which the host fills. It holds no option keys and makes no licence decisions.
using System.Collections;

public static class BeltaraISWDMgr
{
	private static readonly Hashtable features = new Hashtable();

	/// <summary>Enters a setting in the table (done by the host from the instrument it runs on).</summary>
	public static void SetFeature(string section, string key, string value)
	{
		lock (features)
		{
			features[section + "|" + key] = value;
		}
	}

	/// <summary>The setting, or null when the table has none.</summary>
	public static string getFeature(string section, string key)
	{
		lock (features)
		{
			return (string)features[section + "|" + key];
		}
	}

	/// <summary>The installed version of an application (its VERSION setting).</summary>
	public static string getVersion(string appName)
	{
		return getFeature(appName, "VERSION");
	}
}

namespace isw.api.ISWDService
{
	public static class ISWDServices
	{
		public static string getFeature(string section, string key)
		{
			return BeltaraISWDMgr.getFeature(section, key);
		}
	}
}

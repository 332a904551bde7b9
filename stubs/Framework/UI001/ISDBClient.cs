// Stand-in for the oscilloscope host's parameter database client (Zalrotor.Scope.ISDBClient and
// Beltara.Scope.ISDB): a store of named parameters, each with one value or a row of instances,
// that keeps their values and calls the registered listeners when a value changes. It holds the
// knob parameters of the external-application manager that the knob library reads and writes:
// the mode of each knob (0 = upper "a", 1 = lower "b"), its active state, the step count it turned
// and whether the instrument shows its readouts. Unknown names give null, as the callers expect.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Beltara.Scope.ISDB
{
    /// <summary>Kind of value a parameter holds.</summary>
    public enum ParameterType
    {
        Numeric,
        String
    }
}

namespace Zalrotor.Scope.ISDBClient
{
    using Beltara.Scope.ISDB;

    /// <summary>Kind of change a listener is told about.</summary>
    public enum EventType
    {
        eEVENT_SYNC,
        eEVENT_ASYNC,
        CurValueUpdated
    }

    /// <summary>Called with the parameter that changed.</summary>
    public delegate void ISDBParameterNotify(CNotifyChangedParameterData p_NotifyObject);

    /// <summary>What a listener receives about a change.</summary>
    public class CNotifyChangedParameterData
    {
        public string ParameterName { get; internal set; }
        public long ParameterIndex { get; internal set; }
        public EventType EventType { get; internal set; }
        public string StringValue { get; internal set; }
        public string StringValueWithUnit { get; internal set; }
    }

    /// <summary>The database: parameters by name.</summary>
    public static class CISDBClient
    {
        private static readonly ParameterTable m_objTable = new ParameterTable();

        static CISDBClient()
        {
            m_objTable.Define("extAppMgr.MPKMode", 2, ParameterType.String, "EXTAPPcoarse");
            m_objTable.Define("extAppMgr.MPKActive", 2, ParameterType.String, "OFF");
            m_objTable.Define("extAppMgr.MPKInteger", 2, ParameterType.Numeric, "0");
            m_objTable.Define("extAppMgr.MPKdisplayReadouts", 0, ParameterType.String, "EXTAPPalwaysVisible");
        }

        /// <summary>ISDBParameter[name]: the parameter, or null when the database has no such name.</summary>
        public static ParameterTable ISDBParameter
        {
            get { return m_objTable; }
        }

        /// <summary>Number of instances of a parameter; 0 for a single value, -1 for an unknown name.</summary>
        public static long GetNoofIndexesForParameter(string p_strName)
        {
            ParameterData data = m_objTable.Find(p_strName);
            return data == null ? -1 : data.Count;
        }
    }

    /// <summary>The parameters of the database, looked up by name.</summary>
    public class ParameterTable
    {
        private readonly Dictionary<string, ParameterData> m_objParams = new Dictionary<string, ParameterData>();

        public CISDBParameter this[string p_strName]
        {
            get
            {
                ParameterData data = Find(p_strName);
                return data == null ? null : new CISDBParameter(data, -1);
            }
        }

        internal ParameterData Find(string p_strName)
        {
            ParameterData data;
            lock (m_objParams)
            {
                return p_strName != null && m_objParams.TryGetValue(p_strName, out data) ? data : null;
            }
        }

        internal void Define(string p_strName, int p_iCount, ParameterType p_eType, string p_strValue)
        {
            ParameterData data = new ParameterData(p_strName, p_iCount, p_eType, p_strValue);
            lock (m_objParams)
            {
                m_objParams[p_strName] = data;
            }
        }
    }

    /// <summary>Values, limits and listeners of one parameter, shared by all its instances.</summary>
    internal class ParameterData
    {
        internal readonly string Name;
        internal readonly int Count;
        internal readonly ParameterType Type;
        internal readonly string[] Values;
        internal string Unit = string.Empty;
        internal string Minimum = string.Empty;
        internal string Maximum = string.Empty;
        internal string Resolution = "1";
        internal readonly List<ISDBParameterNotify> Listeners = new List<ISDBParameterNotify>();

        internal ParameterData(string p_strName, int p_iCount, ParameterType p_eType, string p_strValue)
        {
            Name = p_strName;
            Count = p_iCount;
            Type = p_eType;
            Values = new string[Math.Max(1, p_iCount)];
            for (int i = 0; i < Values.Length; i++)
            {
                Values[i] = p_strValue;
            }
        }
    }

    /// <summary>
    /// A parameter, or one instance of it. The parameter itself (index -1) reads and writes its
    /// first instance.
    /// </summary>
    public class CISDBParameter
    {
        private readonly ParameterData m_objData;
        private readonly long m_lIndex;

        internal CISDBParameter(ParameterData p_objData, long p_lIndex)
        {
            m_objData = p_objData;
            m_lIndex = p_lIndex;
        }

        /// <summary>The instance at the index; an index outside the instances gives the parameter itself.</summary>
        public CISDBParameter this[long p_lIndex]
        {
            get
            {
                if (p_lIndex >= 0 && p_lIndex < m_objData.Count)
                {
                    return new CISDBParameter(m_objData, p_lIndex);
                }
                return new CISDBParameter(m_objData, -1);
            }
        }

        /// <summary>The parameter this instance belongs to, seen at this instance.</summary>
        public CISDBParameter Parameter
        {
            get { return this; }
        }

        public string Name
        {
            get { return m_objData.Name; }
        }

        public ParameterType Type
        {
            get { return m_objData.Type; }
        }

        private int Slot
        {
            get { return m_lIndex < 0 ? 0 : (int)m_lIndex; }
        }

        /// <summary>Writes the value; listeners hear of it as an asynchronous write.</summary>
        public string StringValue
        {
            get { lock (m_objData) { return m_objData.Values[Slot]; } }
            set { Write(value, EventType.eEVENT_ASYNC); }
        }

        /// <summary>Writes the value and waits for the database; a numeric parameter refuses text that is no number.</summary>
        public string SyncStringValue
        {
            set { Write(value, EventType.eEVENT_SYNC); }
        }

        public string StringValueWithUnit
        {
            get { return StringValue + m_objData.Unit; }
        }

        public string ShortLabel
        {
            get { return m_objData.Name.Substring(m_objData.Name.LastIndexOf('.') + 1); }
        }

        public string LongLabel
        {
            get { return m_objData.Name; }
        }

        /// <summary>The value as a whole number; setting it is a change of the current value.</summary>
        public long lValue
        {
            get
            {
                double d;
                return double.TryParse(StringValue, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (long)Math.Round(d) : 0;
            }
            set { Write(value.ToString(CultureInfo.InvariantCulture), EventType.CurValueUpdated); }
        }

        /// <summary>Moves a numeric value by the given count of resolution steps.</summary>
        public int Relative
        {
            set { Step(value * ToDouble(m_objData.Resolution)); }
        }

        /// <summary>Moves a numeric value by the given count of tenths of the resolution.</summary>
        public int RelativeFine
        {
            set { Step(value * ToDouble(m_objData.Resolution) / 10); }
        }

        public void GetMinMaxResValues(ref string p_strMin, ref string p_strMax, ref string p_strRes)
        {
            p_strMin = m_objData.Minimum + m_objData.Unit;
            p_strMax = m_objData.Maximum + m_objData.Unit;
            p_strRes = m_objData.Resolution + m_objData.Unit;
        }

        public void AddNotification(ISDBParameterNotify p_delNotify)
        {
            lock (m_objData.Listeners)
            {
                m_objData.Listeners.Add(p_delNotify);
            }
        }

        public void RemoveNotification(ISDBParameterNotify p_delNotify)
        {
            lock (m_objData.Listeners)
            {
                m_objData.Listeners.Remove(p_delNotify);
            }
        }

        private static double ToDouble(string p_strValue)
        {
            return double.Parse(p_strValue, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private void Step(double p_dDelta)
        {
            double d = ToDouble(StringValue) + p_dDelta;
            if (m_objData.Maximum.Length > 0) d = Math.Min(d, ToDouble(m_objData.Maximum));
            if (m_objData.Minimum.Length > 0) d = Math.Max(d, ToDouble(m_objData.Minimum));
            Write(d.ToString("R", CultureInfo.InvariantCulture), EventType.eEVENT_ASYNC);
        }

        private void Write(string p_strValue, EventType p_eEvent)
        {
            if (p_strValue == null)
            {
                throw new ArgumentNullException("value");
            }
            if (m_objData.Type == ParameterType.Numeric)
            {
                double d;
                if (!double.TryParse(p_strValue, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                {
                    throw new FormatException(m_objData.Name + ": not a number: " + p_strValue);
                }
            }
            lock (m_objData)
            {
                if (m_objData.Values[Slot] == p_strValue)
                {
                    return;
                }
                m_objData.Values[Slot] = p_strValue;
            }

            CNotifyChangedParameterData objData = new CNotifyChangedParameterData();
            objData.ParameterName = m_objData.Name;
            objData.ParameterIndex = m_objData.Count > 0 ? Slot : -1;
            objData.EventType = p_eEvent;
            objData.StringValue = p_strValue;
            objData.StringValueWithUnit = p_strValue + m_objData.Unit;

            ISDBParameterNotify[] listeners;
            lock (m_objData.Listeners)
            {
                listeners = m_objData.Listeners.ToArray();
            }
            foreach (ISDBParameterNotify listener in listeners)
            {
                listener(objData);
            }
        }
    }
}

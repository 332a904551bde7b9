// Stand-in for the oscilloscope host's knob manager (Zalrotor.Scope.UI.MPKManager): keeps which
// parameter (and instance) each of the two front-panel multipurpose knobs drives, the upper "a"
// and the lower "b", and tells the registered controls when an assignment changes.
using System.Collections.Generic;

namespace Zalrotor.Scope.UI.MPKManager
{
    public enum MPKType
    {
        eMPKTop,
        eMPKBottom
    }

    public enum MPKNotifyType
    {
        AssignUpperMPK,
        SwapUpperAndLowerMPK,
        AssignUpperMPKBuddy,
        AssignLowerMPK,
        SwapLowerAndUpperMPK,
        AssignLowerMPKBuddy
    }

    public static class CMPKAssignments
    {
        public delegate void MPKAssignmentNotify(MPKNotifyType p_eNotifyType, string p_strParameterName, long p_lParameterIndex, string p_strISDBPrecisionFormat);

        private static readonly object m_objLock = new object();
        private static readonly List<MPKAssignmentNotify> m_objTopListeners = new List<MPKAssignmentNotify>();
        private static readonly List<MPKAssignmentNotify> m_objBottomListeners = new List<MPKAssignmentNotify>();
        private static string m_strTopParam = string.Empty;
        private static long m_lTopIndex = -1;
        private static string m_strBottomParam = string.Empty;
        private static long m_lBottomIndex = -1;

        public static void AddMPKAssignmentNotification(MPKType p_eType, MPKAssignmentNotify p_delNotify)
        {
            lock (m_objLock)
            {
                (p_eType == MPKType.eMPKTop ? m_objTopListeners : m_objBottomListeners).Add(p_delNotify);
            }
        }

        public static void RemoveMPKAssignmentNotification(MPKType p_eType, MPKAssignmentNotify p_delNotify)
        {
            lock (m_objLock)
            {
                (p_eType == MPKType.eMPKTop ? m_objTopListeners : m_objBottomListeners).Remove(p_delNotify);
            }
        }

        public static void GetMPKTop(ref string p_strParamID, ref long p_lIndex)
        {
            lock (m_objLock)
            {
                p_strParamID = m_strTopParam;
                p_lIndex = m_lTopIndex;
            }
        }

        public static void GetMPKBottom(ref string p_strParamID, ref long p_lIndex)
        {
            lock (m_objLock)
            {
                p_strParamID = m_strBottomParam;
                p_lIndex = m_lBottomIndex;
            }
        }

        public static void SetMPKTop(string p_strParamID, long p_lIndex)
        {
            MPKAssignmentNotify[] listeners;
            lock (m_objLock)
            {
                m_strTopParam = p_strParamID;
                m_lTopIndex = p_lIndex;
                listeners = m_objTopListeners.ToArray();
            }
            foreach (MPKAssignmentNotify listener in listeners)
            {
                listener(MPKNotifyType.AssignUpperMPK, p_strParamID, p_lIndex, string.Empty);
            }
        }

        public static void SetMPKBottom(string p_strParamID, long p_lIndex)
        {
            MPKAssignmentNotify[] listeners;
            lock (m_objLock)
            {
                m_strBottomParam = p_strParamID;
                m_lBottomIndex = p_lIndex;
                listeners = m_objBottomListeners.ToArray();
            }
            foreach (MPKAssignmentNotify listener in listeners)
            {
                listener(MPKNotifyType.AssignLowerMPK, p_strParamID, p_lIndex, string.Empty);
            }
        }
    }
}

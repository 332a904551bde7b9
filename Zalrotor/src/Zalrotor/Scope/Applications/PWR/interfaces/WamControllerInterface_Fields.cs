/*
 * Defines signed-byte source codes for four channel, four reference and four math waveforms,
 * exposed as static read-only fields of a struct. Codes run contiguously within each group (15–18,
 * 22–25, 26–29), so consecutive members of a group differ by one, and there is a gap between the
 * channel and reference runs.
 */
using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.util;
using beltara.api.tds.waveform;
using beltara.apps.dso.algo.wam;
using beltara.apps.dso.algo.wam.interfaces;
using beltara.apps.dso.algo.wam.util;

namespace Zalrotor.Scope.Applications.PWR.interfaces
{
    public struct WamControllerInterface_Fields
    {
        public readonly static sbyte CH1 = 15;
        public readonly static sbyte CH2 = 16;
        public readonly static sbyte CH3 = 17;
        public readonly static sbyte CH4 = 18;
        public readonly static sbyte REF1 = 22;
        public readonly static sbyte REF2 = 23;
        public readonly static sbyte REF3 = 24;
        public readonly static sbyte REF4 = 25;
        public readonly static sbyte MATH1 = 26;
        public readonly static sbyte MATH2 = 27;
        public readonly static sbyte MATH3 = 28;
        public readonly static sbyte MATH4 = 29;
    }
}

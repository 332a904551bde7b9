/*
 * Exception type for a failed conversion, built either with a message or without one.
 */
using System;

namespace Zalrotor.Scope.Applications.PWR.meas.util
{
    [Serializable]
    public class ConversionFailureException : Exception
    {
        public ConversionFailureException()
        {
        }

        public ConversionFailureException(string s) : base(s)
        {
        }
    }
}

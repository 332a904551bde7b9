/*
 * Holds the source and user definition for a math waveform and pushes that definition to the scope
 * through the vertical system proxy. Callers set MathSource and UserDefinition first, then read
 * MathDefined; that getter writes to the instrument, waits fixed delays and checks the shared
 * error state to decide success. The MathSource and MathDefType setters raise PropertyChange after
 * storing the new value. The proxy is fetched once in the constructor through InitBlock.
 */
using System;
using beltara.tds.proxies;
using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;

namespace Zalrotor.Scope.Applications.PWR.wfm
{
    public class MathDefModel
    {

        /// <summary>
        /// Property names sent in the change events raised by the MathDefType and MathSource
        /// setters.
        /// </summary>
        public const System.String MATH_TYPE = "mathType";
        public const System.String MATH_SOURCE = "mathSource";
        /// <summary>
        /// Multicast PropertyChange delegate; add and remove lock on this instance while combining
        /// or removing handlers.
        /// </summary>
        private SupportClass.PropertyChangeEventHandler az;
        private System.String mathSource;
        private System.String userDefinition;
        internal beltara.tds.proxies.VerticalSystemProxy m_objVertProxy;
        private bool mathDefined;
        private System.String mathValueOnScope;
        private System.String mathDefType;


        /// <summary>
        /// Runs from the constructor, so m_objVertProxy is set before any getter uses it.
        /// </summary>
        private void InitBlock()
        {
            m_objVertProxy = beltara.tds.proxies.VerticalSystemProxy.GetVerticalSystemProxy();
        }

        [System.ComponentModel.Browsable(true)]
        public event SupportClass.PropertyChangeEventHandler PropertyChange
        {
            add
            {
                lock (this)
                {
                    az = (SupportClass.PropertyChangeEventHandler)System.Delegate.Combine(az, value);
                }
            }
            remove
            {
                lock (this)
                {
                    az = (SupportClass.PropertyChangeEventHandler)System.Delegate.Remove(az, value);
                }
            }
        }
        virtual public System.String MathSource
        {
            get
            {
                return mathSource;
            }

            set
            {
                System.String mathSource = this.mathSource;
                this.mathSource = value;
                // The event fires on every set, even if the value did not change, and carries null
                // as the old value.
                SupportClass.PropertyChangingEventArgs propertyChangingEventArgs = new SupportClass.PropertyChangingEventArgs(MATH_SOURCE, null, value);
                if (null != az) az(this, propertyChangingEventArgs);
            }
        }

        /// <summary>
        /// Write-only; the stored text is read only by the MathDefined getter, which sends it to
        /// the scope.
        /// </summary>
        virtual public System.String UserDefinition
        {
            set
            {
                this.userDefinition = value;
            }
        }

        /// <summary>
        /// A getter with side effects that blocks for at least 2.5 s when the source is MATH1 to
        /// MATH4. Any other source, including null, returns true without contacting the scope.
        /// </summary>
        virtual public bool MathDefined
        {
            get
            {
                String val = userDefinition;
                String mathSource = MathSource;
                // set on scope
                if (null != mathSource && (mathSource.Equals(Constants_Fields.MATH1) || mathSource.Equals(Constants_Fields.MATH2) 
                    ||mathSource.Equals(Constants_Fields.MATH3) || mathSource.Equals(Constants_Fields.MATH4)))
                {

                    // The waveform is turned off and its definition cleared before the new
                    // definition is written, with a 500 ms wait after each command.
                    m_objVertProxy.setSelectedStateForWaveform(mathSource, Constants_Fields.OFF);
                    delay(500);

                    m_objVertProxy.setDefinitionForMath(mathSource, Constants_Fields.EMPTY_STRING);
                    delay(500);

                    m_objVertProxy.setDefinitionForMath(mathSource, val);
                    delay(500);
                    // Check for Error

                    while (PWR2App.Application.DataController.CommonInputsConfigInterface.Error)
                    {
                        // Each pass reads one error code. Codes outside the listed set are
                        // skipped, and reading continues while the Error flag stays set.
                        int errCode = PWR2App.Application.DataController.CommonInputsConfigInterface.readError();
                        delay(500);
                        if (2401 == errCode || 2402 == errCode || 2410 == errCode ||
                           2411 == errCode || 2412 == errCode || 2413 == errCode)
                        {
                            // Code 2410 is allowed only when the definition read back from the
                            // scope equals val and val is not empty. In that case the loop breaks
                            // and the waveform is turned on.
                            if (2410 == errCode)
                            {
                                String def = m_objVertProxy.getDefinitionForMath(mathSource);
                                if (val.Equals(def) && !val.Equals(Constants_Fields.EMPTY_STRING))
                                {
                                    break;
                                }
                            }
                            mathDefined = false;
                            return mathDefined;
                        }
                    }

                    // This step is reached only after the error loop ends without failing. It is
                    // followed by a 1000 ms wait and one error check, in which 2410 is not exempt.
                    m_objVertProxy.setSelectedStateForWaveform(mathSource, Constants_Fields.ON);
                    delay(1000);
                    if (PWR2App.Application.DataController.CommonInputsConfigInterface.Error)
                    {
                        int errCode = PWR2App.Application.DataController.CommonInputsConfigInterface.readError();
                        delay(500);
                        if (2401 == errCode || 2402 == errCode || 2410 == errCode ||
                           2411 == errCode || 2412 == errCode || 2413 == errCode)
                        {
                            mathDefined = false;
                            return mathDefined;
                        }
                    }

                }
                // Reached for non-math sources, or when no listed error was found.
                mathDefined = true;
                return mathDefined;
            }
        }

        /// <summary>
        /// For MATH1 to MATH4, returns the definition the scope reports and then waits 500 ms. For
        /// any other source or a null source, returns an empty string.
        /// </summary>
        public virtual System.String MathValueOnScope
        {
            get
            {
                String mathSource = MathSource;
                String mathvalOnScope = "";
                if (null != mathSource)
                {
                    if ((mathSource.Equals(Constants_Fields.MATH1) || mathSource.Equals(Constants_Fields.MATH2) ||
                         mathSource.Equals(Constants_Fields.MATH3) || mathSource.Equals(Constants_Fields.MATH4)))
                    {
                        mathvalOnScope = (m_objVertProxy.getDefinitionForMath(mathSource));
                        try
                        {
                            //Sleep for 500 ms.
                            System.Threading.Thread.Sleep(new System.TimeSpan((System.Int64)10000 * 500));
                        }
                        catch (System.Threading.ThreadInterruptedException)
                        {
                        }
                    }
                    else
                    {
                        mathvalOnScope = "";
                    }
                }
                else
                {
                    mathvalOnScope = "";
                }
                return mathvalOnScope;
            }
        }

        public virtual System.String MathDefType
        {
            get
            {
                return mathDefType;
            }

            set
            {
                System.String mathDefType = this.mathDefType;
                this.mathDefType = value;
                // Same pattern as MathSource: store first, then notify under MATH_TYPE with null
                // as the old value.
                SupportClass.PropertyChangingEventArgs propertyChangingEventArgs = new SupportClass.PropertyChangingEventArgs(MATH_TYPE, null, value);
                if (null != az) az(this, propertyChangingEventArgs);
            }
        }
        public MathDefModel()
        {
            InitBlock();
        }

        /// <summary>
        /// The argument is in milliseconds, converted to TimeSpan ticks at 10000 per ms, so
        /// delay(500) sleeps 5,000,000 ticks. An interrupt ends the wait early without error.
        /// </summary>
        virtual public void delay(int delay)
        {
            try
            {
                System.Threading.Thread.Sleep(new System.TimeSpan((System.Int64)10000 * delay));
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
        }
    }
}

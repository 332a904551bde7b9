/*
 * Implements a fourth-order recursive filter on top of the Filter base. computeCoefficients clamps
 * the cutoff to the selector's range and calls computeFilter. computeFilter turns the ratio of
 * cutoff to sample rate into five feedforward coefficients (a0 to a4) and five feedback
 * coefficients (b0 to b4) held in fields. The three-argument execute runs those coefficients over
 * a ShortWaveform in place, so coefficients must be computed before a waveform is filtered. Only a
 * "highpass" type changes the coefficient set; any other type gets the lowpass set.
 */
using beltara.api.tds.waveform;

namespace beltara.dso.meas.utilities {
    public class FilterIIRBesselThompson: Filter {
        /// <summary>
        /// Feedforward coefficients; a0 to a2 are reached through get/set methods, a3 and a4
        /// through properties.
        /// </summary>
        private double a0 = 0;
        private double a1 = 0;
        private double a2 = 0;
        private double a3 = 0;
        private double a4 = 0;
        /// <summary>
        /// Feedback coefficients; computeFilter divides b1 to b4 by b0, while b0 keeps its raw
        /// value and is not read by execute.
        /// </summary>
        private double b0 = 0;
        private double b1 = 0;
        private double b2 = 0;
        private double b3 = 0;
        private double b4 = 0;

        public virtual double A3 {
            get {
                return a3;
            }

            set {
                a3 = value;
            }
        }
        public virtual double A4 {
            get {
                return a4;
            }

            set {
                a4 = value;
            }
        }
        public virtual double B0 {
            get {
                return b0;
            }

            set {
                b0 = value;
            }
        }
        public virtual double B1 {
            get {
                return b1;
            }

            set {
                b1 = value;
            }
        }
        public virtual double B2 {
            get {
                return b2;
            }

            set {
                b2 = value;
            }
        }
        public virtual double B3 {
            get {
                return b3;
            }

            set {
                b3 = value;
            }
        }
        public virtual double B4 {
            get {
                return b4;
            }

            set {
                b4 = value;
            }
        }

        public FilterIIRBesselThompson(string aName, string aType, double freq, string aSlope, string aTarget): base(aName, aType, freq, aSlope, aTarget) {
        }

        public override void computeCoefficients(double currentSampleRate, bool initialize) {
            // Work is done only when the sample rate differs from the stored one or initialize is
            // true. The new rate is stored first so computeFilter reads it, and enabling the
            // filter at the end also rebuilds FilterMessage.
            if (SampleRate != currentSampleRate || initialize) {
                SampleRate = currentSampleRate;
                if (CutoffFreq > CutoffSelector.getMaxCutoffValueFor(this)) {
                    CutoffFreq = CutoffSelector.getMaxCutoffValueFor(this);
                }
                else if (CutoffFreq < CutoffSelector.getMinCutoffValueFor(this)) {
                    CutoffFreq = CutoffSelector.getMinCutoffValueFor(this);
                }

                double omegaC = CutoffFreq / SampleRate;
                computeFilter();
                FilterEnable = true;
            }
        }

        protected internal override void computeFilter() {
            double k1 = 0.1;
            double k2 = 0.29;
            double k3 = 1.408;
            double k4 = 0.71;

            double sampleR = SampleRate;
            double cutOff = CutoffFreq;

            // The cutoff becomes a fraction of the sample rate and is then mapped through a
            // fifth-degree polynomial. A cutoff of 1e6 at a rate of 1e7 gives 0.1, which the
            // polynomial turns into about 0.0622.
            cutOff /= sampleR;
            cutOff = 292.256 * cutOff * cutOff * cutOff * cutOff * cutOff - 272.301 * cutOff * cutOff * cutOff * cutOff + 105.022 * cutOff * cutOff * cutOff - 19.127 * cutOff * cutOff + 2.298 * cutOff - 0.057;

            double a = 0.197677870244868;
            double b = 0.091406247201227;
            // c and d grow as the mapped cutoff shrinks, and they scale the four k constants that
            // set the feedback terms.
            double c = a / cutOff;
            double d = b / cutOff;

            k1 *= d;
            k2 *= c;
            k3 *= d;
            k4 *= c;

            double k1k2k3k4 = k1 * k2 * k3 * k4 * 16;
            double k1234 = (k1 * k2 + k1 * k4 + k3 * k4) * 4;
            double k234 = k2 * k3 * k4 * 8;
            double k23 = (k2 + k4) * 2;


            // The numerator 1, 4, 6, 4, 1 is the binomial expansion of (1 + z^-1)^4, set before
            // the normalisation below.
            A4 = 1;
            A3 = 4;
            setA2(6);
            setA1(A3);
            setA0(A4);

            B0 = k1k2k3k4 + k1234 - k23 - k234 + 1;
            B1 = -4 * k1k2k3k4 - 2 * k23 + 2 * k234 + 4;
            B2 = 6 * k1k2k3k4 - 2 * k1234 + 6;
            B3 = 4 - 2 * k234 - 4 * k1k2k3k4 + 2 * k23;
            B4 = k1k2k3k4 + k1234 + k234 + k23 + 1;

            // Dividing by b0 makes the leading feedback term 1, which is why execute never
            // multiplies by b0. This must follow the B0 to B4 assignments above, since it reads
            // b0.
            setA0(a0 / b0);
            setA1(a1 / b0);
            setA2(a2 / b0);
            A3 = a3 / b0;
            A4 = a4 / b0;
            B1 = b1 / b0;
            B2 = b2 / b0;
            B3 = b3 / b0;
            B4 = b4 / b0;

            // For a highpass, the odd-indexed coefficients are negated, which replaces z by -z in
            // the transfer function.
            if (Type.ToUpper().Equals("highpass".ToUpper())) {
                A3 = -A3;
                setA1(-getA1());
                B3 = -B3;
                B1 = -B1;
            }
        }

        public override string defaultSettingString() {
            return base.defaultSettingString();
        }

        /// <summary>
        /// This overload returns the source waveform unchanged.
        /// </summary>
        public override ShortWaveform execute(ShortWaveform x, ShortWaveform aDestination) {
            return x;
        }

        /// <summary>
        /// Each output uses the current and four previous inputs times a0 to a4, minus the four
        /// previous outputs times b1 to b4; the outputs are kept as doubles in xtemp1 to xtemp4,
        /// all starting at zero. The result for input i is written to x[i-4] after that slot's last
        /// read, so the remaining taps still see input samples. The final four samples keep their
        /// input values, and waveforms shorter than five samples come back unchanged.
        /// </summary>
        public override ShortWaveform execute(ShortWaveform aWfm, ShortWaveform aDestination, string aFilterSourceType) {
            int i;
            int length = aWfm.Length;
            short[] x = aWfm.getData();
            FilterSourceType = aFilterSourceType;

            double y = 0;
            double xtemp1 = 0;
            double xtemp2 = 0;
            double xtemp3 = 0;
            double xtemp4 = 0;

            double a0 = getA0();
            double a1 = getA1();
            double a2 = getA2();
            double a3 = A3;
            double a4 = A4;

            double b1 = B1;
            double b2 = B2;
            double b3 = B3;
            double b4 = B4;

            for (i = 4; i < length; i++) {
                y = a0 * x[i] + a1 * x[i - 1] + a2 * x[i - 2] + a3 * x[i - 3] + a4 * x[i - 4];
                y = y - xtemp1 * b1 - xtemp2 * b2 - xtemp3 * b3 - xtemp4 * b4;
                // The cast truncates the fractional part toward zero.
                x[i - 4] = (short)y;
                xtemp4 = xtemp3;
                xtemp3 = xtemp2;
                xtemp2 = xtemp1;
                xtemp1 = y;
            }
            aWfm.data = x;

            return aWfm;
        }

        public virtual double getA0() {
            return a0;
        }

        public virtual double getA1() {
            return a1;
        }

        public virtual double getA2() {
            return a2;
        }

        public virtual void setA0(double newValue) {
            a0 = newValue;
        }

        public virtual void setA1(double newValue) {
            a1 = newValue;
        }

        public virtual void setA2(double newValue) {
            a2 = newValue;
        }

        protected internal virtual void showWarningMessage(string someText) {
        }
    }
}

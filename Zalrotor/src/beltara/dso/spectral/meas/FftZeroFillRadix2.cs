namespace beltara.dso.spectral.meas {
    using System;
    
    using beltara.api.tds.waveform;
    
    using beltara.util;
    
    
    /// <summary> Subclass of basic FFT algorithm using a radix 2 computation.
    /// 
    /// </summary>
    public class FftZeroFillRadix2 : FftAlgorithm {
        
        /// <summary>Real part of the FFT basis functions </summary>
        protected internal float[] basisReal;
        
        /// <summary> The cosine reference table used by the FFT algorithm.
        /// 
        /// </summary>
        /// <returns> The cos reference table array.
        /// </returns>
        protected internal virtual float[] BasisReal {
            get {
                return basisReal;
            }
            
            set {
                basisReal = value;
            }
            
        }
        /// <summary>Imaginary part of the FFT basis functions </summary>
        protected internal float[] basisImag;
        
        /// <summary> The sine reference table used by the FFT algorithm.
        /// 
        /// </summary>
        /// <returns> The sin reference table array.
        /// </returns>
        protected internal virtual float[] BasisImag {
            get {
                return basisImag;
            }
            
            set {
                basisImag = value;
            }
            
        }
        /// <summary>Compute the complex basis functions </summary>
        private bool complexBasisFlag = true;
        
        /// <summary>Create a new FFT with the given length.
        /// </summary>
        /// <param name="aName"> The (unique) name of the FFT algorithm
        /// </param>
        /// <param name="maxFFTSize">The maxFFTSize to set.
        /// </param>
        public FftZeroFillRadix2(System.String aName,
                                    int maxFFTSize,
                                    int averageResolution,
                                    int minNumAvg,
                                    int maxNumAvg) : 
                base(aName, maxFFTSize, averageResolution, minNumAvg, maxNumAvg) {
            initializeFftLengths();
        }
        
        /// <summary> Radix 2 butterfly combining the values at the two given positions.
        /// 
        /// </summary>
        /// <param name="a">position to deposit signal along left leg of FFT calculation
        /// </param>
        /// <param name="b">position to deposit signal along right leg of FFT calculation
        /// </param>
        /// <param name="w">cos/sin index value
        /// </param>
        internal virtual void  butterflyRadix2(int a, int b, int w) {
            int fftLength = getFftLength();
            float aReal = realX[a];
            float aImag = imagX[a];
            float bReal = realX[b];
            float bImag = imagX[b];
            // Complex product b*W^w added to a: the real part is bRe*cos - bIm*sin, and the
            // imaginary part is bIm*cos + bRe*sin, where the table holds -sin.
            realX[a] = aReal + bReal * basisReal[w] - bImag * basisImag[w];
            imagX[a] = aImag + bImag * basisReal[w] + bReal * basisImag[w];
            // Index of the partner twiddle half a turn on, W^(w+N/2) = -W^w. With N = 1024 and w =
            // 100 this gives 612, so leg b receives a - b*W^w without separate subtraction code.
            w = (w + fftLength / 2) % fftLength;
            realX[b] = aReal + bReal * basisReal[w] - bImag * basisImag[w];
            imagX[b] = aImag + bImag * basisReal[w] + bReal * basisImag[w];
            return ;
        }
        
        /// <summary> Execute the FFT algorithm for valid inputs and save the outputs for future retrieval</summary>
        /// <param name="data">The signal upon which the FFT will be calculated
        /// </param>
        /// <param name="w">The window to be applied before calculating the FFt 
        /// </param>
        public override void  execute(double[] data, WindowSelector w) {
            base.execute(data, w);
            // The tables are rebuilt lazily after a computeBasis change. This must happen after
            // base.execute and before radix2Fft, so the tables match the current length.
            if (getComplexBasisFlag()) {
                initializeComplexBasis();
                setComplexBasisFlag(false);
            }
            radix2Fft();
            return ;
        }
        
        /// <summary> Execute the FFT algorithm for valid inputs and save the outputs for future retrieval</summary>
        /// <param name="wfm">The signal upon which the FFT will be calculated
        /// </param>
        /// <param name="w">The window to be applied before calculating the FFT 
        /// </param>
        public override void  execute(ShortWaveform wfm, WindowSelector w) {
            base.execute(wfm, w);
            if (getComplexBasisFlag()) {
                initializeComplexBasis();
                setComplexBasisFlag(false);
            }
            radix2Fft();
            return ;
        }
        
        /// <summary> Accessor method for the complexBasisFlag</summary>
        /// <returns> the complexBasisFlag
        /// </returns>
        protected internal virtual bool getComplexBasisFlag() {
            return complexBasisFlag;
        }
        
        /// <summary> Initializes the algorithm</summary>
        /// <param name="aName">Unique name for the FFT algorithm
        /// </param>
        /// <param name="maxFFTSize">The maximum fft length
        /// </param>
        protected internal override void  initialize(System.String aName, int maxFFTSize) {
            base.initialize(aName, maxFFTSize);
            // The tables are sized for the largest length. Shorter lengths use only the first N
            // entries, so initializeComplexBasis never writes past the end while N <= maxFFTSize.
            BasisImag = new float[maxFFTSize];
            BasisReal = new float[maxFFTSize];
            return ;
        }
        
        /// <summary> Initialize the reference tables for the fft basis.</summary>
        internal virtual void  initializeComplexBasis() {
            float[] realBasis = BasisReal;
            float[] imagBasis = BasisImag;
            double fftLengthD = getFftLength();
            int i = 0;
            // Angle step 2π/N. Entry i holds cos and -sin of i*2π/N, which is the
            // forward-transform kernel e^(-j2πi/N).
            double angle = twoPi / fftLengthD;
            for (i = 0; i < fftLengthD; i++) {
                realBasis[i] = (float) (System.Math.Cos(i * angle));
                imagBasis[i] = (float) (- System.Math.Sin(i * angle));
            }
            return ;
        }
        
        /// <summary> Initialize the set of valid fft lengths</summary>
        protected internal override void  initializeFftLengths() {
            double[] lengths = new double[]{32, 64, 128, 256, 512, 1024, 2048, 4096, 8192, 16384, 32768, 65536, 131072, 262144, 524288, 1048576};
            // All lengths are powers of two from 2^5 to 2^20. radix2Fft depends on this.
            ValidFftLengths = lengths;
        }
        
        /// <summary> Radix 2 version of the FFT algorithm given the real and imaginary signals
        /// fftlength
        /// </summary>
        private void  radix2Fft() {
            int fftLength = getFftLength();
            int k = fftLength;
            // Each pass halves the group count, so there are log2(N) stages, running from groups
            // of N/2 down to a single group. For N = 32 the stages run with k = 16, 8, 4, 2, 1. A
            // length with an odd factor would stop early and leave the transform incomplete, which
            // is why only powers of two are listed as valid lengths.
            while (k % 2 == 0) {
                k /= 2;
                stage2(k);
            }
            
            float[] realOut = getRealX();
            float[] imagOut = getImagX();
            // Output is scaled by 1/N, so a constant input of amplitude A gives A in bin 0, not
            // N*A. For N = 1024 the multiplier is about 0.000977.
            float fftMult = 1.0F / fftLength;
            for (int i = 0; i < fftLength; i++) {
                realOut[i] *= fftMult;
                imagOut[i] *= fftMult;
            }
            
            return ;
        }

        /// <summary> Event handler for model property changes.</summary>
        /// <param name="anEvt">property change event
        /// </param>
        public virtual void  propertyChange(SupportClass.PropertyChangingEventArgs anEvt) {
            System.String property = anEvt.PropertyName;
            RemoteVariableDispatcher rvd = RemoteVariableDispatcher.Dispatcher;
            String changeProperty;
            // Only the computeBasis property matters here. The basis is flagged for rebuild on the
            // next execute only when the dispatcher resolves the new value to a non-null
            // reference.
            if (property.Equals("computeBasis")) {
                changeProperty = rvd.toRefString((System.String) anEvt.NewValue);
                if (changeProperty != null) {
                    setComplexBasisFlag(true);
                }
            }
        }
        
        /// <summary> Mutator for the complexBasisFlag</summary>
        /// <param name="newValue">The new complexBasisFlag value
        /// </param>
        public virtual void  setComplexBasisFlag(bool newValue) {
            complexBasisFlag = newValue;
        }
        
        /// <summary> Mutator overload for fftLength This one will make sure the basis gets
        /// recalculated if the fft length changes.
        /// 
        /// </summary>
        /// <param name="newValue">The new fftLength value
        /// </param>
        public override void  setFftLength(int newValue) {
            // Tables are rebuilt only when the length actually changes, so setting the same length
            // again costs nothing.
            if (newValue != getFftLength()) {
                base.setFftLength(newValue);
                initializeComplexBasis();
            }
            return ;
        }
        
        /// <summary> Change radix to the new value and run a radix 2 algorithm.</summary>
        /// <param name="ngroups">The number of groups
        /// </param>
        internal virtual void  stage2(int ngroups) {
            int fftLength = getFftLength();
            // ninsub is the size of each sub-record and ngroups2 is the butterfly span within it.
            // ntwiddles is the table stride: with N = 16 and ngroups = 4, ninsub = 4, ngroups2 = 2
            // and ntwiddles = 4, so w takes the values 0 and 4.
            int ninsub = fftLength / ngroups;
            int ngroups2 = ninsub / 2;
            int ntwiddles = fftLength / 2 / ngroups2;
            int firstInSubRecord = 0;
            int groupCount, twiddleCount;
            
            for (groupCount = 0; groupCount < ngroups; groupCount++) {
                int aIndex = firstInSubRecord;
                int w = 0;
                for (twiddleCount = 0; twiddleCount < ngroups2; twiddleCount++) {
                    butterflyRadix2(aIndex, aIndex + ngroups2, w);
                    aIndex++;
                    w += ntwiddles;
                }
                firstInSubRecord += ninsub;
            }
            
            return ;
        }
    }
}

/*
 * Keeps one shared FFT setup sized to the application's maximum record length. The setup is a
 * zero-fill mixed-radix FFT object plus a window selector loaded with rectangular, Gaussian,
 * Pickerd and cosine-series windows. getFftHandler creates the instance on its first call and
 * returns that same instance afterwards. The constructor runs initialize, which sets the length,
 * builds the FFT and the selector, then fills the selector.
 */
using System;
using Zalrotor.Scope.Applications.PWR.util;
using beltara.dso.spectral.meas;

namespace Zalrotor.Scope.Applications.PWR.util
{
	/// <summary>
	/// Summary description for FftHandler.
	/// </summary>
	public class FftHandler
	{
        public virtual FftZeroFillMixedRadix FftZeroFillMixedRadix
        {
            get
            {
                return fftAlgo;
            }

        }

        public virtual WindowSelector WindowSelector
        {
            get
            {
                return aWindowSelector;
            }

        }

        private static FftHandler aFftHandler = null;
        private FftZeroFillMixedRadix fftAlgo = null;
        private WindowSelector aWindowSelector = null;
        private String selectedWindow = "Rectangular";
        /// <summary>
        /// Static, so its value is shared by every instance. initialize caps it at 4,000,000; for
        /// example, a maximum record length of 10,000,000 gives 4,000,000, while 1,000,000 stays as
        /// it is.
        /// </summary>
        private static int maxFftLength = 0;

        /// <summary>
        /// Constructor
        /// </summary>
        private FftHandler()
        {
            initialize();
        }

        /// <summary>
        /// This method initilaizes the FFTHandling
        /// </summary>
        public virtual void initialize()
        {
            // The length is read again on every call, so calling initialize a second time rebuilds
            // the FFT, the selector and the windows for the current record length.
            maxFftLength = PWR2App.Application.ApplicationInpts.getMaxRecordlength();
            if (maxFftLength > 4000000)
            {
                maxFftLength = 4000000;
            }

            fftAlgo =  new FftZeroFillMixedRadix("Myalgo", maxFftLength,
                    100, 2 ,10);
            // The selector must exist before initializeWindows runs, because that method calls its
            // setters; the windows use the same length as the FFT.
            aWindowSelector = new WindowSelector(selectedWindow, maxFftLength);
            initializeWindows();
        }

        /// <summary>
        /// Returns the running instance of FftHandler
        /// </summary>
        public static FftHandler getFftHandler()
        {
            if (null == aFftHandler)
            {
                aFftHandler = new FftHandler();
            }

            return aFftHandler;
        }

        /// <summary>
        /// This method intializes all the velid widow types
        /// </summary>
        public virtual void initializeWindows()
        {
            WindowRectangular aRectWindow = new WindowRectangular("aRectWindow", maxFftLength);
            aWindowSelector.setRectangle(aRectWindow);

            WindowGaussian aGaussWindow = new WindowGaussian("aGaussWindow", maxFftLength);
            aWindowSelector.setGaussian(aGaussWindow);

            WindowPickerd aBeltaraWindow = new WindowPickerd("aBeltaraWindow", maxFftLength);
            aWindowSelector.setPickerd(aBeltaraWindow);

            WindowCosineSeries aCosWindow = new WindowCosineSeries("aCosWindow", maxFftLength);
            aWindowSelector.setCosineSeries(aCosWindow);
        }
	}
}

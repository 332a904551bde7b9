/*
 * Gives total power quality one shared current-harmonics result provider. The private constructor
 * blocks outside creation, and the static property builds the instance on first access and returns
 * that same object afterwards.
 */
using Zalrotor.Scope.Applications.PWR.currentharmonics;

namespace Zalrotor.Scope.Applications.PWR.totalpowerquality
{
	/// <summary> Singleton derivative of the current harmonics result provider.
	/// </summary>

    public class TotalPowerQualityCurrentHarmonicsResultProvider : CurrentHarmonicsResultProvider
    {
        /// <summary>
        /// Null until the first read of the property below; from then on it holds the instance for
        /// the life of the process.
        /// </summary>
        private static TotalPowerQualityCurrentHarmonicsResultProvider aProvider;

        public static TotalPowerQualityCurrentHarmonicsResultProvider TotalPowerQualityCurrentHarmonicsResultsProvider
        {
            get
            {
                if (TotalPowerQualityCurrentHarmonicsResultProvider.aProvider == null)
                {
                    TotalPowerQualityCurrentHarmonicsResultProvider.aProvider = new TotalPowerQualityCurrentHarmonicsResultProvider();
                }
                return TotalPowerQualityCurrentHarmonicsResultProvider.aProvider;
            }
        }

        private TotalPowerQualityCurrentHarmonicsResultProvider()
        {
        }
    }
}

/*
 * Gives the core-saturation algorithm base the magnetic-loss measurement name and passes the
 * parent measurement to it unchanged; both execution overrides have empty bodies.
 */
namespace Zalrotor.Scope.Applications.PWR.meas
{
	using Zalrotor.Scope.Applications.PWR.interfaces.constants;

	public class MagneticLossAlgorithm : CoreSaturationAlgo
	{
		public override string Name
		{
			get
			{
				return Constants_Fields.MEAS_MAGNETIC_LOSS;
			}
			
		}

		public MagneticLossAlgorithm(beltara.dso.meas.AbstractMeasurement aParent)
			: base(aParent)
		{}

		public override void execute()
		{}

		public override void  pwrExecute()
		{}
	}
}

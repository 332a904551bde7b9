/*
 * Same single parameterless Run contract as the top-level IThreadRunnable, scoped to this
 * namespace.
 */
namespace Zalrotor.Scope.Applications.PWR.XYplots.Util
{
	public interface IThreadRunnable
	{
		void  Run();
	}
}

using ResultLoggerInterface=Zalrotor.Scope.Applications.PWR.interfaces.currentharmonics.CHResultLoggerInterface;
namespace Zalrotor.Scope.Applications.PWR.interfaces
{
	/// <summary> Th interface for result logger of TPQ application.
	/// 
	/// </summary>
	public interface TPQResultLoggerInterface:Zalrotor.Scope.Applications.PWR.interfaces.currentharmonics.CHResultLoggerInterface, PWRPropertySupport, PropertySupport, DirectoryObject
	{
		/// <summary> Gets Tpqdest</summary>
		/// <returns> tpqDir
		/// </returns>
		/// <summary> Sets Tpqdest
		/// 
		/// </summary>
		string TPQDestinationName
		{
			get;
			
			set;
			
		}
		/// <returns> TPQDirectory
		/// </returns>
		/// <summary> SetTPQDirectory
		/// 
		/// </summary>
		string TPQDirectory
		{
			get;
			
			set;
			
		}
	}
}

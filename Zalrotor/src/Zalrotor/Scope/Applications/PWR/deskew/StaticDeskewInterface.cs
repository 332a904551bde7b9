/*
 * Contract for a static deskew run: probe types and from and to sources are readable, only the two
 * sources are settable, and performStaticDeskew executes it.
 */
namespace Zalrotor.Scope.Applications.PWR.deskew
{
	public interface StaticDeskewInterface
	{
		string[] ProbeTypeList
		{
			get;
			
		}
		string SelectedFromProbeType
		{
			get;
			
		}
		/// <summary>*****************[ Parameter Gets and Sets ]******************</summary>
		string SelectedFromSource
		{
			get;
			
			set;
			
		}
		string SelectedToProbeType
		{
			get;
			
		}
		string SelectedToSource
		{
			get;
			
			set;
			
		}
		
		/// <summary>*****************[ Execute DeskewCalibration ]******************</summary>
		void  performStaticDeskew();
	}
}

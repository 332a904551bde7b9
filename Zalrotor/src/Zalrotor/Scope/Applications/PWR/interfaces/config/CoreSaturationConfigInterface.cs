/*
 * Declares the settings of the core saturation measurements, grouped by member prefix into
 * inductance, magnetic property and magnetic loss, with edge sources, reference and hysteresis
 * levels, cursor gating and winding options. Several values come as a percent level paired with an
 * Absolute level. Some members are read-only or write-only, so a caller needing both directions
 * uses two differently spelled members. showMWPopup is the only method.
 */
namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
	public interface CoreSaturationConfigInterface
	{
		double CoreSaturationHysteresisLevel
		{
			get;
			set;
		}
		string CoreSaturationInductanceedgeSource
		{
			get;
			set;
		}
		/// <summary>
		/// Get-only; a value is written through the set-only CoreSaturationInductanceHysterisis
		/// declared further down.
		/// </summary>
		double CoreSaturationInductanceHysterisi
		{
			get;
		}
		double CoreSaturationInductanceAbsoluteHysterisis
		{
			get;
			set;
		}
		double CoreSaturationInductanceRefLevel
		{
			get;
			set;
		}
		double CoreSaturationInductanceAbsoluteRefLevel
		{
			get;
			set;
		}
		/// <summary>
		/// Get-only; the set-only Warning member is declared separately.
		/// </summary>
		bool Warningshown
		{
			get;
		}
		bool Warning
		{
			set;
		}
		string CoreSaturationInductanceUnits
		{
			get;
			set;
		}
		double CoreSaturationmagneticPropertyAbsoluteHysterisis
		{
			get;
			set;
		}
		double CoreSaturationmagneticPropertyAbsoluteRefLevel
		{
			get;
			set;
		}
		double CoreSaturationmagneticPropertyCGSMagneticLength
		{
			get;
			set;
		}
		double CoreSaturationmagneticPropertyCGSXsectionArea
		{
			get;
			set;
		}
		string CoreSaturationmagneticPropertyEdgeSource
		{
			get;
			set;
		}
		double CoreSaturationmagneticPropertyHysterisis
		{
			get;
			set;
		}
		string CoreSaturationmagneticPropertyMagneticPropertyUnits
		{
			get;
			set;
		}
		int CoreSaturationmagneticPropertyNumberofTurns
		{
			get;
			set;
		}
		double CoreSaturationmagneticPropertyRefLevel
		{
			get;
			set;
		}
		string CoreSaturationmagneticPropertyRefUnits
		{
			get;
			set;
		}
		double CoreSaturationmagneticPropertySIMagneticLength
		{
			get;
			set;
		}
		double CoreSaturationmagneticPropertySIXsectionArea
		{
			get;
			set;
		}
		bool CoreSaturationmagneticPropertyCursorGatingEnabled
		{
			get;
			set;
		}
		/// <summary>
		/// Get-only; writing goes through the set-only CoreSaturationmagneticPropertyMWEnabled and
		/// CoreSaturationmagneticPropertyMWPrompt declared further down.
		/// </summary>
		bool CoreSaturationmagnecticPropertyMWEnabled
		{
			get;
		}
		bool CoreSaturationmagnecticPropertyMWPromptEnabled
		{
			get;
		}
		string CoreSaturationmagneticPropertyMWSimSrc2
		{
			get;
			set;
		}
		string CoreSaturationmagneticPropertyMWSimSrc3
		{
			get;
			set;
		}
		int CoreSaturationmagneticPropertyMWSimTurns2
		{
			get;
			set;
		}
		int CoreSaturationmagneticPropertyMWSimTurns3
		{
			get;
			set;
		}
		string CoreSaturationmagneticPropertyMWPopupSrc
		{
			get;
			set;
		}
		int CoreSaturationmagneticPropertyMWPopupTurns
		{
			get;
			set;
		}
		/// <summary>
		/// The popup answer is held as an int, as is the magnetic loss
		/// CoreSaturationMagneticLossMWPopupYNCANCEL.
		/// </summary>
		int CoreSaturationmagneticPropertyMWPopupYNCancel
		{
			get;
			set;
		}
		string CoreSaturationMathDestination
		{
			get;
			set;
		}
		string CoreSaturationPlotType
		{
			get;
			set;
		}
		/// <summary>
		/// Set-only counterpart of the get-only CoreSaturationInductanceHysterisi.
		/// </summary>
		double CoreSaturationInductanceHysterisis
		{
			set;
		}
		bool CoreSaturationmagneticPropertyMWEnabled
		{
			set;
		}
		bool CoreSaturationmagneticPropertyMWPrompt
		{
			set;
		}
		string CoreSaturationmagneticPropertyMWMagCurrentDestn
		{
			get;
			set;
		}
		bool CoreSaturationmagneticPropertyPFCReqd
		{
			get;
			set;
		}
		/// <summary>
		/// Magnetic loss members repeat the gating, winding and popup settings of the magnetic
		/// property group, without turns counts or levels.
		/// </summary>
		bool CoreSaturationMagneticLossCursorGatingEnabled
		{
			get;
			set;
		}
		bool CoreSaturationMagneticLossMWEnabled
		{
			get;
			set;
		}
		bool CoreSaturationMagneticLossMWPromptEnabled
		{
			get;
			set;
		}
		string CoreSaturationMagneticLossMWPopupSrc
		{
			get;
			set;
		}
		int CoreSaturationMagneticLossMWPopupYNCANCEL
		{
			get;
			set;
		}
		string CoreSaturationMagneticLossMWSimCurSrc2
		{
			get;
			set;
		}
		string CoreSaturationMagneticLossMWSimCurSrc3
		{
			get;
			set;
		}
		
		/// <summary> Shows the magnetic winding popup.</summary>
		void  showMWPopup();
	}
}

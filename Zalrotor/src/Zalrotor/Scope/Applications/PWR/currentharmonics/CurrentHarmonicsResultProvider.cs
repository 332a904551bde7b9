/*
 * Holds display settings and file details for current harmonics results in one shared instance,
 * reached through the static CurrentHarmonicsResultsProvider property. Callers set and read units,
 * margin type, view type, file name, path and a validity flag; the class does nothing else with
 * them.
 */
using Zalrotor.Scope.Applications.PWR.interfaces.results;

namespace Zalrotor.Scope.Applications.PWR.currentharmonics
{
	/// <summary>
	/// Capture, Save and delivery of CHResult information.
	/// </summary>
	///
	/// <seealso cref="CurrentHarmonicsResultsInterface">
	/// </seealso>

	public class CurrentHarmonicsResultProvider
	{
		public virtual string Units
		{
			get
			{
				return units;
			}
			set
			{
				units = value;
			}
		}
		public virtual string MarginType
		{
			get
			{
				return marginType;
			}
			set
			{
				marginType = value;
			}
		}
		public virtual string ViewType
		{
			get
			{
				return viewType;
			}
			set
			{
				viewType = value;
			}
		}
		public virtual string FileName
		{
			get
			{
				return fileName;
			}
			
			set
			{
				this.fileName = value;
			}

        }
		public virtual string FilePathName
		{
			get
			{
				return filePathName;
			}
			
			set
			{
				this.filePathName = value;
			}

        }
		public virtual bool ValidFlag
		{
			get
			{
				return validFlag;
			}
			
			set
			{
				this.validFlag = value;
			}

        }
		/// <summary>
		/// Creates the shared instance on first read and returns that same object on later reads,
		/// so settings written by one caller are seen by the others.
		/// </summary>
		public static CurrentHarmonicsResultProvider CurrentHarmonicsResultsProvider
		{
			get
			{
				if (null == aCHResultsProvider)
				{
					aCHResultsProvider = new CurrentHarmonicsResultProvider();
				}
				return aCHResultsProvider;
			}
			
		}
		/// <summary>
		/// View type.
		/// </summary>
		private string viewType = CurrentHarmonicsResultsInterface_Fields.VIEW_TABLE;
		
		/// <summary>
		/// units.
		/// </summary>
		private string units = CurrentHarmonicsResultsInterface_Fields.UNITS_dBuA;
		
		/// <summary>
		/// Margin type.
		/// </summary>
		private string marginType = CurrentHarmonicsResultsInterface_Fields.MARGIN_DIFFERENCE;

        private string fileName = null;

        private string filePathName = null;

        /// <summary>
        /// Starts false until a caller sets it.
        /// </summary>
        private bool validFlag;

        private static CurrentHarmonicsResultProvider aCHResultsProvider;
		
		/// <summary>
		/// default constructor.
		/// </summary>
		protected internal CurrentHarmonicsResultProvider()
		{
		}
	}
}

namespace beltara.util {
	
	using System;
	using System.Windows.Forms;

	/// <summary> Cross platform wrapper for the ProgressManager.</summary>
	public class ProgressAdapter {
		virtual public int Max {
			get {
				return max;
			}
			
		}
		virtual public int Min {
			get {
				return min;
			}
			
		}
		virtual public string Note {
			get {
				return note;
			}
			
			set {
				note = value;
				if (progressMonitor != null) {
					progressMonitor.Note = value;
				}
			}
			
		}
		/// <summary>
		/// With no monitor the adapter reports canceled, so a loop that polls Canceled stops at
		/// once instead of running with no dialog.
		/// </summary>
		virtual public bool Canceled {
			get {
				if (progressMonitor != null) {
					return progressMonitor.Canceled;
				}
				// True here means there is no dialog to watch, not that a user pressed cancel.
				return true;
			}
		}
		/// <summary>
		/// The limit is kept even without a monitor so Max still returns the last value set.
		/// </summary>
		virtual public int Maximum {
			set {
				max = value;
				if (progressMonitor != null) {
					progressMonitor.Maximum = value;
				}
			}
		}
		virtual public int MillisToDecideToPopup {
			set {
				if (progressMonitor != null) {
					progressMonitor.DecideToPopup = value;
				}
			}
		}
		virtual public int MillisToPopup {
			set {
				if (progressMonitor != null) {
					progressMonitor.ToPopup = value;
				}
			}
		}
		/// <summary>
		/// The limit is kept even without a monitor so Min still returns the last value set.
		/// </summary>
		virtual public int Minimum {
			set {
				min = value;
				if (progressMonitor != null) {
					progressMonitor.Minimum = value;
				}
			}
		}
		virtual public int Progress {
			set {
				if (progressMonitor != null) {
					progressMonitor.Progress = value;
				}
			}
		}
		private System.Windows.Forms.Control parentComponent = null;
		
		/// <summary> Cross platform progress adapter constructor. </summary>
		public ProgressAdapter(System.Windows.Forms.Control parentComponent, Object message, System.String note, int min, int max) {
			this.parentComponent = parentComponent;
			this.message = message;
			this.note = note;
			this.min = min;
			this.max = max;
			// Must run after the fields are assigned, because initialize hands them to the monitor
			// it builds.
			initialize();
		}
		
		/// <summary> Close.</summary>
		public virtual void  close() {
			if (progressMonitor != null) {
				progressMonitor.Close();
			}
		}
		
		/// <summary> Gets message.</summary>
		/// <returns> The message.
		/// </returns>
		public virtual System.Object getMessage() {
			return message;
		}
		
		/// <summary> Gets parentComponent.</summary>
		/// <returns> The parentComponent.
		/// </returns>
		public virtual System.Windows.Forms.Control getParentComponent() {
			return parentComponent;
		}
		
		/// <summary> Sets Defaults.</summary>
		private void  initialize() {
			
			// A monitor is created only when is7000 is true; otherwise every setter only updates
			// local fields and Canceled always returns true.
			if (is7000()) {
				progressMonitor = new SupportClass.ProgressMonitorSupport(parentComponent, message, note, min, max);
			}
		}
		
		/// <summary> Test for 7000 emulation.</summary>
		private bool is7000() {
			// GetEnvironmentVariable returns null when the OS environment variable is not set.
			System.String os = System.Environment.GetEnvironmentVariable("OS");
			if (os != null && os.IndexOf("Windows") >= 0) {
				return true;
			}
			return false;
		}
		
		/// <summary> Sets message.</summary>
		/// <param name="message">the message to set.
		/// </param>
		private void  setMessage(Object message) {
			this.message = message;
		}
		
		/// <summary> Sets parentComponent.</summary>
		/// <param name="parentComponent">the parentComponent to set.
		/// </param>
		private void  setParentComponent(System.Windows.Forms.Control parentComponent) {
			this.parentComponent = parentComponent;
		}
		private SupportClass.ProgressMonitorSupport ProgressMonitor {
			get {
				return progressMonitor;
			}
			
			set {
				progressMonitor = value;
			}
			
		}
		private SupportClass.ProgressMonitorSupport progressMonitor;
		private Object message;
		private System.String note;
		private int min;
		private int max;
	}
}

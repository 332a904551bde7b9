/*
 * Abstract base for spectral window shapes, each holding a type name and a resolution bandwidth in
 * bins. FftAlgorithm.computeRBW multiplies that bandwidth by sample rate over gate width, and
 * execute fills and returns the coefficient array. The constructor calls the virtual initialize,
 * so an override there runs before the subclass constructor body.
 */
using System;
using beltara.api.tds.waveform;
namespace beltara.dso.spectral.meas
{
	/// <summary>
	/// SPECTRAL WINDOW
	/// </summary>
	public abstract class Window
	{
		private System.String windowType = "aWindow";
		public double pi = 3.141592653589793;
		public double pi2 = 6.283185307179586;
		
		/// <summary>
		/// Defaults to 1.0; subclasses such as WindowPickerd set their own value in the
		/// constructor.
		/// </summary>
		private double rbwInBins = 1.0;
		
		public Window(System.String type, int aLength)
		{
			initialize(type, aLength);
		}
		
		virtual public void  firePropertyChange(System.String propertyName, System.Object oldValue, System.Object newValue)
		{
			SupportClass.PropertyChangingEventArgs evt = new SupportClass.PropertyChangingEventArgs(propertyName, oldValue, newValue);
		}
		
		virtual public double RbwInBins
		{
			get
			{
				return rbwInBins;
			}
			
			set
			{
				rbwInBins = value;
			}
		}
		
		public abstract float[] execute(int aLength, float[] data);
		
		
		virtual public System.String WindowType
		{
			get
			{
				return windowType;
			}
			
			set
			{
				System.String oldValue = windowType;
				windowType = value;
				firePropertyChange("windowType", oldValue, value);
			}
			
		}
		
		public virtual void  initialize(System.String type, int aLength)
		{
			WindowType = type;
		}
	}
}

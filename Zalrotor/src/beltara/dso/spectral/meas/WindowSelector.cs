/*
 * Fills a float buffer with a window shape chosen by name, delegating to one of four window
 * generators set through the setters. The Type and Length setters keep the prior value in prevType
 * and prevLength. execute uses these to skip work when nothing changed, then reassigns both
 * properties so a repeated call returns early. A generator that was never set is null, and
 * selecting its type makes execute throw NullReferenceException.
 */
using System;

namespace beltara.dso.spectral.meas
{
	public class WindowSelector
	{
		public virtual float[] Data
		{
			get
			{
				return data;
			}
			set
			{
				data = value;
			}
		}
		public virtual int Length
		{
			get
			{
				return length;
			}
			set
			{
				prevLength = length;
				length = value;
			}
		}
		protected internal virtual int PrevLength
		{
			get
			{
				return prevLength;
			}
			set
			{
				prevLength = value;
			}
		}
		protected internal virtual System.String PrevType
		{
			get
			{
				return prevType;
			}
			set
			{
				prevType = value;
			}
		}
		public virtual string Type
		{
			get
			{
				return type;
			}
			set
			{
				prevType = type;
				type = value;
			}
		}

		public virtual bool LengthChanged
		{
			get
			{
				return !(length == prevLength);
			}
		}
		public virtual bool TypeChanged
		{
			get
			{
				// Throws NullReferenceException if type is null.
				return !type.Equals(prevType);
			}
		}
		private float[] data;
		private WindowGaussian gaussian = null;
		private WindowPickerd pickerd = null;
		private WindowRectangular rectangle = null;
		private WindowCosineSeries cosineSeries = null;
		private System.String type;
		private int length;
		protected internal System.String prevType;
		protected internal int prevLength;

		/// <summary>
		/// After construction prevType is null, so TypeChanged is true and the first execute runs.
		/// For example, new WindowSelector("Hanning", 1024) runs on the first call and returns
		/// early on the second.
		/// </summary>
		public WindowSelector(string windowType, int length)
		{
			initialize(windowType, length);
		}

		public virtual void  execute()
		{
			if (!TypeChanged && !LengthChanged)
			{
				return ;
			}
            
			int len;
            
			if (LengthChanged)
			{
				// Assigning Length its own value copies it into prevLength, so LengthChanged
				// becomes false. Type is reassigned below for the same reason.
				len = Length;
				Length = len;
			}
			else
			{
				len = Length;
			}

			string t;
			t = Type;
			Type = t;
				
			// Names must match exactly, including case. An unknown name generates nothing, yet the
			// change flags are still cleared. Data is not resized here: the generator receives len
			// and whatever buffer Data holds.
			if (t.Equals("Gaussian"))
			{
				getGaussian().execute(len, Data);
			}
			else if (t.Equals("Pickerd"))
			{
				getPickerd().execute(len, Data);
			}
			else if (t.Equals("Rectangular"))
			{
				getRectangle().execute(len, Data);
			}
			else if (t.Equals("Hamming") || t.Equals("Hanning") || t.Equals("Blackman") || t.Equals("Black-Harris") || t.Equals("Kaiser-Bessel") || t.Equals("Flattop2"))
			{
				// A single cosine-series generator serves six window names, so its WindowType is
				// set before each run.
				getCosineSeries().WindowType = t;
				getCosineSeries().execute(len, Data);
			}
		}

		private WindowCosineSeries getCosineSeries()
		{
			return cosineSeries;
		}
		private WindowGaussian getGaussian()
		{
			return gaussian;
		}
		private WindowPickerd getPickerd()
		{
			return pickerd;
		}
		private WindowRectangular getRectangle()
		{
			return rectangle;
		}
		private void  initialize(string windowType, int len)
		{
			Data = new float[len];
			Type = windowType;
			Length = len;
		}

		public virtual void setCosineSeries(WindowCosineSeries newValue)
		{
			cosineSeries = newValue;
		}
		public virtual void setGaussian(WindowGaussian newValue)
		{
			gaussian = newValue;
		}
		public virtual void setPickerd(WindowPickerd newValue)
		{
			pickerd = newValue;
		}
		public virtual void setRectangle(WindowRectangular newValue)
		{
			rectangle = newValue;
		}
	}
}

using System; 
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace PWRMPK.PaintingNameSpace
{
	/// <summary>
	/// Wraps a native GDI region handle built from a GraphicsPath, with scan rectangles cached
	/// until the region changes. The handle is released by Dispose or the finalizer.
	/// </summary>
	public class RegionEx : IDisposable
	{
		#region member variables==========================================================
		
		public const int ALTERNATE = 1;
		public const int WINDING = 2;
		public const int NULLREGION = 1;
		public const int RGN_AND = 1;
		public const int RGN_COPY = 5;
		public const int RGN_DIFF = 4;
		public const int RGN_MAX = 5;
		public const int RGN_MIN = 1;
		public const int RGN_OR = 2;
		public const int RGN_XOR = 3;

		/// <summary>
		/// Zero means no handle; DeleteRegion checks for it so the handle is never deleted twice.
		/// </summary>
		IntPtr hRgn = (IntPtr)0;
		Rectangle[] scandata;
		#endregion
		#region Class functions and structures (re-declaration for classes)===============
		
		public struct POINT
		{
			public int x;
			public int y;
		}

		public struct RECT
		{
			public int Left, Top;
			public int Right, Bottom;
		}

		public struct RGNDATA
		{
			public RGNDATAHEADER rdh;
			/// <summary>
			/// Marks where the variable-length rectangle data begins after the header.
			/// </summary>
			public byte Buffer;
		}

		[StructLayout(LayoutKind.Sequential)] 
		public struct RGNDATAHEADER
		{
			public int dwSize;
			public int iType;
			public int nCount;
			public int nRgnSize;
			public RECT rcBound;
		}

		public struct XFORM
		{
			public double eM11;
			public double eM12;
			public double eM21;
			public double eM22;
			public double eDx;
			public double eDy;
		}
		#endregion
		#region DLL import 
		[DllImport("gdi32")]
		public static extern int CombineRgn(IntPtr hDestRgn,IntPtr hSrcRgn1,IntPtr hSrcRgn2,int nCombineMode); 
		[DllImport("gdi32")]
		public static extern int DeleteObject(IntPtr hObject);
		[DllImport("gdi32")]
		public static extern int GetRegionData(IntPtr hRgn,int count,[MarshalAs(UnmanagedType.LPArray)]int[] lpRgnData);
		[DllImport("gdi32")]
		public static extern int CreatePolyPolygonRgn(ref POINT lpPoint,ref int lpPolyCounts,int nCount,int nPolyFillMode);
		[DllImport("gdi32")]
		public static extern int ExtCreateRegion([MarshalAs(UnmanagedType.LPArray)] int[] lpXform,int nCount,int[] lpRgnData);
		[DllImport("gdi32")]
		public static extern int PtInRegion(IntPtr hDestRgn,int x,int y);
		#endregion



		#region Constructors and destructors======================================
		public RegionEx()
		{
			MakeEmpty();
		}

		/// <summary>
		/// Create a region from a filled path
		/// </summary>
		/// <param name="path">The filled path.</param>
		public RegionEx(GraphicsPath path)
		{
			CreateRegion(path);
		}

		#region Dispose methods

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
        
		protected virtual void Dispose(bool disposing)
		{
			if( disposing )
			{
				scandata=null;
			}
			DeleteRegion();
		}

		//use C# destructor syntax for finalization code.
		//this destructor will run only if the Dispose method
		//does not get called.
		//it gives your base class the opportunity to finalize.
		//do not provide destructors in types derived from this class.
		~RegionEx()      
		{
			// Do not re-create Dispose clean-up code here.
			// Calling Dispose(false) is optimal in terms of
			// readability and maintainability.
			Dispose(false);
		}
		#endregion
		#endregion



		#region Region functions================================================
		public bool Contains(int x,int y)
		{
			return (PtInRegion(hRgn,x,y)!=0);
		}

		/// <summary>
		/// Release the handle of the region
		/// </summary>
		private void DeleteRegion()
		{
			scandata=null;
			if(hRgn!=(IntPtr)0)
			{
				DeleteObject(hRgn);
				hRgn=(IntPtr)0;
			}
		}

		/// <summary>
		/// Create an empty region
		/// </summary>
		public void MakeEmpty()
		{
			scandata=null;
			// Nine ints form a 32-byte RGNDATAHEADER (dwSize 32, iType 1) followed by one unused
			// int. nCount is 0, so the region is empty.
			int[] rgnd=new int[9];
			rgnd[0]=32;
			rgnd[1]=1;
			DeleteRegion();
			hRgn=(IntPtr)ExtCreateRegion(null,rgnd.Length*4,rgnd);
		}

		#endregion

		#region Create a region(based on GraphicsPath)================================
		/// <summary>
		/// <para>Create a region from a filled path.</para>
		/// <para>Do not call this method to close the path.The program automatically close the path.</para>
		/// </summary>
		/// <param name="path">The filled path.</param>
		private void CreateRegion(GraphicsPath path)
		{
			scandata=null;
			if(path!=null && path.PointCount !=0)
			{
				ArrayList pointData=new ArrayList();
				// The caller's path is cloned because Flatten changes the path in place.
				GraphicsPath foo=(GraphicsPath) path.Clone();

				//Flatten the curve
				foo.Flatten(null,.1f);
				PointF[] ptfs=foo.PathPoints;
				byte[] types=foo.PathTypes;
				POINT[] pts=new POINT[ptfs.Length]; 
				for(int i=0;i<ptfs.Length;i++) 
				{ 
					// Flattened points are truncated to whole pixels for GDI.
					pts[i].x=(int)ptfs[i].X; 
					pts[i].y=(int)ptfs[i].Y; 
				}

				int count=0;
				//Parse the data util to the end
				for(int t=0;t<ptfs.Length;t++)
				{
					//Set the start of the path
					if(types[t]==0)
					{	
						//set the end of the last path
						if(count>0)
							pointData.Add(count);
						count=0;
					}
					count++;
				}
				//Set the end of the last path
				if(count>0)
					pointData.Add(count);
				//Convert the collection to an array
				int[] counts=(int[])pointData.ToArray(typeof(int));
				
				//Test critical condition
				if(counts!=null && counts.Length>0 && pts!=null && pts.Length>0)
				{
					// The old handle is released before being replaced, so it does not leak.
					DeleteRegion();
					//Choose appropriate fill mode to create a polygon region
					switch(foo.FillMode)
					{
						case FillMode.Alternate:
							hRgn=(IntPtr)CreatePolyPolygonRgn(ref pts[0],ref counts[0],pointData.Count,ALTERNATE);
							break;
						case FillMode.Winding:
							hRgn=(IntPtr)CreatePolyPolygonRgn(ref pts[0],ref counts[0],pointData.Count,WINDING);						
							break;
					}
				}
				//Release the resource
				foo.Dispose();
				return;
			}

			//create an empty region
			MakeEmpty();
		}


		#endregion
		#region region operation=====================================================
		/// <summary>
		/// Do union operation between two regions
		/// </summary>
		/// <param name="rgn"></param>
		public void Union(RegionEx rgn)
		{
			// The result is written into this region in place, so cached scan rectangles go stale
			// and are cleared.
			CombineRgn(hRgn,hRgn,rgn.hRgn,RGN_OR);
			scandata=null;
		}

		/// <summary>
		/// Get the scan regions
		/// </summary>
		/// <returns>A rectangle array</returns>
		public Rectangle[] GetScanRegions()
		{
			if(scandata==null)
			{
				scandata=new Rectangle[0];
				if(hRgn!=(IntPtr)0)
				{
					// The first call with a null buffer returns the size needed in bytes, and the
					// buffer is sized in ints from it.
					int count=GetRegionData(hRgn,0,null);
					int[] array=new int[count/4];
					GetRegionData(hRgn,count,array);
					// array[3] is nRgnSize in bytes, 16 bytes per RECT. Rectangles start after the
					// 32-byte header, at int index 8.
					int rectangles=array[3]/16;
					scandata=new Rectangle[rectangles];
					for(int i=0;i<rectangles;i++)
					{
						int left=array[8+i*4];
						int top=array[8+i*4+1];
						int right=array[8+i*4+2];
						int bottom=array[8+i*4+3];
						// Width is right minus left, so right and bottom are taken as
						// exclusive.
						scandata[i]=new Rectangle(left,top,right-left,bottom-top);
					}
				}
			}
			return scandata;
		}

		/// <summary>
		/// Translate the region into GDI+ region
		/// </summary>
		/// <returns></returns>
		public Region Region()
		{
			// A new Region() is infinite, so it is emptied before rectangles are unioned into it.
			Region region=new Region();
			region.MakeEmpty();
			Rectangle[] rects=GetScanRegions();
			foreach(Rectangle foo in rects)
			{
				region.Union(foo);
			}
			return region;
		}


		#endregion
	}
}

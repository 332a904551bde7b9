using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;
using PWRMPK.PaintingNameSpace;

namespace PWRMPK.PaintingNameSpace
{
	/// <summary>
	/// Base for drawable objects arranged as a tree; bounds, regions, paths and painting combine
	/// each object with its Children.
	/// </summary>
	public class Common
	{
		#region Fields
		/// <summary>
		/// Get or set the TextRenderingHint.This method can be invoked recursively.
		/// </summary>
		public virtual TextRenderingHint TextRenderingHint
		{
			get
			{
				return this.textRenderingHint;
			}
			set
			{
				this.textRenderingHint=value;
			}
		}


		/// <summary>
		/// Get or set the smoothing mode of the entity.Remember set this property void this method is invoked by the program automatically.
		/// </summary>
		public virtual SmoothingMode SmoothingMode
		{
			get
			{
				return this.smoothingMode;
			}
			set
			{
				this.smoothingMode=value;
			}
		}
		protected SmoothingMode smoothingMode=SmoothingMode.Invalid;


		protected TextRenderingHint textRenderingHint;

		#endregion



		#region composition pattern
		protected IAIGraphicObject parent;

		public virtual IAIGraphicObject Parent
		{
			get
			{
				return this.parent;
			}
		}

		/// <summary>
		/// The hash is set up for rapidly finding a child by name
		/// </summary>
		protected Hashtable hash;

		#endregion

		#region boundaries
		/// <summary>
		/// Get the bounding box of the object.
		/// </summary>
		/// <returns>The object's bounding box</returns>
		public virtual RectangleF BoundingBox()
		{
			return BoundingBox(new Matrix());
		}

		/// <summary>
		///  Get the bounding box of the object using the specified matrix.
		/// </summary>
		/// <param name="m">The specified matrix.</param>
		/// <returns>The object's bounding box</returns>
		public virtual RectangleF BoundingBox(Matrix m)
		{
			RectangleF foo=new RectangleF();
			RBoundingBox(ref foo,m);
			return foo;
		}

		/// <summary>
		/// Traverse our children to find the total bounding box
		/// </summary>
		protected virtual void RBoundingBox(ref RectangleF total,Matrix m)
		{
			// Hidden objects, and their children, are skipped unless this object or an ancestor
			// includes invisible ones.
			if(!IsVisible && !IncludeInvisibleObjectsInBounds)
				return;

			RectangleF foo=Path(m).GetBounds();
			if(!foo.IsEmpty)
			{
				if(total.IsEmpty)
					total=foo;
				else
					total=RectangleF.Union(total,foo);
			}
			
			foreach(IAIGraphicObject child in Children)
			{
				// Every child must derive from Common, or this cast throws.
				Common child2=(Common)child;
				child2.RBoundingBox(ref total,m);
			}
		}


		public bool IncludeInvisibleObjectsInBounds
		{
			get
			{
				// A false local flag defers to the parent, so setting it true on an ancestor
				// covers the whole subtree.
				if(this.Parent!=null && !this.bIncludeInvisibleObjectsInBounds)
					return ((Common)Parent).IncludeInvisibleObjectsInBounds;
				else
					return this.bIncludeInvisibleObjectsInBounds;
			}
			set
			{
				bIncludeInvisibleObjectsInBounds=value;
			}
		}
		protected bool bIncludeInvisibleObjectsInBounds;

		public virtual RectangleF AllBoundingBox()
		{
			return AllBoundingBox(new Matrix());
		}
		public virtual RectangleF AllBoundingBox(Matrix m)
		{
			bool v=this.bIncludeInvisibleObjectsInBounds;
			// The flag is set just for this walk and then restored, so callers see no change. An
			// exception would leave it set.
			this.IncludeInvisibleObjectsInBounds=true;
			RectangleF foo=new RectangleF();
			RBoundingBox(ref foo,m);
			this.IncludeInvisibleObjectsInBounds=v;
			return foo;
		}
		#endregion

		#region region
		public virtual Region Region()
		{
			return Region(new Matrix());
		}
		
		/// <summary>
		/// Get the GDI+ Region
		/// </summary>
		/// <param name="m">The matrix to be applied to the path.</param>
		/// <returns>A region</returns>
		public virtual Region Region(Matrix m)
		{
			//Make our path into our region
			RegionEx va=new RegionEx(Path(m));

			//Go through our children
			foreach(IAIGraphicObject child in Children)
			{
				Common co=((Common)child);
				
				//Get the region
				RegionEx reg=co.RegionP(m);
				va.Union(reg);
				reg.Dispose();
			}
			
			//Return the final result of all the regions combined(translated into GDI+ region).
			Region result=va.Region();
			// The GDI+ Region is a separate copy built from rectangles, so the native region can
			// be freed before returning.
			va.Dispose();
			return result;
		}

		/// <summary>
		/// Overwrite this method if you want redefine the remplate method
		/// </summary>
		/// <param name="m"></param>
		/// <returns></returns>
		protected virtual RegionEx RegionP(Matrix m)
		{
			//Make our path into our region
			RegionEx va=new RegionEx(Path(m));

			//Go through our children
			foreach(IAIGraphicObject child in Children)
			{
				Common co=((Common)child);
				
				//Get the region
				RegionEx reg=co.RegionP(m);
				va.Union(reg);
				reg.Dispose();
			}
			
			//Return the final result of all the regions combined.
			return va;
		}


		#endregion

		#region checked 所有者
		/// <summary>
		/// Get the center of the object
		/// </summary>
		/// <returns></returns>
		public virtual PointF Center()
		{
			return Center(new Matrix());
		}

		/// <summary>
		/// Get the center of the object based on the specified matrix
		/// </summary>
		/// <param name="m"></param>
		/// <returns></returns>
		public virtual PointF Center(Matrix m)
		{
			RectangleF foo=BoundingBox(m);
			return new PointF(foo.Width/2+foo.Left,foo.Height/2+foo.Top);
		}

		/// <summary>
		/// Find a child by a unique name
		/// </summary>
		/// <param name="name">The name</param>
		/// <returns></returns>
		public IAIGraphicObject FindChild(string name)
		{
			// Names are lowercased, so lookup ignores case; this requires the hash to be filled
			// with lowercase keys.
			return (IAIGraphicObject)hash[name.ToLower()];
		}
		#endregion

		#region outside API
		/// <summary>
		/// Get or Set the visibility of the object
		/// </summary>
		public virtual bool IsVisible
		{
			get
			{
				return this.isVisible;
			}
			set
			{
				this.isVisible=value;
			}
		}
		protected bool isVisible=true;

		/// <summary>
		/// The relative matrix of the object
		/// </summary>
		protected Matrix transform=new Matrix();

		/// <summary>
		/// Set a relative matrix of the object
		/// </summary>
		/// <param name="m"></param>
		public virtual void SetRelativeTransform(Matrix m)
		{
			this.transform=(Matrix)m.Clone();
		}

		/// <summary>
		/// Get a relative matrix of the object
		/// </summary>
		/// <returns></returns>
		public virtual Matrix RelativeTransform()
		{
			return (Matrix)transform.Clone();
		}

		/// <summary>
		/// Reset All Transforms
		/// </summary>
		public virtual void ResetTransforms()
		{
			this.transform.Reset();
			foreach(IAIGraphicObject child in this.Children)
			{
				child.ResetTransforms();
			}
		}

		/// <summary>
		/// Get the total matrix of the object 
		/// </summary>
		/// <returns></returns>
		public virtual Matrix Transform()
		{
			return Transform(new Matrix());
		}

		/// <summary>
		/// Get the total matrix of the object based on the initial matrix
		/// </summary>
		/// <param name="m">The initial matrix</param>
		/// <returns></returns>
		public virtual Matrix Transform(Matrix m)
		{
			// The base ignores m and returns identity, so Path(m) here gives the untransformed
			// cached path.
			return new Matrix();
		}
		/// <summary>
		/// This method is invoked by the painter function to 
		///construct a matrix that will automatically scale and translate
		///the entire drawing to fit a client rectangle  
		/// </summary>
		/// <param name="client">The given client bounds.</param>
		/// <returns>The constructed matrix</returns>
		public virtual Matrix StandardTransform(RectangleF client)
		{

			Matrix m=new Matrix();
			RectangleF bounds=BoundingBox();

			const int offset=1;
			// One pixel is removed from each side so the right and bottom edges stay inside the
			// client area.
			RectangleF foo=new RectangleF(client.Left,client.Top,client.Width-offset,client.Height-offset);

			//Get scale
			float scale;
			// Scale to the limiting axis. For bounds 100x50 in a 200x200 area, the width ratio
			// wins, giving scale 2 and dy 50.
			if((bounds.Width)/(bounds.Height)<(foo.Width)/(foo.Height))
				scale=1/bounds.Height*foo.Height;
			else
				scale=1/bounds.Width*foo.Width;
			
			//Calculate offset
			float dx=(foo.Width-bounds.Width*scale)/2;
			float dy=(foo.Height-bounds.Height*scale)/2;

			//Generate our matrix
			m=new Matrix();
			// Order matters: move bounds to the origin, scale, then move to the client origin and
			// add the centering offset.
			m.Translate(-bounds.X,-bounds.Y,MatrixOrder.Append);
			m.Scale(scale,scale,MatrixOrder.Append);
			m.Translate(client.Left,client.Top,MatrixOrder.Append);
			m.Translate(dx,dy,MatrixOrder.Append);
			return m;
		}

		/// <summary>
		/// Get the GDI+ path
		/// </summary>
		/// <returns></returns>
		public virtual GraphicsPath Path()
		{
			return Path(new Matrix());
		}

		/// <summary>
		/// Get the GDI+ path based on a specified matrix
		/// </summary>
		/// <param name="m">The specified matrix</param>
		/// <returns>The path</returns>
		public virtual GraphicsPath Path(Matrix m)
		{
			//Get our cached path
			GraphicsPath p=(GraphicsPath)pathCache.Clone();
		
			//Clone the transform (don't modify)
			p.Transform(Transform(m));
			
			//Return
			return p;
		}
		/// <summary>
		/// The cache of paths generated by this class
		/// </summary>
		protected GraphicsPath pathCache;

		/// <summary>
		/// Return our children (if any)
		/// </summary>
		public virtual IAIGraphicObject[] Children
		{
			get
			{
				return new IAIGraphicObject[0];
			}
		}
		#endregion

		#region paint
		/// <summary>
		/// Paint the object
		/// </summary>
		/// <param name="g">The canvas</param>
		/// <param name="t">The total matrix(ignoring any scaling / sizing issues)</param>
		/// <returns></returns>
		public virtual void Paint(Graphics g,Matrix t)
		{}

		/// <summary>
		/// Paint the object to fit the canvas.This drawing will maintain pure ascpect native of the drawing.
		/// Note:This method will scale both X-Axis and Y-Axis.If you don't want to scale both X-Axis and Y-Axis
		/// refer to Paint(Graphics g,Matix m) method.
		/// </summary>
		/// <param name="g">The canvas</param>
		/// <param name="bounds">The bounds to which we should fit</param>
		/// <param name="quality">The quality multiplier. Values &lt;1 may operate faster,but will be very bad quality</param>
		/// <param name="m">A resulting matrix--same as the one that could be fetched by this.StandardMatrix(bounds)</param>
		public virtual void Paint(Graphics g,RectangleF bounds,float quality,out Matrix m,ImageAttributes imageAttribute)
		{
			//Check for smooth mode
			bool smooth=g.SmoothingMode==SmoothingMode.AntiAlias ||
				g.SmoothingMode==SmoothingMode.HighQuality;

			//If so, just draw normally
			if(smooth)
			{
				//We still need to know where this specified bounding box would go
				m=StandardTransform(bounds);

				//Keep track of unsightly transform, so we can add it back in later
				Matrix unsightly=g.Transform;
				// The device transform is cleared and folded into f, so the drawing is not
				// transformed twice.
				g.Transform=new Matrix();
				
				//Calculate our total matrix
				Matrix f=(Matrix)m.Clone();
				f.Multiply(unsightly);
				
				//Paint normally
				Paint(g,f);
				
				//Put back our unsightly transform
				g.Transform=unsightly;
				return;
			}
			

			//Validate quality
			float q=quality<1?1:(quality>8?8:quality);

			//Get our total matrix
			m=StandardTransform(bounds);

			//Keep track of unsightly transform, so we can add it back in later
			Matrix unsightlyTransform=g.Transform;
			g.Transform=new Matrix();

			//Make a bitmap
			Bitmap b=new Bitmap((int)(bounds.Width*q),(int)(bounds.Height*q));
			Graphics g2=Graphics.FromImage(b);

			//Create a matrix that will roughly translate us
			Matrix q2=(Matrix)m.Clone();
			q2.Multiply(unsightlyTransform);
			// Shifted to the bitmap origin before scaling by q, so bounds.Left and Top map to
			// pixel 0.
			q2.Translate(-bounds.Left,-bounds.Top,MatrixOrder.Append);
			q2.Scale(q,q,MatrixOrder.Append);		

			//Draw our curve
			Paint(g2,q2);

			//Copy our bitmap
			g.InterpolationMode=InterpolationMode.HighQualityBicubic;
			if (imageAttribute !=null)
			{
				g.DrawImage(b,Rectangle.Round(bounds),0,0,b.Width,b.Height,GraphicsUnit.Pixel,imageAttribute);
			}
			else
			{
				g.DrawImage(b,Rectangle.Round(bounds),0,0,b.Width,b.Height,GraphicsUnit.Pixel);
			}

			//Cleanup
			g2.Dispose();
			b.Dispose();

			//Reset our transorm
			g.Transform=unsightlyTransform;
		}

		/// <summary>
		/// Paint the object to fit the canvas.This drawing will maintain pure ascpect native of the drawing.
		/// Note:This method will scale both X-Axis and Y-Axis.If you don't want to scale both X-Axis and Y-Axis
		/// refer to Paint(Graphics g,Matix m) method.
		/// </summary>
		/// <param name="g">The canvas</param>
		/// <param name="bounds">The bounds to which we should fit</param>
		/// <param name="quality">The quality multiplier. Values &lt;1 may operate faster,but will be very bad quality</param>
		/// <param name="m">The resulting matrix--same as the one that could be fetched by this.StandardMatrix(bounds)</param>
		public virtual void Paint(Graphics g,System.Drawing.RectangleF bounds,float quality,out Matrix m)
		{
			//Something special for quality of 1 or less
			if(quality>1)
			{
				Paint(g,bounds,quality,out m,null);
				return;
			}
			//Get our total matrix
			m=StandardTransform(bounds);
			
			//Keep track of unsightly transform, so we can add it back in later
			Matrix unsightlyTransform=g.Transform;
			g.Transform=new Matrix();
			
			//Paint normally
			Paint(g,m);
			
			//Put back our unsightly transform
			g.Transform=unsightlyTransform;
		}
		
		/// <summary>
		/// Paint the object to fit the canvas.This drawing will maintain pure ascpect native of the drawing.
		/// Note:This method will scale both X-Axis and Y-Axis.If you don't want to scale both X-Axis and Y-Axis
		/// refer to Paint(Graphics g,Matix m) method.
		/// </summary>
		/// <param name="g">The canvas</param>
		/// <param name="bounds">The bounds to which we should fit</param>
		/// <param name="quality">The quality multiplier. The higher the number the better the quality. Negative values will force a normal drawing.</param>
		public virtual void Paint(Graphics g,RectangleF bounds,float quality)
		{
			Matrix foo=new Matrix();
			Paint(g,bounds,quality,out foo);
		}

		/// <summary>
		/// Automatically adjust the quality setting depending on the size of the array.This will only work on an array.
		/// The smaller the array,the the larger this number should be.
		/// </summary>
		/// <param name="bounds">The bounds of paiting the object</param>
		/// <returns>A value between 1 and 8--meant to be input into Paint(...) as opposed to a raw quality</returns>
		public virtual float AutomaticQualityAdjustment(RectangleF bounds)
		{
			// Natural log of the area picks the supersampling level. A 100x100 area gives about
			// 9.2, so quality 4; areas above about 1.2 million pixels get 1.
			float total=(float)System.Math.Log(bounds.Width*bounds.Height);
			if(total>14)
				return (float)1;
			else if (total>10)
				return 2;
			else if(total>6)
				return (float)4;
			else
				return (float)8;
		}

		/// <summary>
		/// Paint the object to fit the canvas.This drawing will maintain pure ascpect native of the drawing.
		/// Note:This method will scale both X-Axis and Y-Axis.If you don't want to scale both X-Axis and Y-Axis
		/// refer to Paint(Graphics g,Matix m) method.
		/// </summary>
		/// <param name="g">The canvas</param>
		/// <param name="bounds">The bounds to which we should fit</param>
		public virtual void Paint(Graphics g,RectangleF bounds)
		{
			Paint(g,bounds,AutomaticQualityAdjustment(bounds));
		}

		/// <summary>
		/// Paint the object to fit within our defined bounding box
		/// </summary>
		/// <param name="g">The canvas</param>
		public virtual void Paint(Graphics g)
		{
			Paint(g,BoundingBox(),2);
		}

		/// <summary>
		/// Paint the object in gray to fit the canvas.This drawing will maintain pure ascpect native of the drawing.
		/// Note:This method will scale both X-Axis and Y-Axis.If you don't want to scale both X-Axis and Y-Axis
		/// refer to Paint(Graphics g,Matix m) method.
		/// </summary>
		/// <param name="g">The canvass</param>
		/// <param name="bounds">The bounds to which we should fit</param>
		/// <param name="quality">The quality multiplier. The higher the number the better the quality. Negative values will force a normal drawing.</param>
		/// <param name="m">The resulting matrix. This is the same matrix as one that would be fetched by this.StandardMatrix(bounds)</param>
		/// <param name="opacity">The opacity</param>
		public virtual void PaintGray(Graphics g,RectangleF bounds,float quality,out Matrix m,float opacity)
		{
			//Keep track of current smoothing mode
			SmoothingMode mode=g.SmoothingMode;
			// Smoothing is switched off so the bitmap path in Paint is taken, where the gray color
			// matrix is applied. It is restored afterward.
			g.SmoothingMode=SmoothingMode.None;

			//set up image attributes
			ColorMatrix cm=new ColorMatrix(); 
			if(opacity<0)
				opacity=0;
			if(opacity>1)
				opacity=1;
			// Each output channel is the average of R, G and B, which gives gray; Matrix33 scales
			// alpha by the opacity, clamped to 0..1.
			cm.Matrix00=0.33333334f;
			cm.Matrix01=0.33333334f;
			cm.Matrix02=0.33333334f;
			cm.Matrix10=0.33333334f;
			cm.Matrix11=0.33333334f;
			cm.Matrix12=0.33333334f;
			cm.Matrix20=0.33333334f;
			cm.Matrix21=0.33333334f;
			cm.Matrix22=0.33333334f;
			cm.Matrix33=opacity;
			ImageAttributes ia=new ImageAttributes();
			ia.SetColorMatrix(cm,ColorMatrixFlag.Default,ColorAdjustType.Bitmap); 
			
			//paint with the attributes
			Paint(g,bounds,quality,out m,ia);

			//Cleanup
			ia.Dispose();
			g.SmoothingMode=mode;
		}
		public virtual void PaintGray(Graphics g,RectangleF bounds,float quality,float opacity)
		{
			Matrix m=new System.Drawing.Drawing2D.Matrix();
			PaintGray(g,bounds,quality,out m,opacity);
		}
		/// <summary>
		/// Paint onscreen for translucent gray effect
		/// </summary>
		/// <param name="g"></param>
		/// <param name="opacity"></param>
		public virtual void PaintGray(Graphics g,float opacity)
		{
			PaintGray(g,BoundingBox(g.Transform),opacity);
		}

		/// <summary>
		/// Paint onscreen for translucent gray effect
		/// </summary>
		/// <param name="g"></param>
		/// <param name="bounds"></param>
		/// <param name="opacity"></param>
		public virtual void PaintGray(Graphics g,RectangleF bounds,float opacity)
		{
			PaintGray(g,bounds,AutomaticQualityAdjustment(bounds),opacity);
		}

		/// <summary>
		/// Paint onscreen for translucent gray effect
		/// </summary>
		/// <param name="g"></param>
		public virtual void PaintGray(Graphics g,RectangleF bounds)
		{
			PaintGray(g,bounds,AutomaticQualityAdjustment(bounds),1);
		}
		/// <summary>
		/// Paint onscreen for translucent gray effect
		/// </summary>
		/// <param name="g"></param>
		public virtual void PaintGray(Graphics g)
		{
			// Default is half-opaque gray within the bounds under the current transform.
			PaintGray(g,0.5F);
		}
		#endregion
	}
}

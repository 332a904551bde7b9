using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;


namespace PWRMPK.PaintingNameSpace
{
	/// <summary>
	/// A node in a tree of vector shapes that carries its own transform and can be painted into a
	/// rectangle at any size.
	/// </summary>
	public interface IAIGraphicObject
	{
		//-- Image quality -----------------------------------------------------
		SmoothingMode SmoothingMode {get; set;}
		/// <summary>
		/// Together with SmoothingMode, this sets the GDI+ quality used when painting.
		/// </summary>
		TextRenderingHint TextRenderingHint {get; set;}

		//-- Rendering control -------------------------------------------------
		bool IsVisible {get; set;}

		//-- Transform hierarchy -----------------------------------------------

		// Get the total transform from root to parent, but not including
		// *this* node
		Matrix Transform();
	
		// Append the total transform from root to parent with m.
		Matrix Transform(Matrix m);

		// Set this node's local transform. Doesn't affect parents.
		void SetRelativeTransform(Matrix m);

		// Get the relative transform
		Matrix RelativeTransform();

		// Reset both local and global transform to identity
		void ResetTransforms();

		// Build a default transform to fit the node in the supplied rectangle
		Matrix StandardTransform(RectangleF bounds);

		//-- Geometry ----------------------------------------------------------

		// Return a path (no extra transform)
		GraphicsPath Path();

		// Return a path transformed with m
		GraphicsPath Path(Matrix m);

		// Return a region (no extra transform)
		Region Region();

		// Return a region transformed with m
		Region Region(Matrix m);

		// Return the bounding box in parent coordinates
		RectangleF BoundingBox();

		// Return the bounding box transformed with m
		RectangleF BoundingBox(Matrix m);
		
		// Return the center of the bounding box
		PointF Center();

		// Return the center of the bounding box transformed with m
		PointF Center(Matrix m);

		//-- Painting ----------------------------------------------------------

		// Paint at "natural" resolution.
		void Paint(Graphics g);

		// Paint "naturally" with m applied
		void Paint(Graphics g, Matrix t);

		// Paint node inside the box bounds. Keep aspect ratio, 
		// with resolution independent shapes.
		void Paint(Graphics g, RectangleF bounds);		

		// Paint node inside the box bounds. Keep aspect ratio, 
		// with quality = 0 - resolution independent shapes.
		// or quality = 1 - resolution dependent shapes
		void Paint(Graphics g, RectangleF bounds, float quality);

		// Paint node inside the box bounds. Keep aspect ratio, 
		// with quality = 0 - resolution independent
		// or quality = 1 - resolution dependent
		// Also return the metrix that the transforms are applied to.
		void Paint(Graphics g, RectangleF bounds, float quality, out Matrix m);

		/// <summary>
		/// Same as the overload above, with imageAttribute applied to any images drawn.
		/// </summary>
		void Paint(Graphics g, RectangleF bounds, float quality, out Matrix m, ImageAttributes imageAttribute);

		// Paint the graphics object in grayscale
		void PaintGray(Graphics g);
		/// <summary>
		/// opacity sets how opaque the grayscale painting is.
		/// </summary>
		void PaintGray(Graphics g, float opacity);
		void PaintGray(Graphics g, RectangleF bounds, float opacity);
		void PaintGray(Graphics g, RectangleF bounds, float quality, float opacity);
		void PaintGray(Graphics g, RectangleF bounds, float quality, out Matrix m, float opacity);
		//-- Information --------------------------------------------------------
		string Name {get;}

		//-- Hierarchy ---------------------------------------------------------
		IAIGraphicObject[] Children {get;}
		/// <summary>
		/// Returns the child with the given name.
		/// </summary>
		IAIGraphicObject FindChild(string name);
		/// <summary>
		/// Transform() joins together the transforms from the root down to this parent.
		/// </summary>
		IAIGraphicObject Parent {get;}
	}
  


}

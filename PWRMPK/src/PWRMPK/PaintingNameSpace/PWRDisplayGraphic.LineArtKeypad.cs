/*
 * Two GDI+ line-art elements for a keypad: a rounded capsule outline and a grid of filled squares.
 * Each constructor stores its parent, marks itself visible, builds a fixed outline in pathCache
 * and fills the name hash from Children. Paint saves the Graphics transform, applies any smoothing
 * and text hints, then installs the matrix from Transform(t). That matrix chains this object's
 * relative transform through each ancestor and then the incoming matrix. Paint draws with fresh
 * GDI+ objects, disposes them and restores the saved transform, so the caller's later drawing is
 * left unshifted.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;

namespace PWRMPK.PaintingNameSpace
{
	public partial class PWRDisplayGraphic : Common, IAIGraphicObject
	{

		 public partial class BW_Line_ArtInfo : Common, IAIGraphicObject
		 {	

			/// <summary>
			/// Element whose capsule shape spans about x 390 to 422 and y 317 to 337 in the
			/// drawing's own coordinates; it has no children, so it is a leaf of the graphic tree.
			/// </summary>
			public class BWButtonIncFocusInfo : Common, IAIGraphicObject
			{

			   //
          //BWButtonIncFocus Constructor
          //
          public BWButtonIncFocusInfo(IAIGraphicObject parentObj)
          {
             
             // The parent link is what Transform walks upward; a null parent makes this object the
             // root of that walk.
             parent = parentObj;         
             isVisible = true;

             // The cached path holds two closed polyline figures: an outer contour (x 389.75 to
             // 422.68, y 316.35 to 337.20) and an inner one about one unit smaller on every side
             // (x 390.75 to 421.68, y 317.35 to 336.20), so together they trace a thin ring.
             pathCache = new GraphicsPath();
             pathCache.StartFigure();
             // Each AddLine joins to the previous point, so consecutive calls also add the short
             // connecting segment between one call's end and the next call's start.
             pathCache.AddLine(422.67764f, 326.775f, 422.44165f, 329.056f);
             pathCache.AddLine(421.75592f, 331.11325f, 420.64835f, 332.9065f);
             pathCache.AddLine(419.2266f, 334.40726f, 417.4683f, 335.61444f);
             pathCache.AddLine(415.48563f, 336.47534f, 413.27985f, 337.02026f);
             pathCache.AddLine(410.9694f, 337.19998f, 401.45554f, 337.19998f);
             pathCache.AddLine(399.14508f, 337.02026f, 396.9393f, 336.47534f);
             pathCache.AddLine(394.95502f, 335.6137f, 393.22403f, 334.4073f);
             pathCache.AddLine(391.77783f, 332.90845f, 390.66904f, 331.11325f);
             pathCache.AddLine(389.98325f, 329.056f, 389.7473f, 326.775f);
             pathCache.AddLine(389.98325f, 324.49393f, 390.66904f, 322.4367f);
             pathCache.AddLine(391.77783f, 320.64148f, 393.22406f, 319.14267f);
             pathCache.AddLine(394.95502f, 317.93625f, 396.9393f, 317.07462f);
             pathCache.AddLine(399.14508f, 316.5297f, 401.45554f, 316.34995f);
             pathCache.AddLine(410.9694f, 316.34995f, 413.27985f, 316.5297f);
             pathCache.AddLine(415.48563f, 317.07462f, 417.4683f, 317.93552f);
             pathCache.AddLine(419.2266f, 319.1427f, 420.64835f, 320.64343f);
             pathCache.AddLine(421.75592f, 322.4367f, 422.44165f, 324.49393f);
             pathCache.CloseFigure();
             // Second figure, the inner contour, traced as a separate closed figure so it does not
             // join the outer one.
             pathCache.StartFigure();
             pathCache.AddLine(421.4526f, 324.6514f, 421.47562f, 324.7581f);
             pathCache.AddLine(420.82562f, 322.8081f, 420.87457f, 322.91272f);
             pathCache.AddLine(419.8246f, 321.2127f, 419.88702f, 321.29385f);
             pathCache.AddLine(418.53702f, 319.86887f, 418.61697f, 319.93716f);
             pathCache.AddLine(416.942f, 318.78717f, 417.02585f, 318.83362f);
             pathCache.AddLine(415.12582f, 318.0086f, 415.20505f, 318.03537f);
             pathCache.AddLine(413.08005f, 317.51038f, 413.1612f, 317.52347f);
             pathCache.AddLine(410.9112f, 317.34845f, 410.94998f, 317.34998f);
             pathCache.AddLine(401.47498f, 317.34998f, 401.51373f, 317.34845f);
             pathCache.AddLine(399.26373f, 317.52347f, 399.34488f, 317.51038f);
             pathCache.AddLine(397.21988f, 318.03537f, 397.2991f, 318.0086f);
             pathCache.AddLine(395.3991f, 318.83362f, 395.48587f, 318.7852f);
             pathCache.AddLine(393.83588f, 319.93518f, 393.9098f, 319.87216f);
             pathCache.AddLine(392.5348f, 321.29715f, 392.60037f, 321.2127f);
             pathCache.AddLine(391.55038f, 322.91272f, 391.59933f, 322.8081f);
             pathCache.AddLine(390.9493f, 324.7581f, 390.97232f, 324.6514f);
             pathCache.AddLine(390.74734f, 326.82642f, 390.74734f, 326.72354f);
             pathCache.AddLine(390.97232f, 328.89853f, 390.9493f, 328.79184f);
             pathCache.AddLine(391.59933f, 330.74185f, 391.55038f, 330.63724f);
             pathCache.AddLine(392.60037f, 332.33722f, 392.5348f, 332.25278f);
             pathCache.AddLine(393.9098f, 333.6778f, 393.83588f, 333.61478f);
             pathCache.AddLine(395.48587f, 334.76477f, 395.3991f, 334.71634f);
             pathCache.AddLine(397.2991f, 335.54135f, 397.21988f, 335.5146f);
             pathCache.AddLine(399.34488f, 336.03958f, 399.26373f, 336.0265f);
             pathCache.AddLine(401.51373f, 336.20148f, 401.47498f, 336.19995f);
             pathCache.AddLine(410.94998f, 336.19995f, 410.9112f, 336.20148f);
             pathCache.AddLine(413.1612f, 336.0265f, 413.08005f, 336.03958f);
             pathCache.AddLine(415.20505f, 335.5146f, 415.12582f, 335.54135f);
             pathCache.AddLine(417.02585f, 334.71634f, 416.942f, 334.7628f);
             pathCache.AddLine(418.61697f, 333.6128f, 418.537f, 333.68112f);
             pathCache.AddLine(419.887f, 332.2561f, 419.8246f, 332.33722f);
             pathCache.AddLine(420.87457f, 330.63724f, 420.82562f, 330.74185f);
             pathCache.AddLine(421.47562f, 328.79184f, 421.4526f, 328.89853f);
             pathCache.AddLine(421.6776f, 326.72354f, 421.6776f, 326.82642f);
             pathCache.CloseFigure();
             
             //Initialize the hashtable using all the children of this 
             // graphic object to enable FindByName. Key = the children 
             // object name. 
             hash = new Hashtable();
             // Children is always empty here, so this loop adds nothing; if names were ever added,
             // Hashtable.Add would throw on two children whose lowercased names match.
             foreach(IAIGraphicObject ch in Children) {
                hash.Add(ch.Name.ToLower(), ch);
             }
          }
  		 
          /// <summary>
          /// Draws nothing when hidden; otherwise strokes one closed capsule path with a thin black
          /// pen under the combined transform, then puts the original transform back.
          /// </summary>
          public override void Paint(Graphics g, Matrix t)
          {     
             if (!IsVisible) {
                return;
             }

             GraphicsPath path = new GraphicsPath();
             GraphicsPath path2 = null;
             Pen poutline=null;
             // The copy is taken before any change to g, so restoring it at the end undoes the
             // Transform(t) assignment below.
             Matrix savedMatrix = g.Transform.Clone();

			 // Invalid serves as the "not set" value, leaving the caller's smoothing untouched;
			 // only the transform is restored later, so a smoothing mode set here carries over to
			 // later drawing on g.
			 if (SmoothingMode != SmoothingMode.Invalid) {
				g.SmoothingMode = SmoothingMode;
			 }

             // Zero is SystemDefault, treated as "not set"; like smoothing, a hint set here is not
             // reset at the end.
             if (TextRenderingHint != 0) {
                g.TextRenderingHint = TextRenderingHint;
             }
                // From here on, all path coordinates go through this object's relative transform,
                // each ancestor's, and finally t.
                g.Transform = Transform(t);
             path.StartFigure();

             // The four Beziers trace the capsule's middle line, centred at y 326.77. For example
             // the left edge at x 390.23 lies midway between the cached outer 389.75 and inner
             // 390.75.
             path.AddBezier(422.1543f, 326.76562f, 422.1543f, 332.88184f, 417.12695f, 336.69336f, 410.92676f, 336.69336f);
			 // GraphicsPath joins this curve's start to the previous curve's end with a straight
			 // segment, which gives the flat bottom edge from x 410.93 back to 401.46; the same
			 // happens between the third and fourth curves for the top edge.
			 path.AddBezier(401.458f, 336.69336f, 395.25977f, 336.69336f, 390.2334f, 332.88184f, 390.2334f, 326.76562f);
			 path.AddBezier(390.2334f, 326.76562f, 390.2334f, 320.64746f, 395.25977f, 316.8379f, 401.458f, 316.8379f);
			 path.AddBezier(410.92676f, 316.8379f, 417.12695f, 316.8379f, 422.1543f, 320.64746f, 422.1543f, 326.76562f);
			 path.AddLine(422.1543f, 326.76562f, 422.1543f, 326.76562f);
			 
			 path.CloseFigure();

             // The pen is created red, but the next line sets it to opaque black (alpha 255, RGB
             // 0,0,0) before any drawing.
             if (poutline == null) poutline = new Pen(Color.Red);
             poutline.Color = Color.FromArgb(255,0,0,0);
             poutline.MiterLimit = 4.0f;
             poutline.LineJoin = LineJoin.Miter;
             poutline.StartCap = LineCap.Flat;
             poutline.EndCap = LineCap.Flat;
             // The width is in path units before the transform, so the stroke thickens or thins
             // with any scaling in the combined matrix.
             poutline.Width = 0.57500005f;
             poutline.DashStyle = DashStyle.Solid;
             g.DrawPath(poutline, path);
             // Clearing the path after stroking leaves it empty before it is disposed.
             path.Reset();

			 // Pen and paths hold GDI+ handles, so they are released before the method returns
			 // rather than left for the finalizer.
			 if (poutline != null) poutline.Dispose();
             if (path2 != null) path2.Dispose();
			     
             if (path != null) path.Dispose();
             // Restoring the saved matrix keeps the transform from accumulating into the next
             // sibling's Paint.
             g.Transform = savedMatrix;

          }


          /// <summary>
          /// Returns a new empty array on every call, never null, so callers can iterate without a
          /// null check.
          /// </summary>
          public override IAIGraphicObject[] Children
          {
             get 
             {
                IAIGraphicObject[] children = new IAIGraphicObject[0];
                return children;
             }
          }

          /// <summary>
          /// Fixed name; a parent that builds its hash as above stores it under the lowercased key
          /// "bwbuttonincfocus".
          /// </summary>
          public string Name
          {
             get 
             {
                return "BWButtonIncFocus";
             }
          }

		 //
		 // Transform
		 //
		 // Overrides the parent's Transform method to appropriately
		 // concatenate the transformation matrix for this child.
		 // Starting at the root, multiply and save this matrix
		 // all the way down to this child.
		 //
		 public override Matrix Transform(Matrix m) {

			// start at this object and work up to the root
			Matrix combined = new Matrix();

			// With MatrixOrder.Append each ancestor's matrix is applied after the ones already
			// combined. A point is mapped first by this object's relative transform, then by its
			// parent's, and so on up to the root. The loop ends only when Parent returns null.
			for (IAIGraphicObject obj = this; obj != null; obj = obj.Parent) {
				combined.Multiply(obj.RelativeTransform(), MatrixOrder.Append);
			}

			// multiply the incoming concatenated matrix from above
			combined.Multiply(m, MatrixOrder.Append);
			// A new Matrix is returned on each call; t is appended last, so it acts on coordinates
			// after the whole ancestor chain.
			return combined;
		 }
      }// end class

			/// <summary>
			/// Element made of twelve small solid squares in three columns and four rows; like the
			/// focus element it has no children and paints only its own geometry.
			/// </summary>
			public class BWKeypadInfo : Common, IAIGraphicObject
			{

			   //
          //BWKeypad Constructor
          //
          public BWKeypadInfo(IAIGraphicObject parentObj)
          {
             
             parent = parentObj;         
             isVisible = true;

             // The cache holds the twelve squares as separate closed figures, in the same order
             // Paint fills them: row by row from y 300.67 down to y 313.08, left to right within a
             // row.
             pathCache = new GraphicsPath();
             pathCache.StartFigure();
             // Each square needs only three AddLine calls. The jump from (359.16, 302.86) to
             // (359.16, 300.667) is added as the left side, and CloseFigure adds the last edge,
             // giving a square about 2.196 units wide.
             pathCache.AddLine(361.3545f, 302.86328f, 359.1587f, 302.86328f);
             pathCache.AddLine(359.1587f, 300.667f, 361.3545f, 300.667f);
             pathCache.AddLine(361.3545f, 300.667f, 361.3545f, 302.86328f);
             pathCache.CloseFigure();
             pathCache.StartFigure();
             // Columns are offset by about 3.3726 units: left edges at 359.1587, 362.53125 and
             // 365.9038.
             pathCache.AddLine(364.72705f, 302.86328f, 362.53125f, 302.86328f);
             pathCache.AddLine(362.53125f, 300.667f, 364.72705f, 300.667f);
             pathCache.AddLine(364.72705f, 300.667f, 364.72705f, 302.86328f);
             pathCache.CloseFigure();
             pathCache.StartFigure();
             pathCache.AddLine(368.1001f, 302.86328f, 365.9038f, 302.86328f);
             pathCache.AddLine(365.9038f, 300.667f, 368.1001f, 300.667f);
             pathCache.AddLine(368.1001f, 300.667f, 368.1001f, 302.86328f);
             pathCache.CloseFigure();
             pathCache.StartFigure();
             // Rows are offset by about 3.407 units: top edges at 300.667, 304.07422, 307.48145
             // and 310.8877.
             pathCache.AddLine(361.3545f, 306.271f, 359.1587f, 306.271f);
             pathCache.AddLine(359.1587f, 304.07422f, 361.3545f, 304.07422f);
             pathCache.AddLine(361.3545f, 304.07422f, 361.3545f, 306.271f);
             pathCache.CloseFigure();
             pathCache.StartFigure();
             pathCache.AddLine(364.72705f, 306.271f, 362.53125f, 306.271f);
             pathCache.AddLine(362.53125f, 304.07422f, 364.72705f, 304.07422f);
             pathCache.AddLine(364.72705f, 304.07422f, 364.72705f, 306.271f);
             pathCache.CloseFigure();
             pathCache.StartFigure();
             pathCache.AddLine(368.1001f, 306.271f, 365.9038f, 306.271f);
             pathCache.AddLine(365.9038f, 304.07422f, 368.1001f, 304.07422f);
             pathCache.AddLine(368.1001f, 304.07422f, 368.1001f, 306.271f);
             pathCache.CloseFigure();
             pathCache.StartFigure();
             pathCache.AddLine(361.3545f, 309.67773f, 359.1587f, 309.67773f);
             pathCache.AddLine(359.1587f, 307.48145f, 361.3545f, 307.48145f);
             pathCache.AddLine(361.3545f, 307.48145f, 361.3545f, 309.67773f);
             pathCache.CloseFigure();
             pathCache.StartFigure();
             pathCache.AddLine(364.72705f, 309.67773f, 362.53125f, 309.67773f);
             pathCache.AddLine(362.53125f, 307.48145f, 364.72705f, 307.48145f);
             pathCache.AddLine(364.72705f, 307.48145f, 364.72705f, 309.67773f);
             pathCache.CloseFigure();
             pathCache.StartFigure();
             pathCache.AddLine(368.1001f, 309.67773f, 365.9038f, 309.67773f);
             pathCache.AddLine(365.9038f, 307.48145f, 368.1001f, 307.48145f);
             pathCache.AddLine(368.1001f, 307.48145f, 368.1001f, 309.67773f);
             pathCache.CloseFigure();
             pathCache.StartFigure();
             pathCache.AddLine(361.3545f, 313.08398f, 359.1587f, 313.08398f);
             pathCache.AddLine(359.1587f, 310.8877f, 361.3545f, 310.8877f);
             pathCache.AddLine(361.3545f, 310.8877f, 361.3545f, 313.08398f);
             pathCache.CloseFigure();
             pathCache.StartFigure();
             pathCache.AddLine(364.72705f, 313.08398f, 362.53125f, 313.08398f);
             pathCache.AddLine(362.53125f, 310.8877f, 364.72705f, 310.8877f);
             pathCache.AddLine(364.72705f, 310.8877f, 364.72705f, 313.08398f);
             pathCache.CloseFigure();
             pathCache.StartFigure();
             pathCache.AddLine(368.1001f, 313.08398f, 365.9038f, 313.08398f);
             pathCache.AddLine(365.9038f, 310.8877f, 368.1001f, 310.8877f);
             pathCache.AddLine(368.1001f, 310.8877f, 368.1001f, 313.08398f);
             pathCache.CloseFigure();
             
             //Initialize the hashtable using all the children of this 
             // graphic object to enable FindByName. Key = the children 
             // object name. 
             hash = new Hashtable();
             // No children, so the hash stays empty and lookups by name find nothing under this
             // element.
             foreach(IAIGraphicObject ch in Children) {
                hash.Add(ch.Name.ToLower(), ch);
             }
          }
  		 
          /// <summary>
          /// Draws nothing when hidden; otherwise fills each of the twelve squares in turn with
          /// solid black under the combined transform, reusing one GraphicsPath.
          /// </summary>
          public override void Paint(Graphics g, Matrix t)
          {     
             if (!IsVisible) {
                return;
             }

             GraphicsPath path = new GraphicsPath();
             GraphicsPath path2 = null;
             Pen poutline=null;
             Brush pfill=null;
             // Saved before the transform is replaced so the caller's matrix can be put back after
             // all twelve fills.
             Matrix savedMatrix = g.Transform.Clone();

			 if (SmoothingMode != SmoothingMode.Invalid) {
				g.SmoothingMode = SmoothingMode;
			 }

             if (TextRenderingHint != 0) {
                g.TextRenderingHint = TextRenderingHint;
             }
                // The squares are given in this element's path coordinates; the combined matrix
                // maps them through the object chain and t onto the device.
                g.Transform = Transform(t);
             path.StartFigure();

             // Top-left square of the grid, spanning x 359.16 to 361.35 and y 300.67 to 302.86.
             path.AddLine(361.3545f, 302.86328f, 359.1587f, 302.86328f);
             path.AddLine(359.1587f, 300.667f, 361.3545f, 300.667f);
             path.AddLine(361.3545f, 300.667f, 361.3545f, 302.86328f);
             
			 path.CloseFigure();

			 // A new brush is made for each square and disposed right after its fill, so no brush
			 // outlives a single FillPath.
			 pfill = new SolidBrush(Color.FromArgb(255,0,0,0));		
             // The mode is set again before every fill because path.Reset returns FillMode to
             // Alternate; for one simple square, both modes fill the same area.
             path.FillMode = FillMode.Winding;
             g.FillPath(pfill, path);
             if (pfill != null) pfill.Dispose();
             // Reset empties the path so the next square starts a fresh figure and is not filled
             // together with the ones already drawn.
             path.Reset();

             path.StartFigure();

             // Second square of the top row; the same build, fill, dispose and reset cycle repeats
             // for every square below.
             path.AddLine(364.72705f, 302.86328f, 362.53125f, 302.86328f);
             path.AddLine(362.53125f, 300.667f, 364.72705f, 300.667f);
             path.AddLine(364.72705f, 300.667f, 364.72705f, 302.86328f);
             
			 path.CloseFigure();

			 pfill = new SolidBrush(Color.FromArgb(255,0,0,0));		
             path.FillMode = FillMode.Winding;
             g.FillPath(pfill, path);
             if (pfill != null) pfill.Dispose();
             path.Reset();

             path.StartFigure();

             path.AddLine(368.1001f, 302.86328f, 365.9038f, 302.86328f);
             path.AddLine(365.9038f, 300.667f, 368.1001f, 300.667f);
             path.AddLine(368.1001f, 300.667f, 368.1001f, 302.86328f);
             
			 path.CloseFigure();

			 pfill = new SolidBrush(Color.FromArgb(255,0,0,0));		
             path.FillMode = FillMode.Winding;
             g.FillPath(pfill, path);
             if (pfill != null) pfill.Dispose();
             path.Reset();

             path.StartFigure();

             // Second row begins here, shifted down by the same 3.407-unit row offset used in the
             // cached path.
             path.AddLine(361.3545f, 306.271f, 359.1587f, 306.271f);
             path.AddLine(359.1587f, 304.07422f, 361.3545f, 304.07422f);
             path.AddLine(361.3545f, 304.07422f, 361.3545f, 306.271f);
             
			 path.CloseFigure();

			 pfill = new SolidBrush(Color.FromArgb(255,0,0,0));		
             path.FillMode = FillMode.Winding;
             g.FillPath(pfill, path);
             if (pfill != null) pfill.Dispose();
             path.Reset();

             path.StartFigure();

             path.AddLine(364.72705f, 306.271f, 362.53125f, 306.271f);
             path.AddLine(362.53125f, 304.07422f, 364.72705f, 304.07422f);
             path.AddLine(364.72705f, 304.07422f, 364.72705f, 306.271f);
             
			 path.CloseFigure();

			 pfill = new SolidBrush(Color.FromArgb(255,0,0,0));		
             path.FillMode = FillMode.Winding;
             g.FillPath(pfill, path);
             if (pfill != null) pfill.Dispose();
             path.Reset();

             path.StartFigure();

             path.AddLine(368.1001f, 306.271f, 365.9038f, 306.271f);
             path.AddLine(365.9038f, 304.07422f, 368.1001f, 304.07422f);
             path.AddLine(368.1001f, 304.07422f, 368.1001f, 306.271f);
             
			 path.CloseFigure();

			 pfill = new SolidBrush(Color.FromArgb(255,0,0,0));		
             path.FillMode = FillMode.Winding;
             g.FillPath(pfill, path);
             if (pfill != null) pfill.Dispose();
             path.Reset();

             path.StartFigure();

             path.AddLine(361.3545f, 309.67773f, 359.1587f, 309.67773f);
             path.AddLine(359.1587f, 307.48145f, 361.3545f, 307.48145f);
             path.AddLine(361.3545f, 307.48145f, 361.3545f, 309.67773f);
             
			 path.CloseFigure();

			 pfill = new SolidBrush(Color.FromArgb(255,0,0,0));		
             path.FillMode = FillMode.Winding;
             g.FillPath(pfill, path);
             if (pfill != null) pfill.Dispose();
             path.Reset();

             path.StartFigure();

             path.AddLine(364.72705f, 309.67773f, 362.53125f, 309.67773f);
             path.AddLine(362.53125f, 307.48145f, 364.72705f, 307.48145f);
             path.AddLine(364.72705f, 307.48145f, 364.72705f, 309.67773f);
             
			 path.CloseFigure();

			 pfill = new SolidBrush(Color.FromArgb(255,0,0,0));		
             path.FillMode = FillMode.Winding;
             g.FillPath(pfill, path);
             if (pfill != null) pfill.Dispose();
             path.Reset();

             path.StartFigure();

             path.AddLine(368.1001f, 309.67773f, 365.9038f, 309.67773f);
             path.AddLine(365.9038f, 307.48145f, 368.1001f, 307.48145f);
             path.AddLine(368.1001f, 307.48145f, 368.1001f, 309.67773f);
             
			 path.CloseFigure();

			 pfill = new SolidBrush(Color.FromArgb(255,0,0,0));		
             path.FillMode = FillMode.Winding;
             g.FillPath(pfill, path);
             if (pfill != null) pfill.Dispose();
             path.Reset();

             path.StartFigure();

             // Fourth and last row, spanning y 310.89 to 313.08.
             path.AddLine(361.3545f, 313.08398f, 359.1587f, 313.08398f);
             path.AddLine(359.1587f, 310.8877f, 361.3545f, 310.8877f);
             path.AddLine(361.3545f, 310.8877f, 361.3545f, 313.08398f);
             
			 path.CloseFigure();

			 pfill = new SolidBrush(Color.FromArgb(255,0,0,0));		
             path.FillMode = FillMode.Winding;
             g.FillPath(pfill, path);
             if (pfill != null) pfill.Dispose();
             path.Reset();

             path.StartFigure();

             path.AddLine(364.72705f, 313.08398f, 362.53125f, 313.08398f);
             path.AddLine(362.53125f, 310.8877f, 364.72705f, 310.8877f);
             path.AddLine(364.72705f, 310.8877f, 364.72705f, 313.08398f);
             
			 path.CloseFigure();

			 pfill = new SolidBrush(Color.FromArgb(255,0,0,0));		
             path.FillMode = FillMode.Winding;
             g.FillPath(pfill, path);
             if (pfill != null) pfill.Dispose();
             path.Reset();

             path.StartFigure();

             // Bottom-right square, the last of the twelve; after it the path is empty.
             path.AddLine(368.1001f, 313.08398f, 365.9038f, 313.08398f);
             path.AddLine(365.9038f, 310.8877f, 368.1001f, 310.8877f);
             path.AddLine(368.1001f, 310.8877f, 368.1001f, 313.08398f);
             
			 path.CloseFigure();

			 pfill = new SolidBrush(Color.FromArgb(255,0,0,0));		
             path.FillMode = FillMode.Winding;
             g.FillPath(pfill, path);
             if (pfill != null) pfill.Dispose();
             path.Reset();

			 // Releases whatever GDI+ objects are still held before the transform is restored.
			 if (poutline != null) poutline.Dispose();
             if (path2 != null) path2.Dispose();
			     
             if (path != null) path.Dispose();
             // Putting the saved matrix back keeps the caller and sibling elements from drawing
             // under this element's transform.
             g.Transform = savedMatrix;

          }


          /// <summary>
          /// A new empty array each call, so this element never exposes sub-objects to painting or
          /// name lookup.
          /// </summary>
          public override IAIGraphicObject[] Children
          {
             get 
             {
                IAIGraphicObject[] children = new IAIGraphicObject[0];
                return children;
             }
          }

          /// <summary>
          /// Fixed name, stored lowercased as "bwkeypad" by any hash filled the same way as the
          /// constructors here.
          /// </summary>
          public string Name
          {
             get 
             {
                return "BWKeypad";
             }
          }

		 //
		 // Transform
		 //
		 // Overrides the parent's Transform method to appropriately
		 // concatenate the transformation matrix for this child.
		 // Starting at the root, multiply and save this matrix
		 // all the way down to this child.
		 //
		 public override Matrix Transform(Matrix m) {

			// start at this object and work up to the root
			Matrix combined = new Matrix();

			// Same chaining as in the focus element. A point is mapped by this object's relative
			// transform first and the root's last, and the walk stops at the first null Parent.
			for (IAIGraphicObject obj = this; obj != null; obj = obj.Parent) {
				combined.Multiply(obj.RelativeTransform(), MatrixOrder.Append);
			}

			// multiply the incoming concatenated matrix from above
			combined.Multiply(m, MatrixOrder.Append);
			// The caller gets a fresh matrix with t applied after the whole chain; Paint assigns
			// it to g.Transform for the duration of the fills.
			return combined;
		 }
      }// end class

		}
	}//end class
}//end namespace

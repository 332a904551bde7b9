/*
 * Paints state overlays for a rectangular display field and two rounded button outlines. Three
 * classes draw the same rectangle in different ways: a dark gray fill with shaded left and top
 * edges, a light gray fill with the same edges, and an orange frame with no fill. Two more classes
 * draw orange pill-shaped outlines side by side below it. Each class follows the same path: the
 * constructor stores parent, initial visibility and outline geometry in fields not declared here
 * and indexes children by lower-cased name. Paint returns early when hidden, composes a matrix
 * through the Parent chain, draws with a scratch path and one reused pen, then disposes them and
 * puts back g.Transform.
 */
namespace PWRMPK.PaintingNameSpace {

	using System;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Drawing.Drawing2D;

	#region displayReadOnly object
	
	public partial class PWRDisplayGraphic : Common, IAIGraphicObject {

		public partial class displayReadOnlyInfo : Common, IAIGraphicObject {

			/// <summary>
			/// Fills the rectangle from x 370.1875 to 419.9912 and y 299.875 to 314.0 (49.8037 by
			/// 14.125 units) in gray 102. It then strokes two L-shaped edge lines and finally a
			/// white frame. Later strokes land over earlier ones, so this order decides what shows
			/// on top.
			/// </summary>
			public override void Paint(Graphics g, Matrix t) {
				if (!IsVisible)
					return;

				#region  Variable Definition

				// Scratch path that is cleared with Reset between shapes and disposed in the
				// clean-up block; it is separate from any geometry stored on the object.
				GraphicsPath path = new GraphicsPath();
				// save default values
				Matrix _OriginalTransform = g.Transform.Clone();

				GraphicsPath _PathCache = null;
				// One pen serves every stroke in this method. It is created on first use, and
				// every property is set again before each DrawPath, so no stroke depends on
				// settings left by the previous one.
				Pen _PenCache = null;
				Brush _BrushCache = null;

				#endregion

				#region  Property Values
				
					// SmoothingMode.Invalid serves as the not-set value, so only an explicit mode
					// replaces the one already on g.
					if (SmoothingMode != SmoothingMode.Invalid)
							g.SmoothingMode = SmoothingMode;
					// 0 is TextRenderingHint.SystemDefault; any other value overrides g's current
					// hint.
					if (TextRenderingHint != 0)
							g.TextRenderingHint = TextRenderingHint;
					// The coordinates below are local; this composed matrix maps them through
					// every ancestor and then through t.
					g.Transform = this.Transform(t);

				#endregion

				#region  Drawing

				path.StartFigure();
				// When a segment does not start where the previous one ended, AddLine inserts a
				// joining line. These three calls plus CloseFigure therefore trace all four edges:
				// bottom, left (joining 370.1875,314 to 370.1875,299.875), top, right.
				path.AddLine(419.9912f, 314.0f, 370.1875f, 314.0f);
				path.AddLine(370.1875f, 299.875f, 419.9912f, 299.875f);
				path.AddLine(419.9912f, 299.875f, 419.9912f, 314.0f);
				path.CloseFigure();
				// The brush is used for a single fill, so it is created here and disposed straight
				// after.
				_BrushCache = new SolidBrush(Color.FromArgb(255, 102, 102, 102));
						// The figure is one simple rectangle, so Winding and Alternate give the
						// same fill.
						path.FillMode = FillMode.Winding;
						g.FillPath(_BrushCache, path);
				if (_BrushCache != null)
					_BrushCache.Dispose();
				path.Reset();
				path.StartFigure();
				// The second AddLine has zero length; its only effect is the joining segment from
				// (370.1875, 299.875) to (419.9912, 299.875). The open figure is an L along the
				// left and top edges, and it stays unclosed so no line is drawn back from the
				// top-right corner to the start.
				path.AddLine(370.1875f, 314.0f, 370.1875f, 299.875f);
				path.AddLine(419.9912f, 299.875f, 419.9912f, 299.875f);
				if (_PenCache == null)
						_PenCache = new Pen(Color.Red);
				// Black for the outer L.
				_PenCache.Color = Color.FromArgb(255, 0, 0, 0);
						// With Miter joins, a 90-degree corner has a miter length of 1/sin(45°) ≈
						// 1.414 times the width. That is below the limit of 4, so the L corner is
						// drawn square, not beveled.
						_PenCache.MiterLimit = 4.0f;
						_PenCache.LineJoin = LineJoin.Miter;
						_PenCache.StartCap = LineCap.Flat;
						_PenCache.EndCap = LineCap.Flat;
						_PenCache.Width = 1.0f;
						_PenCache.DashStyle = DashStyle.Solid;
						g.DrawPath(_PenCache, path);
				path.Reset();
				path.StartFigure();
				// The same L moved one unit right and down (x 371.1875, y 300.875), drawn in gray
				// 51 just inside the black one. It starts at y 313.98438, a fraction above the
				// bottom edge.
				path.AddLine(371.1875f, 313.98438f, 371.1875f, 300.875f);
				path.AddLine(419.9912f, 300.875f, 419.9912f, 300.875f);
				if (_PenCache == null)
						_PenCache = new Pen(Color.Red);
				_PenCache.Color = Color.FromArgb(255, 51, 51, 51);
						_PenCache.MiterLimit = 4.0f;
						_PenCache.LineJoin = LineJoin.Miter;
						_PenCache.StartCap = LineCap.Flat;
						_PenCache.EndCap = LineCap.Flat;
						_PenCache.Width = 1.0f;
						_PenCache.DashStyle = DashStyle.Solid;
						g.DrawPath(_PenCache, path);
				path.Reset();
				path.StartFigure();
				// Frame around the fill. Its left edge (369.18066) and top edge (298.87988) sit
				// about 1.0 unit outside the fill, since 370.1875 − 369.18066 = 1.00684. Its right
				// edge (420.5) and bottom edge (314.50488) sit about 0.5 unit outside, so the
				// white stroke encloses both L lines.
				path.AddLine(420.5f, 314.50488f, 369.18066f, 314.50488f);
				path.AddLine(369.18066f, 298.87988f, 420.5f, 298.87988f);
				path.AddLine(420.5f, 298.87988f, 420.5f, 314.50488f);
				path.CloseFigure();
				if (_PenCache == null)
						_PenCache = new Pen(Color.Red);
				_PenCache.Color = Color.FromArgb(255, 255, 255, 255);
						_PenCache.MiterLimit = 4.0f;
						_PenCache.LineJoin = LineJoin.Miter;
						_PenCache.StartCap = LineCap.Flat;
						_PenCache.EndCap = LineCap.Flat;
						_PenCache.Width = 1.0f;
						_PenCache.DashStyle = DashStyle.Solid;
						g.DrawPath(_PenCache, path);
				path.Reset();

				#endregion

				#region  Clean up

				// Only the pen and the scratch path remain to release; the brush was disposed
				// right after its fill.
				if (_PenCache != null) _PenCache.Dispose();
				if (_PathCache != null) _PathCache.Dispose();
				if (path != null) path.Dispose();
				// Puts back the caller's matrix. SmoothingMode and TextRenderingHint set above
				// stay on g.
				g.Transform = _OriginalTransform;

				#endregion

			}

			#region  Property Implementation
			
				// subobjects
				public override IAIGraphicObject[] Children {
						// Returns a new empty array on each call, so this object has no
						// sub-objects to paint or index.
						get {
								IAIGraphicObject[] ret = new IAIGraphicObject[ 0];
								return ret;
						}
				}

				// name
				public string Name {
						get {
								// Constant identifier; constructors in this file key their
								// children by the lower-cased Name.
								return "displayReadOnly";
						}
				}

				// coord transform
				public override Matrix Transform(Matrix m) {
						// Starts from identity and appends the RelativeTransform of this object,
						// then of each Parent in turn until null, and finally m. With Append, the
						// first matrix added is applied first. A point therefore goes through the
						// object's own transform, then its parent's, and m last. Example: own
						// translate (10, 0), parent scale 2, m identity: (1, 1) becomes (11, 1),
						// then (22, 2).
						Matrix t = new Matrix();
						for (IAIGraphicObject go = this; go != null; go = go.Parent)
								t.Multiply(go.RelativeTransform(), MatrixOrder.Append);
						t.Multiply(m, MatrixOrder.Append);
						return t;
				}

			#endregion

		}

		#endregion	

		/// <summary>
		/// Light-toned variant of the rectangle overlay, with the same geometry as the read-only
		/// one.
		/// </summary>
		public class displayGrayedInfo : Common, IAIGraphicObject {

			/// <summary>
			/// Starts visible. pathCache receives five closed figures built once here. They include
			/// the fill rectangle and outlines near its left and top edges. Paint does not read
			/// them; it rebuilds its own geometry on each call.
			/// </summary>
			public displayGrayedInfo(IAIGraphicObject parentObj) {
				this.parent = parentObj;
				this.isVisible = true;

				#region  Create GraphicsPath object

				this.pathCache = new GraphicsPath();
				this.pathCache.StartFigure();
				this.pathCache.AddLine(419.9912f, 314.00f, 370.1875f, 314.00f);
				this.pathCache.AddLine(370.1875f, 299.875f, 419.9912f, 299.875f);
				this.pathCache.AddLine(419.9912f, 299.875f, 419.9912f, 314.00f);
				this.pathCache.CloseFigure();
				pathCache.StartFigure();
				pathCache.AddLine(369.687470f, 314.000f, 369.687470f, 299.374970f);
				pathCache.AddLine(419.9912f, 299.374970f, 419.9912f, 300.375f);
				pathCache.AddLine(370.1875f, 300.375f, 370.6875f, 299.875f);
				pathCache.AddLine(370.6875f, 299.875f, 370.6875f, 314.000f);
				pathCache.CloseFigure();
				pathCache.StartFigure();
				pathCache.AddLine(370.68747f, 313.984380f, 370.68747f, 300.374970f);
				pathCache.AddLine(419.9912f, 300.374970f, 419.9912f, 301.375f);
				pathCache.AddLine(371.1875f, 301.375f, 371.6875f, 300.875f);
				pathCache.AddLine(371.6875f, 300.875f, 371.6875f, 313.984380f);
				pathCache.CloseFigure();
				pathCache.StartFigure();
				// This rectangle lies half a unit outside the white frame that Paint strokes
				// (421.0 against 420.5, 368.68063 against 369.18066).
				pathCache.AddLine(421.00f, 315.00488f, 368.68063f, 315.00488f);
				pathCache.AddLine(368.68063f, 298.37985f, 421.00f, 298.37985f);
				pathCache.CloseFigure();
				pathCache.StartFigure();
				pathCache.AddLine(419.99997f, 298.87988f, 420.5f, 299.37988f);
				pathCache.AddLine(369.18066f, 299.37988f, 369.68066f, 298.87988f);
				pathCache.AddLine(369.68066f, 314.50488f, 369.18066f, 314.00485f);
				pathCache.AddLine(420.5f, 314.00485f, 419.99997f, 314.50488f);
				pathCache.CloseFigure();

				#endregion

				#region  Create Hashtable of Subobjects

				// Hashtable.Add throws ArgumentException on a duplicate key. Two children whose
				// names differ only in case would therefore make construction fail. With the empty
				// Children array the table stays empty.
				hash = new System.Collections.Hashtable();

				foreach (IAIGraphicObject io in this.Children) {
						hash.Add( io.Name.ToLower(), io);
				}

				#endregion

			}

			/// <summary>
			/// Same steps and coordinates as the read-only Paint, with lighter tones: fill 212,
			/// outer L 51, inner L 102, then the white frame.
			/// </summary>
			public override void Paint(Graphics g, Matrix t) {
				if (!IsVisible)
					return;

				#region  Variable Definition

				GraphicsPath path = new GraphicsPath();
				// save default values
				Matrix _OriginalTransform = g.Transform.Clone();

				GraphicsPath _PathCache = null;
				Pen _PenCache = null;
				Brush _BrushCache = null;

				#endregion

				#region  Property Values
				
				if (SmoothingMode != SmoothingMode.Invalid)
								g.SmoothingMode = SmoothingMode;
				if (TextRenderingHint != 0)
								g.TextRenderingHint = TextRenderingHint;
				g.Transform = this.Transform(t);

				#endregion

				#region  Drawing

				path.StartFigure();
				path.AddLine(419.9912f, 314.0f, 370.1875f, 314.0f);
				path.AddLine(370.1875f, 299.875f, 419.9912f, 299.875f);
				path.AddLine(419.9912f, 299.875f, 419.9912f, 314.0f);
				path.CloseFigure();
				// Light gray fill, in place of the 102 gray of the read-only overlay.
				_BrushCache = new SolidBrush(Color.FromArgb(255, 212, 212, 212));
						path.FillMode = FillMode.Winding;
						g.FillPath(_BrushCache, path);
				if (_BrushCache != null)
					_BrushCache.Dispose();
				path.Reset();
				path.StartFigure();
				path.AddLine(370.1875f, 314.0f, 370.1875f, 299.875f);
				path.AddLine(419.9912f, 299.875f, 419.9912f, 299.875f);
				if (_PenCache == null)
						_PenCache = new Pen(Color.Red);
				// The outer L uses 51 here, where the read-only overlay uses black, so its edges
				// read softer.
				_PenCache.Color = Color.FromArgb(255, 51, 51, 51);
						_PenCache.MiterLimit = 4.0f;
						_PenCache.LineJoin = LineJoin.Miter;
						_PenCache.StartCap = LineCap.Flat;
						_PenCache.EndCap = LineCap.Flat;
						_PenCache.Width = 1.0f;
						_PenCache.DashStyle = DashStyle.Solid;
						g.DrawPath(_PenCache, path);
				path.Reset();
				path.StartFigure();
				path.AddLine(371.1875f, 313.98438f, 371.1875f, 300.875f);
				path.AddLine(419.9912f, 300.875f, 419.9912f, 300.875f);
				if (_PenCache == null)
						_PenCache = new Pen(Color.Red);
				_PenCache.Color = Color.FromArgb(255, 102, 102, 102);
						_PenCache.MiterLimit = 4.0f;
						_PenCache.LineJoin = LineJoin.Miter;
						_PenCache.StartCap = LineCap.Flat;
						_PenCache.EndCap = LineCap.Flat;
						_PenCache.Width = 1.0f;
						_PenCache.DashStyle = DashStyle.Solid;
						g.DrawPath(_PenCache, path);
				path.Reset();
				path.StartFigure();
				path.AddLine(420.5f, 314.50488f, 369.18066f, 314.50488f);
				path.AddLine(369.18066f, 298.87988f, 420.5f, 298.87988f);
				path.AddLine(420.5f, 298.87988f, 420.5f, 314.50488f);
				path.CloseFigure();
				if (_PenCache == null)
						_PenCache = new Pen(Color.Red);
				_PenCache.Color = Color.FromArgb(255, 255, 255, 255);
						_PenCache.MiterLimit = 4.0f;
						_PenCache.LineJoin = LineJoin.Miter;
						_PenCache.StartCap = LineCap.Flat;
						_PenCache.EndCap = LineCap.Flat;
						_PenCache.Width = 1.0f;
						_PenCache.DashStyle = DashStyle.Solid;
						g.DrawPath(_PenCache, path);
				path.Reset();

				#endregion

				#region  Clean up

				if (_PenCache != null) _PenCache.Dispose();
				if (_PathCache != null) _PathCache.Dispose();
				if (path != null) path.Dispose();
				g.Transform = _OriginalTransform;

				#endregion

			}

			#region  Property Implementation
			
				// subobjects
				public override IAIGraphicObject[] Children {
						get {
								IAIGraphicObject[] ret = new IAIGraphicObject[ 0];
								return ret;
						}
				}

				// name
				public string Name {
						get {
								return "displayGrayed";
						}
				}

				// coord transform
				public override Matrix Transform(Matrix m) {
						// Same composition as the read-only Transform: own RelativeTransform
						// first, then each ancestor's, then m.
						Matrix t = new Matrix();
						for (IAIGraphicObject go = this; go != null; go = go.Parent)
								t.Multiply(go.RelativeTransform(), MatrixOrder.Append);
						t.Multiply(m, MatrixOrder.Append);
						return t;
				}

			#endregion

		}

		#region displayFocus object information

		/// <summary>
		/// Orange frame drawn alone, with no fill and no edge lines.
		/// </summary>
		public class displayFocusInfo : Common, IAIGraphicObject {

			/// <summary>
			/// Starts hidden, so Paint draws nothing until visibility is turned on elsewhere.
			/// pathCache holds a rectangle from 368.68063 to 421.0 and 298.37985 to 315.00488, plus
			/// a second closed figure.
			/// </summary>
			public displayFocusInfo(IAIGraphicObject parentObj) {
				this.parent = parentObj;
				this.isVisible = false;

				#region  Create GraphicsPath object

				this.pathCache = new GraphicsPath();
				this.pathCache.StartFigure();
				this.pathCache.AddLine(421.0f, 315.00488f, 368.68063f, 315.00488f);
				this.pathCache.AddLine(368.68063f, 298.37985f, 421.0f, 298.37985f);
				this.pathCache.CloseFigure();
				this.pathCache.StartFigure();
				this.pathCache.AddLine(419.99997f, 298.87988f, 420.5f, 299.37988f);
				this.pathCache.AddLine(369.18066f, 299.37988f, 369.68066f, 298.87988f);
				this.pathCache.AddLine(369.68066f, 314.50488f, 369.18066f, 314.00485f);
				this.pathCache.AddLine(420.5f, 314.00485f, 419.99997f, 314.50488f);
				this.pathCache.CloseFigure();

				#endregion

				#region  Create Hashtable of Subobjects

				hash = new System.Collections.Hashtable();

				foreach (IAIGraphicObject io in this.Children) {
						hash.Add( io.Name.ToLower(), io);
				}

				#endregion

			}

			/// <summary>
			/// Strokes the exact rectangle the overlays frame in white, here in orange (255, 153,
			/// 0). Because the coordinates match, painting this after an overlay covers that white
			/// frame.
			/// </summary>
			public override void Paint(Graphics g, Matrix t) {
				if (!IsVisible)
					return;

				#region  Variable Definition

				GraphicsPath path = new GraphicsPath();
				// save default values
				Matrix _OriginalTransform = g.Transform.Clone();

				GraphicsPath _PathCache = null;
				Pen _PenCache = null;

				#endregion

				#region  Property Values
				
				if (SmoothingMode != SmoothingMode.Invalid)
								g.SmoothingMode = SmoothingMode;
				if (TextRenderingHint != 0)
								g.TextRenderingHint = TextRenderingHint;
				// Matrix built the same way as in the overlays, so the orange frame lines up with
				// their white one when all share the same parent chain.
				g.Transform = this.Transform(t);

				#endregion

				#region  Drawing

				path.StartFigure();
				path.AddLine(420.5f, 314.50488f, 369.18066f, 314.50488f);
				path.AddLine(369.18066f, 298.87988f, 420.5f, 298.87988f);
				path.AddLine(420.5f, 298.87988f, 420.5f, 314.50488f);
				path.CloseFigure();
				if (_PenCache == null)
						_PenCache = new Pen(Color.Red);
				_PenCache.Color = Color.FromArgb(255, 255, 153, 0);
						_PenCache.MiterLimit = 4.0f;
						_PenCache.LineJoin = LineJoin.Miter;
						_PenCache.StartCap = LineCap.Flat;
						_PenCache.EndCap = LineCap.Flat;
						_PenCache.Width = 1.0f;
						_PenCache.DashStyle = DashStyle.Solid;
						g.DrawPath(_PenCache, path);
				path.Reset();

				#endregion

				#region  Clean up

				if (_PenCache != null) _PenCache.Dispose();
				if (_PathCache != null) _PathCache.Dispose();
				if (path != null) path.Dispose();
				g.Transform = _OriginalTransform;

				#endregion

			}

			#region  Property Implementation
			
			// subobjects
			public override IAIGraphicObject[] Children {
				get {
					IAIGraphicObject[] ret = new IAIGraphicObject[0];
					return ret;
				}
			}
			// name
			public string Name {
				get {
					return "displayFocus";
				}
			}
			// coord transform
			public override Matrix Transform(Matrix m) {
						// Own RelativeTransform first, then each ancestor's, then m; identical to
						// the other classes.
						Matrix t = new Matrix();
						for (IAIGraphicObject go = this; go != null; go = go.Parent)
								t.Multiply(go.RelativeTransform(), MatrixOrder.Append);
						t.Multiply(m, MatrixOrder.Append);
				return t;
			}

			#endregion

		}

		#endregion

		#region btnDecFocus object information
		/// <summary>
		/// Orange rounded outline around a button area spanning x 359 to 388.3335.
		/// </summary>
		public class btnDecFocusInfo : Common, IAIGraphicObject {

			/// <summary>
			/// Starts visible. pathCache receives two closed polylines: an outer rounded outline
			/// spanning x 358.48956 to 388.86038 and y 317.51614 to 335.7838, and an inner one
			/// about one unit inside it (x 359.50726 to 387.84268).
			/// </summary>
			public btnDecFocusInfo(IAIGraphicObject parentObj) {
				this.parent = parentObj;
				this.isVisible = true;

				#region  Create GraphicsPath object

				this.pathCache = new GraphicsPath();
				this.pathCache.StartFigure();
				this.pathCache.AddLine(388.86038f, 326.65f, 388.70334f, 328.6393f);
				this.pathCache.AddLine(388.2024f, 330.43222f, 387.43237f, 331.9988f);
				this.pathCache.AddLine(386.39236f, 333.30548f, 385.14f, 334.3713f);
				this.pathCache.AddLine(383.72342f, 335.14642f, 382.149f, 335.62677f);
				this.pathCache.AddLine(380.47375f, 335.7838f, 366.8762f, 335.7838f);
				this.pathCache.AddLine(365.20096f, 335.62677f, 363.62653f, 335.14642f);
				this.pathCache.AddLine(362.20993f, 334.3713f, 360.95758f, 333.30548f);
				this.pathCache.AddLine(359.91757f, 331.9988f, 359.14755f, 330.43222f);
				this.pathCache.AddLine(358.6466f, 328.6393f, 358.48956f, 326.65f);
				this.pathCache.AddLine(358.6466f, 324.66064f, 359.14755f, 322.86774f);
				this.pathCache.AddLine(359.91757f, 321.30112f, 360.95758f, 319.99445f);
				this.pathCache.AddLine(362.20993f, 318.92862f, 363.62653f, 318.15353f);
				this.pathCache.AddLine(365.20096f, 317.6732f, 366.8762f, 317.51614f);
				this.pathCache.AddLine(380.47375f, 317.51614f, 382.149f, 317.6732f);
				this.pathCache.AddLine(383.72342f, 318.15353f, 385.14f, 318.92862f);
				this.pathCache.AddLine(386.39236f, 319.99445f, 387.43237f, 321.30112f);
				this.pathCache.AddLine(388.2024f, 322.86774f, 388.70334f, 324.66064f);
				this.pathCache.CloseFigure();
				this.pathCache.StartFigure();
				this.pathCache.AddLine(387.6927f, 324.79004f, 387.7099f, 324.88693f);
				this.pathCache.AddLine(387.2349f, 323.18692f, 387.26828f, 323.2744f);
				this.pathCache.AddLine(386.5433f, 321.7994f, 386.60184f, 321.89185f);
				this.pathCache.AddLine(385.62683f, 320.66684f, 385.6952f, 320.73746f);
				this.pathCache.AddLine(384.52017f, 319.73746f, 384.6057f, 319.79636f);
				this.pathCache.AddLine(383.28073f, 319.07138f, 383.3765f, 319.1117f);
				this.pathCache.AddLine(381.9015f, 318.66168f, 382.00247f, 318.6816f);
				this.pathCache.AddLine(380.40247f, 318.53162f, 380.44998f, 318.5338f);
				this.pathCache.AddLine(366.9f, 318.5338f, 366.94748f, 318.53162f);
				this.pathCache.AddLine(365.34747f, 318.6816f, 365.44846f, 318.66168f);
				this.pathCache.AddLine(363.97345f, 319.1117f, 364.0692f, 319.07138f);
				this.pathCache.AddLine(362.74423f, 319.79636f, 362.82977f, 319.73746f);
				this.pathCache.AddLine(361.65475f, 320.73746f, 361.7231f, 320.66684f);
				this.pathCache.AddLine(360.7481f, 321.89185f, 360.80664f, 321.7994f);
				this.pathCache.AddLine(360.08167f, 323.2744f, 360.11505f, 323.18692f);
				this.pathCache.AddLine(359.64005f, 324.88693f, 359.65726f, 324.79004f);
				this.pathCache.AddLine(359.50726f, 326.69003f, 359.50726f, 326.60992f);
				this.pathCache.AddLine(359.65726f, 328.50992f, 359.64005f, 328.41302f);
				this.pathCache.AddLine(360.11505f, 330.11304f, 360.08167f, 330.0255f);
				this.pathCache.AddLine(360.80664f, 331.5005f, 360.7481f, 331.40808f);
				this.pathCache.AddLine(361.7231f, 332.6331f, 361.65475f, 332.56247f);
				this.pathCache.AddLine(362.82977f, 333.56247f, 362.74423f, 333.50357f);
				this.pathCache.AddLine(364.0692f, 334.22858f, 363.97345f, 334.18826f);
				this.pathCache.AddLine(365.44846f, 334.63828f, 365.34747f, 334.61835f);
				this.pathCache.AddLine(366.94748f, 334.76834f, 366.9f, 334.76614f);
				this.pathCache.AddLine(380.44998f, 334.76614f, 380.40247f, 334.76834f);
				this.pathCache.AddLine(382.00247f, 334.61835f, 381.9015f, 334.63828f);
				this.pathCache.AddLine(383.3765f, 334.18826f, 383.28073f, 334.22858f);
				this.pathCache.AddLine(384.6057f, 333.50357f, 384.52017f, 333.56247f);
				this.pathCache.AddLine(385.6952f, 332.56247f, 385.62683f, 332.6331f);
				this.pathCache.AddLine(386.60184f, 331.40808f, 386.5433f, 331.5005f);
				this.pathCache.AddLine(387.26828f, 330.0255f, 387.2349f, 330.11304f);
				this.pathCache.AddLine(387.7099f, 328.41302f, 387.6927f, 328.50992f);
				this.pathCache.AddLine(387.84268f, 326.60992f, 387.84268f, 326.69003f);
				this.pathCache.CloseFigure();

				#endregion

				#region  Create Hashtable of Subobjects

				hash = new System.Collections.Hashtable();

				foreach (IAIGraphicObject io in this.Children) {
						hash.Add( io.Name.ToLower(), io);
				}

				#endregion

			}

			/// <summary>
			/// Draws one orange pill outline; nothing is filled.
			/// </summary>
			public override void Paint(Graphics g, Matrix t) {
				if (!IsVisible)
					return;

				#region  Variable Definition

				GraphicsPath path = new GraphicsPath();
				// save default values
				Matrix _OriginalTransform = g.Transform.Clone();

				GraphicsPath _PathCache = null;
				Pen _PenCache = null;

				#endregion

				#region  Property Values
				
				if (SmoothingMode != SmoothingMode.Invalid)
								g.SmoothingMode = SmoothingMode;
				if (TextRenderingHint != 0)
								g.TextRenderingHint = TextRenderingHint;
				g.Transform = this.Transform(t);

				#endregion

				#region  Drawing

				path.StartFigure();
				// Four Beziers form a pill 29.3335 wide (359 to 388.3335) and 17.265657 tall
				// (318.0078 to 335.273437). The first and fourth round the right end, and the
				// second and third round the left end. Joining lines close the gaps between the
				// first and second and between the third and fourth Bezier. They give straight
				// bottom and top edges from x 366.89404 to 380.43896.
				path.AddBezier(388.33350f, 326.640625f, 388.33350f, 331.958984f, 384.79834f, 335.273437f, 380.43896f, 335.273437f);
				path.AddBezier(366.89404f, 335.273437f, 362.53418f, 335.273437f, 359f, 331.958984f, 359f, 326.640625f);
				path.AddBezier(359f, 326.640625f, 359f, 321.32030f, 362.53418f, 318.0078f, 366.89404f, 318.0078f);
				path.AddBezier(380.43896f, 318.0078f, 384.79834f, 318.0078f, 388.33350f, 321.32030f, 388.33350f, 326.640625f);
				// Zero-length segment at the start point of the first Bezier, so CloseFigure has
				// no gap left to bridge.
				path.AddLine(388.33350f, 326.640625f, 388.33350f, 326.640625f);
				path.CloseFigure();

				if (_PenCache == null)

						_PenCache = new Pen(Color.Red);

				_PenCache.Color = Color.FromArgb(255, 255, 153, 0);
						_PenCache.MiterLimit = 4.0f;
						_PenCache.LineJoin = LineJoin.Miter;
						_PenCache.StartCap = LineCap.Flat;
						_PenCache.EndCap = LineCap.Flat;
						// Slightly wider than the 1.0 strokes of the rectangle overlays.
						_PenCache.Width = 1.0177f;
						_PenCache.DashStyle = DashStyle.Solid;
						g.DrawPath(_PenCache, path);
				path.Reset();

				#endregion

				#region  Clean up

				if (_PenCache != null) _PenCache.Dispose();
				if (_PathCache != null) _PathCache.Dispose();
				if (path != null) path.Dispose();
				g.Transform = _OriginalTransform;

				#endregion

			}

			#region  Property Implementation

			// subobjects
			public override IAIGraphicObject[] Children {
				get {
					IAIGraphicObject[] ret = new IAIGraphicObject[0];
					return ret;
				}
			}

			// name
			public string Name {
				get {
					return "btnDecFocus";
				}
			}
			
			// coord transform
			public override Matrix Transform(Matrix m) {
						// Same parent-chain composition as the other classes, so this outline
						// moves with its ancestors.
						Matrix t = new Matrix();
						for (IAIGraphicObject go = this; go != null; go = go.Parent)
							t.Multiply(go.RelativeTransform(), MatrixOrder.Append);
						t.Multiply(m, MatrixOrder.Append);
				return t;
			}

			#endregion
		}

		#endregion

		#region btnIncFocus object information
		public partial class btnIncFocusInfo : Common, IAIGraphicObject {

			/// <summary>
			/// Starts visible. pathCache receives an outer rounded outline spanning x 391.4889 to
			/// 421.86108 and y 317.64114 to 335.5838, and an inner one about one unit inside it.
			/// </summary>
			public btnIncFocusInfo(IAIGraphicObject parentObj) {
				this.parent = parentObj;
				this.isVisible = true;

				#region  Create GraphicsPath object

				this.pathCache = new GraphicsPath();
				this.pathCache.StartFigure();
				this.pathCache.AddLine(421.86108f, 326.59964f, 421.67685f, 328.5734f);
				this.pathCache.AddLine(421.1474f, 330.3206f, 420.32397f, 331.86118f);
				this.pathCache.AddLine(419.22897f, 333.16986f, 417.8693f, 334.20963f);
				this.pathCache.AddLine(416.35754f, 334.9522f, 414.66702f, 335.42767f);
				this.pathCache.AddLine(412.8974f, 335.5838f, 400.45255f, 335.5838f);
				this.pathCache.AddLine(398.68292f, 335.42767f, 396.9924f, 334.9522f);
				this.pathCache.AddLine(395.48068f, 334.20963f, 394.12097f, 333.16986f);
				this.pathCache.AddLine(393.02597f, 331.86118f, 392.20255f, 330.3206f);
				this.pathCache.AddLine(391.6731f, 328.57336f, 391.4889f, 326.59964f);
				this.pathCache.AddLine(391.6731f, 324.6523f, 392.20258f, 322.8785f);
				this.pathCache.AddLine(393.02716f, 321.36234f, 394.12097f, 320.05508f);
				this.pathCache.AddLine(395.48068f, 319.01532f, 396.9924f, 318.27274f);
				this.pathCache.AddLine(398.68292f, 317.79727f, 400.45255f, 317.64114f);
				this.pathCache.AddLine(412.8974f, 317.64114f, 414.66702f, 317.79727f);
				this.pathCache.AddLine(416.35754f, 318.27274f, 417.8693f, 319.01532f);
				this.pathCache.AddLine(419.22897f, 320.05508f, 420.32278f, 321.36234f);
				this.pathCache.AddLine(421.14737f, 322.8785f, 421.67685f, 324.6523f);
				this.pathCache.CloseFigure();
				this.pathCache.StartFigure();
				this.pathCache.AddLine(420.6684f, 324.7979f, 420.68738f, 324.89554f);
				this.pathCache.AddLine(420.18738f, 323.22052f, 420.22797f, 323.31808f);
				this.pathCache.AddLine(419.45297f, 321.8931f, 419.50974f, 321.97653f);
				this.pathCache.AddLine(418.48474f, 320.75153f, 418.5659f, 320.8292f);
				this.pathCache.AddLine(417.2909f, 319.8542f, 417.37564f, 319.90668f);
				this.pathCache.AddLine(415.95062f, 319.2067f, 416.0372f, 319.23984f);
				this.pathCache.AddLine(414.4372f, 318.78983f, 414.53024f, 318.80685f);
				this.pathCache.AddLine(412.83026f, 318.65686f, 412.875f, 318.6588f);
				this.pathCache.AddLine(400.47498f, 318.6588f, 400.51968f, 318.65686f);
				this.pathCache.AddLine(398.8197f, 318.80685f, 398.91275f, 318.78983f);
				this.pathCache.AddLine(397.31274f, 319.23984f, 397.39932f, 319.2067f);
				this.pathCache.AddLine(395.97433f, 319.90668f, 396.05908f, 319.8542f);
				this.pathCache.AddLine(394.78406f, 320.8292f, 394.8652f, 320.75153f);
				this.pathCache.AddLine(393.8402f, 321.97653f, 393.89697f, 321.8931f);
				this.pathCache.AddLine(393.12198f, 323.31808f, 393.16257f, 323.22052f);
				this.pathCache.AddLine(392.66257f, 324.89554f, 392.68155f, 324.7979f);
				this.pathCache.AddLine(392.50656f, 326.6479f, 392.50662f, 326.55267f);
				this.pathCache.AddLine(392.6816f, 328.42767f, 392.66196f, 328.3274f);
				this.pathCache.AddLine(393.16196f, 329.97742f, 393.12375f, 329.88513f);
				this.pathCache.AddLine(393.89874f, 331.3351f, 393.8402f, 331.2484f);
				this.pathCache.AddLine(394.8652f, 332.47342f, 394.78406f, 332.39575f);
				this.pathCache.AddLine(396.05908f, 333.37076f, 395.97433f, 333.31827f);
				this.pathCache.AddLine(397.39932f, 334.01825f, 397.31274f, 333.9851f);
				this.pathCache.AddLine(398.91275f, 334.43512f, 398.8197f, 334.4181f);
				this.pathCache.AddLine(400.51968f, 334.56808f, 400.47498f, 334.56613f);
				this.pathCache.AddLine(412.875f, 334.56613f, 412.83026f, 334.56808f);
				this.pathCache.AddLine(414.53024f, 334.4181f, 414.4372f, 334.43512f);
				this.pathCache.AddLine(416.0372f, 333.9851f, 415.95062f, 334.01825f);
				this.pathCache.AddLine(417.37564f, 333.31827f, 417.2909f, 333.37076f);
				this.pathCache.AddLine(418.5659f, 332.39575f, 418.48474f, 332.47342f);
				this.pathCache.AddLine(419.50974f, 331.2484f, 419.4512f, 331.3351f);
				this.pathCache.AddLine(420.2262f, 329.88513f, 420.188f, 329.97742f);
				this.pathCache.AddLine(420.688f, 328.3274f, 420.66833f, 328.42767f);
				this.pathCache.AddLine(420.84335f, 326.55267f, 420.8434f, 326.6479f);
				this.pathCache.CloseFigure();

				#endregion

				#region  Create Hashtable of Subobjects

				hash = new System.Collections.Hashtable();

				foreach (IAIGraphicObject io in this.Children) {
						hash.Add( io.Name.ToLower(), io);
				}

				#endregion

			}

			/// <summary>
			/// Draws the second orange pill, to the right of the one drawn by btnDecFocusInfo and
			/// in the same style.
			/// </summary>
			public override void Paint(Graphics g, Matrix t) {
				if (!IsVisible)
					return;

				#region  Variable Definition

				GraphicsPath path = new GraphicsPath();
				// save default values
				Matrix _OriginalTransform = g.Transform.Clone();

				GraphicsPath _PathCache = null;
				Pen _PenCache = null;

				#endregion

				#region  Property Values
				
				if (SmoothingMode != SmoothingMode.Invalid)
					g.SmoothingMode = SmoothingMode;
				if (TextRenderingHint != 0)
					g.TextRenderingHint = TextRenderingHint;
				g.Transform = this.Transform(t);

				#endregion

				#region  Drawing

				path.StartFigure();
				// Pill from x 392 to 421.333 (29.333 wide) and y 318.1328 to 335.06445 (16.93165
				// tall). As in btnDecFocusInfo, joining lines supply the straight top and bottom
				// edges between x 400.46094 and 412.8711.
				path.AddBezier(421.333f, 326.59863f, 421.333f, 331.81445f, 417.54297f, 335.06445f, 412.8711f, 335.06445f);
				path.AddBezier(400.46094f, 335.06445f, 395.78857f, 335.06445f, 392f, 331.81445f, 392f, 326.59863f);
				path.AddBezier(392f, 326.59863f, 392f, 321.38086f, 395.78857f, 318.1328f, 400.46094f, 318.1328f);
				path.AddBezier(412.8711f, 318.1328f, 417.54297f, 318.1328f, 421.333f, 321.38086f, 421.333f, 326.59863f);
				path.AddLine(421.333f, 326.59863f, 421.333f, 326.59863f);
				path.CloseFigure();

				if (_PenCache == null)
						_PenCache = new Pen(Color.Red);

				// Same orange (255, 153, 0) and 1.0177 width as the other button outline, so both
				// look alike.
				_PenCache.Color = Color.FromArgb(255, 255, 153, 0);
						_PenCache.MiterLimit = 4.0f;
						_PenCache.LineJoin = LineJoin.Miter;
						_PenCache.StartCap = LineCap.Flat;
						_PenCache.EndCap = LineCap.Flat;
						_PenCache.Width = 1.0177f;
						_PenCache.DashStyle = DashStyle.Solid;
						g.DrawPath(_PenCache, path);
				path.Reset();
				path.StartFigure();
				path.AddLine(395.1665f, -7885.0f, 395.1665f, 8498.0f);
				path.AddLine(395.1665f, 8498.0f, 395.1665f, 8498.0f);
				path.Reset();

				#endregion

				#region  Clean up

				// Releases the pen and scratch path, then puts back g.Transform so later painting
				// continues in the caller's coordinate space.
				if (_PenCache != null) _PenCache.Dispose();
				if (_PathCache != null) _PathCache.Dispose();
				if (path != null) path.Dispose();
				g.Transform = _OriginalTransform;

				#endregion

			}

		}

		#endregion
}
}

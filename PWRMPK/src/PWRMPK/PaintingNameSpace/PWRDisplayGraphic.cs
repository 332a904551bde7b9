/*
 * Draws a composite vector graphic with GDI+: PWRDisplayGraphic owns fifteen parts, each
 * constructed with the root as its parent, and paints them one after another so later parts cover
 * earlier ones. Each part maps its own coordinates to device space by walking the Parent chain in
 * Transform and then appending the caller's matrix, so a part moves with every ancestor's relative
 * transform. The part constructors shown fill pathCache with their outline and index any children
 * by lowercase Name in hash. Paint rebuilds the shapes in a temporary path, fills or strokes them,
 * and restores the Graphics transform before returning.
 */
using System;
using System.Resources;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
namespace PWRMPK.PaintingNameSpace
{
	public partial class PWRDisplayGraphic : Common , IAIGraphicObject
	{
		/// <summary>
		/// The constructor assigns the parts in a fixed order, Paint draws them in that same order
		/// and Children lists them in that order; displayCaption, displayKeypad and btnIncUp,
		/// declared further down, belong to the same set.
		/// </summary>
		public btnIncDwnInfo btnIncDwn;
		public btnDecDwnInfo btnDecDwn;
		public btnDecUpInfo btnDecUp;
		public displaySelectedInfo displaySelected;
		public displayReadOnlyInfo displayReadOnly;
		public displayGrayedInfo displayGrayed;
		public displayFocusInfo displayFocus;
		public btnDecFocusInfo btnDecFocus;
		public btnIncFocusInfo btnIncFocus;
		public upperMPKInfo upperMPK;
		public lowerMPKInfo lowerMPK;
		public BW_Line_ArtInfo BW_Line_Art;

		/// <summary>
		/// Every part is created before hash is built, because the Children getter reads the part
		/// fields; running the loop earlier would pass null entries to child.Name and throw
		/// NullReferenceException.
		/// </summary>
		public PWRDisplayGraphic()
		{
			// A null parent makes this the root: Transform's walk up the Parent chain ends here,
			// so only its own relative transform and the caller's matrix apply.
			parent = null;
			isVisible = true;
			// The root gets an empty path; all of its visible shapes come from the parts.
			pathCache = new GraphicsPath();
			displayCaption = new displayCaptionInfo(this);
			displayKeypad = new displayKeypadInfo(this);
			btnIncUp = new btnIncUpInfo(this);
			btnIncDwn = new btnIncDwnInfo(this);
			btnDecDwn = new btnDecDwnInfo(this);
			btnDecUp = new btnDecUpInfo(this);
			displaySelected = new displaySelectedInfo(this);
			displayReadOnly = new displayReadOnlyInfo(this);
			displayGrayed = new displayGrayedInfo(this);
			displayFocus = new displayFocusInfo(this);
			btnDecFocus = new btnDecFocusInfo(this);
			btnIncFocus = new btnIncFocusInfo(this);
			upperMPK = new upperMPKInfo(this);
			lowerMPK = new lowerMPKInfo(this);
			BW_Line_Art = new BW_Line_ArtInfo(this);
			// Keys are each part's Name lowercased, so "displayCaption" is stored as
			// "displaycaption"; two parts whose names differ only in case would make Hashtable.Add
			// throw ArgumentException.
			hash = new Hashtable();
			foreach(IAIGraphicObject child in Children)
			{
				hash.Add(child.Name.ToLower(),child);
			}
		}

		/// <summary>
		/// Paints all parts with the caller's matrix t; each part receives t unchanged and composes
		/// its own ancestor chain itself, so t must carry everything above the root.
		/// </summary>
		override public void Paint(Graphics g, Matrix t)
		{
			// When hidden, nothing is drawn and g is left untouched, and every part is skipped
			// whatever its own visibility.
			if(IsVisible == false)
				return;
			{
			GraphicsPath oTempPath = new GraphicsPath();
			GraphicsPath fillAtt_GraphicsPath = null;
			Pen oTempPen=null;
			// Saved so the caller's transform can be put back after this graphic replaces it.
			Matrix opTransform = g.Transform.Clone();
			// SmoothingMode.Invalid and TextRenderingHint.SystemDefault mean "leave g's setting
			// alone"; any other value is written to g and stays there after Paint returns, since
			// only the transform is restored.
			if(this.SmoothingMode != (SmoothingMode.Invalid))
				g.SmoothingMode = this.SmoothingMode;
			if(this.TextRenderingHint != TextRenderingHint.SystemDefault)
				g.TextRenderingHint = this.TextRenderingHint;
			// The transform is assigned, not multiplied onto g's current one, so whatever
			// transform g already held has no effect until it is restored below.
			g.Transform = Transform(t);
			// Order sets stacking: a part painted later draws over the earlier ones, so
			// BW_Line_Art, painted last, lies on top of all the others.
			displayCaption.Paint(g, t);
			displayKeypad.Paint(g, t);
			btnIncUp.Paint(g, t);
			btnIncDwn.Paint(g, t);
			btnDecDwn.Paint(g, t);
			btnDecUp.Paint(g, t);
			displaySelected.Paint(g, t);
			displayReadOnly.Paint(g, t);
			displayGrayed.Paint(g, t);
			displayFocus.Paint(g, t);
			btnDecFocus.Paint(g, t);
			btnIncFocus.Paint(g, t);
			upperMPK.Paint(g, t);
			lowerMPK.Paint(g, t);
			BW_Line_Art.Paint(g, t);
			if(oTempPen!=null)
				oTempPen.Dispose();
			if(fillAtt_GraphicsPath!=null)
				fillAtt_GraphicsPath.Dispose();
			if(oTempPath!=null)
				oTempPath.Dispose();
			// Restores the transform saved on entry so later drawing on g does not inherit this
			// graphic's placement.
			g.Transform = opTransform;
			}
		}

		/// <summary>
		/// Builds a fresh array on each call, in the same order Paint uses; writing into the
		/// returned array does not replace the part fields.
		/// </summary>
		public override IAIGraphicObject[] Children
		{
			get
			{
				IAIGraphicObject[] children = new IAIGraphicObject[15];
				children[0] = displayCaption;
				children[1] = displayKeypad;
				children[2] = btnIncUp;
				children[3] = btnIncDwn;
				children[4] = btnDecDwn;
				children[5] = btnDecUp;
				children[6] = displaySelected;
				children[7] = displayReadOnly;
				children[8] = displayGrayed;
				children[9] = displayFocus;
				children[10] = btnDecFocus;
				children[11] = btnIncFocus;
				children[12] = upperMPK;
				children[13] = lowerMPK;
				children[14] = BW_Line_Art;
				return children;
			}
		}

		public string Name
		{
			get{ return "PWRDisplayGraphic";}
		}

		/// <summary>
		/// Composes this object's relative transform with each ancestor's, innermost first, then
		/// the caller's matrix. For example, if this object translates by (10, 0) and its parent
		/// scales by 2, the point (1, 1) becomes (11, 1) and then (22, 2) before m is applied. For
		/// the root the loop runs once.
		/// </summary>
		public override Matrix Transform(Matrix m)
		{
			Matrix returnTransform = new Matrix();
    
			for(IAIGraphicObject current = this; current != null; current = current.Parent) 
			{
				// Append applies each ancestor's transform after everything collected so far,
				// which carries a point from the object's own space outward.
				returnTransform.Multiply(current.RelativeTransform(),MatrixOrder.Append);
			}

			// m comes last, so it acts on coordinates already in the root's outer space.
			returnTransform.Multiply(m,System.Drawing.Drawing2D.MatrixOrder.Append);
    
			return returnTransform; 
		}

		#region Individual Child Classes
		/// <summary>
		/// Caption box: an opaque white rectangle with a thin black outline, spanning x 369.333 to
		/// 424 and y 286.333 to 296.333, so 54.667 wide by 10 tall in path units.
		/// </summary>
		public class displayCaptionInfo : Common , IAIGraphicObject
		{
			#region Public Functions
			public displayCaptionInfo(IAIGraphicObject parentObj)
			{
				parent = parentObj;
				isVisible = true;
				pathCache = new GraphicsPath();
				// pathCache gets three figures: the rectangle itself, a copy pushed out by 0.5 on
				// every side, and a border pulled in by 0.5 with cut corners; Paint does not read
				// pathCache and draws only the first rectangle.
				pathCache.StartFigure();
				// Within a figure AddLine joins the previous end point to the new start point, so
				// these three calls plus CloseFigure trace all four sides.
				pathCache.AddLine(424.0f,296.333f,369.333f,296.333f);
				pathCache.AddLine(369.333f,286.333f,424.0f,286.333f);
				pathCache.AddLine(424.0f,286.333f,424.0f,296.333f);
				pathCache.CloseFigure();
				pathCache.StartFigure();
				// Only two lines are given; the joining segment and CloseFigure supply the
				// vertical sides, giving x 368.833 to 424.5 and y 285.833 to 296.833.
				pathCache.AddLine(424.5f,296.833f,368.833f,296.833f);
				pathCache.AddLine(368.833f,285.833f,424.5f,285.833f);
				pathCache.CloseFigure();
				pathCache.StartFigure();
				// Each segment is a 0.5 by 0.5 diagonal across a corner and the joins run along
				// the edges, giving an eight-sided border just inside the rectangle.
				pathCache.AddLine(423.499969f,286.333f,424.0f,286.833f);
				pathCache.AddLine(369.333f,286.833f,369.833f,286.333f);
				pathCache.AddLine(369.833f,296.333f,369.333f,295.833f);
				pathCache.AddLine(424.0f,295.833f,423.499969f,296.333f);
				pathCache.CloseFigure();
				hash = new Hashtable();
				foreach(IAIGraphicObject child in Children)
				{
					hash.Add(child.Name.ToLower(),child);
				}
			}

			/// <summary>
			/// Fills the rectangle, then strokes the same path, so the outline is drawn on top of
			/// the fill.
			/// </summary>
			override public void Paint(Graphics g, Matrix t)
			{
				if(IsVisible == false)
					return;
				{
				GraphicsPath oTempPath = new GraphicsPath();
				GraphicsPath fillAtt_GraphicsPath = null;
				Pen oTempPen=null;
				Brush oTempBrush=null;
				Matrix opTransform = g.Transform.Clone();
				if(this.SmoothingMode != (SmoothingMode.Invalid))
					g.SmoothingMode = this.SmoothingMode;
				if(this.TextRenderingHint != TextRenderingHint.SystemDefault)
					g.TextRenderingHint = this.TextRenderingHint;
				g.Transform = Transform(t);
				{
					oTempPath.StartFigure();
					oTempPath.AddLine(424.000000f, 296.333000f, 369.333000f, 296.333000f);
					oTempPath.AddLine(369.333000f, 286.333000f, 424.000000f, 286.333000f);
					oTempPath.AddLine(424.000000f, 286.333000f, 424.000000f, 296.333000f);
					oTempPath.CloseFigure();
					// Alpha 255 makes the fill opaque white, hiding whatever earlier parts painted
					// beneath it.
					oTempBrush= new SolidBrush(Color.FromArgb(255,255,255,255));
					// With a single rectangle the fill mode does not change which pixels are
					// filled.
					oTempPath.FillMode = FillMode.Winding;
					g.FillPath(oTempBrush, oTempPath);
					if(oTempBrush!=null)
						oTempBrush.Dispose();
				}
				// The red color lasts only until the next line sets opaque black.
				if (oTempPen == null) oTempPen = new Pen(Color.Red);
				oTempPen.Color = Color.FromArgb(255,0,0,0);
				oTempPen.MiterLimit = 4.00000000f;
				oTempPen.LineJoin= LineJoin.Miter;
				oTempPen.StartCap = LineCap.Flat;
				oTempPen.EndCap = LineCap.Flat;
				// The width is in path units and is scaled by g's transform, so a 4x zoom draws
				// the outline 1 unit wide on the device.
				oTempPen.Width = 0.250000000f;
				oTempPen.DashStyle = DashStyle.Solid;
				g.DrawPath(oTempPen, oTempPath);
				// Cleared after drawing; the path is disposed just below.
				oTempPath.Reset();
				if(oTempPen!=null)
					oTempPen.Dispose();
				if(fillAtt_GraphicsPath!=null)
					fillAtt_GraphicsPath.Dispose();
				if(oTempPath!=null)
					oTempPath.Dispose();
				g.Transform = opTransform;
				}
			}
			/// <summary>
			/// No sub-parts, so the constructor's hash stays empty.
			/// </summary>
			public override IAIGraphicObject[] Children
			{
				get
				{
					IAIGraphicObject[] children = new IAIGraphicObject[0];

					return children;
				}
			}

			public string Name
			{
				get{ return "displayCaption";}
			}
 

			/// <summary>
			/// The chain is this part's relative transform followed by the owning graphic's and any
			/// further ancestors', then m.
			/// </summary>
			public override Matrix Transform(Matrix m)
			{
				Matrix returnTransform = new Matrix();
    
				for(IAIGraphicObject current = this; current != null; current = current.Parent) 
				{
					returnTransform.Multiply(current.RelativeTransform(),MatrixOrder.Append);
				}

				returnTransform.Multiply(m,System.Drawing.Drawing2D.MatrixOrder.Append);
    
				return returnTransform; 
			}
			#endregion
		}

		public displayCaptionInfo displayCaption;
		/// <summary>
		/// Keypad icon: twelve filled squares in three columns and four rows, each 2.195801 units
		/// wide, with columns 3.372559 apart starting at x 359.158691 and rows about 3.41 apart
		/// starting at y 300.666992.
		/// </summary>
		public class displayKeypadInfo : Common , IAIGraphicObject
		{
			#region Public Functions
			public displayKeypadInfo(IAIGraphicObject parentObj)
			{
				parent = parentObj;
				isVisible = true;
				pathCache = new GraphicsPath();
				// One figure per square, row by row and left to right; as in the caption, each
				// AddLine is joined to the previous point, so three lines and CloseFigure make a
				// square.
				pathCache.StartFigure();
				pathCache.AddLine(361.354492f,302.863281f,359.158691f,302.863281f);
				pathCache.AddLine(359.158691f,300.666992f,361.354492f,300.666992f);
				pathCache.AddLine(361.354492f,300.666992f,361.354492f,302.863281f);
				pathCache.CloseFigure();
				pathCache.StartFigure();
				pathCache.AddLine(364.727051f,302.863281f,362.531250f,302.863281f);
				pathCache.AddLine(362.531250f,300.666992f,364.727051f,300.666992f);
				pathCache.AddLine(364.727051f,300.666992f,364.727051f,302.863281f);
				pathCache.CloseFigure();
				pathCache.StartFigure();
				pathCache.AddLine(368.100098f,302.863281f,365.903809f,302.863281f);
				pathCache.AddLine(365.903809f,300.666992f,368.100098f,300.666992f);
				pathCache.AddLine(368.100098f,300.666992f,368.100098f,302.863281f);
				pathCache.CloseFigure();
				pathCache.StartFigure();
				pathCache.AddLine(361.354492f,306.270996f,359.158691f,306.270996f);
				pathCache.AddLine(359.158691f,304.074219f,361.354492f,304.074219f);
				pathCache.AddLine(361.354492f,304.074219f,361.354492f,306.270996f);
				pathCache.CloseFigure();
				pathCache.StartFigure();
				pathCache.AddLine(364.727051f,306.270996f,362.531250f,306.270996f);
				pathCache.AddLine(362.531250f,304.074219f,364.727051f,304.074219f);
				pathCache.AddLine(364.727051f,304.074219f,364.727051f,306.270996f);
				pathCache.CloseFigure();
				pathCache.StartFigure();
				pathCache.AddLine(368.100098f,306.270996f,365.903809f,306.270996f);
				pathCache.AddLine(365.903809f,304.074219f,368.100098f,304.074219f);
				pathCache.AddLine(368.100098f,304.074219f,368.100098f,306.270996f);
				pathCache.CloseFigure();
				pathCache.StartFigure();
				pathCache.AddLine(361.354492f,309.677734f,359.158691f,309.677734f);
				pathCache.AddLine(359.158691f,307.481445f,361.354492f,307.481445f);
				pathCache.AddLine(361.354492f,307.481445f,361.354492f,309.677734f);
				pathCache.CloseFigure();
				pathCache.StartFigure();
				pathCache.AddLine(364.727051f,309.677734f,362.531250f,309.677734f);
				pathCache.AddLine(362.531250f,307.481445f,364.727051f,307.481445f);
				pathCache.AddLine(364.727051f,307.481445f,364.727051f,309.677734f);
				pathCache.CloseFigure();
				pathCache.StartFigure();
				pathCache.AddLine(368.100098f,309.677734f,365.903809f,309.677734f);
				pathCache.AddLine(365.903809f,307.481445f,368.100098f,307.481445f);
				pathCache.AddLine(368.100098f,307.481445f,368.100098f,309.677734f);
				pathCache.CloseFigure();
				pathCache.StartFigure();
				pathCache.AddLine(361.354492f,313.083984f,359.158691f,313.083984f);
				pathCache.AddLine(359.158691f,310.887695f,361.354492f,310.887695f);
				pathCache.AddLine(361.354492f,310.887695f,361.354492f,313.083984f);
				pathCache.CloseFigure();
				pathCache.StartFigure();
				pathCache.AddLine(364.727051f,313.083984f,362.531250f,313.083984f);
				pathCache.AddLine(362.531250f,310.887695f,364.727051f,310.887695f);
				pathCache.AddLine(364.727051f,310.887695f,364.727051f,313.083984f);
				pathCache.CloseFigure();
				pathCache.StartFigure();
				pathCache.AddLine(368.100098f,313.083984f,365.903809f,313.083984f);
				pathCache.AddLine(365.903809f,310.887695f,368.100098f,310.887695f);
				pathCache.AddLine(368.100098f,310.887695f,368.100098f,313.083984f);
				pathCache.CloseFigure();
				hash = new Hashtable();
				foreach(IAIGraphicObject child in Children)
				{
					hash.Add(child.Name.ToLower(),child);
				}
			}

			/// <summary>
			/// Fills each square separately with its own brush; no outline is stroked.
			/// </summary>
			override public void Paint(Graphics g, Matrix t)
			{
				if(IsVisible == false)
					return;
				{
				GraphicsPath oTempPath = new GraphicsPath();
				GraphicsPath fillAtt_GraphicsPath = null;
				Pen oTempPen=null;
				Brush oTempBrush=null;
				Matrix opTransform = g.Transform.Clone();
				if(this.SmoothingMode != (SmoothingMode.Invalid))
					g.SmoothingMode = this.SmoothingMode;
				if(this.TextRenderingHint != TextRenderingHint.SystemDefault)
					g.TextRenderingHint = this.TextRenderingHint;
				g.Transform = Transform(t);
				{
					oTempPath.StartFigure();
					oTempPath.AddLine(361.354492f, 302.863270f, 359.158691f, 302.863270f);
					oTempPath.AddLine(359.158691f, 300.667000f, 361.354492f, 300.667000f);
					oTempPath.AddLine(361.354492f, 300.667000f, 361.354492f, 302.863270f);
					oTempPath.CloseFigure();
					// Opaque fill with red 81, green 166 and blue 255; all twelve squares use this
					// same color.
					oTempBrush= new SolidBrush(Color.FromArgb(255,81,166,255));
					oTempPath.FillMode = FillMode.Winding;
					g.FillPath(oTempBrush, oTempPath);
					if(oTempBrush!=null)
						oTempBrush.Dispose();
				}
				// Reset is needed between squares: without it the path would keep earlier figures
				// and each FillPath would repaint every square drawn so far.
				oTempPath.Reset();
				{
					oTempPath.StartFigure();
					oTempPath.AddLine(364.727051f, 302.863270f, 362.531250f, 302.863270f);
					oTempPath.AddLine(362.531250f, 300.667000f, 364.727051f, 300.667000f);
					oTempPath.AddLine(364.727051f, 300.667000f, 364.727051f, 302.863270f);
					oTempPath.CloseFigure();
					oTempBrush= new SolidBrush(Color.FromArgb(255,81,166,255));
					oTempPath.FillMode = FillMode.Winding;
					g.FillPath(oTempBrush, oTempPath);
					if(oTempBrush!=null)
						oTempBrush.Dispose();
				}
				oTempPath.Reset();
				{
					oTempPath.StartFigure();
					oTempPath.AddLine(368.100098f, 302.863270f, 365.903809f, 302.863270f);
					oTempPath.AddLine(365.903809f, 300.667000f, 368.100098f, 300.667000f);
					oTempPath.AddLine(368.100098f, 300.667000f, 368.100098f, 302.863270f);
					oTempPath.CloseFigure();
					oTempBrush= new SolidBrush(Color.FromArgb(255,81,166,255));
					oTempPath.FillMode = FillMode.Winding;
					g.FillPath(oTempBrush, oTempPath);
					if(oTempBrush!=null)
						oTempBrush.Dispose();
				}
				oTempPath.Reset();
				{
					oTempPath.StartFigure();
					oTempPath.AddLine(361.354492f, 306.271000f, 359.158691f, 306.271000f);
					oTempPath.AddLine(359.158691f, 304.074219f, 361.354492f, 304.074219f);
					oTempPath.AddLine(361.354492f, 304.074219f, 361.354492f, 306.271000f);
					oTempPath.CloseFigure();
					oTempBrush= new SolidBrush(Color.FromArgb(255,81,166,255));
					oTempPath.FillMode = FillMode.Winding;
					g.FillPath(oTempBrush, oTempPath);
					if(oTempBrush!=null)
						oTempBrush.Dispose();
				}
				oTempPath.Reset();
				{
					oTempPath.StartFigure();
					oTempPath.AddLine(364.727051f, 306.271000f, 362.531250f, 306.271000f);
					oTempPath.AddLine(362.531250f, 304.074219f, 364.727051f, 304.074219f);
					oTempPath.AddLine(364.727051f, 304.074219f, 364.727051f, 306.271000f);
					oTempPath.CloseFigure();
					oTempBrush= new SolidBrush(Color.FromArgb(255,81,166,255));
					oTempPath.FillMode = FillMode.Winding;
					g.FillPath(oTempBrush, oTempPath);
					if(oTempBrush!=null)
						oTempBrush.Dispose();
				}
				oTempPath.Reset();
				{
					oTempPath.StartFigure();
					oTempPath.AddLine(368.100098f, 306.271000f, 365.903809f, 306.271000f);
					oTempPath.AddLine(365.903809f, 304.074219f, 368.100098f, 304.074219f);
					oTempPath.AddLine(368.100098f, 304.074219f, 368.100098f, 306.271000f);
					oTempPath.CloseFigure();
					oTempBrush= new SolidBrush(Color.FromArgb(255,81,166,255));
					oTempPath.FillMode = FillMode.Winding;
					g.FillPath(oTempBrush, oTempPath);
					if(oTempBrush!=null)
						oTempBrush.Dispose();
				}
				oTempPath.Reset();
				{
					oTempPath.StartFigure();
					oTempPath.AddLine(361.354492f, 309.677734f, 359.158691f, 309.677734f);
					oTempPath.AddLine(359.158691f, 307.481445f, 361.354492f, 307.481445f);
					oTempPath.AddLine(361.354492f, 307.481445f, 361.354492f, 309.677734f);
					oTempPath.CloseFigure();
					oTempBrush= new SolidBrush(Color.FromArgb(255,81,166,255));
					oTempPath.FillMode = FillMode.Winding;
					g.FillPath(oTempBrush, oTempPath);
					if(oTempBrush!=null)
						oTempBrush.Dispose();
				}
				oTempPath.Reset();
				{
					oTempPath.StartFigure();
					oTempPath.AddLine(364.727051f, 309.677734f, 362.531250f, 309.677734f);
					oTempPath.AddLine(362.531250f, 307.481445f, 364.727051f, 307.481445f);
					oTempPath.AddLine(364.727051f, 307.481445f, 364.727051f, 309.677734f);
					oTempPath.CloseFigure();
					oTempBrush= new SolidBrush(Color.FromArgb(255,81,166,255));
					oTempPath.FillMode = FillMode.Winding;
					g.FillPath(oTempBrush, oTempPath);
					if(oTempBrush!=null)
						oTempBrush.Dispose();
				}
				oTempPath.Reset();
				{
					oTempPath.StartFigure();
					oTempPath.AddLine(368.100098f, 309.677734f, 365.903809f, 309.677734f);
					oTempPath.AddLine(365.903809f, 307.481445f, 368.100098f, 307.481445f);
					oTempPath.AddLine(368.100098f, 307.481445f, 368.100098f, 309.677734f);
					oTempPath.CloseFigure();
					oTempBrush= new SolidBrush(Color.FromArgb(255,81,166,255));
					oTempPath.FillMode = FillMode.Winding;
					g.FillPath(oTempBrush, oTempPath);
					if(oTempBrush!=null)
						oTempBrush.Dispose();
				}
				oTempPath.Reset();
				{
					oTempPath.StartFigure();
					oTempPath.AddLine(361.354492f, 313.083984f, 359.158691f, 313.083984f);
					oTempPath.AddLine(359.158691f, 310.887695f, 361.354492f, 310.887695f);
					oTempPath.AddLine(361.354492f, 310.887695f, 361.354492f, 313.083984f);
					oTempPath.CloseFigure();
					oTempBrush= new SolidBrush(Color.FromArgb(255,81,166,255));
					oTempPath.FillMode = FillMode.Winding;
					g.FillPath(oTempBrush, oTempPath);
					if(oTempBrush!=null)
						oTempBrush.Dispose();
				}
				oTempPath.Reset();
				{
					oTempPath.StartFigure();
					oTempPath.AddLine(364.727051f, 313.083984f, 362.531250f, 313.083984f);
					oTempPath.AddLine(362.531250f, 310.887695f, 364.727051f, 310.887695f);
					oTempPath.AddLine(364.727051f, 310.887695f, 364.727051f, 313.083984f);
					oTempPath.CloseFigure();
					oTempBrush= new SolidBrush(Color.FromArgb(255,81,166,255));
					oTempPath.FillMode = FillMode.Winding;
					g.FillPath(oTempBrush, oTempPath);
					if(oTempBrush!=null)
						oTempBrush.Dispose();
				}
				oTempPath.Reset();
				{
					oTempPath.StartFigure();
					oTempPath.AddLine(368.100098f, 313.083984f, 365.903809f, 313.083984f);
					oTempPath.AddLine(365.903809f, 310.887695f, 368.100098f, 310.887695f);
					oTempPath.AddLine(368.100098f, 310.887695f, 368.100098f, 313.083984f);
					oTempPath.CloseFigure();
					oTempBrush= new SolidBrush(Color.FromArgb(255,81,166,255));
					oTempPath.FillMode = FillMode.Winding;
					g.FillPath(oTempBrush, oTempPath);
					if(oTempBrush!=null)
						oTempBrush.Dispose();
				}
				// Leaves the path empty before it is disposed.
				oTempPath.Reset();
				if(oTempPen!=null)
					oTempPen.Dispose();
				if(fillAtt_GraphicsPath!=null)
					fillAtt_GraphicsPath.Dispose();
				if(oTempPath!=null)
					oTempPath.Dispose();
				g.Transform = opTransform;
				}
			}
			/// <summary>
			/// Leaf part with no children, so hash stays empty.
			/// </summary>
			public override IAIGraphicObject[] Children
			{
				get
				{
					IAIGraphicObject[] children = new IAIGraphicObject[0];

					return children;
				}
			}

			public string Name
			{
				get{ return "displayKeypad";}
			}
 

			/// <summary>
			/// Same chain composition as the caption part, passing through the owning graphic and
			/// then m.
			/// </summary>
			public override Matrix Transform(Matrix m)
			{
				Matrix returnTransform = new Matrix();
    
				for(IAIGraphicObject current = this; current != null; current = current.Parent) 
				{
					returnTransform.Multiply(current.RelativeTransform(),MatrixOrder.Append);
				}

				returnTransform.Multiply(m,System.Drawing.Drawing2D.MatrixOrder.Append);
    
				return returnTransform; 
			}
			#endregion
		}

		public displayKeypadInfo displayKeypad;
		public partial class btnIncUpInfo : Common , IAIGraphicObject
		{
			#region Public Functions
			/// <summary>
			/// Fills pathCache with the button geometry and indexes any children by lowercase name,
			/// like the other parts.
			/// </summary>
			public btnIncUpInfo(IAIGraphicObject parentObj)
			{
				parent = parentObj;
				isVisible = true;
				pathCache = new GraphicsPath();
				// Outer outline: a rounded shape approximated by straight segments, x 392.222 to
				// 421.503 and y 317.650 to 335.900, centred at y 326.775.
				pathCache.StartFigure();
				pathCache.AddLine(421.502747f,326.774994f,421.291412f,328.782562f);
				pathCache.AddLine(420.680786f,330.587921f,419.723450f,332.156830f);
				pathCache.AddLine(418.475647f,333.457733f,416.943512f,334.514374f);
				pathCache.AddLine(415.185241f,335.275421f,413.279297f,335.745392f);
				pathCache.AddLine(411.243958f,335.899994f,402.481018f,335.899994f);
				pathCache.AddLine(400.445648f,335.745392f,398.539703f,335.275421f);
				pathCache.AddLine(396.779541f,334.513550f,395.275024f,333.457764f);
				pathCache.AddLine(394.002869f,332.159088f,393.044189f,330.587921f);
				pathCache.AddLine(392.433533f,328.782562f,392.222198f,326.774994f);
				pathCache.AddLine(392.433533f,324.767395f,393.044189f,322.962036f);
				pathCache.AddLine(394.002869f,321.390839f,395.275024f,320.092163f);
				pathCache.AddLine(396.779541f,319.036377f,398.539703f,318.274536f);
				pathCache.AddLine(400.445648f,317.804565f,402.481018f,317.649963f);
				pathCache.AddLine(411.243958f,317.649963f,413.279297f,317.804565f);
				pathCache.AddLine(415.185241f,318.274536f,416.943512f,319.035553f);
				pathCache.AddLine(418.475647f,320.092194f,419.723450f,321.393097f);
				pathCache.AddLine(420.680786f,322.962036f,421.291412f,324.767395f);
				pathCache.CloseFigure();
				// Inner outline about 1 unit inside the outer one (x 393.222 to 420.503, y 318.650
				// to 334.900), traced in the opposite direction, so under either fill mode the
				// space between the two outlines forms a ring.
				pathCache.StartFigure();
				pathCache.AddLine(420.302734f,324.927338f,420.326324f,325.035187f);
				pathCache.AddLine(419.751343f,323.335175f,419.798187f,323.435394f);
				pathCache.AddLine(418.898163f,321.960389f,418.964111f,322.046082f);
				pathCache.AddLine(417.789124f,320.821075f,417.866119f,320.886566f);
				pathCache.AddLine(416.416107f,319.886566f,416.501373f,319.933838f);
				pathCache.AddLine(414.826385f,319.208862f,414.905273f,319.235443f);
				pathCache.AddLine(413.080261f,318.785431f,413.162109f,318.798523f);
				pathCache.AddLine(411.187134f,318.648529f,411.225006f,318.649994f);
				pathCache.AddLine(402.500000f,318.649994f,402.537842f,318.648529f);
				pathCache.AddLine(400.562836f,318.798523f,400.644684f,318.785431f);
				pathCache.AddLine(398.819672f,319.235443f,398.898560f,319.208862f);
				pathCache.AddLine(397.223572f,319.933838f,397.312195f,319.884247f);
				pathCache.AddLine(395.887177f,320.884247f,395.957153f,320.824860f);
				pathCache.AddLine(394.757172f,322.049866f,394.826813f,321.960389f);
				pathCache.AddLine(393.926819f,323.435394f,393.973633f,323.335175f);
				pathCache.AddLine(393.398621f,325.035187f,393.422211f,324.927338f);
				pathCache.AddLine(393.222198f,326.827332f,393.222198f,326.722626f);
				pathCache.AddLine(393.422211f,328.622620f,393.398621f,328.514771f);
				pathCache.AddLine(393.973633f,330.214783f,393.926819f,330.114563f);
				pathCache.AddLine(394.826813f,331.589539f,394.757172f,331.500061f);
				pathCache.AddLine(395.957153f,332.725067f,395.887177f,332.665680f);
				pathCache.AddLine(397.312195f,333.665680f,397.223602f,333.616119f);
				pathCache.AddLine(398.898590f,334.341125f,398.819672f,334.314514f);
				pathCache.AddLine(400.644684f,334.764526f,400.562836f,334.751434f);
				pathCache.AddLine(402.537842f,334.901428f,402.500000f,334.899963f);
				pathCache.AddLine(411.225006f,334.899963f,411.187134f,334.901428f);
				pathCache.AddLine(413.162109f,334.751434f,413.080261f,334.764526f);
				pathCache.AddLine(414.905273f,334.314514f,414.826355f,334.341125f);
				pathCache.AddLine(416.501343f,333.616119f,416.416107f,333.663361f);
				pathCache.AddLine(417.866119f,332.663361f,417.789124f,332.728851f);
				pathCache.AddLine(418.964111f,331.503845f,418.898163f,331.589508f);
				pathCache.AddLine(419.798187f,330.114532f,419.751343f,330.214783f);
				pathCache.AddLine(420.326324f,328.514771f,420.302734f,328.622620f);
				pathCache.AddLine(420.502747f,326.722626f,420.502747f,326.827332f);
				pathCache.CloseFigure();
				// Smooth outline from four Bezier curves, x 392.715 to 420.977 and y 318.133 to
				// 335.398; the straight joins between curves run along the flat top and bottom
				// edges.
				pathCache.StartFigure();
				pathCache.AddBezier(420.976562f,326.765625f,420.97656249761581420898437500000000000000f,332.083984f,416.60449218750000000000000000000000000000f,335.398438f,411.21289062500000000000000000000000000000f,335.398438f);
				pathCache.AddBezier(402.47753906250000000000000000000000000000f,335.398438f,397.08593750000000000000000000000000000000f,335.398438f,392.71484375000000000000000000000000000000f,332.083984f,392.71484375000000000000000000000000000000f,326.765625f);
				pathCache.AddBezier(392.71484375000000000000000000000000000000f,326.765625f,392.71484215688705444335937500000000000000f,321.445312f,397.08593750000000000000000000000000000000f,318.132813f,402.47753906250000000000000000000000000000f,318.132813f);
				pathCache.AddBezier(411.21289062500000000000000000000000000000f,318.132813f,416.60449218750000000000000000000000000000f,318.132813f,420.97656250000000000000000000000000000000f,321.445313f,420.97656250000000000000000000000000000000f,326.765625f);
				pathCache.AddLine(420.97656250000000000000000000000000000000f,326.765625f,420.97656250000000000000000000000000000000f,326.765625f);
				pathCache.CloseFigure();
				pathCache.StartFigure();
				pathCache.AddBezier(420.97656250000000000000000000000000000000f,326.765625f,420.97656249761581420898437500000000000000f,332.083984f,416.60449218750000000000000000000000000000f,335.398438f,411.21289062500000000000000000000000000000f,335.398438f);
				pathCache.AddBezier(402.47753906250000000000000000000000000000f,335.398438f,397.08593750000000000000000000000000000000f,335.398438f,392.71484375000000000000000000000000000000f,332.083984f,392.71484375000000000000000000000000000000f,326.765625f);
				pathCache.AddBezier(392.71484375000000000000000000000000000000f,326.765625f,392.71484215688705444335937500000000000000f,321.445312f,397.08593750000000000000000000000000000000f,318.132813f,402.47753906250000000000000000000000000000f,318.132813f);
				pathCache.AddBezier(411.21289062500000000000000000000000000000f,318.132813f,416.60449218750000000000000000000000000000f,318.132813f,420.97656250000000000000000000000000000000f,321.445313f,420.97656250000000000000000000000000000000f,326.765625f);
				pathCache.AddLine(420.97656250000000000000000000000000000000f,326.765625f,420.97656250000000000000000000000000000000f,326.765625f);
				pathCache.CloseFigure();
				// Triangle with its base from x 402.172 to 411.275 at y 329.25 and its apex at
				// (406.723, 323.366): the apex sits at the base's midpoint in x and 5.884 units
				// toward smaller y.
				pathCache.StartFigure();
				pathCache.AddLine(402.171875000000000000000000000000000000f,329.250000f,406.722656000000000000000000000000000000f,323.366211f);
				pathCache.AddLine(411.275390625000000000000000000000000000f,329.250000f,402.171875000000000000000000000000000000f,329.250000f);
				pathCache.CloseFigure();
				// The keys come from Children, under the same lowercase-name rule as the other
				// parts.
				hash = new Hashtable();
				foreach(IAIGraphicObject child in Children)
				{
					hash.Add(child.Name.ToLower(),child);
				}
			}
			#endregion
		}

		/// <summary>
		/// Assigned in the outer constructor with the graphic as parent; painted third, after the
		/// caption and keypad.
		/// </summary>
		public btnIncUpInfo btnIncUp;
		#endregion
	}
}

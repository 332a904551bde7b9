/*
 * Draws and describes the knob badges of PWRDisplayGraphic as GDI+ paths in each object's own
 * coordinates. Each badge constructor stores its parent and builds pathCache: an outer polygon, an
 * inner polygon and the figures of the glyph. It then indexes its children by lowercase Name.
 * upperMPKInfo.Paint does not read pathCache; it rebuilds a filled disc and glyph on every call.
 * Every object places its points through Transform, which combines RelativeTransform from the
 * object up through each Parent and then the caller's matrix. Paint swaps g.Transform for that
 * matrix and puts the saved one back before it returns.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Collections;

namespace PWRMPK.PaintingNameSpace
{
	/// <summary>
	/// PWRDisplayGraphic: the rest of btnIncFocus, the upper knob badge "a" and the outline of the
	/// lower knob badge "b".
	/// </summary>
	public partial class PWRDisplayGraphic : Common, IAIGraphicObject
	{

		#region btnIncFocus object information
		public partial class btnIncFocusInfo : Common, IAIGraphicObject {

			#region  Property Implementation

			// subobjects
			public override IAIGraphicObject[] Children {
				// Returns a new zero-length array on each call, so a caller that loops over
				// Children does nothing and never shares an array with another caller.
				get {
					IAIGraphicObject[] ret = new IAIGraphicObject[0];
					return ret;
				}
			}

			// name
			public string Name {
				get {
					return "btnIncFocus";
				}
			}

			// coord transform
			public override Matrix Transform(Matrix m) {
						// Builds the full transform from an identity matrix: this object's
						// RelativeTransform, then each ancestor's in turn, and finally m. Append
						// applies later matrices after earlier ones, so the innermost object acts
						// first. For example, a child translate of (1, 0) under a parent scale of
						// 2 maps x = 3 to (3 + 1) × 2 = 8, and m then acts on that.
						Matrix t = new Matrix();
						// The walk stops when Parent is null, so a root object contributes only
						// its own RelativeTransform before m.
						for (IAIGraphicObject go = this; go != null; go = go.Parent)
							t.Multiply(go.RelativeTransform(), MatrixOrder.Append);
						t.Multiply(m, MatrixOrder.Append);
				// A new Matrix comes back on every call, so the caller holds the only reference to
				// it.
				return t;
			}

			#endregion
		}

		#endregion

		#region upperMPKクラス

		/// <summary>
		/// The upper knob badge. Its constructor builds the outline in pathCache and Paint draws
		/// the filled form; both work in the same coordinates and are placed by Transform.
		/// </summary>
		public class upperMPKInfo : Common, IAIGraphicObject
		{
			/// <summary>
			/// Builds the badge of the upper knob: the outline of a ring around (427.475, 306.9)
			/// and the "a" glyph inside it, as in the black-and-white Upper_MPK.
			/// </summary>
			public upperMPKInfo(IAIGraphicObject parentObj)
			{
				// The parent is stored as given, with no null check, and the badge starts visible.
				parent = parentObj;
				isVisible = true;
				// pathCache receives four closed figures: the outer polygon, the inner polygon and
				// the two figures of the glyph.
				pathCache = new GraphicsPath();
				pathCache.StartFigure();
				// Outer polygon. Consecutive AddLine calls in one figure are joined end to start,
				// so these 16 calls give a 32-vertex polygon. Its radius is 433.7778 − 427.475 =
				// 6.3028; it starts at the rightmost point and passes through the larger y values
				// first.
				pathCache.AddLine(433.7778F, 306.9F, 433.6422F, 308.17462F);
				pathCache.AddLine(433.2884F, 309.34494F, 432.6906F, 310.43182F);
				pathCache.AddLine(431.93018F, 311.3552F, 431.00684F, 312.1156F);
				pathCache.AddLine(429.91995F, 312.7134F, 428.74963F, 313.0672F);
				pathCache.AddLine(427.475F, 313.2028F, 426.20032F, 313.0672F);
				pathCache.AddLine(425.03003F, 312.7134F, 423.94315F, 312.1156F);
				pathCache.AddLine(423.01978F, 311.3552F, 422.25934F, 310.43182F);
				pathCache.AddLine(421.66156F, 309.34494F, 421.30774F, 308.17462F);
				pathCache.AddLine(421.17215F, 306.9F, 421.3076F, 305.62686F);
				pathCache.AddLine(421.6616F, 304.4288F, 422.2593F, 303.36917F);
				pathCache.AddLine(423.01703F, 302.42206F, 423.94315F, 301.65933F);
				pathCache.AddLine(425.03003F, 301.06155F, 426.2003F, 300.70773F);
				pathCache.AddLine(427.475F, 300.57214F, 428.74963F, 300.70773F);
				pathCache.AddLine(429.91995F, 301.06155F, 431.00684F, 301.65933F);
				pathCache.AddLine(431.93295F, 302.42206F, 432.69064F, 303.36917F);
				pathCache.AddLine(433.28836F, 304.4288F, 433.64236F, 305.62686F);
				// CloseFigure joins the last vertex (433.64236, 305.62686) back to the first one.
				pathCache.CloseFigure();
				pathCache.StartFigure();
				// Inner polygon, radius 432.77777 − 427.475 = 5.30277, leaving a band 1 unit wide.
				// Each call adds only a short segment; the long edges come from the joins between
				// calls. It runs the other way round from the outer polygon (smaller y first), so
				// under either fill mode only the band counts as inside.
				pathCache.AddLine(432.65277F, 305.77786F, 432.67047F, 305.86664F);
				pathCache.AddLine(432.34546F, 304.76666F, 432.38947F, 304.87064F);
				pathCache.AddLine(431.83948F, 303.89563F, 431.88455F, 303.96234F);
				pathCache.AddLine(431.18454F, 303.08734F, 431.2571F, 303.16095F);
				pathCache.AddLine(430.40714F, 302.46094F, 430.48404F, 302.5131F);
				pathCache.AddLine(429.48404F, 301.9631F, 429.5803F, 302.00357F);
				pathCache.AddLine(428.50528F, 301.67856F, 428.59708F, 301.69717F);
				pathCache.AddLine(427.4221F, 301.57217F, 427.5279F, 301.57217F);
				pathCache.AddLine(426.35287F, 301.69717F, 426.44467F, 301.67856F);
				pathCache.AddLine(425.3697F, 302.00357F, 425.46594F, 301.9631F);
				pathCache.AddLine(424.46594F, 302.5131F, 424.54285F, 302.46094F);
				pathCache.AddLine(423.69284F, 303.16095F, 423.7654F, 303.08734F);
				pathCache.AddLine(423.0654F, 303.96234F, 423.11047F, 303.89563F);
				pathCache.AddLine(422.5605F, 304.87064F, 422.6045F, 304.76666F);
				pathCache.AddLine(422.27948F, 305.86664F, 422.29718F, 305.77786F);
				pathCache.AddLine(422.17218F, 306.95288F, 422.17218F, 306.84708F);
				pathCache.AddLine(422.29718F, 308.02206F, 422.27856F, 307.93027F);
				pathCache.AddLine(422.60358F, 309.00528F, 422.5631F, 308.90903F);
				pathCache.AddLine(423.1131F, 309.90903F, 423.06094F, 309.83212F);
				pathCache.AddLine(423.76096F, 310.68213F, 423.69284F, 310.614F);
				pathCache.AddLine(424.54285F, 311.314F, 424.46594F, 311.26187F);
				pathCache.AddLine(425.46594F, 311.8119F, 425.3697F, 311.77136F);
				pathCache.AddLine(426.44467F, 312.09634F, 426.35287F, 312.07776F);
				pathCache.AddLine(427.5279F, 312.20276F, 427.4221F, 312.20276F);
				pathCache.AddLine(428.59708F, 312.07776F, 428.50528F, 312.09634F);
				pathCache.AddLine(429.5803F, 311.77136F, 429.48404F, 311.8119F);
				pathCache.AddLine(430.48404F, 311.26187F, 430.40714F, 311.314F);
				pathCache.AddLine(431.2571F, 310.614F, 431.189F, 310.68213F);
				pathCache.AddLine(431.889F, 309.83212F, 431.83685F, 309.90903F);
				pathCache.AddLine(432.38684F, 308.90903F, 432.34637F, 309.00528F);
				pathCache.AddLine(432.6714F, 307.93027F, 432.65277F, 308.02206F);
				pathCache.AddLine(432.77777F, 306.84708F, 432.77777F, 306.95288F);
				pathCache.CloseFigure();
				pathCache.StartFigure();
				// Outer figure of the glyph. Paint repeats these points exactly, so a change to
				// the glyph must be made in both places to keep outline and painted glyph
				// matching.
				pathCache.AddBezier(428.27148F, 309.40625F, 428.04688F, 309.64648F, 427.85156F, 309.81836F, 427.68555F, 309.92285F);
				pathCache.AddBezier(427.68555F, 309.92285F, 427.52148F, 310.02734F, 427.34766F, 310.10547F, 427.16797F, 310.15723F);
				pathCache.AddBezier(427.16797F, 310.15723F, 426.99023F, 310.20898F, 426.79883F, 310.23633F, 426.5996F, 310.23633F);
				pathCache.AddBezier(426.5996F, 310.23633F, 426.08203F, 310.23633F, 425.66797F, 310.0586F, 425.35547F, 309.70117F);
				pathCache.AddBezier(425.35547F, 309.70117F, 425.04492F, 309.3457F, 424.88867F, 308.9082F, 424.88867F, 308.38965F);
				pathCache.AddBezier(424.88867F, 308.38965F, 424.88867F, 307.7588F, 425.1211F, 307.23047F, 425.58594F, 306.80957F);
				pathCache.AddBezier(425.58594F, 306.80957F, 426.05078F, 306.38574F, 426.8047F, 306.1748F, 427.84766F, 306.17285F);
				pathCache.AddLine(428.26367F, 306.17285F, 428.26367F, 305.59082F);
				pathCache.AddBezier(428.26367F, 305.59082F, 428.26367F, 305.19922F, 428.16602F, 304.93457F, 427.96875F, 304.79883F);
				pathCache.AddBezier(427.96875F, 304.79883F, 427.77148F, 304.6631F, 427.52148F, 304.5957F, 427.21875F, 304.5957F);
				pathCache.AddBezier(427.21875F, 304.5957F, 426.6211F, 304.59668F, 426.01172F, 304.78613F, 425.38867F, 305.167F);
				// This Bezier starts at y 303.96582, but the previous one ended at y 305.167 on
				// the same x. GDI+ closes the 1.2-unit gap with a straight edge. The later Beziers
				// starting at (429.76367, 308.36914) and (430.45117, 310.0713) are joined the same
				// way.
				pathCache.AddBezier(425.38867F, 303.96582F, 426.0957F, 303.667F, 426.80078F, 303.51855F, 427.5F, 303.51758F);
				pathCache.AddBezier(427.5F, 303.51758F, 427.9297F, 303.5166F, 428.3125F, 303.58105F, 428.6504F, 303.70996F);
				pathCache.AddBezier(428.6504F, 303.70996F, 428.98828F, 303.83887F, 429.2578F, 304.0381F, 429.46094F, 304.30957F);
				pathCache.AddBezier(429.46094F, 304.30957F, 429.6621F, 304.58105F, 429.76367F, 304.98633F, 429.76367F, 305.5244F);
				pathCache.AddBezier(429.76367F, 308.36914F, 429.76367F, 308.7168F, 429.8125F, 308.9297F, 429.9121F, 309.0078F);
				pathCache.AddBezier(429.9121F, 309.0078F, 430.00977F, 309.08594F, 430.10742F, 309.125F, 430.20508F, 309.125F);
				pathCache.AddBezier(430.20508F, 309.125F, 430.26172F, 309.125F, 430.33398F, 309.11914F, 430.41992F, 309.10742F);
				pathCache.AddBezier(430.45117F, 310.0713F, 430.1211F, 310.1797F, 429.82617F, 310.23438F, 429.5703F, 310.23438F);
				pathCache.AddBezier(429.5703F, 310.23438F, 429.28125F, 310.23438F, 429.0332F, 310.18164F, 428.82422F, 310.0752F);
				pathCache.AddBezier(428.82422F, 310.0752F, 428.61328F, 309.96973F, 428.45312F, 309.7461F, 428.33984F, 309.40625F);
				// The end of this line equals the figure's first point (428.27148, 309.40625), so
				// CloseFigure adds no visible edge.
				pathCache.AddLine(428.33984F, 309.40625F, 428.27148F, 309.40625F);
				pathCache.CloseFigure();
				pathCache.StartFigure();
				// Inner figure of the glyph. This line ends at x 428.26367 and the next Bezier
				// starts at x 427.89648 on the same y, so a 0.367-unit straight join forms that
				// corner.
				pathCache.AddLine(428.26367F, 308.48438F, 428.26367F, 307.17188F);
				pathCache.AddBezier(427.89648F, 307.17188F, 427.38867F, 307.17285F, 427.00977F, 307.27344F, 426.76172F, 307.47656F);
				pathCache.AddBezier(426.76172F, 307.47656F, 426.51367F, 307.6787F, 426.38867F, 307.93066F, 426.38867F, 308.23242F);
				pathCache.AddBezier(426.38867F, 308.23242F, 426.38867F, 308.4795F, 426.46484F, 308.68262F, 426.61523F, 308.8418F);
				pathCache.AddBezier(426.61523F, 308.8418F, 426.76562F, 309F, 426.9414F, 309.0791F, 427.14453F, 309.0791F);
				pathCache.AddBezier(427.14453F, 309.0791F, 427.32812F, 309.0791F, 427.51172F, 309.0293F, 427.69922F, 308.9297F);
				pathCache.AddBezier(427.69922F, 308.9297F, 427.88672F, 308.82812F, 428.07422F, 308.68066F, 428.26367F, 308.48438F);
				pathCache.CloseFigure();
				// Index of children by lowercase Name. Children is always empty in this class, so
				// the loop never runs and the table stays empty.
				hash = new Hashtable();
				foreach (IAIGraphicObject o in this.Children)
				{
					hash.Add(o.Name.ToLower(), o);
				}
			}

			/// <summary>
			/// Draws the yellow disc with its grey outline, as lowerMPK does, and the black "a".
			/// </summary>
			/// <param name="g">テキスト、ライン、曲線等の描画に使う</param>
			/// <param name="t">座標変換の行列</param>
			public override void Paint(Graphics g, Matrix t)
			{
				// A hidden badge returns before touching g, so nothing on g changes.
				if (!IsVisible) { return; }
				
				GraphicsPath gpath = new GraphicsPath();
				GraphicsPath clip = null;
				Pen pen = null;
				Brush brush = null;
				// The caller's transform is saved here and restored as the last step, because this
				// method replaces g.Transform with the badge's own matrix.
				Matrix oldTransform = g.Transform.Clone();
				// SmoothingMode.Invalid and TextRenderingHint.SystemDefault mean "leave g as it
				// is"; any other value is written into g before drawing.
				if (this.SmoothingMode != SmoothingMode.Invalid)
				{
					g.SmoothingMode = this.SmoothingMode;
				}
				if (this.TextRenderingHint != TextRenderingHint.SystemDefault)
				{
					g.TextRenderingHint = this.TextRenderingHint;
				}
				// Every coordinate below is in badge space; this matrix carries it through the
				// badge's parents and then through t.
				g.Transform = this.Transform(t);
				gpath.StartFigure();
				// Disc: four cubic Beziers forming a circle around (427.4629, 306.8828). Its
				// radius is 433.27344 − 427.4629 = 5.81, which lies between the inner (5.30) and
				// outer (6.30) polygons of pathCache.
				gpath.AddBezier(433.27344F, 306.8828F, 433.27344F, 310.0918F, 430.67383F, 312.69336F, 427.4629F, 312.69336F);
				gpath.AddBezier(427.4629F, 312.69336F, 424.2539F, 312.69336F, 421.65234F, 310.0918F, 421.65234F, 306.8828F);
				gpath.AddBezier(421.65234F, 306.8828F, 421.65234F, 303.67383F, 424.2539F, 301.07227F, 427.4629F, 301.07227F);
				gpath.AddBezier(427.4629F, 301.07227F, 430.67383F, 301.07227F, 433.27344F, 303.67383F, 433.27344F, 306.8828F);
				gpath.CloseFigure();
				// Opaque fill (alpha 255). The fill goes first so the grey stroke drawn next lies
				// over the disc edge.
				brush = new SolidBrush(Color.FromArgb(255, 252, 188, 0));
				gpath.FillMode = FillMode.Winding;
				g.FillPath (brush, gpath);
				if (brush != null) { brush.Dispose(); }
				// pen is always null at this point, so a pen is created here and every property is
				// set below; its starting red is overwritten at once.
				if (pen == null) { pen = new Pen (Color.Red); }
				pen.Color = Color.FromArgb(255, 102, 102, 102);
				pen.MiterLimit = 4;
				pen.LineJoin = LineJoin.Miter;
				pen.StartCap = LineCap.Flat;
				pen.EndCap = LineCap.Flat;
				// A 0.75-wide stroke centred on the 5.81 radius covers radii 5.435 to 6.185, which
				// is still inside the outline polygons.
				pen.Width = 0.75F;
				pen.DashStyle = DashStyle.Solid;
				// The stroke uses the same path as the fill, so the outline follows the disc
				// exactly.
				g.DrawPath(pen, gpath);
				// Reset removes the disc figures; without it, the black fill below would cover the
				// whole disc as well as the glyph.
				gpath.Reset();
				gpath.StartFigure();
				gpath.AddBezier(428.27148F, 309.40625F, 428.04688F, 309.64648F, 427.85156F, 309.81836F, 427.68555F, 309.92285F);
				gpath.AddBezier(427.68555F, 309.92285F, 427.52148F, 310.02734F, 427.34766F, 310.10547F, 427.16797F, 310.15723F);
				gpath.AddBezier(427.16797F, 310.15723F, 426.99023F, 310.20898F, 426.79883F, 310.23633F, 426.5996F, 310.23633F);
				gpath.AddBezier(426.5996F, 310.23633F, 426.08203F, 310.23633F, 425.66797F, 310.0586F, 425.35547F, 309.70117F);
				gpath.AddBezier(425.35547F, 309.70117F, 425.04492F, 309.3457F, 424.88867F, 308.9082F, 424.88867F, 308.38965F);
				gpath.AddBezier(424.88867F, 308.38965F, 424.88867F, 307.7588F, 425.1211F, 307.23047F, 425.58594F, 306.80957F);
				gpath.AddBezier(425.58594F, 306.80957F, 426.05078F, 306.38574F, 426.8047F, 306.1748F, 427.84766F, 306.17285F);
				gpath.AddLine(428.26367F, 306.17285F, 428.26367F, 305.59082F);
				gpath.AddBezier(428.26367F, 305.59082F, 428.26367F, 305.19922F, 428.16602F, 304.93457F, 427.96875F, 304.79883F);
				gpath.AddBezier(427.96875F, 304.79883F, 427.77148F, 304.6631F, 427.52148F, 304.5957F, 427.21875F, 304.5957F);
				gpath.AddBezier(427.21875F, 304.5957F, 426.6211F, 304.59668F, 426.01172F, 304.78613F, 425.38867F, 305.167F);
				gpath.AddBezier(425.38867F, 303.96582F, 426.0957F, 303.667F, 426.80078F, 303.51855F, 427.5F, 303.51758F);
				gpath.AddBezier(427.5F, 303.51758F, 427.9297F, 303.5166F, 428.3125F, 303.58105F, 428.6504F, 303.70996F);
				gpath.AddBezier(428.6504F, 303.70996F, 428.98828F, 303.83887F, 429.2578F, 304.0381F, 429.46094F, 304.30957F);
				gpath.AddBezier(429.46094F, 304.30957F, 429.6621F, 304.58105F, 429.76367F, 304.98633F, 429.76367F, 305.5244F);
				gpath.AddBezier(429.76367F, 308.36914F, 429.76367F, 308.7168F, 429.8125F, 308.9297F, 429.9121F, 309.0078F);
				gpath.AddBezier(429.9121F, 309.0078F, 430.00977F, 309.08594F, 430.10742F, 309.125F, 430.20508F, 309.125F);
				gpath.AddBezier(430.20508F, 309.125F, 430.26172F, 309.125F, 430.33398F, 309.11914F, 430.41992F, 309.10742F);
				gpath.AddBezier(430.45117F, 310.0713F, 430.1211F, 310.1797F, 429.82617F, 310.23438F, 429.5703F, 310.23438F);
				gpath.AddBezier(429.5703F, 310.23438F, 429.28125F, 310.23438F, 429.0332F, 310.18164F, 428.82422F, 310.0752F);
				gpath.AddBezier(428.82422F, 310.0752F, 428.61328F, 309.96973F, 428.45312F, 309.7461F, 428.33984F, 309.40625F);
				gpath.AddLine(428.33984F, 309.40625F, 428.27148F, 309.40625F);
				gpath.CloseFigure();
				// The second figure goes into the same path, so both are filled in one call. Under
				// Winding fill, the inner figure stays empty only where its winding cancels that
				// of the outer figure.
				gpath.StartFigure();
				gpath.AddLine(428.26367F, 308.48438F, 428.26367F, 307.17188F);
				gpath.AddBezier(427.89648F, 307.17188F, 427.38867F, 307.17285F, 427.00977F, 307.27344F, 426.76172F, 307.47656F);
				gpath.AddBezier(426.76172F, 307.47656F, 426.51367F, 307.6787F, 426.38867F, 307.93066F, 426.38867F, 308.23242F);
				gpath.AddBezier(426.38867F, 308.23242F, 426.38867F, 308.4795F, 426.46484F, 308.68262F, 426.61523F, 308.8418F);
				gpath.AddBezier(426.61523F, 308.8418F, 426.76562F, 309F, 426.9414F, 309.0791F, 427.14453F, 309.0791F);
				gpath.AddBezier(427.14453F, 309.0791F, 427.32812F, 309.0791F, 427.51172F, 309.0293F, 427.69922F, 308.9297F);
				gpath.AddBezier(427.69922F, 308.9297F, 427.88672F, 308.82812F, 428.07422F, 308.68066F, 428.26367F, 308.48438F);
				gpath.CloseFigure();
				brush = new SolidBrush (Color.FromArgb(255, 0, 0, 0));
				gpath.FillMode = FillMode.Winding;
				g.FillPath (brush, gpath);
				if (brush != null) { brush.Dispose(); }
				gpath.Reset();
	
				// The pen and path made in this call are disposed here; each brush was already
				// disposed right after its fill.
				if (pen != null) { pen.Dispose(); }
				if (clip != null) { clip.Dispose(); }
				if (gpath != null) { gpath.Dispose(); }
				// Restoring the saved matrix last means objects painted after this one see the
				// caller's transform, not the badge's.
				g.Transform = oldTransform;
			}

		     #region メンバ

			#region Children

			public override IAIGraphicObject[] Children
            {
				get
				{
                    // An empty array on each call, so the constructor's indexing loop never runs.
                    IAIGraphicObject[] result = new IAIGraphicObject[] {};
                    return result;
				}
			}

			#endregion

			#region Name
		
			public string Name
			{
				get
				{
					return "upperMPK";
				}
			}

			#endregion
			#endregion

			#region Transform(Matrix)

			/// <summary>
			/// オブジェクトの座標変換の行列を返す。
			/// </summary>
			/// <param name="m">最後に追加される行列</param>
			/// <returns>オブジェクトの座標変換の行列</returns>
			public override Matrix Transform(Matrix m)
			{
				// Same composition as btnIncFocusInfo.Transform: this object's RelativeTransform
				// first, then each ancestor's, then m. A new Matrix is returned each time.
				Matrix result = new Matrix ();
				for (IAIGraphicObject o = this; o != null; o = o.Parent)
				{
					result.Multiply(o.RelativeTransform(), MatrixOrder.Append);
				}
				result.Multiply(m, MatrixOrder.Append);
				return result;
			}

			#endregion

		}

		#endregion

		#region lowerMPKクラス

		public partial class lowerMPKInfo : Common, IAIGraphicObject
		{
			/// <summary>
			/// Builds the badge of the lower knob: the outline of a ring around (427.5, 306.875)
			/// and the "b" glyph inside it, as in the black-and-white Lower_MPK.
			/// </summary>
			public lowerMPKInfo(IAIGraphicObject parentObj)
			{
				// Same steps as the upper badge constructor: store the parent, mark it visible,
				// build four closed figures into pathCache, then index the children.
				parent = parentObj;
				isVisible = true;
				pathCache = new GraphicsPath();
				pathCache.StartFigure();
				// Outer polygon, radius 433.8028 − 427.5 = 6.3028. It is the same size as the
				// upper badge's, but its centre sits 0.025 further right and 0.025 lower in y.
				pathCache.AddLine(433.8028f, 306.875f, 433.6672f, 308.14963f);
				pathCache.AddLine(433.31342f, 309.31995f, 432.7156f, 310.40683f);
				pathCache.AddLine(431.9552f, 311.33017f, 431.03183f, 312.0906f);
				pathCache.AddLine(429.94495f, 312.6884f, 428.77463f, 313.0422f);
				pathCache.AddLine(427.5f, 313.1778f, 426.22687f, 313.04236f);
				pathCache.AddLine(425.0288f, 312.68835f, 423.96918f, 312.09064f);
				pathCache.AddLine(423.02206f, 311.33295f, 422.25934f, 310.40683f);
				pathCache.AddLine(421.66156f, 309.31995f, 421.30774f, 308.14963f);
				pathCache.AddLine(421.17215f, 306.875f, 421.30774f, 305.60028f);
				pathCache.AddLine(421.66156f, 304.43002f, 422.25934f, 303.34314f);
				pathCache.AddLine(423.02206f, 302.41702f, 423.96918f, 301.6593f);
				pathCache.AddLine(425.0288f, 301.06158f, 426.22687f, 300.70758f);
				pathCache.AddLine(427.5f, 300.57214f, 428.77463f, 300.70773f);
				pathCache.AddLine(429.94495f, 301.06155f, 431.03183f, 301.65933f);
				pathCache.AddLine(431.9552f, 302.41977f, 432.7156f, 303.34314f);
				pathCache.AddLine(433.31342f, 304.43002f, 433.6672f, 305.6003f);
				pathCache.CloseFigure();
				pathCache.StartFigure();
				// Inner polygon, radius 432.80276 − 427.5 = 5.30276. It runs the other way round
				// from the outer one, so only the 1-unit band between them is inside.
				pathCache.AddLine(432.67776f, 305.75287f, 432.69635f, 305.84467f);
				pathCache.AddLine(432.37137f, 304.76968f, 432.4119f, 304.86594f);
				pathCache.AddLine(431.86188f, 303.86594f, 431.914f, 303.94284f);
				pathCache.AddLine(431.21402f, 303.09283f, 431.28214f, 303.16095f);
				pathCache.AddLine(430.43213f, 302.46094f, 430.50903f, 302.5131f);
				pathCache.AddLine(429.50903f, 301.9631f, 429.6053f, 302.00357f);
				pathCache.AddLine(428.53027f, 301.67856f, 428.62207f, 301.69717f);
				pathCache.AddLine(427.44708f, 301.57217f, 427.5529f, 301.57217f);
				pathCache.AddLine(426.37787f, 301.69717f, 426.46664f, 301.67947f);
				pathCache.AddLine(425.36667f, 302.0045f, 425.47064f, 301.96048f);
				pathCache.AddLine(424.49564f, 302.51047f, 424.56235f, 302.4654f);
				pathCache.AddLine(423.68735f, 303.1654f, 423.76096f, 303.09283f);
				pathCache.AddLine(423.06094f, 303.94284f, 423.1131f, 303.86594f);
				pathCache.AddLine(422.5631f, 304.86594f, 422.60358f, 304.76968f);
				pathCache.AddLine(422.27856f, 305.84467f, 422.29718f, 305.75287f);
				pathCache.AddLine(422.17218f, 306.9279f, 422.17218f, 306.82208f);
				pathCache.AddLine(422.29718f, 307.99707f, 422.27856f, 307.90527f);
				pathCache.AddLine(422.60358f, 308.9803f, 422.5631f, 308.88403f);
				pathCache.AddLine(423.1131f, 309.88403f, 423.06094f, 309.80713f);
				pathCache.AddLine(423.76096f, 310.6571f, 423.68735f, 310.58453f);
				pathCache.AddLine(424.56235f, 311.28455f, 424.49564f, 311.23947f);
				pathCache.AddLine(425.47064f, 311.78946f, 425.36667f, 311.74545f);
				pathCache.AddLine(426.46664f, 312.07047f, 426.37787f, 312.05276f);
				pathCache.AddLine(427.5529f, 312.17776f, 427.44708f, 312.17776f);
				pathCache.AddLine(428.62207f, 312.05276f, 428.53027f, 312.07138f);
				pathCache.AddLine(429.6053f, 311.74637f, 429.50903f, 311.78683f);
				pathCache.AddLine(430.50903f, 311.23685f, 430.43213f, 311.289f);
				pathCache.AddLine(431.28214f, 310.589f, 431.21402f, 310.6571f);
				pathCache.AddLine(431.914f, 309.80713f, 431.86188f, 309.88403f);
				pathCache.AddLine(432.4119f, 308.88403f, 432.37137f, 308.9803f);
				pathCache.AddLine(432.69635f, 307.90527f, 432.67776f, 307.99707f);
				pathCache.AddLine(432.80276f, 306.82208f, 432.80276f, 306.9279f);
				pathCache.CloseFigure();
				pathCache.StartFigure();
				// Outer figure of the glyph: a stem edge at x 425.14355 running 7.467 units from y
				// 310.4707 to 303.0039, then across to x 426.70605 and on to y 305.9702, where the
				// bowl's Beziers begin.
				pathCache.AddLine(425.14355f, 310.4707f, 425.14355f, 303.0039f);
				pathCache.AddLine(426.70605f, 303.0039f, 426.70605f, 305.9702f);
				pathCache.AddBezier(426.70605f, 305.9702f, 426.9043f, 305.5171f, 427.16016f, 305.1753f, 427.47363f, 304.94873f);
				pathCache.AddBezier(427.47363f, 304.94873f, 427.7871f, 304.72266f, 428.15625f, 304.60938f, 428.58008f, 304.60938f);
				pathCache.AddBezier(428.58008f, 304.60938f, 429.2871f, 304.60938f, 429.83398f, 304.90186f, 430.2207f, 305.48584f);
				pathCache.AddBezier(430.2207f, 305.48584f, 430.60645f, 306.07178f, 430.7998f, 306.70654f, 430.7998f, 307.79297f);
				pathCache.AddBezier(430.7998f, 307.79297f, 430.7998f, 308.41016f, 430.56836f, 309.05078f, 430.19336f, 309.59766f);
				pathCache.AddBezier(430.19336f, 309.59766f, 429.62305f, 310.4297f, 429.00586f, 310.61133f, 428.3457f, 310.61133f);
				pathCache.AddBezier(428.3457f, 310.61133f, 428.12988f, 310.61133f, 427.9297f, 310.58398f, 427.74512f, 310.53125f);
				pathCache.AddBezier(427.74512f, 310.53125f, 427.56055f, 310.47852f, 427.3877f, 310.4004f, 427.2256f, 310.29492f);
				pathCache.AddBezier(427.2256f, 310.29492f, 427.06348f, 310.18945f, 426.89062f, 310.0293f, 426.70605f, 309.81445f);
				// This line starts at (426.40918, 310.4707), but the last Bezier ended at
				// (426.70605, 309.81445), so GDI+ joins them with a short straight edge. Its end
				// equals the figure's first point, so CloseFigure adds nothing.
				pathCache.AddLine(426.40918f, 310.4707f, 425.14355f, 310.4707f);
				pathCache.CloseFigure();
				pathCache.StartFigure();
				// Inner figure: the hole of the bowl. Its left side is the vertical line at x
				// 426.70605 from y 306.9585 to 308.78516, which ends where the first Bezier
				// starts, so the figure closes on itself.
				pathCache.AddBezier(426.70605f, 308.78516f, 426.92383f, 309.05664f, 427.1289f, 309.2422f, 427.31934f, 309.33984f);
				pathCache.AddBezier(427.31934f, 309.33984f, 427.50977f, 309.4375f, 427.7041f, 309.48633f, 427.90137f, 309.48633f);
				pathCache.AddBezier(427.90137f, 309.48633f, 428.3203f, 309.48633f, 428.57715f, 309.22852f, 428.8369f, 308.79883f);
				pathCache.AddBezier(428.8369f, 308.79883f, 429.05273f, 308.4414f, 429.14355f, 308.2461f, 429.14355f, 307.65234f);
				pathCache.AddBezier(429.14355f, 307.65234f, 429.14355f, 307.04102f, 429.0459f, 306.8452f, 428.8496f, 306.4956f);
				pathCache.AddBezier(428.8496f, 306.4956f, 428.6543f, 306.14404f, 428.37598f, 305.96826f, 428.01562f, 305.96826f);
				pathCache.AddBezier(428.01562f, 305.96826f, 427.79102f, 305.96826f, 427.56445f, 306.0581f, 427.3379f, 306.23584f);
				pathCache.AddBezier(427.3379f, 306.23584f, 427.11035f, 306.41357f, 426.9004f, 306.6538f, 426.70605f, 306.9585f);
				pathCache.AddLine(426.70605f, 306.9585f, 426.70605f, 308.78516f);
				pathCache.CloseFigure();
				// Each child is indexed by its lowercase Name; two children whose names match
				// after lowering make Hashtable.Add throw an ArgumentException.
				hash = new Hashtable();
				foreach (IAIGraphicObject o in this.Children)
				{
					hash.Add(o.Name.ToLower(), o);
				}
			}
		}

		#endregion

	}
}

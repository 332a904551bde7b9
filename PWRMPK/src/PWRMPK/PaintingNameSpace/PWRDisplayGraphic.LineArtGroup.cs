/*
 * Draws a group of vector layers with GDI+ from fixed coordinates. One group object owns nine
 * layer objects, creates them with itself as parent, indexes them by lower-cased name and paints
 * them in a fixed order, so later layers are drawn over earlier ones. Each layer's Paint returns
 * at once when not visible. Otherwise it saves the Graphics transform, installs its own composed
 * transform, builds and fills or strokes GraphicsPath figures, disposes its GDI objects and
 * restores the saved transform. Transform composes a layer's own relative matrix with each
 * ancestor's, reached through Parent, and appends the caller's matrix last, so every layer is
 * handed the same outer matrix t rather than an already composed one.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Collections;


namespace PWRMPK.PaintingNameSpace
{
    /// <summary>
    /// PWRDisplayGraphic
    /// </summary>
    public partial class PWRDisplayGraphic : Common, IAIGraphicObject
    {

        #region lowerMPKクラス

		public partial class lowerMPKInfo : Common, IAIGraphicObject
		{

			/// <summary>
			/// 座標変換を実行した後、パスを描画する。
			/// </summary>
			/// <param name="g">テキスト、ライン、曲線等の描画に使う</param>
			/// <param name="t">座標変換の行列</param>
			public override void Paint(Graphics g, Matrix t)
			{
				// Returns before touching g, so a hidden layer leaves the transform, smoothing
				// mode and text hint of g as they were.
				if (!IsVisible) { return; }
				
				GraphicsPath gpath = new GraphicsPath();
				GraphicsPath clip = null;
				Pen pen = null;
				Brush brush = null;
				// A copy is kept and put back at the end, so the caller's transform survives even
				// though g.Transform is replaced below.
				Matrix oldTransform = g.Transform.Clone();
				// Invalid serves as "not set", and only then does g keep its current mode; the
				// mode chosen here is not restored afterwards, so it stays on g for whatever is
				// drawn next.
				if (this.SmoothingMode != SmoothingMode.Invalid)
				{
					g.SmoothingMode = this.SmoothingMode;
				}
				if (this.TextRenderingHint != TextRenderingHint.SystemDefault)
				{
					g.TextRenderingHint = this.TextRenderingHint;
				}
				// Composes this object's and its ancestors' relative matrices with t; the
				// coordinates below are in the layer's own units, around (427, 307).
				g.Transform = this.Transform(t);
				gpath.StartFigure();
				// Four Bezier quarter arcs, each starting where the previous one ends, close a
				// circle: x spans 421.67–433.29 and y spans 301.05–312.68, so the centre is ≈
				// (427.48, 306.86) and the radius is ≈ 5.81.
				gpath.AddBezier(433.29395F, 306.86377F, 433.29395F, 310.07422F, 430.69434F, 312.67578F, 427.4834F, 312.67578F);
				gpath.AddBezier(427.4834F, 312.67578F, 424.2754F, 312.67578F, 421.67383F, 310.07422F, 421.67383F, 306.86377F);
				gpath.AddBezier(421.67383F, 306.86377F, 421.67383F, 303.6548F, 424.2754F, 301.05322F, 427.4834F, 301.05322F);
				gpath.AddBezier(427.4834F, 301.05322F, 430.69434F, 301.05322F, 433.29395F, 303.6548F, 433.29395F, 306.86377F);
				gpath.CloseFigure();
				// The circle is filled before it is stroked, so the 0.75-wide outline lies on top
				// of the fill edge.
				brush = new SolidBrush(Color.FromArgb(255, 252, 188, 0));
				gpath.FillMode = FillMode.Winding;
				g.FillPath (brush, gpath);
				if (brush != null) { brush.Dispose(); }
				// pen is always null at this point, so a pen is created here; its red colour is
				// replaced before any drawing.
				if (pen == null) { pen = new Pen (Color.Red); }
				pen.Color = Color.FromArgb(255, 102, 102, 102);
				pen.MiterLimit = 4;
				pen.LineJoin = LineJoin.Miter;
				pen.StartCap = LineCap.Flat;
				pen.EndCap = LineCap.Flat;
				pen.Width = 0.75F;
				pen.DashStyle = DashStyle.Solid;
				g.DrawPath(pen, gpath);
				// Reset empties the figures so the circle is not filled again with the black
				// brush. It also sets FillMode back to Alternate, which is why Winding is set
				// again before the next fill.
				gpath.Reset();
				gpath.StartFigure();
				// When a segment starts away from the previous end point, GraphicsPath joins them
				// with a straight line; here the end (425.14355, 303.0039) and the next start
				// (426.70605, 303.0039) become a horizontal edge.
				gpath.AddLine(425.14355F, 310.4707F, 425.14355F, 303.0039F);
				gpath.AddLine(426.70605F, 303.0039F, 426.70605F, 305.9702F);
				gpath.AddBezier(426.70605F, 305.9702F, 426.9043F, 305.5171F, 427.16016F, 305.1753F, 427.47363F, 304.94873F);
				gpath.AddBezier(427.47363F, 304.94873F, 427.7871F, 304.72266F, 428.15625F, 304.60938F, 428.58008F, 304.60938F);
				gpath.AddBezier(428.58008F, 304.60938F, 429.2871F, 304.60938F, 429.83398F, 304.90186F, 430.2207F, 305.48584F);
				gpath.AddBezier(430.2207F, 305.48584F, 430.60645F, 306.07178F, 430.7998F, 306.70654F, 430.7998F, 307.79297F);
				gpath.AddBezier(430.7998F, 307.79297F, 430.7998F, 308.41016F, 430.56836F, 309.05078F, 430.19336F, 309.59766F);
				gpath.AddBezier(430.19336F, 309.59766F, 429.62305F, 310.4297F, 429.00586F, 310.61133F, 428.3457F, 310.61133F);
				gpath.AddBezier(428.3457F, 310.61133F, 428.12988F, 310.61133F, 427.9297F, 310.58398F, 427.74512F, 310.53125F);
				gpath.AddBezier(427.74512F, 310.53125F, 427.56055F, 310.47852F, 427.3877F, 310.4004F, 427.2256F, 310.29492F);
				gpath.AddBezier(427.2256F, 310.29492F, 427.06348F, 310.18945F, 426.89062F, 310.0293F, 426.70605F, 309.81445F);
				gpath.AddLine(426.40918F, 310.4707F, 425.14355F, 310.4707F);
				gpath.CloseFigure();
				// This second figure lies inside the first. Under Winding it leaves an unfilled
				// gap only if its direction runs opposite to the outer figure; otherwise that area
				// is filled solid.
				gpath.StartFigure();
				gpath.AddBezier(426.70605F, 308.78516F, 426.92383F, 309.05664F, 427.1289F, 309.2422F, 427.31934F, 309.33984F);
				gpath.AddBezier(427.31934F, 309.33984F, 427.50977F, 309.4375F, 427.7041F, 309.48633F, 427.90137F, 309.48633F);
				gpath.AddBezier(427.90137F, 309.48633F, 428.3203F, 309.48633F, 428.57715F, 309.22852F, 428.8369F, 308.79883F);
				gpath.AddBezier(428.8369F, 308.79883F, 429.05273F, 308.4414F, 429.14355F, 308.2461F, 429.14355F, 307.65234F);
				gpath.AddBezier(429.14355F, 307.65234F, 429.14355F, 307.04102F, 429.0459F, 306.8452F, 428.8496F, 306.4956F);
				gpath.AddBezier(428.8496F, 306.4956F, 428.6543F, 306.14404F, 428.37598F, 305.96826F, 428.01562F, 305.96826F);
				gpath.AddBezier(428.01562F, 305.96826F, 427.79102F, 305.96826F, 427.56445F, 306.0581F, 427.3379F, 306.23584F);
				gpath.AddBezier(427.3379F, 306.23584F, 427.11035F, 306.41357F, 426.9004F, 306.6538F, 426.70605F, 306.9585F);
				gpath.AddLine(426.70605F, 306.9585F, 426.70605F, 308.78516F);
				gpath.CloseFigure();
				brush = new SolidBrush (Color.FromArgb(255, 0, 0, 0));
				gpath.FillMode = FillMode.Winding;
				// Both figures are filled in one call in opaque black, on top of the circle drawn
				// earlier.
				g.FillPath (brush, gpath);
				if (brush != null) { brush.Dispose(); }
				gpath.Reset();
	
				// pen and clip may still be null here, so each disposal is guarded and the same
				// cleanup works whichever objects were created.
				if (pen != null) { pen.Dispose(); }
				if (clip != null) { clip.Dispose(); }
				if (gpath != null) { gpath.Dispose(); }
				// Restoring the saved copy lets the parent, or the next sibling, draw under its
				// own transform again.
				g.Transform = oldTransform;
			}

		     #region メンバ

			#region Children

			/// <summary>
			/// Returns a new empty array on each read, so this layer is a leaf with nothing to
			/// paint or index beneath it.
			/// </summary>
			public override IAIGraphicObject[] Children
            {
				get
				{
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
					return "lowerMPK";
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
				// Starts from identity. MatrixOrder.Append puts each ancestor's matrix after this
				// object's own, so a point is moved by its own RelativeTransform first, then by
				// each parent's working outward, then by m. Example: own matrix translates by
				// (10,0), parent scales by 2, m is identity, so (1,1) → (11,1) → (22,2).
				Matrix result = new Matrix ();
				for (IAIGraphicObject o = this; o != null; o = o.Parent)
				{
					result.Multiply(o.RelativeTransform(), MatrixOrder.Append);
				}
				// m is appended last, so the caller's outer matrix acts after the whole Parent
				// chain.
				result.Multiply(m, MatrixOrder.Append);
				return result;
			}

			#endregion

		}

		#endregion

        #region BW_Line_Artクラス

		public partial class BW_Line_ArtInfo : Common, IAIGraphicObject
		{
			/// <summary>
			/// Layer fields, created once in the constructor and read by Children and Paint;
			/// reassigning one changes what Paint draws but not the name table already built from
			/// the originals.
			/// </summary>
			public Upper_MPKInfo Upper_MPK;
			public Lower_MPKInfo Lower_MPK;
			public BWDisplayFocusInfo BWDisplayFocus;
			public BWButtonDecFocusInfo BWButtonDecFocus;
			public BWButtonIncFocusInfo BWButtonIncFocus;
			public BWKeypadInfo BWKeypad;
			public BWButtonDecInfo BWButtonDec;
			public BWButtonIncInfo BWButtonInc;
			public BWDisplayInfo BWDisplay;


			/// <summary>
			/// parent is set before the layers are created, and each layer receives this object so
			/// its Transform walk passes through this group.
			/// </summary>
			public BW_Line_ArtInfo(IAIGraphicObject parentObj)
			{
				parent = parentObj;
				// The group starts with isVisible false, unlike the Upper_MPK layer, which starts
				// true.
				isVisible = false;
				pathCache = new GraphicsPath();
				Upper_MPK = new Upper_MPKInfo(this);
				Lower_MPK = new Lower_MPKInfo(this);
				BWDisplayFocus = new BWDisplayFocusInfo(this);
				BWButtonDecFocus = new BWButtonDecFocusInfo(this);
				BWButtonIncFocus = new BWButtonIncFocusInfo(this);
				BWKeypad = new BWKeypadInfo(this);
				BWButtonDec = new BWButtonDecInfo(this);
				BWButtonInc = new BWButtonIncInfo(this);
				BWDisplay = new BWDisplayInfo(this);

				// The table is built only after all nine fields are assigned, because Children
				// reads them; built earlier, the array would hold nulls and o.Name would throw.
				// Keys are lower-cased names, so equal names or names differing only in case make
				// Hashtable.Add throw ArgumentException.
				hash = new Hashtable();
                foreach (IAIGraphicObject o in this.Children) {
                    hash.Add(o.Name.ToLower(), o);
                }
			}

			/// <summary>
			/// 座標変換を実行した後、パスを描画する。
			/// </summary>
			/// <param name="g">テキスト、ライン、曲線等の描画に使う</param>
			/// <param name="t">座標変換の行列</param>
			public override void Paint(Graphics g, Matrix t)
			{
				// While the group is hidden, none of its nine layers is painted either, whatever
				// their own visibility.
				if (!IsVisible) { return; }
				
				GraphicsPath gpath = new GraphicsPath();
				GraphicsPath clip = null;
				Pen pen = null;
				Matrix oldTransform = g.Transform.Clone();
				if (this.SmoothingMode != SmoothingMode.Invalid)
				{
					g.SmoothingMode = this.SmoothingMode;
				}
				if (this.TextRenderingHint != TextRenderingHint.SystemDefault)
				{
					g.TextRenderingHint = this.TextRenderingHint;
				}
				// Each layer's Paint replaces this transform with its own and then restores it;
				// the layers compose their own chain, which already includes this group's
				// RelativeTransform via Parent.
				g.Transform = this.Transform(t);
				#region レイヤー : Upper_MPK

				// Each layer is passed the original t, not the composed matrix, because its own
				// Transform already walks up through this group; passing the composed matrix would
				// apply this group's chain twice. The call order is the stacking order, so
				// BWDisplay, painted last, covers the earlier layers where they overlap.
				Upper_MPK.Paint(g, t);
 
				#endregion
				#region レイヤー : Lower_MPK

				Lower_MPK.Paint(g, t);
 
				#endregion
				#region レイヤー : BW_Display_Focus

				BWDisplayFocus.Paint(g, t);
 
				#endregion
				#region レイヤー : BW_Button_Dec_Focus

				BWButtonDecFocus.Paint(g, t);
 
				#endregion
				#region レイヤー : BW_Button_Inc_Focus

				BWButtonIncFocus.Paint(g, t);
 
				#endregion
				#region レイヤー : BW_Keypad

				BWKeypad.Paint(g, t);
 
				#endregion
				#region レイヤー : BW_Button_Dec

				BWButtonDec.Paint(g, t);
 
				#endregion
				#region レイヤー : BW_Button_Inc

				BWButtonInc.Paint(g, t);
 
				#endregion
				#region レイヤー : BW_Display

				BWDisplay.Paint(g, t);
 
				#endregion
				if (pen != null) { pen.Dispose(); }
				if (clip != null) { clip.Dispose(); }
				if (gpath != null) { gpath.Dispose(); }
				g.Transform = oldTransform;
			}

		     #region メンバ

			#region Children

			public override IAIGraphicObject[] Children
            {
				get
				{
                    // The same nine layers in the same order as Paint, built into a new array on
                    // every read; the constructor's name table is filled from this list.
                    IAIGraphicObject[] result = new IAIGraphicObject[] {Upper_MPK, Lower_MPK, BWDisplayFocus, BWButtonDecFocus, BWButtonIncFocus, BWKeypad, BWButtonDec, BWButtonInc, BWDisplay};
                    return result;
				}
			}

			#endregion

			#region Name
		
			public string Name
			{
				get
				{
					// A constant name; lower-casing it as a table key would give "bw_line_art".
					return "BW_Line_Art";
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
				Matrix result = new Matrix ();
				for (IAIGraphicObject o = this; o != null; o = o.Parent)
				{
					result.Multiply(o.RelativeTransform(), MatrixOrder.Append);
				}
				result.Multiply(m, MatrixOrder.Append);
				return result;
			}

			#endregion

			#region Upper_MPKクラス

			/// <summary>
			/// A layer drawn first in the group: a black circle outline with a black filled glyph
			/// inside. Its Children list is empty, so its name table stays empty.
			/// </summary>
			public class Upper_MPKInfo : Common, IAIGraphicObject
			{
				public Upper_MPKInfo(IAIGraphicObject parentObj)
				{
					parent = parentObj;
					// Starts with isVisible true, unlike the enclosing group, which starts false.
					isVisible = true;
					pathCache = new GraphicsPath();
					// Each AddLine adds two points, and GraphicsPath links them to the previous
					// pair, so these 16 calls give a closed 32-vertex polygon around (427.475,
					// 306.9) spanning x 421.17–433.78.
					pathCache.StartFigure();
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
					pathCache.CloseFigure();
					// A second ring of 32 calls, giving 64 points, lies slightly inside the first
					// and spans x 422.17–432.78.
					pathCache.StartFigure();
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
					// The last two figures repeat the glyph coordinates that Paint fills.
					pathCache.StartFigure();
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
					pathCache.AddLine(428.33984F, 309.40625F, 428.27148F, 309.40625F);
					pathCache.CloseFigure();
					pathCache.StartFigure();
					pathCache.AddLine(428.26367F, 308.48438F, 428.26367F, 307.17188F);
					pathCache.AddBezier(427.89648F, 307.17188F, 427.38867F, 307.17285F, 427.00977F, 307.27344F, 426.76172F, 307.47656F);
					pathCache.AddBezier(426.76172F, 307.47656F, 426.51367F, 307.6787F, 426.38867F, 307.93066F, 426.38867F, 308.23242F);
					pathCache.AddBezier(426.38867F, 308.23242F, 426.38867F, 308.4795F, 426.46484F, 308.68262F, 426.61523F, 308.8418F);
					pathCache.AddBezier(426.61523F, 308.8418F, 426.76562F, 309F, 426.9414F, 309.0791F, 427.14453F, 309.0791F);
					pathCache.AddBezier(427.14453F, 309.0791F, 427.32812F, 309.0791F, 427.51172F, 309.0293F, 427.69922F, 308.9297F);
					pathCache.AddBezier(427.69922F, 308.9297F, 427.88672F, 308.82812F, 428.07422F, 308.68066F, 428.26367F, 308.48438F);
					pathCache.CloseFigure();
					// Children is empty for this layer, so the loop adds nothing and hash stays
					// empty.
					hash = new Hashtable();
					foreach (IAIGraphicObject o in this.Children)
					{
						hash.Add(o.Name.ToLower(), o);
					}
				}

				/// <summary>
				/// 座標変換を実行した後、パスを描画する。
				/// </summary>
				/// <param name="g">テキスト、ライン、曲線等の描画に使う</param>
				/// <param name="t">座標変換の行列</param>
				public override void Paint(Graphics g, Matrix t)
				{
					if (!IsVisible) { return; }
					
					GraphicsPath gpath = new GraphicsPath();
					GraphicsPath clip = null;
					Pen pen = null;
					Brush brush = null;
					Matrix oldTransform = g.Transform.Clone();
					if (this.SmoothingMode != SmoothingMode.Invalid)
					{
						g.SmoothingMode = this.SmoothingMode;
					}
					if (this.TextRenderingHint != TextRenderingHint.SystemDefault)
					{
						g.TextRenderingHint = this.TextRenderingHint;
					}
					g.Transform = this.Transform(t);
					gpath.StartFigure();
					// The same circle shape as the lower layer, shifted slightly: x 421.65–433.27
					// and y 301.07–312.69 give a centre ≈ (427.46, 306.88). Here it is only
					// stroked, not filled.
					gpath.AddBezier(433.27344F, 306.8828F, 433.27344F, 310.0918F, 430.67383F, 312.69336F, 427.4629F, 312.69336F);
					gpath.AddBezier(427.4629F, 312.69336F, 424.2539F, 312.69336F, 421.65234F, 310.0918F, 421.65234F, 306.8828F);
					gpath.AddBezier(421.65234F, 306.8828F, 421.65234F, 303.67383F, 424.2539F, 301.07227F, 427.4629F, 301.07227F);
					gpath.AddBezier(427.4629F, 301.07227F, 430.67383F, 301.07227F, 433.27344F, 303.67383F, 433.27344F, 306.8828F);
					gpath.CloseFigure();
					if (pen == null) { pen = new Pen (Color.Red); }
					// Overwrites the pen's initial red with opaque black before the only DrawPath.
					pen.Color = Color.FromArgb(255, 0, 0, 0);
					pen.MiterLimit = 4;
					pen.LineJoin = LineJoin.Miter;
					pen.StartCap = LineCap.Flat;
					pen.EndCap = LineCap.Flat;
					pen.Width = 0.75F;
					pen.DashStyle = DashStyle.Solid;
					g.DrawPath(pen, gpath);
					// Reset also returns FillMode to Alternate, so Winding is set again before the
					// fill below.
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
					// This curve starts at (425.38867, 303.96582), while the previous one ended at
					// (425.38867, 305.167); GraphicsPath closes that gap with a straight vertical
					// segment, as it does at the other jumps in this figure.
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
					gpath.StartFigure();
					gpath.AddLine(428.26367F, 308.48438F, 428.26367F, 307.17188F);
					// This curve starts at x 427.89648, while the line before it ended at x
					// 428.26367, so a short horizontal segment is inserted between them.
					gpath.AddBezier(427.89648F, 307.17188F, 427.38867F, 307.17285F, 427.00977F, 307.27344F, 426.76172F, 307.47656F);
					gpath.AddBezier(426.76172F, 307.47656F, 426.51367F, 307.6787F, 426.38867F, 307.93066F, 426.38867F, 308.23242F);
					gpath.AddBezier(426.38867F, 308.23242F, 426.38867F, 308.4795F, 426.46484F, 308.68262F, 426.61523F, 308.8418F);
					gpath.AddBezier(426.61523F, 308.8418F, 426.76562F, 309F, 426.9414F, 309.0791F, 427.14453F, 309.0791F);
					gpath.AddBezier(427.14453F, 309.0791F, 427.32812F, 309.0791F, 427.51172F, 309.0293F, 427.69922F, 308.9297F);
					gpath.AddBezier(427.69922F, 308.9297F, 427.88672F, 308.82812F, 428.07422F, 308.68066F, 428.26367F, 308.48438F);
					gpath.CloseFigure();
					brush = new SolidBrush (Color.FromArgb(255, 0, 0, 0));
					// Under Winding, the inner figure leaves a gap in the outer one only if the
					// two run in opposite directions.
					gpath.FillMode = FillMode.Winding;
					// The glyph is only filled; unlike the lower layer, no outline is drawn over
					// it.
					g.FillPath (brush, gpath);
					if (brush != null) { brush.Dispose(); }
					gpath.Reset();
		
					if (pen != null) { pen.Dispose(); }
					if (clip != null) { clip.Dispose(); }
					if (gpath != null) { gpath.Dispose(); }
					g.Transform = oldTransform;
				}

			     #region メンバ

				#region Children

				/// <summary>
				/// A new empty array on each read makes this layer a leaf.
				/// </summary>
				public override IAIGraphicObject[] Children
	            {
					get
					{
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
						return "Upper_MPK";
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
					// The walk stops when Parent is null, so for this layer it passes through the
					// group and every object above it before t is appended.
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

		}

		#endregion

    }

}

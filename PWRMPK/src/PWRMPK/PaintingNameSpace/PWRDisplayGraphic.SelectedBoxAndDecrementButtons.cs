/*
 * Draws a field-style box and two oval arrow buttons as objects in a parent/child graphic tree.
 * Each Paint shown composes the object's transform with every ancestor's and then a caller matrix,
 * and issues fixed GDI+ path commands in that local space. The shown constructors record the
 * parent, set the starting visibility, build a pathCache of closed figures in the same coordinates
 * the paint code uses, and index children by lower-cased name in a Hashtable. Each Paint saves the
 * Graphics transform, installs the composed one, strokes and fills short-lived paths with
 * short-lived pens and brushes, disposes them, and restores the transform.
 */
namespace PWRMPK.PaintingNameSpace {
    public partial class PWRDisplayGraphic : Common, IAIGraphicObject {
        /// <summary>
        /// A white field-style box about 50 by 14 units at x 370..420 and y 300..314 in local
        /// space. A two-tone gray line runs along its left and top edges, and a white rectangle
        /// outline sits just outside it. It has no child objects.
        /// </summary>
        public class displaySelectedInfo : Common, IAIGraphicObject {

            /// <summary>
            /// Starts visible. The parent set here is the link Transform follows upward to compose
            /// ancestor transforms.
            /// </summary>
            public displaySelectedInfo (IAIGraphicObject parentObj) {
                parent = parentObj;
                isVisible = true;

                // pathCache is built once per instance from five closed figures in the same
                // coordinates Paint uses. The fourth figure, a rectangle from 368.68 to 421 across
                // and 298.38 to 315.005 down, is the largest and encloses every shape Paint draws.
                pathCache = new System.Drawing.Drawing2D.GraphicsPath();
                pathCache.StartFigure();
                // Inside an open figure, GraphicsPath joins the end of one AddLine to the start of
                // the next. Here the left edge from (370.19, 314) to (370.19, 299.875) comes from
                // that implicit join, and the three calls give a full rectangle.
                pathCache.AddLine( 419.9912f, 314f, 370.1875f, 314f);
                pathCache.AddLine( 370.1875f, 299.875f, 419.9912f, 299.875f);
                pathCache.AddLine( 419.9912f, 299.875f, 419.9912f, 314f);
                pathCache.CloseFigure();
                pathCache.StartFigure();
                pathCache.AddLine( 369.68747f, 314f, 369.68747f, 299.37497f);
                pathCache.AddLine( 419.9912f, 299.37497f, 419.9912f, 300.375f);
                pathCache.AddLine( 370.1875f, 300.375f, 370.6875f, 299.875f);
                pathCache.AddLine( 370.6875f, 299.875f, 370.6875f, 314f);
                pathCache.CloseFigure();
                pathCache.StartFigure();
                pathCache.AddLine( 370.68747f, 313.98438f, 370.68747f, 300.37497f);
                pathCache.AddLine( 419.9912f, 300.37497f, 419.9912f, 301.375f);
                pathCache.AddLine( 371.1875f, 301.375f, 371.6875f, 300.875f);
                pathCache.AddLine( 371.6875f, 300.875f, 371.6875f, 313.98438f);
                pathCache.CloseFigure();
                pathCache.StartFigure();
                pathCache.AddLine( 421f, 315.00488f, 368.68063f, 315.00488f);
                pathCache.AddLine( 368.68063f, 298.37985f, 421f, 298.37985f);
                pathCache.CloseFigure();
                pathCache.StartFigure();
                pathCache.AddLine( 419.99997f, 298.87988f, 420.5f, 299.37988f);
                pathCache.AddLine( 369.18066f, 299.37988f, 369.68066f, 298.87988f);
                pathCache.AddLine( 369.68066f, 314.50488f, 369.18066f, 314.00485f);
                pathCache.AddLine( 420.5f, 314.00485f, 419.99997f, 314.50488f);
                pathCache.CloseFigure();

                // Keys are lower-cased child names, so a lookup has to use the lower-cased name to
                // match. Hashtable.Add throws on a duplicate key, so two children whose names
                // differ only in case would make construction fail. Children returns an empty
                // array here, so the loop adds nothing and hash stays empty.
                hash = new System.Collections.Hashtable();
                foreach(IAIGraphicObject child in Children) {
                    hash.Add(child.Name.ToLower(), child);
                }
            }

            /// <summary>
            /// Returns a new empty array on every call, so this box has no child graphics.
            /// </summary>
            public override IAIGraphicObject[] Children {
                get {
                    IAIGraphicObject[] children = new IAIGraphicObject[0];
                    return children;
                }
            }

            /// <summary>
            /// Fixed name. Under the lower-casing the constructors use for their hash keys, it is
            /// stored as "displayselected".
            /// </summary>
            public string Name {
                get { return "displaySelected"; }
            }

            /// <summary>
            /// Draws three layers in order: a white fill, a two-tone gray L along the left and top
            /// edges, then a white rectangle outline about half a unit outside the fill. Later
            /// layers paint over earlier ones where they overlap.
            /// </summary>
            public override void Paint(System.Drawing.Graphics g, System.Drawing.Drawing2D.Matrix t) {
                // A hidden object returns before touching g, so nothing on g changes.
                if (!IsVisible) return;
                System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
                System.Drawing.Drawing2D.GraphicsPath path2 = null;
                System.Drawing.Pen pen = null;
                System.Drawing.Brush brush = null;
                // Saved so the last line can put the caller's transform back. Only the transform
                // is restored, so a smoothing mode or text hint applied just below stays on g
                // after this call.
                System.Drawing.Drawing2D.Matrix originalTransform = g.Transform.Clone();
                // Invalid and SystemDefault act as "not set" values. The object's own setting is
                // applied only when it differs from them; otherwise g keeps whatever the caller
                // configured.
                if(SmoothingMode != System.Drawing.Drawing2D.SmoothingMode.Invalid) g.SmoothingMode = SmoothingMode;
                if(TextRenderingHint != System.Drawing.Text.TextRenderingHint.SystemDefault) g.TextRenderingHint = TextRenderingHint;
                // The coordinates below are local. The composed matrix maps them through this
                // object's transform, each ancestor's, and then t.
                g.Transform = Transform(t);
                path.StartFigure();
                path.AddLine( 419.9912f, 314f, 370.1875f, 314f);
                path.AddLine( 370.1875f, 299.875f, 419.9912f, 299.875f);
                path.AddLine( 419.9912f, 299.875f, 419.9912f, 314f);
                path.CloseFigure();
                // Opaque white fill of the 49.8 by 14.125 rectangle from x 370.19 to 419.99 and y
                // 299.875 to 314.
                brush = new System.Drawing.SolidBrush( System.Drawing.Color.FromArgb(255, 255, 255, 255));
                path.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
                g.FillPath(brush, path);
                // Disposed right after its fill because the next fill layer makes a new brush.
                if(brush != null) brush.Dispose();
                // Reset clears the figures so the same GraphicsPath can hold the next layer
                // without redrawing earlier shapes.
                path.Reset();
                path.StartFigure();
                // No CloseFigure follows, so this is an open L shape. The first call draws the
                // left edge from y 314 up to 299.875. The second call's start and end are the same
                // point, so it adds only the implicit join, which becomes the top edge out to x
                // 419.99.
                path.AddLine( 370.1875f, 314f, 370.1875f, 299.875f);
                path.AddLine( 419.9912f, 299.875f, 419.9912f, 299.875f);
                // The pen is created on its first use only and reused for all three strokes. The
                // Red given here is replaced on the next line before anything is drawn. Every
                // stroke reassigns all pen properties, so nothing carries over from the previous
                // layer.
                if(pen == null) pen = new System.Drawing.Pen(System.Drawing.Color.Red);
                    // Mid gray (153) outer line, one unit wide, on the left and top edges.
                    pen.Color = System.Drawing.Color.FromArgb(255, 153, 153, 153);
                    pen.MiterLimit = 4f;
                    pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Miter;
                    pen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
                    pen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
                    pen.Width = 1f;
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                g.DrawPath(pen, path);
                path.Reset();
                path.StartFigure();
                // The same L shape one unit further right and down, ending 1/64 above the bottom
                // (313.98438). It is stroked in lighter gray (204), so the left and top edges show
                // two shades side by side.
                path.AddLine( 371.1875f, 313.98438f, 371.1875f, 300.875f);
                path.AddLine( 419.9912f, 300.875f, 419.9912f, 300.875f);
                if(pen == null) pen = new System.Drawing.Pen(System.Drawing.Color.Red);
                    pen.Color = System.Drawing.Color.FromArgb(255, 204, 204, 204);
                    pen.MiterLimit = 4f;
                    pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Miter;
                    pen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
                    pen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
                    pen.Width = 1f;
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                g.DrawPath(pen, path);
                path.Reset();
                path.StartFigure();
                // Closed rectangle at x 369.18..420.5 and y 298.88..314.50, about half a unit
                // outside the fill on every side, stroked in white.
                path.AddLine( 420.5f, 314.50488f, 369.18066f, 314.50488f);
                path.AddLine( 369.18066f, 298.87988f, 420.5f, 298.87988f);
                path.AddLine( 420.5f, 298.87988f, 420.5f, 314.50488f);
                path.CloseFigure();
                if(pen == null) pen = new System.Drawing.Pen(System.Drawing.Color.Red);
                    pen.Color = System.Drawing.Color.FromArgb(255, 255, 255, 255);
                    pen.MiterLimit = 4f;
                    pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Miter;
                    pen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
                    pen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
                    pen.Width = 1f;
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                g.DrawPath(pen, path);
                path.Reset();
                // The pen and path belong to this method and are released here. The caller's
                // transform goes back on g last.
                if(pen != null) pen.Dispose();
                if(path2 != null) path2.Dispose();
                if(path != null) path.Dispose();
                g.Transform = originalTransform;
            }

            /// <summary>
            /// Builds the drawing matrix. MatrixOrder.Append puts each new matrix after the
            /// accumulated one, so a point gets the object's own RelativeTransform first, then its
            /// parent's, and so on up to the root, with m applied last. Example: if this object
            /// translates by (10, 0) and its parent scales by 2, a local x of 5 becomes 15 and then
            /// 30 before m. The loop stops only when Parent is null, so the chain of parents has to
            /// end in null.
            /// </summary>
            public override System.Drawing.Drawing2D.Matrix Transform(System.Drawing.Drawing2D.Matrix m) {
                System.Drawing.Drawing2D.Matrix result = new System.Drawing.Drawing2D.Matrix();
                for(IAIGraphicObject gobj = this; gobj != null; gobj = gobj.Parent) {
                    result.Multiply(gobj.RelativeTransform(), System.Drawing.Drawing2D.MatrixOrder.Append);
                }
                result.Multiply( m, System.Drawing.Drawing2D.MatrixOrder.Append);
                return result;
            }
        }

        public partial class displayReadOnlyInfo : Common, IAIGraphicObject {
            /// <summary>
            /// Unlike displaySelectedInfo, this box begins with isVisible false.
            /// </summary>
            public displayReadOnlyInfo (IAIGraphicObject parentObj) {
                parent = parentObj;
                isVisible = false;

                // The same five figures, coordinate for coordinate, as displaySelectedInfo's
                // pathCache, so both objects cover the same area.
                pathCache = new System.Drawing.Drawing2D.GraphicsPath();
                pathCache.StartFigure();
                pathCache.AddLine( 419.9912f, 314f, 370.1875f, 314f);
                pathCache.AddLine( 370.1875f, 299.875f, 419.9912f, 299.875f);
                pathCache.AddLine( 419.9912f, 299.875f, 419.9912f, 314f);
                pathCache.CloseFigure();
                pathCache.StartFigure();
                pathCache.AddLine( 369.68747f, 314f, 369.68747f, 299.37497f);
                pathCache.AddLine( 419.9912f, 299.37497f, 419.9912f, 300.375f);
                pathCache.AddLine( 370.1875f, 300.375f, 370.6875f, 299.875f);
                pathCache.AddLine( 370.6875f, 299.875f, 370.6875f, 314f);
                pathCache.CloseFigure();
                pathCache.StartFigure();
                pathCache.AddLine( 370.68747f, 313.98438f, 370.68747f, 300.37497f);
                pathCache.AddLine( 419.9912f, 300.37497f, 419.9912f, 301.375f);
                pathCache.AddLine( 371.1875f, 301.375f, 371.6875f, 300.875f);
                pathCache.AddLine( 371.6875f, 300.875f, 371.6875f, 313.98438f);
                pathCache.CloseFigure();
                pathCache.StartFigure();
                pathCache.AddLine( 421f, 315.00488f, 368.68063f, 315.00488f);
                pathCache.AddLine( 368.68063f, 298.37985f, 421f, 298.37985f);
                pathCache.CloseFigure();
                pathCache.StartFigure();
                pathCache.AddLine( 419.99997f, 298.87988f, 420.5f, 299.37988f);
                pathCache.AddLine( 369.18066f, 299.37988f, 369.68066f, 298.87988f);
                pathCache.AddLine( 369.68066f, 314.50488f, 369.18066f, 314.00485f);
                pathCache.AddLine( 420.5f, 314.00485f, 419.99997f, 314.50488f);
                pathCache.CloseFigure();

                // The same lower-cased-name index as the selected box. Its contents depend on what
                // this class's Children returns.
                hash = new System.Collections.Hashtable();
                foreach(IAIGraphicObject child in Children) {
                    hash.Add(child.Name.ToLower(), child);
                }
            }
        }

        /// <summary>
        /// An oval button about 28.3 by 17.3 units centred near (373.39, 326.77). It has a thin
        /// blue outline, a vertical blue gradient, a translucent blue tint and a black triangle,
        /// and no child objects.
        /// </summary>
        public class btnDecUpInfo : Common, IAIGraphicObject {

            public btnDecUpInfo (IAIGraphicObject parentObj) {
                parent = parentObj;
                isVisible = true;

                // The cached figures are a polyline around the oval's outer edge, an inner ring of
                // short segment pairs about one unit inside it, the Bezier oval added twice, and
                // the triangle.
                pathCache = new System.Drawing.Drawing2D.GraphicsPath();
                pathCache.StartFigure();
                pathCache.AddLine( 388.0271f, 326.775f, 387.84308f, 328.77274f);
                pathCache.AddLine( 387.28616f, 330.57608f, 386.38202f, 332.14502f);
                pathCache.AddLine( 385.21323f, 333.44666f, 383.78354f, 334.50568f);
                pathCache.AddLine( 382.17197f, 335.27185f, 380.3592f, 335.74475f);
                pathCache.AddLine( 378.4705f, 335.9f, 368.32944f, 335.9f);
                pathCache.AddLine( 366.44077f, 335.74475f, 364.628f, 335.27185f);
                pathCache.AddLine( 363.01642f, 334.50568f, 361.58673f, 333.44666f);
                pathCache.AddLine( 360.41794f, 332.14502f, 359.51376f, 330.57608f);
                pathCache.AddLine( 358.95685f, 328.7727f, 358.77286f, 326.775f);
                pathCache.AddLine( 358.95685f, 324.77725f, 359.51376f, 322.97388f);
                pathCache.AddLine( 360.4179f, 321.4049f, 361.58673f, 320.10327f);
                pathCache.AddLine( 363.01642f, 319.04425f, 364.628f, 318.2781f);
                pathCache.AddLine( 366.44077f, 317.8052f, 368.32944f, 317.64996f);
                pathCache.AddLine( 378.4705f, 317.64996f, 380.3592f, 317.8052f);
                pathCache.AddLine( 382.17197f, 318.2781f, 383.78354f, 319.04425f);
                pathCache.AddLine( 385.21323f, 320.10327f, 386.38202f, 321.4049f);
                pathCache.AddLine( 387.28616f, 322.97388f, 387.84308f, 324.77722f);
                pathCache.CloseFigure();
                pathCache.StartFigure();
                pathCache.AddLine( 386.85208f, 324.92084f, 386.87222f, 325.02252f);
                pathCache.AddLine( 386.34723f, 323.3225f, 386.39175f, 323.42462f);
                pathCache.AddLine( 385.54175f, 321.94962f, 385.60294f, 322.03403f);
                pathCache.AddLine( 384.50296f, 320.80902f, 384.57736f, 320.87674f);
                pathCache.AddLine( 383.22736f, 319.87674f, 383.3103f, 319.92654f);
                pathCache.AddLine( 381.7853f, 319.20157f, 381.87378f, 319.2338f);
                pathCache.AddLine( 380.14877f, 318.78378f, 380.234f, 318.79828f);
                pathCache.AddLine( 378.409f, 318.6483f, 378.44998f, 318.65f);
                pathCache.AddLine( 368.34998f, 318.65f, 368.39093f, 318.6483f);
                pathCache.AddLine( 366.56595f, 318.79828f, 366.65118f, 318.78378f);
                pathCache.AddLine( 364.92618f, 319.2338f, 365.01465f, 319.20157f);
                pathCache.AddLine( 363.48965f, 319.92654f, 363.5726f, 319.87674f);
                pathCache.AddLine( 362.2226f, 320.87674f, 362.297f, 320.80902f);
                pathCache.AddLine( 361.197f, 322.03403f, 361.25818f, 321.94962f);
                pathCache.AddLine( 360.40817f, 323.42462f, 360.4527f, 323.3225f);
                pathCache.AddLine( 359.9277f, 325.02252f, 359.94785f, 324.92084f);
                pathCache.AddLine( 359.77286f, 326.82083f, 359.77286f, 326.72913f);
                pathCache.AddLine( 359.94785f, 328.62912f, 359.9277f, 328.52744f);
                pathCache.AddLine( 360.4527f, 330.22745f, 360.40817f, 330.12534f);
                pathCache.AddLine( 361.25818f, 331.6003f, 361.197f, 331.5159f);
                pathCache.AddLine( 362.297f, 332.7409f, 362.2226f, 332.6732f);
                pathCache.AddLine( 363.5726f, 333.6732f, 363.48965f, 333.6234f);
                pathCache.AddLine( 365.01465f, 334.34842f, 364.92618f, 334.31616f);
                pathCache.AddLine( 366.65118f, 334.76617f, 366.56595f, 334.75168f);
                pathCache.AddLine( 368.39093f, 334.90167f, 368.34998f, 334.89996f);
                pathCache.AddLine( 378.44998f, 334.89996f, 378.409f, 334.90167f);
                pathCache.AddLine( 380.234f, 334.75168f, 380.14877f, 334.76617f);
                pathCache.AddLine( 381.87378f, 334.31616f, 381.7853f, 334.34842f);
                pathCache.AddLine( 383.3103f, 333.6234f, 383.22736f, 333.6732f);
                pathCache.AddLine( 384.57736f, 332.6732f, 384.50296f, 332.7409f);
                pathCache.AddLine( 385.60294f, 331.5159f, 385.54175f, 331.6003f);
                pathCache.AddLine( 386.39175f, 330.12534f, 386.34723f, 330.22745f);
                pathCache.AddLine( 386.87222f, 328.52744f, 386.85208f, 328.62912f);
                pathCache.AddLine( 387.0271f, 326.72913f, 387.0271f, 326.82083f);
                pathCache.CloseFigure();
                pathCache.StartFigure();
                // Consecutive Beziers do not share end points at the top and bottom. The implicit
                // joins add straight edges between x 368.33 and 378.44, giving a rounded-end
                // outline rather than an ellipse.
                pathCache.AddBezier( 387.51904f, 326.76562f, 387.51904f, 332.08398f, 383.45508f, 335.39844f, 378.44287f, 335.39844f);
                pathCache.AddBezier( 368.33496f, 335.39844f, 363.32275f, 335.39844f, 359.25928f, 332.08398f, 359.25928f, 326.76562f);
                pathCache.AddBezier( 359.25928f, 326.76562f, 359.25928f, 321.4453f, 363.32275f, 318.1328f, 368.33496f, 318.1328f);
                pathCache.AddBezier( 378.44287f, 318.1328f, 383.45508f, 318.1328f, 387.51904f, 321.4453f, 387.51904f, 326.76562f);
                pathCache.AddLine( 387.51904f, 326.76562f, 387.51904f, 326.76562f);
                pathCache.CloseFigure();
                pathCache.StartFigure();
                pathCache.AddBezier( 387.51904f, 326.76562f, 387.51904f, 332.08398f, 383.45508f, 335.39844f, 378.44287f, 335.39844f);
                pathCache.AddBezier( 368.33496f, 335.39844f, 363.32275f, 335.39844f, 359.25928f, 332.08398f, 359.25928f, 326.76562f);
                pathCache.AddBezier( 359.25928f, 326.76562f, 359.25928f, 321.4453f, 363.32275f, 318.1328f, 368.33496f, 318.1328f);
                pathCache.AddBezier( 378.44287f, 318.1328f, 383.45508f, 318.1328f, 387.51904f, 321.4453f, 387.51904f, 326.76562f);
                pathCache.AddLine( 387.51904f, 326.76562f, 387.51904f, 326.76562f);
                pathCache.CloseFigure();
                pathCache.StartFigure();
                pathCache.AddLine( 377.37744f, 324.3672f, 373.14697f, 330.25098f);
                pathCache.AddLine( 368.91455f, 324.3672f, 377.37744f, 324.3672f);
                pathCache.CloseFigure();

                // The same lower-cased-name index. With the empty Children below it stays empty.
                hash = new System.Collections.Hashtable();
                foreach(IAIGraphicObject child in Children) {
                    hash.Add(child.Name.ToLower(), child);
                }
            }

            /// <summary>
            /// A new empty array on every call, so this button has no child graphics.
            /// </summary>
            public override IAIGraphicObject[] Children {
                get {
                    IAIGraphicObject[] children = new IAIGraphicObject[0];
                    return children;
                }
            }

            /// <summary>
            /// Fixed name, stored as "btndecup" under the lower-cased keys the constructors use.
            /// </summary>
            public string Name {
                get { return "btnDecUp"; }
            }

            /// <summary>
            /// Draws four layers in order: outline stroke, gradient fill, translucent tint, then
            /// the black triangle. The fills come after the stroke, so they cover the inner half of
            /// the 0.48-unit outline.
            /// </summary>
            public override void Paint(System.Drawing.Graphics g, System.Drawing.Drawing2D.Matrix t) {
                if (!IsVisible) return;
                System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
                System.Drawing.Drawing2D.GraphicsPath path2 = null;
                System.Drawing.Pen pen = null;
                System.Drawing.Brush brush = null;
                System.Drawing.Drawing2D.ColorBlend cblend = null;
                System.Drawing.Drawing2D.Matrix originalTransform = g.Transform.Clone();
                if(SmoothingMode != System.Drawing.Drawing2D.SmoothingMode.Invalid) g.SmoothingMode = SmoothingMode;
                if(TextRenderingHint != System.Drawing.Text.TextRenderingHint.SystemDefault) g.TextRenderingHint = TextRenderingHint;
                g.Transform = Transform(t);
                path.StartFigure();
                // Two Bezier corners on each side, with straight top and bottom edges from the
                // implicit joins between them.
                path.AddBezier( 387.51904f, 326.76562f, 387.51904f, 332.08398f, 383.45508f, 335.39844f, 378.44287f, 335.39844f);
                path.AddBezier( 368.33496f, 335.39844f, 363.32275f, 335.39844f, 359.25928f, 332.08398f, 359.25928f, 326.76562f);
                path.AddBezier( 359.25928f, 326.76562f, 359.25928f, 321.4453f, 363.32275f, 318.1328f, 368.33496f, 318.1328f);
                path.AddBezier( 378.44287f, 318.1328f, 383.45508f, 318.1328f, 387.51904f, 321.4453f, 387.51904f, 326.76562f);
                // Its start and end equal the previous Bezier's end point, so it adds no visible
                // length before the figure is closed.
                path.AddLine( 387.51904f, 326.76562f, 387.51904f, 326.76562f);
                path.CloseFigure();
                // Blue (81, 166, 255) stroke just under half a unit wide. The Red in the
                // constructor call is overwritten before drawing.
                if(pen == null) pen = new System.Drawing.Pen(System.Drawing.Color.Red);
                    pen.Color = System.Drawing.Color.FromArgb(255, 81, 166, 255);
                    pen.MiterLimit = 4f;
                    pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Miter;
                    pen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
                    pen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
                    pen.Width = 0.48209998f;
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                g.DrawPath(pen, path);
                path.Reset();
                path.StartFigure();
                path.AddBezier( 387.51904f, 326.76562f, 387.51904f, 332.08398f, 383.45508f, 335.39844f, 378.44287f, 335.39844f);
                path.AddBezier( 368.33496f, 335.39844f, 363.32275f, 335.39844f, 359.25928f, 332.08398f, 359.25928f, 326.76562f);
                path.AddBezier( 359.25928f, 326.76562f, 359.25928f, 321.4453f, 363.32275f, 318.1328f, 368.33496f, 318.1328f);
                path.AddBezier( 378.44287f, 318.1328f, 383.45508f, 318.1328f, 387.51904f, 321.4453f, 387.51904f, 326.76562f);
                path.AddLine( 387.51904f, 326.76562f, 387.51904f, 326.76562f);
                path.CloseFigure();
                // The gradient axis runs almost straight down from y 288.99 to 364.98, a span of
                // 75.99 units, much taller than the oval. The oval's top at y 318.13 falls at
                // position (318.13 − 288.99) / 75.99 ≈ 0.38 and its bottom at 335.40 at ≈ 0.61. So
                // only the stops between about 0.37 and 0.63 show: white shading through light and
                // mid blue to dark blue near the bottom edge.
                brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.PointF(  373.14743f, 288.9928f), new System.Drawing.PointF( 373.63458f, 364.98108f),System.Drawing.Color.White, System.Drawing.Color.Black);
                // In a GDI+ ColorBlend, Positions and Colors must have the same length (seven
                // here), ascend from 0 to 1, and start at 0 and end at 1. Otherwise assigning
                // InterpolationColors is rejected.
                if(cblend == null) cblend = new System.Drawing.Drawing2D.ColorBlend();
                    cblend.Positions = new float[] {0f, 0.37188855f, 0.38982415f, 0.48272645f, 0.59736466f, 0.6281114f, 1f};
                    cblend.Colors = new System.Drawing.Color[] {System.Drawing.Color.FromArgb(255, 255, 255, 255), System.Drawing.Color.FromArgb(255, 255, 255, 255), System.Drawing.Color.FromArgb(255, 191, 222, 255), System.Drawing.Color.FromArgb(255, 128, 190, 255), System.Drawing.Color.FromArgb(255, 64, 95, 127), System.Drawing.Color.FromArgb(255, 0, 0, 0), System.Drawing.Color.FromArgb(255, 0, 0, 0)};
                    ((System.Drawing.Drawing2D.LinearGradientBrush)(object)brush).InterpolationColors = cblend;
                // Winding fill mode fills the whole oval, including the region enclosed by its
                // straight joins.
                path.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
                g.FillPath(brush, path);
                if(brush != null) brush.Dispose();
                path.Reset();
                path.StartFigure();
                path.AddBezier( 387.51904f, 326.76562f, 387.51904f, 332.08398f, 383.45508f, 335.39844f, 378.44287f, 335.39844f);
                path.AddBezier( 368.33496f, 335.39844f, 363.32275f, 335.39844f, 359.25928f, 332.08398f, 359.25928f, 326.76562f);
                path.AddBezier( 359.25928f, 326.76562f, 359.25928f, 321.4453f, 363.32275f, 318.1328f, 368.33496f, 318.1328f);
                path.AddBezier( 378.44287f, 318.1328f, 383.45508f, 318.1328f, 387.51904f, 321.4453f, 387.51904f, 326.76562f);
                path.AddLine( 387.51904f, 326.76562f, 387.51904f, 326.76562f);
                path.CloseFigure();
                // Blue at alpha 63 of 255 (about 25 percent), laid over the gradient to tint it
                // without hiding it.
                brush = new System.Drawing.SolidBrush( System.Drawing.Color.FromArgb(63, 81, 166, 255));
                path.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
                g.FillPath(brush, path);
                if(brush != null) brush.Dispose();
                path.Reset();
                path.StartFigure();
                // Closed triangle with corners (377.38, 324.37), (373.15, 330.25) and (368.91,
                // 324.37). It is 8.46 wide and 5.88 tall, with its flat side at the smaller y and
                // its point at the larger y.
                path.AddLine( 377.37744f, 324.3672f, 373.14697f, 330.25098f);
                path.AddLine( 368.91455f, 324.3672f, 377.37744f, 324.3672f);
                path.CloseFigure();
                // Opaque black, drawn last so the triangle sits on top of the gradient and tint.
                brush = new System.Drawing.SolidBrush( System.Drawing.Color.FromArgb(255, 0, 0, 0));
                path.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
                g.FillPath(brush, path);
                if(brush != null) brush.Dispose();
                path.Reset();
                // The pen was created once for the single outline stroke and is released with the
                // path before the caller's transform is restored.
                if(pen != null) pen.Dispose();
                if(path2 != null) path2.Dispose();
                if(path != null) path.Dispose();
                g.Transform = originalTransform;
            }

            /// <summary>
            /// The same composition as displaySelectedInfo.Transform: own transform first, then
            /// each ancestor's up to a null parent, then m.
            /// </summary>
            public override System.Drawing.Drawing2D.Matrix Transform(System.Drawing.Drawing2D.Matrix m) {
                System.Drawing.Drawing2D.Matrix result = new System.Drawing.Drawing2D.Matrix();
                for(IAIGraphicObject gobj = this; gobj != null; gobj = gobj.Parent) {
                    result.Multiply(gobj.RelativeTransform(), System.Drawing.Drawing2D.MatrixOrder.Append);
                }
                result.Multiply( m, System.Drawing.Drawing2D.MatrixOrder.Append);
                return result;
            }
        }

        public partial class btnDecDwnInfo : Common, IAIGraphicObject {

            /// <summary>
            /// Uses exactly the same oval and triangle geometry as btnDecUpInfo, triangle
            /// orientation included. The outline, gradient and tint are orange (255, 153, 0)
            /// instead of blue.
            /// </summary>
            public override void Paint(System.Drawing.Graphics g, System.Drawing.Drawing2D.Matrix t) {
                // Hidden buttons return before saving or changing anything on g.
                if (!IsVisible) return;
                System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
                System.Drawing.Drawing2D.GraphicsPath path2 = null;
                System.Drawing.Pen pen = null;
                System.Drawing.Brush brush = null;
                System.Drawing.Drawing2D.ColorBlend cblend = null;
                System.Drawing.Drawing2D.Matrix originalTransform = g.Transform.Clone();
                if(SmoothingMode != System.Drawing.Drawing2D.SmoothingMode.Invalid) g.SmoothingMode = SmoothingMode;
                if(TextRenderingHint != System.Drawing.Text.TextRenderingHint.SystemDefault) g.TextRenderingHint = TextRenderingHint;
                // Composed from this object's own parent chain, so the button's placement follows
                // its ancestors' transforms.
                g.Transform = Transform(t);
                path.StartFigure();
                path.AddBezier( 387.51904f, 326.76562f, 387.51904f, 332.08398f, 383.45508f, 335.39844f, 378.44287f, 335.39844f);
                path.AddBezier( 368.33496f, 335.39844f, 363.32275f, 335.39844f, 359.25928f, 332.08398f, 359.25928f, 326.76562f);
                path.AddBezier( 359.25928f, 326.76562f, 359.25928f, 321.4453f, 363.32275f, 318.1328f, 368.33496f, 318.1328f);
                path.AddBezier( 378.44287f, 318.1328f, 383.45508f, 318.1328f, 387.51904f, 321.4453f, 387.51904f, 326.76562f);
                path.AddLine( 387.51904f, 326.76562f, 387.51904f, 326.76562f);
                path.CloseFigure();
                // The same reused-pen pattern as btnDecUp. The Red is replaced by orange before
                // the stroke.
                if(pen == null) pen = new System.Drawing.Pen(System.Drawing.Color.Red);
                    pen.Color = System.Drawing.Color.FromArgb(255, 255, 153, 0);
                    pen.MiterLimit = 4f;
                    pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Miter;
                    pen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
                    pen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
                    pen.Width = 0.48209998f;
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                g.DrawPath(pen, path);
                path.Reset();
                path.StartFigure();
                path.AddBezier( 387.51904f, 326.76562f, 387.51904f, 332.08398f, 383.45508f, 335.39844f, 378.44287f, 335.39844f);
                path.AddBezier( 368.33496f, 335.39844f, 363.32275f, 335.39844f, 359.25928f, 332.08398f, 359.25928f, 326.76562f);
                path.AddBezier( 359.25928f, 326.76562f, 359.25928f, 321.4453f, 363.32275f, 318.1328f, 368.33496f, 318.1328f);
                path.AddBezier( 378.44287f, 318.1328f, 383.45508f, 318.1328f, 387.51904f, 321.4453f, 387.51904f, 326.76562f);
                path.AddLine( 387.51904f, 326.76562f, 387.51904f, 326.76562f);
                path.CloseFigure();
                // Same gradient axis as btnDecUp, so the oval again shows roughly positions 0.38
                // to 0.61 of the blend.
                brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.PointF(  373.14743f, 288.9928f), new System.Drawing.PointF( 373.63458f, 364.98108f),System.Drawing.Color.White, System.Drawing.Color.Black);
                if(cblend == null) cblend = new System.Drawing.Drawing2D.ColorBlend();
                    // The third and fifth stops sit at 0.415 and 0.608 instead of 0.390 and 0.597.
                    // This moves the pale orange band lower and puts the dark orange stop closer
                    // to the oval's bottom edge at about 0.61.
                    cblend.Positions = new float[] {0f, 0.37188855f, 0.41544643f, 0.48272645f, 0.60761356f, 0.6281114f, 1f};
                    cblend.Colors = new System.Drawing.Color[] {System.Drawing.Color.FromArgb(255, 255, 255, 255), System.Drawing.Color.FromArgb(255, 255, 255, 255), System.Drawing.Color.FromArgb(255, 255, 204, 127), System.Drawing.Color.FromArgb(255, 255, 153, 0), System.Drawing.Color.FromArgb(255, 127, 76, 0), System.Drawing.Color.FromArgb(255, 0, 0, 0), System.Drawing.Color.FromArgb(255, 0, 0, 0)};
                    ((System.Drawing.Drawing2D.LinearGradientBrush)(object)brush).InterpolationColors = cblend;
                path.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
                g.FillPath(brush, path);
                if(brush != null) brush.Dispose();
                path.Reset();
                path.StartFigure();
                path.AddBezier( 387.51904f, 326.76562f, 387.51904f, 332.08398f, 383.45508f, 335.39844f, 378.44287f, 335.39844f);
                path.AddBezier( 368.33496f, 335.39844f, 363.32275f, 335.39844f, 359.25928f, 332.08398f, 359.25928f, 326.76562f);
                path.AddBezier( 359.25928f, 326.76562f, 359.25928f, 321.4453f, 363.32275f, 318.1328f, 368.33496f, 318.1328f);
                path.AddBezier( 378.44287f, 318.1328f, 383.45508f, 318.1328f, 387.51904f, 321.4453f, 387.51904f, 326.76562f);
                path.AddLine( 387.51904f, 326.76562f, 387.51904f, 326.76562f);
                path.CloseFigure();
                // Orange at alpha 63 of 255 (about 25 percent) over the gradient.
                brush = new System.Drawing.SolidBrush( System.Drawing.Color.FromArgb(63, 255, 153, 0));
                path.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
                g.FillPath(brush, path);
                if(brush != null) brush.Dispose();
                path.Reset();
                path.StartFigure();
                path.AddLine( 377.37744f, 324.3672f, 373.14697f, 330.25098f);
                path.AddLine( 368.91455f, 324.3672f, 377.37744f, 324.3672f);
                path.CloseFigure();
                // Opaque black triangle drawn last, identical in position to btnDecUp's.
                brush = new System.Drawing.SolidBrush( System.Drawing.Color.FromArgb(255, 0, 0, 0));
                path.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
                g.FillPath(brush, path);
                if(brush != null) brush.Dispose();
                path.Reset();
                // Released after all layers; the caller's transform is restored afterwards.
                if(pen != null) pen.Dispose();
                if(path2 != null) path2.Dispose();
                if(path != null) path.Dispose();
                g.Transform = originalTransform;
            }

            /// <summary>
            /// A new empty array on every call, so this button has no child graphics.
            /// </summary>
            public override IAIGraphicObject[] Children {
                get {
                    IAIGraphicObject[] children = new IAIGraphicObject[0];
                    return children;
                }
            }

            /// <summary>
            /// Fixed name, stored as "btndecdwn" under the lower-cased keys the constructors use.
            /// </summary>
            public string Name {
                get { return "btnDecDwn"; }
            }

            /// <summary>
            /// The same composition as the other classes: own transform first, then each ancestor's
            /// up to a null parent, then m.
            /// </summary>
            public override System.Drawing.Drawing2D.Matrix Transform(System.Drawing.Drawing2D.Matrix m) {
                System.Drawing.Drawing2D.Matrix result = new System.Drawing.Drawing2D.Matrix();
                for(IAIGraphicObject gobj = this; gobj != null; gobj = gobj.Parent) {
                    result.Multiply(gobj.RelativeTransform(), System.Drawing.Drawing2D.MatrixOrder.Append);
                }
                result.Multiply( m, System.Drawing.Drawing2D.MatrixOrder.Append);
                return result;
            }
        }
    }
}

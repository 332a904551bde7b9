/*
 * Draws a small button shape with GDI+: a rounded outline stroked three times and a
 * downward-pointing filled triangle, all at fixed coordinates placed on screen by a transform
 * built from the object's parent chain. The constructor stores the parent, marks the object
 * visible, fills pathCache with outline and triangle figures that lie just around the painted
 * shapes, and builds a lookup table keyed by lowercased child names. Paint builds its own path
 * from Bezier curves on each call, sets g.Transform from Transform(t) and puts the saved transform
 * back before returning. Transform composes RelativeTransform of this object and of each ancestor
 * reached through Parent, then appends the caller's matrix.
 */
using System.Drawing.Drawing2D;


namespace PWRMPK.PaintingNameSpace {
    public partial class PWRDisplayGraphic : Common, IAIGraphicObject {
        public partial class BW_Line_ArtInfo : Common, IAIGraphicObject  {
            /// <summary>
            /// Leaf graphic object nested inside the line-art class; it has no children of its own
            /// and draws everything from hard-coded coordinates in its local space.
            /// </summary>
            public class BWButtonDecInfo : Common, IAIGraphicObject {
                /// <summary>
                /// Must run before Paint or Transform, because Transform walks the Parent chain
                /// that starts from the parent stored here.
                /// </summary>
                public BWButtonDecInfo(IAIGraphicObject parentObj) {
                    // Transform climbs from this object through Parent until it reaches null, so
                    // this value decides which ancestors' transforms are composed.
                    this.parent = parentObj;
                    // Paint returns at once without drawing when IsVisible is false, so the object
                    // starts out drawable.
                    this.isVisible = true;

                    // Filled with several closed figures; in this class only the constructor adds
                    // to it.
                    pathCache = new GraphicsPath();
                    // Outer ring: each AddLine adds two points and GraphicsPath joins consecutive
                    // segments of one figure, so these calls form one polygon spanning x 358.77 to
                    // 388.03 and y 317.65 to 335.90, about half a unit outside the outline Paint
                    // draws (x 359.26 to 387.52, y 318.13 to 335.40).
                    pathCache.StartFigure();
                    pathCache.AddLine(388.02710f, 326.77500f, 387.84308f, 328.77274f);
                    pathCache.AddLine(387.28616f, 330.57608f, 386.38202f, 332.14502f);
                    pathCache.AddLine(385.21323f, 333.44666f, 383.78354f, 334.50568f);
                    pathCache.AddLine(382.17197f, 335.27185f, 380.35920f, 335.74475f);
                    // Straight bottom edge of the ring, from x 378.47 back to 368.33 at y 335.90;
                    // the top edge a few calls later runs the other way at y 317.65.
                    pathCache.AddLine(378.47050f, 335.90000f, 368.32944f, 335.90000f);
                    pathCache.AddLine(366.44077f, 335.74475f, 364.62800f, 335.27185f);
                    pathCache.AddLine(363.01642f, 334.50568f, 361.58673f, 333.44666f);
                    pathCache.AddLine(360.41794f, 332.14502f, 359.51376f, 330.57608f);
                    pathCache.AddLine(358.95685f, 328.77270f, 358.77286f, 326.77500f);
                    pathCache.AddLine(358.95685f, 324.77725f, 359.51376f, 322.97388f);
                    pathCache.AddLine(360.41790f, 321.40490f, 361.58673f, 320.10327f);
                    pathCache.AddLine(363.01642f, 319.04425f, 364.62800f, 318.27810f);
                    pathCache.AddLine(366.44077f, 317.80520f, 368.32944f, 317.64996f);
                    pathCache.AddLine(378.47050f, 317.64996f, 380.35920f, 317.80520f);
                    pathCache.AddLine(382.17197f, 318.27810f, 383.78354f, 319.04425f);
                    pathCache.AddLine(385.21323f, 320.10327f, 386.38202f, 321.40490f);
                    pathCache.AddLine(387.28616f, 322.97388f, 387.84308f, 324.77722f);
                    // Joins the last point (387.84, 324.78) back to the starting point (388.03,
                    // 326.78), closing the ring on its right side.
                    pathCache.CloseFigure();

                    // Inner ring made of short point pairs joined end to end; it spans x 359.77 to
                    // 387.03 and y 318.65 to 334.90, about half a unit inside the painted outline.
                    pathCache.StartFigure();
                    pathCache.AddLine(386.85208f, 324.92084f, 386.87222f, 325.02252f);
                    pathCache.AddLine(386.34723f, 323.32250f, 386.39175f, 323.42462f);
                    pathCache.AddLine(385.54175f, 321.94962f, 385.60294f, 322.03403f);
                    pathCache.AddLine(384.50296f, 320.80902f, 384.57736f, 320.87674f);
                    pathCache.AddLine(383.22736f, 319.87674f, 383.31030f, 319.92654f);
                    pathCache.AddLine(381.78530f, 319.20157f, 381.87378f, 319.23380f);
                    pathCache.AddLine(380.14877f, 318.78378f, 380.23400f, 318.79828f);
                    pathCache.AddLine(378.40900f, 318.64830f, 378.44998f, 318.65000f);
                    pathCache.AddLine(368.34998f, 318.65000f, 368.39093f, 318.64830f);
                    pathCache.AddLine(366.56595f, 318.79828f, 366.65118f, 318.78378f);
                    pathCache.AddLine(364.92618f, 319.23380f, 365.01465f, 319.20157f);
                    pathCache.AddLine(363.48965f, 319.92654f, 363.57260f, 319.87674f);
                    pathCache.AddLine(362.22260f, 320.87674f, 362.29700f, 320.80902f);
                    pathCache.AddLine(361.19700f, 322.03403f, 361.25818f, 321.94962f);
                    pathCache.AddLine(360.40817f, 323.42462f, 360.45270f, 323.32250f);
                    pathCache.AddLine(359.92770f, 325.02252f, 359.94785f, 324.92084f);
                    // Leftmost part of the inner ring: a short vertical step at x 359.77; the
                    // matching step at x 387.03 closes the right side.
                    pathCache.AddLine(359.77286f, 326.82083f, 359.77286f, 326.72913f);
                    pathCache.AddLine(359.94785f, 328.62912f, 359.92770f, 328.52744f);
                    pathCache.AddLine(360.45270f, 330.22745f, 360.40817f, 330.12534f);
                    pathCache.AddLine(361.25818f, 331.60030f, 361.19700f, 331.51590f);
                    pathCache.AddLine(362.29700f, 332.74090f, 362.22260f, 332.67320f);
                    pathCache.AddLine(363.57260f, 333.67320f, 363.48965f, 333.62340f);
                    pathCache.AddLine(365.01465f, 334.34842f, 364.92618f, 334.31616f);
                    pathCache.AddLine(366.65118f, 334.76617f, 366.56595f, 334.75168f);
                    pathCache.AddLine(368.39093f, 334.90167f, 368.34998f, 334.89996f);
                    pathCache.AddLine(378.44998f, 334.89996f, 378.40900f, 334.90167f);
                    pathCache.AddLine(380.23400f, 334.75168f, 380.14877f, 334.76617f);
                    pathCache.AddLine(381.87378f, 334.31616f, 381.78530f, 334.34842f);
                    pathCache.AddLine(383.31030f, 333.62340f, 383.22736f, 333.67320f);
                    pathCache.AddLine(384.57736f, 332.67320f, 384.50296f, 332.74090f);
                    pathCache.AddLine(385.60294f, 331.51590f, 385.54175f, 331.60030f);
                    pathCache.AddLine(386.39175f, 330.12534f, 386.34723f, 330.22745f);
                    pathCache.AddLine(386.87222f, 328.52744f, 386.85208f, 328.62912f);
                    pathCache.AddLine(387.02710f, 326.72913f, 387.02710f, 326.82083f);
                    pathCache.CloseFigure();

                    // Same point list as the first outer figure; GraphicsPath keeps each figure
                    // separately, so this adds that outline again as a new figure.
                    pathCache.StartFigure();
                    pathCache.AddLine(388.02710f, 326.77500f, 387.84308f, 328.77274f);
                    pathCache.AddLine(387.28616f, 330.57608f, 386.38202f, 332.14502f);
                    pathCache.AddLine(385.21323f, 333.44666f, 383.78354f, 334.50568f);
                    pathCache.AddLine(382.17197f, 335.27185f, 380.35920f, 335.74475f);
                    pathCache.AddLine(378.47050f, 335.90000f, 368.32944f, 335.90000f);
                    pathCache.AddLine(366.44077f, 335.74475f, 364.62800f, 335.27185f);
                    pathCache.AddLine(363.01642f, 334.50568f, 361.58673f, 333.44666f);
                    pathCache.AddLine(360.41794f, 332.14502f, 359.51376f, 330.57608f);
                    pathCache.AddLine(358.95685f, 328.77270f, 358.77286f, 326.77500f);
                    pathCache.AddLine(358.95685f, 324.77725f, 359.51376f, 322.97388f);
                    pathCache.AddLine(360.41790f, 321.40490f, 361.58673f, 320.10327f);
                    pathCache.AddLine(363.01642f, 319.04425f, 364.62800f, 318.27810f);
                    pathCache.AddLine(366.44077f, 317.80520f, 368.32944f, 317.64996f);
                    pathCache.AddLine(378.47050f, 317.64996f, 380.35920f, 317.80520f);
                    pathCache.AddLine(382.17197f, 318.27810f, 383.78354f, 319.04425f);
                    pathCache.AddLine(385.21323f, 320.10327f, 386.38202f, 321.40490f);
                    pathCache.AddLine(387.28616f, 322.97388f, 387.84308f, 324.77722f);
                    pathCache.CloseFigure();

                    // Same point list as the first inner figure, added again as its own closed
                    // figure.
                    pathCache.StartFigure();
                    pathCache.AddLine(386.85208f, 324.92084f, 386.87222f, 325.02252f);
                    pathCache.AddLine(386.34723f, 323.32250f, 386.39175f, 323.42462f);
                    pathCache.AddLine(385.54175f, 321.94962f, 385.60294f, 322.03403f);
                    pathCache.AddLine(384.50296f, 320.80902f, 384.57736f, 320.87674f);
                    pathCache.AddLine(383.22736f, 319.87674f, 383.31030f, 319.92654f);
                    pathCache.AddLine(381.78530f, 319.20157f, 381.87378f, 319.23380f);
                    pathCache.AddLine(380.14877f, 318.78378f, 380.23400f, 318.79828f);
                    pathCache.AddLine(378.40900f, 318.64830f, 378.44998f, 318.65000f);
                    pathCache.AddLine(368.34998f, 318.65000f, 368.39093f, 318.64830f);
                    pathCache.AddLine(366.56595f, 318.79828f, 366.65118f, 318.78378f);
                    pathCache.AddLine(364.92618f, 319.23380f, 365.01465f, 319.20157f);
                    pathCache.AddLine(363.48965f, 319.92654f, 363.57260f, 319.87674f);
                    pathCache.AddLine(362.22260f, 320.87674f, 362.29700f, 320.80902f);
                    pathCache.AddLine(361.19700f, 322.03403f, 361.25818f, 321.94962f);
                    pathCache.AddLine(360.40817f, 323.42462f, 360.45270f, 323.32250f);
                    pathCache.AddLine(359.92770f, 325.02252f, 359.94785f, 324.92084f);
                    pathCache.AddLine(359.77286f, 326.82083f, 359.77286f, 326.72913f);
                    pathCache.AddLine(359.94785f, 328.62912f, 359.92770f, 328.52744f);
                    pathCache.AddLine(360.45270f, 330.22745f, 360.40817f, 330.12534f);
                    pathCache.AddLine(361.25818f, 331.60030f, 361.19700f, 331.51590f);
                    pathCache.AddLine(362.29700f, 332.74090f, 362.22260f, 332.67320f);
                    pathCache.AddLine(363.57260f, 333.67320f, 363.48965f, 333.62340f);
                    pathCache.AddLine(365.01465f, 334.34842f, 364.92618f, 334.31616f);
                    pathCache.AddLine(366.65118f, 334.76617f, 366.56595f, 334.75168f);
                    pathCache.AddLine(368.39093f, 334.90167f, 368.34998f, 334.89996f);
                    pathCache.AddLine(378.44998f, 334.89996f, 378.40900f, 334.90167f);
                    pathCache.AddLine(380.23400f, 334.75168f, 380.14877f, 334.76617f);
                    pathCache.AddLine(381.87378f, 334.31616f, 381.78530f, 334.34842f);
                    pathCache.AddLine(383.31030f, 333.62340f, 383.22736f, 333.67320f);
                    pathCache.AddLine(384.57736f, 332.67320f, 384.50296f, 332.74090f);
                    pathCache.AddLine(385.60294f, 331.51590f, 385.54175f, 331.60030f);
                    pathCache.AddLine(386.39175f, 330.12534f, 386.34723f, 330.22745f);
                    pathCache.AddLine(386.87222f, 328.52744f, 386.85208f, 328.62912f);
                    pathCache.AddLine(387.02710f, 326.72913f, 387.02710f, 326.82083f);
                    pathCache.CloseFigure();

                    // The outer point list once more, as another separate figure.
                    pathCache.StartFigure();
                    pathCache.AddLine(388.02710f, 326.77500f, 387.84308f, 328.77274f);
                    pathCache.AddLine(387.28616f, 330.57608f, 386.38202f, 332.14502f);
                    pathCache.AddLine(385.21323f, 333.44666f, 383.78354f, 334.50568f);
                    pathCache.AddLine(382.17197f, 335.27185f, 380.35920f, 335.74475f);
                    pathCache.AddLine(378.47050f, 335.90000f, 368.32944f, 335.90000f);
                    pathCache.AddLine(366.44077f, 335.74475f, 364.62800f, 335.27185f);
                    pathCache.AddLine(363.01642f, 334.50568f, 361.58673f, 333.44666f);
                    pathCache.AddLine(360.41794f, 332.14502f, 359.51376f, 330.57608f);
                    pathCache.AddLine(358.95685f, 328.77270f, 358.77286f, 326.77500f);
                    pathCache.AddLine(358.95685f, 324.77725f, 359.51376f, 322.97388f);
                    pathCache.AddLine(360.41790f, 321.40490f, 361.58673f, 320.10327f);
                    pathCache.AddLine(363.01642f, 319.04425f, 364.62800f, 318.27810f);
                    pathCache.AddLine(366.44077f, 317.80520f, 368.32944f, 317.64996f);
                    pathCache.AddLine(378.47050f, 317.64996f, 380.35920f, 317.80520f);
                    pathCache.AddLine(382.17197f, 318.27810f, 383.78354f, 319.04425f);
                    pathCache.AddLine(385.21323f, 320.10327f, 386.38202f, 321.40490f);
                    pathCache.AddLine(387.28616f, 322.97388f, 387.84308f, 324.77722f);
                    pathCache.CloseFigure();

                    // The inner point list once more, as another separate figure.
                    pathCache.StartFigure();
                    pathCache.AddLine(386.85208f, 324.92084f, 386.87222f, 325.02252f);
                    pathCache.AddLine(386.34723f, 323.32250f, 386.39175f, 323.42462f);
                    pathCache.AddLine(385.54175f, 321.94962f, 385.60294f, 322.03403f);
                    pathCache.AddLine(384.50296f, 320.80902f, 384.57736f, 320.87674f);
                    pathCache.AddLine(383.22736f, 319.87674f, 383.31030f, 319.92654f);
                    pathCache.AddLine(381.78530f, 319.20157f, 381.87378f, 319.23380f);
                    pathCache.AddLine(380.14877f, 318.78378f, 380.23400f, 318.79828f);
                    pathCache.AddLine(378.40900f, 318.64830f, 378.44998f, 318.65000f);
                    pathCache.AddLine(368.34998f, 318.65000f, 368.39093f, 318.64830f);
                    pathCache.AddLine(366.56595f, 318.79828f, 366.65118f, 318.78378f);
                    pathCache.AddLine(364.92618f, 319.23380f, 365.01465f, 319.20157f);
                    pathCache.AddLine(363.48965f, 319.92654f, 363.57260f, 319.87674f);
                    pathCache.AddLine(362.22260f, 320.87674f, 362.29700f, 320.80902f);
                    pathCache.AddLine(361.19700f, 322.03403f, 361.25818f, 321.94962f);
                    pathCache.AddLine(360.40817f, 323.42462f, 360.45270f, 323.32250f);
                    pathCache.AddLine(359.92770f, 325.02252f, 359.94785f, 324.92084f);
                    pathCache.AddLine(359.77286f, 326.82083f, 359.77286f, 326.72913f);
                    pathCache.AddLine(359.94785f, 328.62912f, 359.92770f, 328.52744f);
                    pathCache.AddLine(360.45270f, 330.22745f, 360.40817f, 330.12534f);
                    pathCache.AddLine(361.25818f, 331.60030f, 361.19700f, 331.51590f);
                    pathCache.AddLine(362.29700f, 332.74090f, 362.22260f, 332.67320f);
                    pathCache.AddLine(363.57260f, 333.67320f, 363.48965f, 333.62340f);
                    pathCache.AddLine(365.01465f, 334.34842f, 364.92618f, 334.31616f);
                    pathCache.AddLine(366.65118f, 334.76617f, 366.56595f, 334.75168f);
                    pathCache.AddLine(368.39093f, 334.90167f, 368.34998f, 334.89996f);
                    pathCache.AddLine(378.44998f, 334.89996f, 378.40900f, 334.90167f);
                    pathCache.AddLine(380.23400f, 334.75168f, 380.14877f, 334.76617f);
                    pathCache.AddLine(381.87378f, 334.31616f, 381.78530f, 334.34842f);
                    pathCache.AddLine(383.31030f, 333.62340f, 383.22736f, 333.67320f);
                    pathCache.AddLine(384.57736f, 332.67320f, 384.50296f, 332.74090f);
                    pathCache.AddLine(385.60294f, 331.51590f, 385.54175f, 331.60030f);
                    pathCache.AddLine(386.39175f, 330.12534f, 386.34723f, 330.22745f);
                    pathCache.AddLine(386.87222f, 328.52744f, 386.85208f, 328.62912f);
                    pathCache.AddLine(387.02710f, 326.72913f, 387.02710f, 326.82083f);
                    pathCache.CloseFigure();

                    // Triangle with vertices (377.38, 324.37), (373.15, 330.25) and (368.91,
                    // 324.37), the same points Paint fills; in local coordinates the apex has the
                    // larger y, below the flat top edge, and the second AddLine ends on the start
                    // point so CloseFigure adds no length.
                    pathCache.StartFigure();
                    pathCache.AddLine(377.37744f, 324.36720f, 373.14697f, 330.25098f);
                    pathCache.AddLine(368.91455f, 324.36720f, 377.37744f, 324.36720f);
                    pathCache.CloseFigure();

                    pathCache.StartFigure();
                    // Larger triangle around the first: its top sits at y 323.87 instead of
                    // 324.37, its apex at 331.11 instead of 330.25, and it spans x 367.94 to
                    // 378.35 instead of 368.91 to 377.38.
                    pathCache.AddLine(378.35275f, 323.86716f, 373.14706f, 331.10733f);
                    pathCache.AddLine(373.14706f, 331.10733f, 367.93893f, 323.86716f);
                    pathCache.CloseFigure();

                    pathCache.StartFigure();
                    // Six-point figure lying along the first triangle's edges, from (368.91,
                    // 324.87) up to (369.32, 324.08), across the apex pair near y 329.96 and back
                    // to (377.38, 324.87).
                    pathCache.AddLine(368.91455f, 324.86720f, 369.32043f, 324.07520f);
                    pathCache.AddLine(373.55286f, 329.95898f, 372.74100f, 329.95908f);
                    pathCache.AddLine(376.97147f, 324.07530f, 377.37744f, 324.86720f);
                    pathCache.CloseFigure();
                    // Table from lowercased child name to child object, so a lookup that
                    // lowercases its key finds a child whatever case its Name uses.
                    this.hash = new System.Collections.Hashtable();
                    // Children returns an empty array here, so the loop body does not run and the
                    // table stays empty; with children, Hashtable.Add would throw
                    // ArgumentException for two names that differ only in case, and a null Name
                    // would fail at ToLower.
                    foreach (IAIGraphicObject child in this.Children) {
                        this.hash.Add(child.Name.ToLower(), child);
                    }
                }
                #region IAIGraphicObject Members

                /// <summary>
                /// Draws the shapes in order: the rounded outline at width 0.4821, the same outline
                /// at 0.9642 in opaque black, again at 0.9642 in translucent black, then the
                /// triangle filled and stroked; one path, pen and brush are reused, and g.Transform
                /// is restored at the end.
                /// </summary>
                public override void Paint(System.Drawing.Graphics g, System.Drawing.Drawing2D.Matrix t) {
                    // Invisible objects leave g untouched, including its transform and smoothing
                    // settings.
                    if (!this.IsVisible) {
                        return;
                    }
                    // Single path object rebuilt for each shape; Reset between shapes clears the
                    // previous points so figures do not pile up.
                    System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
                    System.Drawing.Drawing2D.GraphicsPath gp2 = null;
                    System.Drawing.Pen gpen = null;
                    System.Drawing.Brush gbrush = null;
                    // Copy of the caller's transform, assigned back to g as the last step so
                    // drawing after this object uses the caller's coordinates.
                    System.Drawing.Drawing2D.Matrix mtx = g.Transform.Clone();
                    // SmoothingMode.Invalid acts as a marker for leaving g's current smoothing
                    // alone; any other value is applied.
                    if ((this.SmoothingMode != SmoothingMode.Invalid)) {
                        g.SmoothingMode = this.SmoothingMode;
                    }
                    // TextRenderingHint.SystemDefault likewise leaves g's current hint in place.
                    if ((this.TextRenderingHint != System.Drawing.Text.TextRenderingHint.SystemDefault)) {
                        g.TextRenderingHint = this.TextRenderingHint;
                    }
                    // From here on every hard-coded coordinate is in this object's local space,
                    // mapped through its own, its ancestors' and the caller's transforms.
                    g.Transform = Transform(t);
                    // Four Bezier curves in one figure; GDI+ joins curves whose end and start
                    // differ with a straight line, so the gap from (378.44, 335.40) to (368.33,
                    // 335.40) becomes the bottom edge and the matching gap at y 318.13 the top
                    // edge, with rounded ends meeting at y 326.77.
                    gp.StartFigure();
                    gp.AddBezier(387.51904f, 326.76562f, 387.51904f, 332.08398f, 383.45508f, 335.39844f, 378.44287f, 335.39844f);
                    gp.AddBezier(368.33496f, 335.39844f, 363.32275f, 335.39844f, 359.25928f, 332.08398f, 359.25928f, 326.76562f);
                    gp.AddBezier(359.25928f, 326.76562f, 359.25928f, 321.44530f, 363.32275f, 318.13280f, 368.33496f, 318.13280f);
                    gp.AddBezier(378.44287f, 318.13280f, 383.45508f, 318.13280f, 387.51904f, 321.44530f, 387.51904f, 326.76562f);
                    // Zero-length line from the closing point to itself; the last curve already
                    // ends at the start point (387.52, 326.77), so CloseFigure adds no visible
                    // segment.
                    gp.AddLine(387.51904f, 326.76562f, 387.51904f, 326.76562f);
                    gp.CloseFigure();
                    // gpen is null only before the first stroke; later checks find a pen and reuse
                    // it, and every pass sets each pen property again so nothing carries over
                    // unintentionally.
                    if ((gpen == null)) {
                        gpen = new System.Drawing.Pen(System.Drawing.Color.Red);
                    }
                    // FromArgb takes alpha first: alpha 255 with red, green and blue at 0 is
                    // opaque black.
                    gpen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
                    gpen.MiterLimit = 4.00000f;
                    gpen.LineJoin = System.Drawing.Drawing2D.LineJoin.Miter;
                    gpen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
                    gpen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
                    // Thinnest stroke of the outline; the next two passes use 0.9642, twice this
                    // width.
                    gpen.Width = 0.48209999f;
                    gpen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    g.DrawPath(gpen, gp);
                    // Empties the path so the same outline can be rebuilt for the next pass.
                    gp.Reset();
                    gp.StartFigure();
                    gp.AddBezier(387.51904f, 326.76562f, 387.51904f, 332.08398f, 383.45508f, 335.39844f, 378.44287f, 335.39844f);
                    gp.AddBezier(368.33496f, 335.39844f, 363.32275f, 335.39844f, 359.25928f, 332.08398f, 359.25928f, 326.76562f);
                    gp.AddBezier(359.25928f, 326.76562f, 359.25928f, 321.44530f, 363.32275f, 318.13280f, 368.33496f, 318.13280f);
                    gp.AddBezier(378.44287f, 318.13280f, 383.45508f, 318.13280f, 387.51904f, 321.44530f, 387.51904f, 326.76562f);
                    gp.AddLine(387.51904f, 326.76562f, 387.51904f, 326.76562f);
                    gp.CloseFigure();
                    if ((gpen == null)) {
                        gpen = new System.Drawing.Pen(System.Drawing.Color.Red);
                    }
                    gpen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
                    gpen.MiterLimit = 4.00000f;
                    gpen.LineJoin = System.Drawing.Drawing2D.LineJoin.Miter;
                    gpen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
                    gpen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
                    // Second pass over the identical outline at double width, drawn on top of the
                    // first stroke.
                    gpen.Width = 0.96419999f;
                    gpen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    g.DrawPath(gpen, gp);
                    gp.Reset();
                    gp.StartFigure();
                    gp.AddBezier(387.51904f, 326.76562f, 387.51904f, 332.08398f, 383.45508f, 335.39844f, 378.44287f, 335.39844f);
                    gp.AddBezier(368.33496f, 335.39844f, 363.32275f, 335.39844f, 359.25928f, 332.08398f, 359.25928f, 326.76562f);
                    gp.AddBezier(359.25928f, 326.76562f, 359.25928f, 321.44530f, 363.32275f, 318.13280f, 368.33496f, 318.13280f);
                    gp.AddBezier(378.44287f, 318.13280f, 383.45508f, 318.13280f, 387.51904f, 321.44530f, 387.51904f, 326.76562f);
                    gp.AddLine(387.51904f, 326.76562f, 387.51904f, 326.76562f);
                    gp.CloseFigure();
                    if ((gpen == null)) {
                        gpen = new System.Drawing.Pen(System.Drawing.Color.Red);
                    }
                    // Alpha 63 of 255, roughly a quarter opaque, so this black stroke blends with
                    // what lies beneath it.
                    gpen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
                    gpen.MiterLimit = 4.00000f;
                    gpen.LineJoin = System.Drawing.Drawing2D.LineJoin.Miter;
                    gpen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
                    gpen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
                    gpen.Width = 0.96419999f;
                    gpen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    g.DrawPath(gpen, gp);
                    gp.Reset();
                    gp.StartFigure();
                    // Same triangle as the first triangle figure in pathCache: flat top at y
                    // 324.37 from x 368.91 to 377.38, apex at (373.15, 330.25).
                    gp.AddLine(377.37744f, 324.36720f, 373.14697f, 330.25098f);
                    gp.AddLine(368.91455f, 324.36720f, 377.37744f, 324.36720f);
                    gp.CloseFigure();
                    // Brush lives only for this one fill and is disposed right after it.
                    gbrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))));
                    // For a simple triangle that does not cross itself, Winding and Alternate fill
                    // the same area.
                    gp.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
                    g.FillPath(gbrush, gp);
                    if ((gbrush != null)) {
                        gbrush.Dispose();
                    }
                    // The pen already exists at this point, so this branch is skipped and the pen
                    // is reconfigured instead.
                    if ((gpen == null)) {
                        gpen = new System.Drawing.Pen(System.Drawing.Color.Red);
                    }
                    gpen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
                    gpen.MiterLimit = 4.00000f;
                    gpen.LineJoin = System.Drawing.Drawing2D.LineJoin.Miter;
                    gpen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
                    gpen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
                    gpen.Width = 0.96419999f;
                    gpen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    // Strokes the triangle's edges in opaque black at 0.9642 on top of the fill.
                    g.DrawPath(gpen, gp);
                    gp.Reset();
                    // Pen and path belong to this call and are released here; gp2 stays null
                    // throughout Paint, so its check does nothing.
                    if ((gpen != null)) {
                        gpen.Dispose();
                    }
                    if ((gp2 != null)) {
                        gp2.Dispose();
                    }
                    if ((gp != null)) {
                        gp.Dispose();
                    }
                    // Restores the transform saved at the start; smoothing mode and text hint set
                    // earlier stay as they are on g.
                    g.Transform = mtx;
                }

                /// <summary>
                /// Returns a new zero-length array on each read, so this object acts as a leaf and
                /// callers that walk Children find nothing below it.
                /// </summary>
                public override IAIGraphicObject[] Children {
                    get {
                        IAIGraphicObject[] children = new IAIGraphicObject[0];
                        return children;
                    }
                }

                /// <summary>
                /// Fixed name; its lowercased form, "bwbuttondec", is the key a table built like
                /// the one in the constructor would use.
                /// </summary>
                public string Name {
                    get {
                        return "BWButtonDec";
                    }
                }

                /// <summary>
                /// Multiply the matrix code to root by the specific "m" value.
                /// </summary>
                public override System.Drawing.Drawing2D.Matrix Transform(System.Drawing.Drawing2D.Matrix m) {
                    // Starts from the identity matrix so the product holds only the transforms
                    // multiplied in below.
                    Matrix t = new Matrix();
                    // Walks from this object up through each Parent; the chain must end in a null
                    // Parent for the loop to stop.
                    for (IAIGraphicObject curr_anc = this; curr_anc != null; curr_anc = curr_anc.Parent) {
                        // Append applies each newly multiplied transform after those already
                        // collected, so a point is mapped first by this object's own transform,
                        // then its parent's, and so on up to the root; for example, with identity
                        // relative transforms and a caller matrix that shifts by (10, 0), the apex
                        // (373.15, 330.25) ends up at (383.15, 330.25).
                        t.Multiply(curr_anc.RelativeTransform(), MatrixOrder.Append);
                    }
                    // The caller's matrix is applied last, after the root's own transform.
                    t.Multiply(m, MatrixOrder.Append);
                    // Returns a new Matrix on each call; Paint assigns it to g.Transform.
                    return t;
                }

                #endregion

            }
        }
    }
}

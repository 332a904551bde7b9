/*
 * Draws the increment and decrement buttons of PWRDisplayGraphic as nested graphic objects. Each
 * button is a small horizontal pill with a black triangle, drawn in fixed drawing coordinates.
 * Paint puts each layer into one reusable GraphicsPath, in this order: thin outline, vertical
 * gradient fill, translucent tint of the same hue, then the triangle, resetting the path between
 * layers. Before drawing, it combines the object's own transform with those of all its parents and
 * the caller's matrix, and it puts the caller's transform back when done. The constructors store
 * the parent, start hidden, prebuild a pathCache of the same shapes plus two outline polygons, and
 * index children by lowercase name, an index that stays empty because Children returns no objects.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections;


namespace PWRMPK.PaintingNameSpace
{	
    public partial class PWRDisplayGraphic : Common, IAIGraphicObject
    {   
        public partial class btnIncUpInfo : Common ,IAIGraphicObject
            {

                #region IAIGraphicObject Members

                /// <summary>
                /// The matrix t is applied after this object's and every ancestor's relative
                /// transform, so it acts as the outermost transform. The geometry is rebuilt on
                /// every call rather than read from a cache.
                /// </summary>
                public override void Paint(System.Drawing.Graphics g, System.Drawing.Drawing2D.Matrix t)
                {

                    // The return comes before any pen, brush or path is created, so nothing needs
                    // disposing on this path.
                    if (!this.IsVisible) return;

                    System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
                    System.Drawing.Drawing2D.GraphicsPath borderPath = null;
                    System.Drawing.Pen p = null;
                    System.Drawing.Brush brush = null;
                    System.Drawing.Drawing2D.ColorBlend myBlend = null;

                    // This copy of the caller's transform is put back at the end, so objects drawn
                    // on g afterwards are not drawn through this object's matrix.
                    System.Drawing.Drawing2D.Matrix originalTransform = g.Transform.Clone();

                    // Invalid means leave the Graphics setting alone. Any other value is applied
                    // to g and is not reset at the end, so it stays in effect for whatever the
                    // caller draws next.
                    if (SmoothingMode != System.Drawing.Drawing2D.SmoothingMode.Invalid)
                    {
                        g.SmoothingMode = this.SmoothingMode;
                    }
                    // SystemDefault plays the same role for the text hint. No text is drawn here,
                    // so a changed hint only affects later drawing on g.
                    if (TextRenderingHint != System.Drawing.Text.TextRenderingHint.SystemDefault)
                    {
                        g.TextRenderingHint = this.TextRenderingHint;
                    }

                    // This assignment replaces the current transform rather than multiplying it,
                    // so t must already hold whatever the caller wants outermost.
                    g.Transform = this.Transform(t);

                    // The pill is four cubic Béziers for the rounded ends. GraphicsPath joins each
                    // Bézier's end to the next one's start with a straight segment, which gives
                    // the flat edges at y 335.40 and y 318.13 between x 402.48 and 411.21. The
                    // closing AddLine has equal start and end points, so it adds no length. The
                    // shape spans about 28.26 units (x 392.71 to 420.98) by 17.27 units (y 318.13
                    // to 335.40).
                    path.StartFigure();
                    path.AddBezier(420.97656F, 326.76562F, 420.97656F, 332.08398F, 416.6045F, 335.39844F, 411.2129F, 335.39844F);
                    path.AddBezier(402.47754F, 335.39844F, 397.08594F, 335.39844F, 392.71484F, 332.08398F, 392.71484F, 326.76562F);
                    path.AddBezier(392.71484F, 326.76562F, 392.71484F, 321.4453F, 397.08594F, 318.1328F, 402.47754F, 318.1328F);
                    path.AddBezier(411.2129F, 318.1328F, 416.6045F, 318.1328F, 420.97656F, 321.4453F, 420.97656F, 326.76562F);
                    path.AddLine(420.97656F, 326.76562F, 420.97656F, 326.76562F);
                    path.CloseFigure();

                    // p is always null at this point, so a new pen is always made, and the Red is
                    // overwritten on the next line.
                    if (p == null)
                    {
                        p = new System.Drawing.Pen(System.Drawing.Color.Red);
                    }
                    // The outline is opaque blue. Its 0.5 width is in drawing units, so it is
                    // scaled by g.Transform.
                    p.Color = System.Drawing.Color.FromArgb(255, 81, 166, 255);
                    p.MiterLimit = 4F;
                    p.LineJoin = System.Drawing.Drawing2D.LineJoin.Miter;
                    p.StartCap = System.Drawing.Drawing2D.LineCap.Flat; p.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
                    p.Width = 0.5F;
                    p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    g.DrawPath(p, path);
                    // Reset removes all figures so the same path object can carry the next layer,
                    // which is why the pill is added again below.
                    path.Reset();

                    path.StartFigure();
                    path.AddBezier(420.97656F, 326.76562F, 420.97656F, 332.08398F, 416.6045F, 335.39844F, 411.2129F, 335.39844F);
                    path.AddBezier(402.47754F, 335.39844F, 397.08594F, 335.39844F, 392.71484F, 332.08398F, 392.71484F, 326.76562F);
                    path.AddBezier(392.71484F, 326.76562F, 392.71484F, 321.4453F, 397.08594F, 318.1328F, 402.47754F, 318.1328F);
                    path.AddBezier(411.2129F, 318.1328F, 416.6045F, 318.1328F, 420.97656F, 321.4453F, 420.97656F, 326.76562F);
                    path.AddLine(420.97656F, 326.76562F, 420.97656F, 326.76562F);
                    path.CloseFigure();
                    // The gradient runs almost vertically from y 289.00 to 364.98, about 75.98
                    // units, far beyond the pill. Inside the pill, the top edge y 318.13 falls at
                    // (318.13−289.00)/75.98 ≈ 0.38 along the gradient and the bottom edge y 335.40
                    // at about 0.61. So only that stretch of the blend shows, which holds the
                    // coloured stops 0.39, 0.48 and 0.60. The White and Black passed here are
                    // replaced by InterpolationColors below.
                    brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.PointF(406.60397F, 288.99576F), new System.Drawing.PointF(407.09106F, 364.9781F), System.Drawing.Color.White, System.Drawing.Color.Black);
                    if (myBlend == null)
                    {
                        myBlend = new System.Drawing.Drawing2D.ColorBlend();
                    }
                    // GDI+ rejects a blend unless Positions and Colors have the same length,
                    // Positions starts at 0 and Positions ends at 1.
                    myBlend.Positions = new float[7];
                    myBlend.Positions[0] = 0F;
                    myBlend.Positions[1] = 0.3719435F;
                    myBlend.Positions[2] = 0.38987142F;
                    myBlend.Positions[3] = 0.4827339F;
                    myBlend.Positions[4] = 0.597323F;
                    myBlend.Positions[5] = 0.6280565F;
                    myBlend.Positions[6] = 1F;
                    // tempVar refers to the same object as myBlend, so setting its Colors fills in
                    // the blend that is then handed to the brush.
                    System.Drawing.Drawing2D.ColorBlend tempVar = myBlend;
                    System.Drawing.Color[] tempVar2 = new System.Drawing.Color[7];
                    // The first two stops (white) and the last two (black) make solid bands at
                    // each end, which lie outside the pill. Between them the colour runs light
                    // blue, then the outline's blue, then dark blue.
                    tempVar2[0] = System.Drawing.Color.FromArgb(255, 255, 255, 255);
                    tempVar2[1] = System.Drawing.Color.FromArgb(255, 255, 255, 255);
                    tempVar2[2] = System.Drawing.Color.FromArgb(255, 191, 222, 255);
                    tempVar2[3] = System.Drawing.Color.FromArgb(255, 128, 190, 255);
                    tempVar2[4] = System.Drawing.Color.FromArgb(255, 64, 95, 127);
                    tempVar2[5] = System.Drawing.Color.FromArgb(255, 0, 0, 0);
                    tempVar2[6] = System.Drawing.Color.FromArgb(255, 0, 0, 0);
                    tempVar.Colors = tempVar2;
                    ((System.Drawing.Drawing2D.LinearGradientBrush)brush).InterpolationColors = myBlend;
                    // With one closed figure that does not cross itself, Winding and Alternate
                    // fill the same area.
                    path.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
                    g.FillPath(brush, path);
                    // Each brush is disposed right after its fill, because the variable is then
                    // reassigned to a new brush for the next layer.
                    if (brush != null)
                        brush.Dispose();
                    path.Reset();

                    path.StartFigure();
                    path.AddBezier(420.97656F, 326.76562F, 420.97656F, 332.08398F, 416.6045F, 335.39844F, 411.2129F, 335.39844F);
                    path.AddBezier(402.47754F, 335.39844F, 397.08594F, 335.39844F, 392.71484F, 332.08398F, 392.71484F, 326.76562F);
                    path.AddBezier(392.71484F, 326.76562F, 392.71484F, 321.4453F, 397.08594F, 318.1328F, 402.47754F, 318.1328F);
                    path.AddBezier(411.2129F, 318.1328F, 416.6045F, 318.1328F, 420.97656F, 321.4453F, 420.97656F, 326.76562F);
                    path.AddLine(420.97656F, 326.76562F, 420.97656F, 326.76562F);
                    path.CloseFigure();
                    // Alpha 63 of 255 is about 25% opacity, in the outline's hue, laid over the
                    // gradient to tint it.
                    brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(63, 81, 166, 255));
                    path.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
                    g.FillPath(brush, path);
                    if (brush != null)
                        brush.Dispose();
                    path.Reset();

                    // The base runs from x 402.17 to 411.28 at y 329.25, and the apex is at
                    // (406.72, 323.37), the base's midpoint in x. The apex has the smaller y, so
                    // the triangle points up in untransformed coordinates. GraphicsPath joins the
                    // first line's end to the second line's start, which forms the right-hand
                    // slope.
                    path.StartFigure();
                    path.AddLine(402.17188F, 329.25F, 406.72266F, 323.3662F);
                    path.AddLine(411.2754F, 329.25F, 402.17188F, 329.25F);
                    path.CloseFigure();
                    brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(255, 0, 0, 0));
                    path.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
                    g.FillPath(brush, path);
                    if (brush != null)
                        brush.Dispose();
                    path.Reset();

                    // The pen and the path are released only here, because each was reused for
                    // several layers.
                    if (p != null)
                        p.Dispose();
                    if (borderPath != null)
                        borderPath.Dispose();
                    if (path != null)
                        path.Dispose();

                    // Putting back the saved copy makes this Paint leave g's transform as it found
                    // it, provided no exception occurs above.
                    g.Transform = originalTransform;

                }


                /// <summary>
                /// A new empty array is returned on every call, so this is a leaf, and any walk
                /// over its children visits nothing.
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
                /// This is a fixed identifier exposed through IAIGraphicObject. The constructors in
                /// this file key their child index by the lowercase form of such names, so this one
                /// would become "btnincup".
                /// </summary>
                public string Name
                {
                    get { return "btnIncUp"; }
                }
                #endregion
                #region Private Methods
                /// <summary>
                /// The loop walks from this object up through Parent until it reaches null,
                /// appending each RelativeTransform, and then appends m. With Append, later
                /// matrices act after earlier ones, so a point goes through this object's own
                /// transform first, then each ancestor's in turn, then m. For example, with an own
                /// translate of (10,0), a parent scale of 2 and an identity m, the point (1,1)
                /// becomes (11,1) and then (22,2). The Parent chain must end in null or the loop
                /// never stops.
                /// </summary>
                public override System.Drawing.Drawing2D.Matrix Transform(System.Drawing.Drawing2D.Matrix m)
                {

                    // The result starts as the identity, so with only identity transforms in the
                    // chain the result is just m.
                    System.Drawing.Drawing2D.Matrix tmp = new System.Drawing.Drawing2D.Matrix();
                    for (IAIGraphicObject o = this; o != null; o = o.Parent)
                    {
                        tmp.Multiply(o.RelativeTransform(), System.Drawing.Drawing2D.MatrixOrder.Append);
                    }
                    // m is appended last so that it acts outermost, after all the relative
                    // transforms.
                    tmp.Multiply(m, System.Drawing.Drawing2D.MatrixOrder.Append);
                    return tmp;
                }
                #endregion
            }
        /// <summary>
        /// An orange pill with the same geometry and upward-apex triangle as btnIncUpInfo. Its
        /// constructor also prebuilds pathCache.
        /// </summary>
        public class btnIncDwnInfo : Common ,IAIGraphicObject
            {

                #region IAIGraphicObject Members
                /// <summary>
                /// The constructor stores the parent, starts hidden, builds a five-figure pathCache
                /// and then fills the name index. The parent must be set before anything walks the
                /// transform chain.
                /// </summary>
                public btnIncDwnInfo(IAIGraphicObject parentObj)
                {
                    parent = parentObj;
                    // With isVisible false, Paint draws only once IsVisible becomes true.
                    isVisible = false;

                    // The first figure is a closed polygon of 34 points from 17 AddLine calls,
                    // with consecutive calls joined by GraphicsPath. It traces the pill about half
                    // a unit outside the painted one: x 392.22 to 421.50 and y 317.65 to 335.90,
                    // against the painted 392.71 to 420.98 and 318.13 to 335.40.
                    pathCache = new System.Drawing.Drawing2D.GraphicsPath();
                    pathCache.StartFigure();
                    pathCache.AddLine(421.50275F, 326.775F, 421.2914F, 328.78256F);
                    pathCache.AddLine(420.6808F, 330.58792F, 419.72345F, 332.15683F);
                    pathCache.AddLine(418.47565F, 333.45773F, 416.9435F, 334.51437F);
                    pathCache.AddLine(415.18524F, 335.27542F, 413.2793F, 335.7454F);
                    pathCache.AddLine(411.24396F, 335.9F, 402.48102F, 335.9F);
                    pathCache.AddLine(400.44565F, 335.7454F, 398.5397F, 335.27542F);
                    pathCache.AddLine(396.77954F, 334.51355F, 395.27502F, 333.45776F);
                    pathCache.AddLine(394.00287F, 332.1591F, 393.0442F, 330.58792F);
                    pathCache.AddLine(392.43353F, 328.78256F, 392.2222F, 326.775F);
                    pathCache.AddLine(392.43353F, 324.7674F, 393.0442F, 322.96204F);
                    pathCache.AddLine(394.00287F, 321.39084F, 395.27502F, 320.09216F);
                    pathCache.AddLine(396.77954F, 319.03638F, 398.5397F, 318.27454F);
                    pathCache.AddLine(400.44565F, 317.80457F, 402.48102F, 317.64996F);
                    pathCache.AddLine(411.24396F, 317.64996F, 413.2793F, 317.80457F);
                    pathCache.AddLine(415.18524F, 318.27454F, 416.9435F, 319.03555F);
                    pathCache.AddLine(418.47565F, 320.0922F, 419.72345F, 321.3931F);
                    pathCache.AddLine(420.6808F, 322.96204F, 421.2914F, 324.7674F);
                    pathCache.CloseFigure();

                    // The second figure is a polygon about one unit inside the first, at x 393.22
                    // to 420.50 and y 318.65 to 334.90. Most AddLine calls here are very short, so
                    // its long edges come from the joins between calls.
                    pathCache.StartFigure();
                    pathCache.AddLine(420.30273F, 324.92734F, 420.32632F, 325.0352F);
                    pathCache.AddLine(419.75134F, 323.33517F, 419.7982F, 323.4354F);
                    pathCache.AddLine(418.89816F, 321.9604F, 418.9641F, 322.04608F);
                    pathCache.AddLine(417.78912F, 320.82108F, 417.86612F, 320.88657F);
                    pathCache.AddLine(416.4161F, 319.88657F, 416.50137F, 319.93384F);
                    pathCache.AddLine(414.8264F, 319.20886F, 414.90527F, 319.23544F);
                    pathCache.AddLine(413.08026F, 318.78543F, 413.1621F, 318.79852F);
                    pathCache.AddLine(411.18713F, 318.64853F, 411.225F, 318.65F);
                    pathCache.AddLine(402.5F, 318.65F, 402.53784F, 318.64853F);
                    pathCache.AddLine(400.56284F, 318.79852F, 400.64468F, 318.78543F);
                    pathCache.AddLine(398.81967F, 319.23544F, 398.89856F, 319.20886F);
                    pathCache.AddLine(397.22357F, 319.93384F, 397.3122F, 319.88425F);
                    pathCache.AddLine(395.88718F, 320.88425F, 395.95715F, 320.82486F);
                    pathCache.AddLine(394.75717F, 322.04987F, 394.8268F, 321.9604F);
                    pathCache.AddLine(393.92682F, 323.4354F, 393.97363F, 323.33517F);
                    pathCache.AddLine(393.39862F, 325.0352F, 393.4222F, 324.92734F);
                    pathCache.AddLine(393.2222F, 326.82733F, 393.2222F, 326.72263F);
                    pathCache.AddLine(393.4222F, 328.62262F, 393.39862F, 328.51477F);
                    pathCache.AddLine(393.97363F, 330.21478F, 393.92682F, 330.11456F);
                    pathCache.AddLine(394.8268F, 331.58954F, 394.75717F, 331.50006F);
                    pathCache.AddLine(395.95715F, 332.72507F, 395.88718F, 332.66568F);
                    pathCache.AddLine(397.3122F, 333.66568F, 397.2236F, 333.61612F);
                    pathCache.AddLine(398.8986F, 334.34113F, 398.81967F, 334.3145F);
                    pathCache.AddLine(400.64468F, 334.76453F, 400.56284F, 334.75143F);
                    pathCache.AddLine(402.53784F, 334.90143F, 402.5F, 334.89996F);
                    pathCache.AddLine(411.225F, 334.89996F, 411.18713F, 334.90143F);
                    pathCache.AddLine(413.1621F, 334.75143F, 413.08026F, 334.76453F);
                    pathCache.AddLine(414.90527F, 334.3145F, 414.82635F, 334.34113F);
                    pathCache.AddLine(416.50134F, 333.61612F, 416.4161F, 333.66336F);
                    pathCache.AddLine(417.86612F, 332.66336F, 417.78912F, 332.72885F);
                    pathCache.AddLine(418.9641F, 331.50385F, 418.89816F, 331.5895F);
                    pathCache.AddLine(419.7982F, 330.11453F, 419.75134F, 330.21478F);
                    pathCache.AddLine(420.32632F, 328.51477F, 420.30273F, 328.62262F);
                    pathCache.AddLine(420.50275F, 326.72263F, 420.50275F, 326.82733F);
                    pathCache.CloseFigure();

                    // The third figure is the same Bézier pill that Paint draws, with the same
                    // coordinates.
                    pathCache.StartFigure();
                    pathCache.AddBezier(420.97656F, 326.76562F, 420.97656F, 332.08398F, 416.6045F, 335.39844F, 411.2129F, 335.39844F);
                    pathCache.AddBezier(402.47754F, 335.39844F, 397.08594F, 335.39844F, 392.71484F, 332.08398F, 392.71484F, 326.76562F);
                    pathCache.AddBezier(392.71484F, 326.76562F, 392.71484F, 321.4453F, 397.08594F, 318.1328F, 402.47754F, 318.1328F);
                    pathCache.AddBezier(411.2129F, 318.1328F, 416.6045F, 318.1328F, 420.97656F, 321.4453F, 420.97656F, 326.76562F);
                    pathCache.AddLine(420.97656F, 326.76562F, 420.97656F, 326.76562F);
                    pathCache.CloseFigure();

                    // The fourth figure has exactly the same coordinates as the third, so
                    // pathCache holds the pill twice, both traced in the same direction.
                    pathCache.StartFigure();
                    pathCache.AddBezier(420.97656F, 326.76562F, 420.97656F, 332.08398F, 416.6045F, 335.39844F, 411.2129F, 335.39844F);
                    pathCache.AddBezier(402.47754F, 335.39844F, 397.08594F, 335.39844F, 392.71484F, 332.08398F, 392.71484F, 326.76562F);
                    pathCache.AddBezier(392.71484F, 326.76562F, 392.71484F, 321.4453F, 397.08594F, 318.1328F, 402.47754F, 318.1328F);
                    pathCache.AddBezier(411.2129F, 318.1328F, 416.6045F, 318.1328F, 420.97656F, 321.4453F, 420.97656F, 326.76562F);
                    pathCache.AddLine(420.97656F, 326.76562F, 420.97656F, 326.76562F);
                    pathCache.CloseFigure();

                    // The fifth figure is the triangle, with the same points Paint fills.
                    pathCache.StartFigure();
                    pathCache.AddLine(402.17188F, 329.25F, 406.72266F, 323.3662F);
                    pathCache.AddLine(411.2754F, 329.25F, 402.17188F, 329.25F);
                    pathCache.CloseFigure();

                    // Children is empty, so the hash stays empty. Hashtable.Add throws on a
                    // duplicate key, so two children whose names differ only in case would make
                    // the constructor throw.
                    hash = new System.Collections.Hashtable();
                    foreach (IAIGraphicObject o in Children)
                    {
                        hash.Add(o.Name.ToLower(), o);
                    }
                }
                /// <summary>
                /// This Paint matches btnIncUpInfo.Paint step for step and does not use pathCache.
                /// The outline, gradient and tint are orange, and gradient stops 2 and 4 sit at
                /// 0.4155 and 0.6076 instead of 0.3899 and 0.5973.
                /// </summary>
                public override void Paint(System.Drawing.Graphics g, System.Drawing.Drawing2D.Matrix t)
                {

                    if (!this.IsVisible) return;

                    System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
                    System.Drawing.Drawing2D.GraphicsPath borderPath = null;
                    System.Drawing.Pen p = null;
                    System.Drawing.Brush brush = null;
                    System.Drawing.Drawing2D.ColorBlend myBlend = null;

                    System.Drawing.Drawing2D.Matrix originalTransform = g.Transform.Clone();

                    if (SmoothingMode != System.Drawing.Drawing2D.SmoothingMode.Invalid)
                    {
                        g.SmoothingMode = this.SmoothingMode;
                    }
                    if (TextRenderingHint != System.Drawing.Text.TextRenderingHint.SystemDefault)
                    {
                        g.TextRenderingHint = this.TextRenderingHint;
                    }

                    g.Transform = this.Transform(t);

                    path.StartFigure();
                    path.AddBezier(420.97656F, 326.76562F, 420.97656F, 332.08398F, 416.6045F, 335.39844F, 411.2129F, 335.39844F);
                    path.AddBezier(402.47754F, 335.39844F, 397.08594F, 335.39844F, 392.71484F, 332.08398F, 392.71484F, 326.76562F);
                    path.AddBezier(392.71484F, 326.76562F, 392.71484F, 321.4453F, 397.08594F, 318.1328F, 402.47754F, 318.1328F);
                    path.AddBezier(411.2129F, 318.1328F, 416.6045F, 318.1328F, 420.97656F, 321.4453F, 420.97656F, 326.76562F);
                    path.AddLine(420.97656F, 326.76562F, 420.97656F, 326.76562F);
                    path.CloseFigure();

                    if (p == null)
                    {
                        p = new System.Drawing.Pen(System.Drawing.Color.Red);
                    }
                    // The outline is opaque orange, the same colour as gradient stop 3 and the
                    // same hue as the tint layer.
                    p.Color = System.Drawing.Color.FromArgb(255, 255, 153, 0);
                    p.MiterLimit = 4F;
                    p.LineJoin = System.Drawing.Drawing2D.LineJoin.Miter;
                    p.StartCap = System.Drawing.Drawing2D.LineCap.Flat; p.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
                    p.Width = 0.5F;
                    p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    g.DrawPath(p, path);
                    path.Reset();

                    path.StartFigure();
                    path.AddBezier(420.97656F, 326.76562F, 420.97656F, 332.08398F, 416.6045F, 335.39844F, 411.2129F, 335.39844F);
                    path.AddBezier(402.47754F, 335.39844F, 397.08594F, 335.39844F, 392.71484F, 332.08398F, 392.71484F, 326.76562F);
                    path.AddBezier(392.71484F, 326.76562F, 392.71484F, 321.4453F, 397.08594F, 318.1328F, 402.47754F, 318.1328F);
                    path.AddBezier(411.2129F, 318.1328F, 416.6045F, 318.1328F, 420.97656F, 321.4453F, 420.97656F, 326.76562F);
                    path.AddLine(420.97656F, 326.76562F, 420.97656F, 326.76562F);
                    path.CloseFigure();
                    // The gradient line is the same as the blue button's, so again only positions
                    // of about 0.38 to 0.61 fall inside the pill.
                    brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.PointF(406.60397F, 288.99576F), new System.Drawing.PointF(407.09106F, 364.9781F), System.Drawing.Color.White, System.Drawing.Color.Black);
                    if (myBlend == null)
                    {
                        myBlend = new System.Drawing.Drawing2D.ColorBlend();
                    }
                    // The stops are the same as the blue button's except stop 2 at 0.4155 and stop
                    // 4 at 0.6076. They stay in increasing order from 0 to 1, as GDI+ requires.
                    myBlend.Positions = new float[7];
                    myBlend.Positions[0] = 0F;
                    myBlend.Positions[1] = 0.3719435F;
                    myBlend.Positions[2] = 0.41548273F;
                    myBlend.Positions[3] = 0.4827339F;
                    myBlend.Positions[4] = 0.6075675F;
                    myBlend.Positions[5] = 0.6280565F;
                    myBlend.Positions[6] = 1F;
                    System.Drawing.Drawing2D.ColorBlend tempVar = myBlend;
                    System.Drawing.Color[] tempVar2 = new System.Drawing.Color[7];
                    // White bands lead into light orange, orange and dark orange, followed by
                    // black bands that lie outside the pill.
                    tempVar2[0] = System.Drawing.Color.FromArgb(255, 255, 255, 255);
                    tempVar2[1] = System.Drawing.Color.FromArgb(255, 255, 255, 255);
                    tempVar2[2] = System.Drawing.Color.FromArgb(255, 255, 204, 127);
                    tempVar2[3] = System.Drawing.Color.FromArgb(255, 255, 153, 0);
                    tempVar2[4] = System.Drawing.Color.FromArgb(255, 127, 76, 0);
                    tempVar2[5] = System.Drawing.Color.FromArgb(255, 0, 0, 0);
                    tempVar2[6] = System.Drawing.Color.FromArgb(255, 0, 0, 0);
                    tempVar.Colors = tempVar2;
                    ((System.Drawing.Drawing2D.LinearGradientBrush)brush).InterpolationColors = myBlend;
                    path.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
                    g.FillPath(brush, path);
                    if (brush != null)
                        brush.Dispose();
                    path.Reset();

                    path.StartFigure();
                    path.AddBezier(420.97656F, 326.76562F, 420.97656F, 332.08398F, 416.6045F, 335.39844F, 411.2129F, 335.39844F);
                    path.AddBezier(402.47754F, 335.39844F, 397.08594F, 335.39844F, 392.71484F, 332.08398F, 392.71484F, 326.76562F);
                    path.AddBezier(392.71484F, 326.76562F, 392.71484F, 321.4453F, 397.08594F, 318.1328F, 402.47754F, 318.1328F);
                    path.AddBezier(411.2129F, 318.1328F, 416.6045F, 318.1328F, 420.97656F, 321.4453F, 420.97656F, 326.76562F);
                    path.AddLine(420.97656F, 326.76562F, 420.97656F, 326.76562F);
                    path.CloseFigure();
                    // Alpha 63, about 25% opacity, gives an orange tint over the gradient.
                    brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(63, 255, 153, 0));
                    path.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
                    g.FillPath(brush, path);
                    if (brush != null)
                        brush.Dispose();
                    path.Reset();

                    // The triangle has the same points as in btnIncUpInfo, with its apex at the
                    // smaller y.
                    path.StartFigure();
                    path.AddLine(402.17188F, 329.25F, 406.72266F, 323.3662F);
                    path.AddLine(411.2754F, 329.25F, 402.17188F, 329.25F);
                    path.CloseFigure();
                    brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(255, 0, 0, 0));
                    path.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
                    g.FillPath(brush, path);
                    if (brush != null)
                        brush.Dispose();
                    path.Reset();

                    if (p != null)
                        p.Dispose();
                    if (borderPath != null)
                        borderPath.Dispose();
                    if (path != null)
                        path.Dispose();

                    g.Transform = originalTransform;

                }
                
                /// <summary>
                /// An empty array is returned, so the constructor's loop over Children adds nothing
                /// to hash.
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
                /// This name would be stored in lowercase, as "btnincdwn", by indexing code like
                /// the constructors'.
                /// </summary>
                public string Name
                {
                    get { return "btnIncDwn"; }
                }

                #endregion

                #region Private Methods

                /// <summary>
                /// This is identical to btnIncUpInfo.Transform, so a change to the chaining order
                /// must be made in both classes to keep them consistent.
                /// </summary>
                public override System.Drawing.Drawing2D.Matrix Transform(System.Drawing.Drawing2D.Matrix m)
                {

                    System.Drawing.Drawing2D.Matrix tmp = new System.Drawing.Drawing2D.Matrix();
                    for (IAIGraphicObject o = this; o != null; o = o.Parent)
                    {
                        tmp.Multiply(o.RelativeTransform(), System.Drawing.Drawing2D.MatrixOrder.Append);
                    }
                    tmp.Multiply(m, System.Drawing.Drawing2D.MatrixOrder.Append);
                    return tmp;
                }

                #endregion
            }
        public partial class btnDecDwnInfo : Common ,IAIGraphicObject
            {

                #region IAIGraphicObject Members

                /// <summary>
                /// The constructor follows the same sequence as btnIncDwnInfo's: parent, hidden,
                /// pathCache, then hash. Its pill lies to the left of the increment buttons, at x
                /// 359.26 to 387.52 instead of 392.71 to 420.98, over the same y range. Its
                /// triangle points the other way.
                /// </summary>
                public btnDecDwnInfo(IAIGraphicObject parentObj)
                {
                    parent = parentObj;
                    isVisible = false;

                    // The outer polygon spans x 358.77 to 388.03 and y 317.65 to 335.90, about
                    // half a unit outside the Bézier pill below.
                    pathCache = new System.Drawing.Drawing2D.GraphicsPath();
                    pathCache.StartFigure();
                    pathCache.AddLine(388.0271F, 326.775F, 387.84308F, 328.77274F);
                    pathCache.AddLine(387.28616F, 330.57608F, 386.38202F, 332.14502F);
                    pathCache.AddLine(385.21323F, 333.44666F, 383.78354F, 334.50568F);
                    pathCache.AddLine(382.17197F, 335.27185F, 380.3592F, 335.74475F);
                    pathCache.AddLine(378.4705F, 335.9F, 368.32944F, 335.9F);
                    pathCache.AddLine(366.44077F, 335.74475F, 364.628F, 335.27185F);
                    pathCache.AddLine(363.01642F, 334.50568F, 361.58673F, 333.44666F);
                    pathCache.AddLine(360.41794F, 332.14502F, 359.51376F, 330.57608F);
                    pathCache.AddLine(358.95685F, 328.7727F, 358.77286F, 326.775F);
                    pathCache.AddLine(358.95685F, 324.77725F, 359.51376F, 322.97388F);
                    pathCache.AddLine(360.4179F, 321.4049F, 361.58673F, 320.10327F);
                    pathCache.AddLine(363.01642F, 319.04425F, 364.628F, 318.2781F);
                    pathCache.AddLine(366.44077F, 317.8052F, 368.32944F, 317.64996F);
                    pathCache.AddLine(378.4705F, 317.64996F, 380.3592F, 317.8052F);
                    pathCache.AddLine(382.17197F, 318.2781F, 383.78354F, 319.04425F);
                    pathCache.AddLine(385.21323F, 320.10327F, 386.38202F, 321.4049F);
                    pathCache.AddLine(387.28616F, 322.97388F, 387.84308F, 324.77722F);
                    pathCache.CloseFigure();

                    // The inner polygon spans x 359.77 to 387.03 and y 318.65 to 334.90, one unit
                    // inside the outer polygon.
                    pathCache.StartFigure();
                    pathCache.AddLine(386.85208F, 324.92084F, 386.87222F, 325.02252F);
                    pathCache.AddLine(386.34723F, 323.3225F, 386.39175F, 323.42462F);
                    pathCache.AddLine(385.54175F, 321.94962F, 385.60294F, 322.03403F);
                    pathCache.AddLine(384.50296F, 320.80902F, 384.57736F, 320.87674F);
                    pathCache.AddLine(383.22736F, 319.87674F, 383.3103F, 319.92654F);
                    pathCache.AddLine(381.7853F, 319.20157F, 381.87378F, 319.2338F);
                    pathCache.AddLine(380.14877F, 318.78378F, 380.234F, 318.79828F);
                    pathCache.AddLine(378.409F, 318.6483F, 378.44998F, 318.65F);
                    pathCache.AddLine(368.34998F, 318.65F, 368.39093F, 318.6483F);
                    pathCache.AddLine(366.56595F, 318.79828F, 366.65118F, 318.78378F);
                    pathCache.AddLine(364.92618F, 319.2338F, 365.01465F, 319.20157F);
                    pathCache.AddLine(363.48965F, 319.92654F, 363.5726F, 319.87674F);
                    pathCache.AddLine(362.2226F, 320.87674F, 362.297F, 320.80902F);
                    pathCache.AddLine(361.197F, 322.03403F, 361.25818F, 321.94962F);
                    pathCache.AddLine(360.40817F, 323.42462F, 360.4527F, 323.3225F);
                    pathCache.AddLine(359.9277F, 325.02252F, 359.94785F, 324.92084F);
                    pathCache.AddLine(359.77286F, 326.82083F, 359.77286F, 326.72913F);
                    pathCache.AddLine(359.94785F, 328.62912F, 359.9277F, 328.52744F);
                    pathCache.AddLine(360.4527F, 330.22745F, 360.40817F, 330.12534F);
                    pathCache.AddLine(361.25818F, 331.6003F, 361.197F, 331.5159F);
                    pathCache.AddLine(362.297F, 332.7409F, 362.2226F, 332.6732F);
                    pathCache.AddLine(363.5726F, 333.6732F, 363.48965F, 333.6234F);
                    pathCache.AddLine(365.01465F, 334.34842F, 364.92618F, 334.31616F);
                    pathCache.AddLine(366.65118F, 334.76617F, 366.56595F, 334.75168F);
                    pathCache.AddLine(368.39093F, 334.90167F, 368.34998F, 334.89996F);
                    pathCache.AddLine(378.44998F, 334.89996F, 378.409F, 334.90167F);
                    pathCache.AddLine(380.234F, 334.75168F, 380.14877F, 334.76617F);
                    pathCache.AddLine(381.87378F, 334.31616F, 381.7853F, 334.34842F);
                    pathCache.AddLine(383.3103F, 333.6234F, 383.22736F, 333.6732F);
                    pathCache.AddLine(384.57736F, 332.6732F, 384.50296F, 332.7409F);
                    pathCache.AddLine(385.60294F, 331.5159F, 385.54175F, 331.6003F);
                    pathCache.AddLine(386.39175F, 330.12534F, 386.34723F, 330.22745F);
                    pathCache.AddLine(386.87222F, 328.52744F, 386.85208F, 328.62912F);
                    pathCache.AddLine(387.0271F, 326.72913F, 387.0271F, 326.82083F);
                    pathCache.CloseFigure();

                    // This pill is 387.52 − 359.26 ≈ 28.26 units wide, the same as the increment
                    // pills, and is shifted 33.46 units to the left of them. Its height and y
                    // range are unchanged.
                    pathCache.StartFigure();
                    pathCache.AddBezier(387.51904F, 326.76562F, 387.51904F, 332.08398F, 383.45508F, 335.39844F, 378.44287F, 335.39844F);
                    pathCache.AddBezier(368.33496F, 335.39844F, 363.32275F, 335.39844F, 359.25928F, 332.08398F, 359.25928F, 326.76562F);
                    pathCache.AddBezier(359.25928F, 326.76562F, 359.25928F, 321.4453F, 363.32275F, 318.1328F, 368.33496F, 318.1328F);
                    pathCache.AddBezier(378.44287F, 318.1328F, 383.45508F, 318.1328F, 387.51904F, 321.4453F, 387.51904F, 326.76562F);
                    pathCache.AddLine(387.51904F, 326.76562F, 387.51904F, 326.76562F);
                    pathCache.CloseFigure();

                    // This figure has the same coordinates as the previous one, so the pill
                    // appears twice in pathCache, as in btnIncDwnInfo.
                    pathCache.StartFigure();
                    pathCache.AddBezier(387.51904F, 326.76562F, 387.51904F, 332.08398F, 383.45508F, 335.39844F, 378.44287F, 335.39844F);
                    pathCache.AddBezier(368.33496F, 335.39844F, 363.32275F, 335.39844F, 359.25928F, 332.08398F, 359.25928F, 326.76562F);
                    pathCache.AddBezier(359.25928F, 326.76562F, 359.25928F, 321.4453F, 363.32275F, 318.1328F, 368.33496F, 318.1328F);
                    pathCache.AddBezier(378.44287F, 318.1328F, 383.45508F, 318.1328F, 387.51904F, 321.4453F, 387.51904F, 326.76562F);
                    pathCache.AddLine(387.51904F, 326.76562F, 387.51904F, 326.76562F);
                    pathCache.CloseFigure();

                    // The base lies at y 324.37 from x 368.91 to 377.38, and the apex is at
                    // (373.15, 330.25), the base's midpoint. The apex has the larger y, so the
                    // triangle points down, opposite to the increment buttons. Its base is 8.46
                    // units wide against 9.10 for those triangles.
                    pathCache.StartFigure();
                    pathCache.AddLine(377.37744F, 324.3672F, 373.14697F, 330.25098F);
                    pathCache.AddLine(368.91455F, 324.3672F, 377.37744F, 324.3672F);
                    pathCache.CloseFigure();


                    // As in btnIncDwnInfo, Children is empty, so no keys are added. A duplicate
                    // lowercase name would make Hashtable.Add throw.
                    hash = new System.Collections.Hashtable();
                    foreach (IAIGraphicObject o in Children)
                    {
                        hash.Add(o.Name.ToLower(), o);
                    }
                }

                #endregion
            }
    }
} //namespace

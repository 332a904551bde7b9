using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Drawing.Text;

namespace PWRMPK.PaintingNameSpace
{
    public partial class PWRDisplayGraphic : Common, IAIGraphicObject
    {
        public partial class BW_Line_ArtInfo : Common, IAIGraphicObject
        {
            public class BWButtonIncInfo : Common, IAIGraphicObject
            {
                public BWButtonIncInfo(IAIGraphicObject parentObj)
                {
                    this.parent = parentObj;
                    this.isVisible = true;
                    //beginning of generated artwork - do not edit (2)
                    pathCache = new GraphicsPath();

                    pathCache.StartFigure();
                    pathCache.AddLine(421.07773f, 326.775f, 420.86642f, 328.78256f);
                    pathCache.AddLine(420.25577f, 330.58792f, 419.29846f, 332.15683f);
                    pathCache.AddLine(418.05066f, 333.45773f, 416.51968f, 334.51358f);
                    pathCache.AddLine(414.7859f, 335.27542f, 412.85376f, 335.7454f);
                    pathCache.AddLine(410.84418f, 335.9f, 401.556f, 335.9f);
                    pathCache.AddLine(399.52063f, 335.7454f, 397.61337f, 335.2751f);
                    pathCache.AddLine(395.88028f, 334.51358f, 394.35147f, 333.45926f);
                    pathCache.AddLine(393.07565f, 332.15683f, 392.14313f, 330.58493f);
                    pathCache.AddLine(391.53354f, 328.78256f, 391.3222f, 326.775f);
                    pathCache.AddLine(391.53354f, 324.7674f, 392.14313f, 322.96503f);
                    pathCache.AddLine(393.07565f, 321.3931f, 394.35147f, 320.09067f);
                    pathCache.AddLine(395.88028f, 319.03635f, 397.61337f, 318.27487f);
                    pathCache.AddLine(399.52063f, 317.80457f, 401.556f, 317.64996f);
                    pathCache.AddLine(410.84418f, 317.64996f, 412.85376f, 317.80457f);
                    pathCache.AddLine(414.7859f, 318.27454f, 416.51968f, 319.03635f);
                    pathCache.AddLine(418.05066f, 320.0922f, 419.29846f, 321.3931f);
                    pathCache.AddLine(420.25577f, 322.96204f, 420.86642f, 324.7674f);
                    pathCache.CloseFigure();
                    pathCache.StartFigure();
                    pathCache.AddLine(419.87772f, 324.92734f, 419.90134f, 325.0352f);
                    pathCache.AddLine(419.32632f, 323.33517f, 419.37314f, 323.4354f);
                    pathCache.AddLine(418.47314f, 321.9604f, 418.53912f, 322.04608f);
                    pathCache.AddLine(417.36414f, 320.82108f, 417.44113f, 320.88657f);
                    pathCache.AddLine(415.99112f, 319.88657f, 416.07385f, 319.9327f);
                    pathCache.AddLine(414.42386f, 319.20773f, 414.5068f, 319.2358f);
                    pathCache.AddLine(412.6568f, 318.7858f, 412.73663f, 318.7985f);
                    pathCache.AddLine(410.78662f, 318.6485f, 410.82498f, 318.65f);
                    pathCache.AddLine(401.57498f, 318.65f, 401.61282f, 318.64853f);
                    pathCache.AddLine(399.63782f, 318.79852f, 399.71967f, 318.78543f);
                    pathCache.AddLine(397.89468f, 319.23544f, 397.9761f, 319.20773f);
                    pathCache.AddLine(396.3261f, 319.9327f, 396.40884f, 319.88657f);
                    pathCache.AddLine(394.95883f, 320.88657f, 395.03217f, 320.82486f);
                    pathCache.AddLine(393.83215f, 322.04987f, 393.905f, 321.95508f);
                    pathCache.AddLine(393.03f, 323.43008f, 393.0736f, 323.33517f);
                    pathCache.AddLine(392.49863f, 325.0352f, 392.52222f, 324.92734f);
                    pathCache.AddLine(392.3222f, 326.82733f, 392.3222f, 326.72263f);
                    pathCache.AddLine(392.52222f, 328.62262f, 392.49863f, 328.51477f);
                    pathCache.AddLine(393.0736f, 330.21478f, 393.03f, 330.11987f);
                    pathCache.AddLine(393.905f, 331.59485f, 393.83215f, 331.50006f);
                    pathCache.AddLine(395.03217f, 332.72507f, 394.95883f, 332.66336f);
                    pathCache.AddLine(396.40884f, 333.66336f, 396.3261f, 333.61722f);
                    pathCache.AddLine(397.9761f, 334.34222f, 397.89468f, 334.3145f);
                    pathCache.AddLine(399.71967f, 334.76453f, 399.63782f, 334.75143f);
                    pathCache.AddLine(401.61282f, 334.90143f, 401.57498f, 334.89996f);
                    pathCache.AddLine(410.82498f, 334.89996f, 410.78662f, 334.90146f);
                    pathCache.AddLine(412.73663f, 334.75146f, 412.6568f, 334.76416f);
                    pathCache.AddLine(414.5068f, 334.31415f, 414.42386f, 334.34222f);
                    pathCache.AddLine(416.07385f, 333.61722f, 415.99112f, 333.66336f);
                    pathCache.AddLine(417.44113f, 332.66336f, 417.36414f, 332.72885f);
                    pathCache.AddLine(418.53912f, 331.50385f, 418.47314f, 331.58954f);
                    pathCache.AddLine(419.37314f, 330.11456f, 419.32632f, 330.21478f);
                    pathCache.AddLine(419.90134f, 328.51477f, 419.87772f, 328.62262f);
                    pathCache.AddLine(420.0777f, 326.72263f, 420.0777f, 326.82733f);
                    pathCache.CloseFigure();
                    pathCache.StartFigure();
                    pathCache.AddLine(421.07773f, 326.775f, 420.86642f, 328.78256f);
                    pathCache.AddLine(420.25577f, 330.58792f, 419.29846f, 332.15683f);
                    pathCache.AddLine(418.05066f, 333.45773f, 416.51968f, 334.51358f);
                    pathCache.AddLine(414.7859f, 335.27542f, 412.85376f, 335.7454f);
                    pathCache.AddLine(410.84418f, 335.9f, 401.556f, 335.9f);
                    pathCache.AddLine(399.52063f, 335.7454f, 397.61337f, 335.2751f);
                    pathCache.AddLine(395.88028f, 334.51358f, 394.35147f, 333.45926f);
                    pathCache.AddLine(393.07565f, 332.15683f, 392.14313f, 330.58493f);
                    pathCache.AddLine(391.53354f, 328.78256f, 391.3222f, 326.775f);
                    pathCache.AddLine(391.53354f, 324.7674f, 392.14313f, 322.96503f);
                    pathCache.AddLine(393.07565f, 321.3931f, 394.35147f, 320.09067f);
                    pathCache.AddLine(395.88028f, 319.03635f, 397.61337f, 318.27487f);
                    pathCache.AddLine(399.52063f, 317.80457f, 401.556f, 317.64996f);
                    pathCache.AddLine(410.84418f, 317.64996f, 412.85376f, 317.80457f);
                    pathCache.AddLine(414.7859f, 318.27454f, 416.51968f, 319.03635f);
                    pathCache.AddLine(418.05066f, 320.0922f, 419.29846f, 321.3931f);
                    pathCache.AddLine(420.25577f, 322.96204f, 420.86642f, 324.7674f);
                    pathCache.CloseFigure();
                    pathCache.StartFigure();
                    pathCache.AddLine(419.87772f, 324.92734f, 419.90134f, 325.0352f);
                    pathCache.AddLine(419.32632f, 323.33517f, 419.37314f, 323.4354f);
                    pathCache.AddLine(418.47314f, 321.9604f, 418.53912f, 322.04608f);
                    pathCache.AddLine(417.36414f, 320.82108f, 417.44113f, 320.88657f);
                    pathCache.AddLine(415.99112f, 319.88657f, 416.07385f, 319.9327f);
                    pathCache.AddLine(414.42386f, 319.20773f, 414.5068f, 319.2358f);
                    pathCache.AddLine(412.6568f, 318.7858f, 412.73663f, 318.7985f);
                    pathCache.AddLine(410.78662f, 318.6485f, 410.82498f, 318.65f);
                    pathCache.AddLine(401.57498f, 318.65f, 401.61282f, 318.64853f);
                    pathCache.AddLine(399.63782f, 318.79852f, 399.71967f, 318.78543f);
                    pathCache.AddLine(397.89468f, 319.23544f, 397.9761f, 319.20773f);
                    pathCache.AddLine(396.3261f, 319.9327f, 396.40884f, 319.88657f);
                    pathCache.AddLine(394.95883f, 320.88657f, 395.03217f, 320.82486f);
                    pathCache.AddLine(393.83215f, 322.04987f, 393.905f, 321.95508f);
                    pathCache.AddLine(393.03f, 323.43008f, 393.0736f, 323.33517f);
                    pathCache.AddLine(392.49863f, 325.0352f, 392.52222f, 324.92734f);
                    pathCache.AddLine(392.3222f, 326.82733f, 392.3222f, 326.72263f);
                    pathCache.AddLine(392.52222f, 328.62262f, 392.49863f, 328.51477f);
                    pathCache.AddLine(393.0736f, 330.21478f, 393.03f, 330.11987f);
                    pathCache.AddLine(393.905f, 331.59485f, 393.83215f, 331.50006f);
                    pathCache.AddLine(395.03217f, 332.72507f, 394.95883f, 332.66336f);
                    pathCache.AddLine(396.40884f, 333.66336f, 396.3261f, 333.61722f);
                    pathCache.AddLine(397.9761f, 334.34222f, 397.89468f, 334.3145f);
                    pathCache.AddLine(399.71967f, 334.76453f, 399.63782f, 334.75143f);
                    pathCache.AddLine(401.61282f, 334.90143f, 401.57498f, 334.89996f);
                    pathCache.AddLine(410.82498f, 334.89996f, 410.78662f, 334.90146f);
                    pathCache.AddLine(412.73663f, 334.75146f, 412.6568f, 334.76416f);
                    pathCache.AddLine(414.5068f, 334.31415f, 414.42386f, 334.34222f);
                    pathCache.AddLine(416.07385f, 333.61722f, 415.99112f, 333.66336f);
                    pathCache.AddLine(417.44113f, 332.66336f, 417.36414f, 332.72885f);
                    pathCache.AddLine(418.53912f, 331.50385f, 418.47314f, 331.58954f);
                    pathCache.AddLine(419.37314f, 330.11456f, 419.32632f, 330.21478f);
                    pathCache.AddLine(419.90134f, 328.51477f, 419.87772f, 328.62262f);
                    pathCache.AddLine(420.0777f, 326.72263f, 420.0777f, 326.82733f);
                    pathCache.CloseFigure();
                    pathCache.StartFigure();
                    pathCache.AddLine(421.07773f, 326.775f, 420.86642f, 328.78256f);
                    pathCache.AddLine(420.25577f, 330.58792f, 419.29846f, 332.15683f);
                    pathCache.AddLine(418.05066f, 333.45773f, 416.51968f, 334.51358f);
                    pathCache.AddLine(414.7859f, 335.27542f, 412.85376f, 335.7454f);
                    pathCache.AddLine(410.84418f, 335.9f, 401.556f, 335.9f);
                    pathCache.AddLine(399.52063f, 335.7454f, 397.61337f, 335.2751f);
                    pathCache.AddLine(395.88028f, 334.51358f, 394.35147f, 333.45926f);
                    pathCache.AddLine(393.07565f, 332.15683f, 392.14313f, 330.58493f);
                    pathCache.AddLine(391.53354f, 328.78256f, 391.3222f, 326.775f);
                    pathCache.AddLine(391.53354f, 324.7674f, 392.14313f, 322.96503f);
                    pathCache.AddLine(393.07565f, 321.3931f, 394.35147f, 320.09067f);
                    pathCache.AddLine(395.88028f, 319.03635f, 397.61337f, 318.27487f);
                    pathCache.AddLine(399.52063f, 317.80457f, 401.556f, 317.64996f);
                    pathCache.AddLine(410.84418f, 317.64996f, 412.85376f, 317.80457f);
                    pathCache.AddLine(414.7859f, 318.27454f, 416.51968f, 319.03635f);
                    pathCache.AddLine(418.05066f, 320.0922f, 419.29846f, 321.3931f);
                    pathCache.AddLine(420.25577f, 322.96204f, 420.86642f, 324.7674f);
                    pathCache.CloseFigure();
                    pathCache.StartFigure();
                    pathCache.AddLine(419.87772f, 324.92734f, 419.90134f, 325.0352f);
                    pathCache.AddLine(419.32632f, 323.33517f, 419.37314f, 323.4354f);
                    pathCache.AddLine(418.47314f, 321.9604f, 418.53912f, 322.04608f);
                    pathCache.AddLine(417.36414f, 320.82108f, 417.44113f, 320.88657f);
                    pathCache.AddLine(415.99112f, 319.88657f, 416.07385f, 319.9327f);
                    pathCache.AddLine(414.42386f, 319.20773f, 414.5068f, 319.2358f);
                    pathCache.AddLine(412.6568f, 318.7858f, 412.73663f, 318.7985f);
                    pathCache.AddLine(410.78662f, 318.6485f, 410.82498f, 318.65f);
                    pathCache.AddLine(401.57498f, 318.65f, 401.61282f, 318.64853f);
                    pathCache.AddLine(399.63782f, 318.79852f, 399.71967f, 318.78543f);
                    pathCache.AddLine(397.89468f, 319.23544f, 397.9761f, 319.20773f);
                    pathCache.AddLine(396.3261f, 319.9327f, 396.40884f, 319.88657f);
                    pathCache.AddLine(394.95883f, 320.88657f, 395.03217f, 320.82486f);
                    pathCache.AddLine(393.83215f, 322.04987f, 393.905f, 321.95508f);
                    pathCache.AddLine(393.03f, 323.43008f, 393.0736f, 323.33517f);
                    pathCache.AddLine(392.49863f, 325.0352f, 392.52222f, 324.92734f);
                    pathCache.AddLine(392.3222f, 326.82733f, 392.3222f, 326.72263f);
                    pathCache.AddLine(392.52222f, 328.62262f, 392.49863f, 328.51477f);
                    pathCache.AddLine(393.0736f, 330.21478f, 393.03f, 330.11987f);
                    pathCache.AddLine(393.905f, 331.59485f, 393.83215f, 331.50006f);
                    pathCache.AddLine(395.03217f, 332.72507f, 394.95883f, 332.66336f);
                    pathCache.AddLine(396.40884f, 333.66336f, 396.3261f, 333.61722f);
                    pathCache.AddLine(397.9761f, 334.34222f, 397.89468f, 334.3145f);
                    pathCache.AddLine(399.71967f, 334.76453f, 399.63782f, 334.75143f);
                    pathCache.AddLine(401.61282f, 334.90143f, 401.57498f, 334.89996f);
                    pathCache.AddLine(410.82498f, 334.89996f, 410.78662f, 334.90146f);
                    pathCache.AddLine(412.73663f, 334.75146f, 412.6568f, 334.76416f);
                    pathCache.AddLine(414.5068f, 334.31415f, 414.42386f, 334.34222f);
                    pathCache.AddLine(416.07385f, 333.61722f, 415.99112f, 333.66336f);
                    pathCache.AddLine(417.44113f, 332.66336f, 417.36414f, 332.72885f);
                    pathCache.AddLine(418.53912f, 331.50385f, 418.47314f, 331.58954f);
                    pathCache.AddLine(419.37314f, 330.11456f, 419.32632f, 330.21478f);
                    pathCache.AddLine(419.90134f, 328.51477f, 419.87772f, 328.62262f);
                    pathCache.AddLine(420.0777f, 326.72263f, 420.0777f, 326.82733f);
                    pathCache.CloseFigure();
                    pathCache.StartFigure();
                    pathCache.AddLine(401.5586f, 329.25f, 406.10938f, 323.3662f);
                    pathCache.AddLine(410.6621f, 329.25f, 401.5586f, 329.25f);
                    pathCache.CloseFigure();
                    pathCache.StartFigure();
                    pathCache.AddLine(400.53976f, 329.75f, 406.10928f, 322.54904f);
                    pathCache.AddLine(406.10928f, 322.54904f, 411.68118f, 329.75f);
                    pathCache.CloseFigure();
                    pathCache.StartFigure();
                    pathCache.AddLine(410.6621f, 328.74997f, 410.26666f, 329.55597f);
                    pathCache.AddLine(405.71393f, 323.67218f, 406.50485f, 323.6721f);
                    pathCache.AddLine(401.95407f, 329.55588f, 401.5586f, 328.74997f);
                    pathCache.CloseFigure();

                    hash = new Hashtable();
                    foreach (IAIGraphicObject aio in this.Children)
                    {
                        hash.Add(aio.Name.ToLower(), aio);
                    }
                    //end of generated artwork (2)
                }

                public override void Paint(Graphics g, Matrix t)
                {
                    if (!IsVisible)
                        return;
                    GraphicsPath gp = new GraphicsPath();
                    GraphicsPath parentClipPath = null;
                    Pen m_pen = null;
                    Brush m_brush = null;
                    Matrix oldTransform = g.Transform.Clone();
                    if (this.SmoothingMode != SmoothingMode.Invalid)
                        g.SmoothingMode = this.SmoothingMode;
                    if (this.TextRenderingHint != TextRenderingHint.SystemDefault)
                        g.TextRenderingHint = this.TextRenderingHint;
                    g.Transform = this.Transform(t);

                    //beginning of generated paint code (3)
                    gp.StartFigure();
                    gp.AddBezier(420.5703f, 326.76562f, 420.5703f, 332.08398f, 416.19824f, 335.39844f, 410.80664f, 335.39844f);
                    gp.AddBezier(401.56543f, 335.39844f, 396.17578f, 335.39844f, 391.8047f, 332.08398f, 391.8047f, 326.76562f);
                    gp.AddBezier(391.8047f, 326.76562f, 391.8047f, 321.4453f, 396.17578f, 318.1328f, 401.56543f, 318.1328f);
                    gp.AddBezier(410.80664f, 318.1328f, 416.19824f, 318.1328f, 420.5703f, 321.4453f, 420.5703f, 326.76562f);
                    gp.AddLine(420.5703f, 326.76562f, 420.5703f, 326.76562f);
                    gp.CloseFigure();
                    // No brush for this element.
                    if (m_pen == null)
                        m_pen = new Pen(Color.Red);
                    m_pen.Color = Color.FromArgb(255, 0, 0, 0);
                    m_pen.MiterLimit = 4f;
                    m_pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Miter;
                    m_pen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
                    m_pen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
                    m_pen.Width = 0.5f;
                    m_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    g.DrawPath(m_pen, gp);
                    gp.Reset();
                    gp.StartFigure();
                    gp.AddBezier(420.5703f, 326.76562f, 420.5703f, 332.08398f, 416.19824f, 335.39844f, 410.80664f, 335.39844f);
                    gp.AddBezier(401.56543f, 335.39844f, 396.17578f, 335.39844f, 391.8047f, 332.08398f, 391.8047f, 326.76562f);
                    gp.AddBezier(391.8047f, 326.76562f, 391.8047f, 321.4453f, 396.17578f, 318.1328f, 401.56543f, 318.1328f);
                    gp.AddBezier(410.80664f, 318.1328f, 416.19824f, 318.1328f, 420.5703f, 321.4453f, 420.5703f, 326.76562f);
                    gp.AddLine(420.5703f, 326.76562f, 420.5703f, 326.76562f);
                    gp.CloseFigure();
                    // No brush for this element.
                    if (m_pen == null)
                        m_pen = new Pen(Color.Red);
                    m_pen.Color = Color.FromArgb(255, 0, 0, 0);
                    m_pen.MiterLimit = 4f;
                    m_pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Miter;
                    m_pen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
                    m_pen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
                    m_pen.Width = 1f;
                    m_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    g.DrawPath(m_pen, gp);
                    gp.Reset();
                    gp.StartFigure();
                    gp.AddBezier(420.5703f, 326.76562f, 420.5703f, 332.08398f, 416.19824f, 335.39844f, 410.80664f, 335.39844f);
                    gp.AddBezier(401.56543f, 335.39844f, 396.17578f, 335.39844f, 391.8047f, 332.08398f, 391.8047f, 326.76562f);
                    gp.AddBezier(391.8047f, 326.76562f, 391.8047f, 321.4453f, 396.17578f, 318.1328f, 401.56543f, 318.1328f);
                    gp.AddBezier(410.80664f, 318.1328f, 416.19824f, 318.1328f, 420.5703f, 321.4453f, 420.5703f, 326.76562f);
                    gp.AddLine(420.5703f, 326.76562f, 420.5703f, 326.76562f);
                    gp.CloseFigure();
                    // No brush for this element.
                    if (m_pen == null)
                        m_pen = new Pen(Color.Red);
                    m_pen.Color = Color.FromArgb(63, 0, 0, 0);
                    m_pen.MiterLimit = 4f;
                    m_pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Miter;
                    m_pen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
                    m_pen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
                    m_pen.Width = 1f;
                    m_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    g.DrawPath(m_pen, gp);
                    gp.Reset();
                    gp.StartFigure();
                    gp.AddLine(401.5586f, 329.25f, 406.10938f, 323.3662f);
                    gp.AddLine(410.6621f, 329.25f, 401.5586f, 329.25f);
                    gp.CloseFigure();
                    m_brush = new SolidBrush(Color.FromArgb(255, 0, 0, 0));
                    gp.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
                    g.FillPath(m_brush, gp);
                    if (m_brush != null)
                        m_brush.Dispose();
                    if (m_pen == null)
                        m_pen = new Pen(Color.Red);
                    m_pen.Color = Color.FromArgb(255, 0, 0, 0);
                    m_pen.MiterLimit = 4f;
                    m_pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Miter;
                    m_pen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
                    m_pen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
                    m_pen.Width = 1f;
                    m_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    g.DrawPath(m_pen, gp);
                    gp.Reset();
                    //end of generated paint code (3)

                    if (m_pen != null)
                        m_pen.Dispose();
                    if (parentClipPath != null)
                        parentClipPath.Dispose();
                    if (gp != null)
                        gp.Dispose();
                    g.Transform = oldTransform;
                }

                //beginning of generated subobjects (4)
                public override IAIGraphicObject[] Children
                {
                    get
                    {
                        IAIGraphicObject[] ret = new IAIGraphicObject[0];
                        return ret;
                    }
                }

                public string Name
                {

                    get
                    {

                        return "BWButtonInc";
                    }
                }

                public override Matrix Transform(Matrix m)
                {
                    Matrix ret = new Matrix();
                    for (IAIGraphicObject aio = this; aio != null; aio = aio.Parent)
                        ret.Multiply(aio.RelativeTransform(), MatrixOrder.Append);
                    ret.Multiply(m, MatrixOrder.Append);
                    return ret;
                }
                //end of generated subobjects (4)
            }
            public class BWDisplayInfo : Common, IAIGraphicObject
            {
                public BWDisplayInfo(IAIGraphicObject parentObj)
                {
                    this.parent = parentObj;
                    this.isVisible = true;
                    //beginning of generated artwork - do not edit (2)

                    pathCache = new GraphicsPath();
                    pathCache.StartFigure();
                    pathCache.AddLine(420.4912f, 314.5f, 369.68747f, 314.5f);
                    pathCache.AddLine(369.68747f, 299.37497f, 420.4912f, 299.37497f);
                    pathCache.CloseFigure();
                    pathCache.StartFigure();
                    pathCache.AddLine(419.49118f, 299.875f, 419.9912f, 300.375f);
                    pathCache.AddLine(370.1875f, 300.375f, 370.6875f, 299.875f);
                    pathCache.AddLine(370.6875f, 314f, 370.1875f, 313.49997f);
                    pathCache.AddLine(419.9912f, 313.49997f, 419.49118f, 314f);
                    pathCache.CloseFigure();

                    hash = new Hashtable();
                    foreach (IAIGraphicObject aio in this.Children)
                    {
                        hash.Add(aio.Name.ToLower(), aio);
                    }
                    //end of generated artwork (2)
                }

                public override void Paint(Graphics g, Matrix t)
                {
                    if (!IsVisible)
                        return;
                    GraphicsPath gp = new GraphicsPath();
                    GraphicsPath parentClipPath = null;
                    Pen m_pen = null;
                    Matrix oldTransform = g.Transform.Clone();
                    if (this.SmoothingMode != SmoothingMode.Invalid)
                        g.SmoothingMode = this.SmoothingMode;
                    if (this.TextRenderingHint != TextRenderingHint.SystemDefault)
                        g.TextRenderingHint = this.TextRenderingHint;
                    g.Transform = this.Transform(t);

                    //beginning of generated paint code (3)
                    gp.StartFigure();
                    gp.AddLine(419.9912f, 314f, 370.1875f, 314f);
                    gp.AddLine(370.1875f, 299.875f, 419.9912f, 299.875f);
                    gp.AddLine(419.9912f, 299.875f, 419.9912f, 314f);
                    gp.CloseFigure();
                    // No brush for this element.
                    if (m_pen == null)
                        m_pen = new Pen(Color.Red);
                    m_pen.Color = Color.FromArgb(255, 0, 0, 0);
                    m_pen.MiterLimit = 4f;
                    m_pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Miter;
                    m_pen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
                    m_pen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
                    m_pen.Width = 1f;
                    m_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    g.DrawPath(m_pen, gp);
                    gp.Reset();
                    //end of generated paint code (3)

                    if (m_pen != null)
                        m_pen.Dispose();
                    if (parentClipPath != null)
                        parentClipPath.Dispose();
                    if (gp != null)
                        gp.Dispose();
                    g.Transform = oldTransform;
                }

                //beginning of generated subobjects (4)
                public override IAIGraphicObject[] Children
                {
                    get
                    {
                        IAIGraphicObject[] ret = new IAIGraphicObject[0];
                        return ret;
                    }
                }

                public string Name
                {

                    get
                    {

                        return "BWDisplay";
                    }
                }

                public override Matrix Transform(Matrix m)
                {
                    Matrix ret = new Matrix();
                    for (IAIGraphicObject aio = this; aio != null; aio = aio.Parent)
                        ret.Multiply(aio.RelativeTransform(), MatrixOrder.Append);
                    ret.Multiply(m, MatrixOrder.Append);
                    return ret;
                }
                //end of generated subobjects (4)
            }
        }
    }
}

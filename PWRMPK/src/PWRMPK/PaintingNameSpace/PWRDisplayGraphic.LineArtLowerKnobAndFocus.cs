/*
 * Draws three fixed black line-art shapes: Lower_MPKInfo strokes a near-circular ring and fills a
 * two-figure shape inside it, BWDisplayFocusInfo strokes a rectangle, and BWButtonDecFocusInfo
 * strokes a rounded, stadium-like outline. All three classes follow one pattern. The constructor
 * records the parent, sets the starting visibility, builds a hard-coded pathCache and indexes
 * children by lower-cased Name into hash. Paint returns at once when IsVisible is false; otherwise
 * it saves the Graphics transform, installs the matrix Transform builds from the RelativeTransform
 * chain plus the caller's matrix, rebuilds its geometry in a fresh local path, draws, disposes
 * what it created and restores the transform. Paint never reads pathCache, so editing the cache
 * does not change what these Paint methods draw.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Drawing.Drawing2D;

namespace PWRMPK.PaintingNameSpace
{
	public partial class PWRDisplayGraphic: Common, IAIGraphicObject
	{
		#region BW_Line_Art
		
		/// <summary>
		/// Summary description for BW_Line_Art.
		/// </summary>
		public partial class BW_Line_ArtInfo: Common, IAIGraphicObject
		{
			#region Lower_MPK
			/// <summary>
			/// Summary description for Lower_MPK.
			/// </summary>
			public class Lower_MPKInfo: Common, IAIGraphicObject
			{
				#region Constructor
				/// <summary>
				/// Does all of this object's setup (parent, visibility, cached outline and child
				/// index) and needs no Graphics, so it can run before any painting.
				/// </summary>
				public Lower_MPKInfo( IAIGraphicObject parentObj )
				{
					parent = parentObj;
					// The visibility flag starts true here; Paint draws only while IsVisible is
					// true.
					isVisible = true;
	
					#region PathCache
	
					// Holds the outline in the drawing's own coordinate space; Paint below builds
					// its geometry separately and does not read this path.
					pathCache = new System.Drawing.Drawing2D.GraphicsPath();
	
							// First figure is a closed 32-point polygon with x from 421.17215 to
							// 433.8028 and y from 300.57214 to 313.1778, about 12.63 by 12.61
							// units. Each AddLine adds two points, and GraphicsPath joins one
							// call's end to the next call's start with a straight segment, so the
							// gaps between calls are edges too.
							pathCache.StartFigure();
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
							// Second figure is a 64-point polygon just inside the first, between x
							// 422.17218 and 432.80276, so the two figures bound a band about one
							// unit wide.
							pathCache.StartFigure();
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
							// Third figure mixes straight edges with cubic Beziers (start, two
							// control points, end). Most segments begin where the previous one
							// ended; where they do not, as from (426.70605, 309.81445) to
							// (426.40918, 310.4707), GraphicsPath inserts a straight joining
							// segment.
							pathCache.StartFigure();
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
							pathCache.AddLine(426.40918f, 310.4707f, 425.14355f, 310.4707f);
							pathCache.CloseFigure();
							// Fourth figure lies within the third's bounds: x 426.70605 to
							// 429.14355 and y 305.96826 to 309.48633, against x 425.14355 to
							// 430.7998 and y 303.0039 to 310.61133.
							pathCache.StartFigure();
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
	
					#endregion
	
					// Maps lower-cased child names to child objects for case-insensitive lookup;
					// Hashtable.Add throws ArgumentException if two children share a name after
					// lower-casing.
					hash = new System.Collections.Hashtable();
					// Children is an empty array for this class, so the loop body never runs and
					// hash stays empty.
					foreach(IAIGraphicObject child in Children)
					{
						hash.Add(child.Name.ToLower(),child);
					}
				}
				#endregion // Constructor
				#region Paint
	
	           	/// <summary>
	           	/// Draws only the stroked ring and the filled inner shape. The caller's matrix t is
	           	/// not applied directly but combined with the parent chain by Transform.
	           	/// </summary>
	           	public override void Paint( System.Drawing.Graphics g,
						Matrix t )
			{
				// A hidden object returns before touching g, so the caller's Graphics state is
				// left exactly as it was.
				if ( !IsVisible )
				{
					return;
				}
				
		// A new path on every call; it is reset and reused for the second shape, then disposed at
		// the end.
		GraphicsPath localPath = new GraphicsPath();
		GraphicsPath localPath2 = null;
		Pen localPen = null;
        	Brush localBrush=null;
		
		// save our matrix state and smoothing mode
		Matrix origTransform = g.Transform.Clone();
		
		// SmoothingMode.Invalid means no preference, so the Graphics keeps whatever mode the
		// caller set.
		if(SmoothingMode != SmoothingMode.Invalid)
		{
			g.SmoothingMode = SmoothingMode;
		}
		
		// Likewise SystemDefault leaves the caller's text hint in place; this object draws no
		// text, so only later text drawing on g would notice a change.
		if(TextRenderingHint != System.Drawing.Text.TextRenderingHint.SystemDefault)
		{
			g.TextRenderingHint = TextRenderingHint;
		}
		
		// create relative transform
		g.Transform = Transform(t);

				// Four Beziers form a closed ring centred at (427.4834, 306.86377). The horizontal
				// half-width is 433.29395 - 427.4834 = 5.81055 and the vertical one is 312.67578 -
				// 306.86377 = 5.81201.
				localPath.StartFigure();
				localPath.AddBezier(433.29395f, 306.86377f, 433.29395f, 310.07422f, 430.69434f, 312.67578f, 427.4834f, 312.67578f);
				localPath.AddBezier(427.4834f, 312.67578f, 424.2754f, 312.67578f, 421.67383f, 310.07422f, 421.67383f, 306.86377f);
				localPath.AddBezier(421.67383f, 306.86377f, 421.67383f, 303.6548f, 424.2754f, 301.05322f, 427.4834f, 301.05322f);
				localPath.AddBezier(427.4834f, 301.05322f, 430.69434f, 301.05322f, 433.29395f, 303.6548f, 433.29395f, 306.86377f);
				localPath.CloseFigure();
				
		// localPen is null at this point on every call, so a new pen is made each time; its red
		// starting colour is replaced before anything is drawn.
		if(localPen == null)
			localPen=new Pen(System.Drawing.Color.Red);
		
		// Alpha 255 with zero red, green and blue gives opaque black.
		localPen.Color = System.Drawing.Color.FromArgb(255, 0, 0, 0);
		// Caps how far a mitered corner may stick out relative to the pen width; the ring's joins
		// are nearly flat, so the limit hardly comes into play here.
		localPen.MiterLimit = 4f;
		localPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Miter;
		localPen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
		localPen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
		// Width is in path units and is scaled by g.Transform, so a transform that doubles sizes
		// draws the ring 1.5 device units wide.
		localPen.Width = 0.75F;
		localPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
		
		// Stroked only; the ring's interior is not filled.
		g.DrawPath(localPen, localPath);

				// Reset clears the ring's figures so the same GraphicsPath can carry the filled
				// shape.
				localPath.Reset();
				localPath.StartFigure();
				localPath.AddLine(425.14355f, 310.4707f, 425.14355f, 303.0039f);
				localPath.AddLine(426.70605f, 303.0039f, 426.70605f, 305.9702f);
				localPath.AddBezier(426.70605f, 305.9702f, 426.9043f, 305.5171f, 427.16016f, 305.1753f, 427.47363f, 304.94873f);
				localPath.AddBezier(427.47363f, 304.94873f, 427.7871f, 304.72266f, 428.15625f, 304.60938f, 428.58008f, 304.60938f);
				localPath.AddBezier(428.58008f, 304.60938f, 429.2871f, 304.60938f, 429.83398f, 304.90186f, 430.2207f, 305.48584f);
				localPath.AddBezier(430.2207f, 305.48584f, 430.60645f, 306.07178f, 430.7998f, 306.70654f, 430.7998f, 307.79297f);
				localPath.AddBezier(430.7998f, 307.79297f, 430.7998f, 308.41016f, 430.56836f, 309.05078f, 430.19336f, 309.59766f);
				localPath.AddBezier(430.19336f, 309.59766f, 429.62305f, 310.4297f, 429.00586f, 310.61133f, 428.3457f, 310.61133f);
				localPath.AddBezier(428.3457f, 310.61133f, 428.12988f, 310.61133f, 427.9297f, 310.58398f, 427.74512f, 310.53125f);
				localPath.AddBezier(427.74512f, 310.53125f, 427.56055f, 310.47852f, 427.3877f, 310.4004f, 427.2256f, 310.29492f);
				localPath.AddBezier(427.2256f, 310.29492f, 427.06348f, 310.18945f, 426.89062f, 310.0293f, 426.70605f, 309.81445f);
				localPath.AddLine(426.40918f, 310.4707f, 425.14355f, 310.4707f);
				localPath.CloseFigure();
				localPath.StartFigure();
				localPath.AddBezier(426.70605f, 308.78516f, 426.92383f, 309.05664f, 427.1289f, 309.2422f, 427.31934f, 309.33984f);
				localPath.AddBezier(427.31934f, 309.33984f, 427.50977f, 309.4375f, 427.7041f, 309.48633f, 427.90137f, 309.48633f);
				localPath.AddBezier(427.90137f, 309.48633f, 428.3203f, 309.48633f, 428.57715f, 309.22852f, 428.8369f, 308.79883f);
				localPath.AddBezier(428.8369f, 308.79883f, 429.05273f, 308.4414f, 429.14355f, 308.2461f, 429.14355f, 307.65234f);
				localPath.AddBezier(429.14355f, 307.65234f, 429.14355f, 307.04102f, 429.0459f, 306.8452f, 428.8496f, 306.4956f);
				localPath.AddBezier(428.8496f, 306.4956f, 428.6543f, 306.14404f, 428.37598f, 305.96826f, 428.01562f, 305.96826f);
				localPath.AddBezier(428.01562f, 305.96826f, 427.79102f, 305.96826f, 427.56445f, 306.0581f, 427.3379f, 306.23584f);
				localPath.AddBezier(427.3379f, 306.23584f, 427.11035f, 306.41357f, 426.9004f, 306.6538f, 426.70605f, 306.9585f);
				localPath.AddLine(426.70605f, 306.9585f, 426.70605f, 308.78516f);
				localPath.CloseFigure();
		// The two figures above repeat the third and fourth figures of pathCache, filled in opaque
		// black rather than stroked.
		localBrush=new SolidBrush(System.Drawing.Color.FromArgb(255, 0, 0, 0));
		// With Winding, a point is filled when the signed count of edge crossings is non-zero. The
		// inner figure is therefore left empty only if it runs opposite to the outer one;
		// Alternate would empty any overlap whatever the direction.
		localPath.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
		// The brush is disposed right after the fill because nothing else in this method uses it.
		g.FillPath(localBrush, localPath);
		if(localBrush!=null)
			localBrush.Dispose();

		// The pen and path are released before the transform is put back; each release is guarded
		// by a null check.
		localPath.Reset();
		if(localPen != null)
			localPen.Dispose();
		if(localPath2 != null)
			localPath2.Dispose();
		if(localPath != null)
			localPath.Dispose();

		// retore the graphics matrix and smoothing mode
		g.Transform = origTransform;

			}

	#endregion // Paint
				#region Accessors
				
			/// <summary>
			/// Returns a new empty array on every read, so this object has no children and writing
			/// into the returned array changes nothing kept here.
			/// </summary>
			public override IAIGraphicObject[] Children
			{
			get{
				IAIGraphicObject[]  objArray = new IAIGraphicObject[0];
				return objArray;
			}
			}
		
			/// <summary>
			/// The constructors in this file key hash entries by child.Name.ToLower(), which for
			/// this object gives "lower_mpk".
			/// </summary>
			public string Name
			{
			get{
				return "Lower_MPK";
			}
			}
		
			#endregion // Accessors
				#region Transformation
						/// <summary>
						/// Builds the matrix from this object's coordinates outward. Own
						/// RelativeTransform comes first, then each ancestor's up the Parent chain,
						/// then m. Example: if this object translates by (10, 0), its parent scales
						/// by 2 and m is identity, the point (1, 1) becomes (11, 1) and then (22,
						/// 2).
						/// </summary>
						public override System.Drawing.Drawing2D.Matrix Transform( System.Drawing.Drawing2D.Matrix m )
			{
				// Starts as the identity, so an object whose chain holds only identity transforms,
				// with an identity m, yields the identity.
				Matrix t = new Matrix();
				IAIGraphicObject current = this;
				// The Parent links must end in null; the loop has no depth limit.
				while ( current != null )
				{
					// Append multiplies on the right, so each ancestor's transform applies after
					// the ones already collected.
					t.Multiply(current.RelativeTransform(), MatrixOrder.Append);
					current = current.Parent;
				}
				// The caller's matrix goes last, outermost of all.
				t.Multiply( m, MatrixOrder.Append );
				return t;
			}
	
											
				#endregion // Transformation
	
			} // Lower_MPK
			#endregion // Lower_MPK
			#region BWDisplayFocus
			/// <summary>
			/// Summary description for BWDisplayFocus.
			/// </summary>
			public class BWDisplayFocusInfo: Common, IAIGraphicObject
			{
				#region Constructor
				/// <summary>
				/// Same construction pattern as Lower_MPKInfo, except that this object starts
				/// hidden.
				/// </summary>
				public BWDisplayFocusInfo( IAIGraphicObject parentObj )
				{
					parent = parentObj;
					// Starts hidden, so Paint returns at once until visibility is switched on.
					isVisible = false;
	
					#region PathCache
	
					pathCache = new System.Drawing.Drawing2D.GraphicsPath();
	
							// Outer figure is a rectangle from (368.68063, 298.46725) to (421.5,
							// 315.50293), each corner cut by a diagonal 0.5 units across in x and
							// y.
							pathCache.StartFigure();
							pathCache.AddLine(421.5f, 315.00293f, 421, 315.50293f);
							pathCache.AddLine(369.18066f, 315.50293f, 368.68063f, 315.00293f);
							pathCache.AddLine(368.68063f, 298.9673f, 369.18066f, 298.46725f);
							pathCache.AddLine(421, 298.46725f, 421.5f, 298.9673f);
							pathCache.CloseFigure();
							// Inner figure sits half a unit in from each side, spanning x
							// 369.18066 to 421 and y 298.9673 to 315.00293, with its corners cut
							// the same way.
							pathCache.StartFigure();
							pathCache.AddLine(420.49997f, 298.9673f, 421, 299.4673f);
							pathCache.AddLine(369.18066f, 299.4673f, 369.68066f, 298.9673f);
							pathCache.AddLine(369.68066f, 315.00293f, 369.18066f, 314.5029f);
							pathCache.AddLine(421, 314.5029f, 420.49997f, 315.00293f);
							pathCache.CloseFigure();
	
					#endregion
	
					// Children is empty here too, so hash gets no entries and the Add can never
					// hit a duplicate key.
					hash = new System.Collections.Hashtable();
					foreach(IAIGraphicObject child in Children)
					{
						hash.Add(child.Name.ToLower(),child);
					}
				}
				#endregion // Constructor
				#region Paint
	
	           	/// <summary>
	           	/// Strokes a plain square-cornered rectangle on the inner figure's bounds; the cut
	           	/// corners in pathCache are not drawn.
	           	/// </summary>
	           	public override void Paint( System.Drawing.Graphics g,
						Matrix t )
			{
				if ( !IsVisible )
				{
					return;
				}
				
		GraphicsPath localPath = new GraphicsPath();
		GraphicsPath localPath2 = null;
		Pen localPen = null;
		
		// save our matrix state and smoothing mode
		Matrix origTransform = g.Transform.Clone();
		
		if(SmoothingMode != SmoothingMode.Invalid)
		{
			g.SmoothingMode = SmoothingMode;
		}
		
		if(TextRenderingHint != System.Drawing.Text.TextRenderingHint.SystemDefault)
		{
			g.TextRenderingHint = TextRenderingHint;
		}
		
		// create relative transform
		g.Transform = Transform(t);

				// The three lines trace the bottom edge right to left, the top edge left to right
				// and the right edge downward. GraphicsPath supplies the left edge as the joining
				// segment between the first two calls. The result is 421 - 369.18066 = 51.81934
				// wide and 315.00293 - 298.9673 = 16.03563 tall.
				localPath.StartFigure();
				localPath.AddLine(421, 315.00293f, 369.18066f, 315.00293f);
				localPath.AddLine(369.18066f, 298.9673f, 421, 298.9673f);
				localPath.AddLine(421, 298.9673f, 421, 315.00293f);
				localPath.CloseFigure();
				
		if(localPen == null)
			localPen=new Pen(System.Drawing.Color.Red);
		
		localPen.Color = System.Drawing.Color.FromArgb(255, 0, 0, 0);
		// Lower than the ring pen's limit of 4; a right-angle corner has a miter ratio of about
		// 1.41, which exceeds 1, so these corners are not drawn as full square points.
		localPen.MiterLimit = 1f;
		localPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Miter;
		localPen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
		localPen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
		// 0.509 path units, scaled by g.Transform like the coordinates.
		localPen.Width = 0.509F;
		localPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
		
		g.DrawPath(localPen, localPath);

		// No brush is made in this method, so only the pen and the path need releasing.
		localPath.Reset();
		if(localPen != null)
			localPen.Dispose();
		if(localPath2 != null)
			localPath2.Dispose();
		if(localPath != null)
			localPath.Dispose();

		// retore the graphics matrix and smoothing mode
		g.Transform = origTransform;

			}

	#endregion // Paint
				#region Accessors
				
			/// <summary>
			/// Gets the list of child IAIGraphicObjects that belong to this
			/// give IAIGraphicObject.
			/// </summary>
			public override IAIGraphicObject[] Children
			{
			get{
				IAIGraphicObject[]  objArray = new IAIGraphicObject[0];
				return objArray;
			}
			}
		
			/// <summary>
			/// Gives the hash key "bwdisplayfocus" under this file's lower-casing rule.
			/// </summary>
			public string Name
			{
			get{
				return "BWDisplayFocus";
			}
			}
		
			#endregion // Accessors
				#region Transformation
						/// <summary>
						/// Same composition as the other Transform methods: own RelativeTransform,
						/// then each ancestor's, then m; it returns a new Matrix each call, which
						/// Paint installs on g.
						/// </summary>
						public override System.Drawing.Drawing2D.Matrix Transform( System.Drawing.Drawing2D.Matrix m )
			{
				Matrix t = new Matrix();
				IAIGraphicObject current = this;
				while ( current != null )
				{
					t.Multiply(current.RelativeTransform(), MatrixOrder.Append);
					current = current.Parent;
				}
				t.Multiply( m, MatrixOrder.Append );
				return t;
			}
	
											
				#endregion // Transformation
	
			} // BWDisplayFocus
			#endregion // BWDisplayFocus
			#region BWButtonDecFocus
			/// <summary>
			/// Summary description for BWButtonDecFocus.
			/// </summary>
			public class BWButtonDecFocusInfo: Common, IAIGraphicObject
			{
				#region Constructor
				public BWButtonDecFocusInfo( IAIGraphicObject parentObj )
				{
					parent = parentObj;
					// Starts visible, unlike BWDisplayFocusInfo.
					isVisible = true;
	
					#region PathCache
	
					pathCache = new System.Drawing.Drawing2D.GraphicsPath();
	
							// Outer figure is a 34-point outline with straight top and bottom
							// edges from x 368.22968 to 378.3953, at y 316.22495 and 337.07498,
							// joined by rounded ends that reach x 357.0973 and 389.50266, about
							// 32.41 by 20.85 units.
							pathCache.StartFigure();
							pathCache.AddLine(389.50266f, 326.65f, 389.26727f, 328.92517f);
							pathCache.AddLine(388.63565f, 330.978f, 387.58075f, 332.7713f);
							pathCache.AddLine(386.23743f, 334.27267f, 384.5791f, 335.48352f);
							pathCache.AddLine(382.69388f, 336.3476f, 380.60938f, 336.89478f);
							pathCache.AddLine(378.3953f, 337.07498f, 368.22968f, 337.07498f);
							pathCache.AddLine(366.01556f, 336.89478f, 363.93106f, 336.3476f);
							pathCache.AddLine(362.04584f, 335.48352f, 360.3895f, 334.27414f);
							pathCache.AddLine(359.0186f, 332.77136f, 357.98996f, 330.9779f);
							pathCache.AddLine(357.33298f, 328.9281f, 357.0973f, 326.65f);
							pathCache.AddLine(357.33298f, 324.37183f, 357.98996f, 322.32205f);
							pathCache.AddLine(359.0186f, 320.52856f, 360.3895f, 319.02582f);
							pathCache.AddLine(362.04584f, 317.81644f, 363.93106f, 316.95236f);
							pathCache.AddLine(366.01556f, 316.40518f, 368.22968f, 316.22495f);
							pathCache.AddLine(378.3953f, 316.22495f, 380.60938f, 316.40518f);
							pathCache.AddLine(382.69388f, 316.95236f, 384.5791f, 317.81644f);
							pathCache.AddLine(386.23743f, 319.02728f, 387.58075f, 320.52863f);
							pathCache.AddLine(388.63565f, 322.32196f, 389.26727f, 324.37476f);
							pathCache.CloseFigure();
							// Inner figure is a 68-point outline about one unit inside the outer
							// one, from x 358.09732 to 388.50262, forming the inner edge of the
							// band.
							pathCache.StartFigure();
							pathCache.AddLine(388.27762f, 324.5264f, 388.2971f, 324.622f);
							pathCache.AddLine(387.69708f, 322.67203f, 387.74402f, 322.77847f);
							pathCache.AddLine(386.74402f, 321.07846f, 386.80234f, 321.15836f);
							pathCache.AddLine(385.52734f, 319.73337f, 385.60513f, 319.8038f);
							pathCache.AddLine(384.03012f, 318.6538f, 384.11664f, 318.70453f);
							pathCache.AddLine(382.31665f, 317.87952f, 382.39804f, 317.9086f);
							pathCache.AddLine(380.39804f, 317.3836f, 380.4844f, 317.39832f);
							pathCache.AddLine(378.3344f, 317.2233f, 378.375f, 317.22498f);
							pathCache.AddLine(368.25f, 317.22498f, 368.29056f, 317.2233f);
							pathCache.AddLine(366.14053f, 317.39832f, 366.2269f, 317.3836f);
							pathCache.AddLine(364.2269f, 317.9086f, 364.3083f, 317.87952f);
							pathCache.AddLine(362.5083f, 318.70453f, 362.59482f, 318.6538f);
							pathCache.AddLine(361.0198f, 319.8038f, 361.09433f, 319.73697f);
							pathCache.AddLine(359.79434f, 321.16196f, 359.8587f, 321.07373f);
							pathCache.AddLine(358.8837f, 322.77374f, 358.92612f, 322.67758f);
							pathCache.AddLine(358.30112f, 324.62756f, 358.32233f, 324.5264f);
							pathCache.AddLine(358.09732f, 326.70142f, 358.09732f, 326.59854f);
							pathCache.AddLine(358.32233f, 328.77353f, 358.30112f, 328.67236f);
							pathCache.AddLine(358.92612f, 330.62238f, 358.8837f, 330.5262f);
							pathCache.AddLine(359.8587f, 332.2262f, 359.79437f, 332.13797f);
							pathCache.AddLine(361.09436f, 333.563f, 361.0198f, 333.49615f);
							pathCache.AddLine(362.59482f, 334.64615f, 362.5083f, 334.59543f);
							pathCache.AddLine(364.3083f, 335.42044f, 364.2269f, 335.39136f);
							pathCache.AddLine(366.2269f, 335.91635f, 366.14053f, 335.9016f);
							pathCache.AddLine(368.29056f, 336.0766f, 368.25f, 336.07495f);
							pathCache.AddLine(378.375f, 336.07495f, 378.3344f, 336.0766f);
							pathCache.AddLine(380.4844f, 335.9016f, 380.39804f, 335.91635f);
							pathCache.AddLine(382.39804f, 335.39136f, 382.31665f, 335.42044f);
							pathCache.AddLine(384.11664f, 334.59543f, 384.03012f, 334.64615f);
							pathCache.AddLine(385.60513f, 333.49615f, 385.52734f, 333.5666f);
							pathCache.AddLine(386.80234f, 332.14157f, 386.74402f, 332.22144f);
							pathCache.AddLine(387.74402f, 330.52145f, 387.69708f, 330.62793f);
							pathCache.AddLine(388.2971f, 328.67792f, 388.27762f, 328.77353f);
							pathCache.AddLine(388.50262f, 326.59854f, 388.50262f, 326.70142f);
							pathCache.CloseFigure();
	
					#endregion
	
					// Children is empty, so this loop adds nothing to hash.
					hash = new System.Collections.Hashtable();
					foreach(IAIGraphicObject child in Children)
					{
						hash.Add(child.Name.ToLower(),child);
					}
				}
				#endregion // Constructor
				#region Paint
	
	           	/// <summary>
	           	/// Strokes only the rounded outline; pathCache is not read here.
	           	/// </summary>
	           	public override void Paint( System.Drawing.Graphics g,
						Matrix t )
			{
				if ( !IsVisible )
				{
					return;
				}
				
		GraphicsPath localPath = new GraphicsPath();
		GraphicsPath localPath2 = null;
		Pen localPen = null;
		
		// save our matrix state and smoothing mode
		Matrix origTransform = g.Transform.Clone();
		
		if(SmoothingMode != SmoothingMode.Invalid)
		{
			g.SmoothingMode = SmoothingMode;
		}
		
		if(TextRenderingHint != System.Drawing.Text.TextRenderingHint.SystemDefault)
		{
			g.TextRenderingHint = TextRenderingHint;
		}
		
		// create relative transform
		g.Transform = Transform(t);

				// Four Beziers round the two ends. GraphicsPath inserts the straight bottom and
				// top edges where one curve ends at x 378.35303 and the next starts at x
				// 368.23047, or the reverse. The shape spans 388.9922 - 357.5918 = 31.4004 by
				// 336.56836 - 316.7129 = 19.85546 units.
				localPath.StartFigure();
				localPath.AddBezier(388.9922f, 326.64062f, 388.9922f, 332.75684f, 384.22803f, 336.56836f, 378.35303f, 336.56836f);
				localPath.AddBezier(368.23047f, 336.56836f, 362.3545f, 336.56836f, 357.5918f, 332.75684f, 357.5918f, 326.64062f);
				localPath.AddBezier(357.5918f, 326.64062f, 357.5918f, 320.52246f, 362.3545f, 316.7129f, 368.23047f, 316.7129f);
				localPath.AddBezier(378.35303f, 316.7129f, 384.22803f, 316.7129f, 388.9922f, 320.52246f, 388.9922f, 326.64062f);
				// Starts and ends on the first Bezier's start point, so it adds no length, and
				// CloseFigure has no gap left to close.
				localPath.AddLine(388.9922f, 326.64062f, 388.9922f, 326.64062f);
				localPath.CloseFigure();
				
		if(localPen == null)
			localPen=new Pen(System.Drawing.Color.Red);
		
		localPen.Color = System.Drawing.Color.FromArgb(255, 0, 0, 0);
		localPen.MiterLimit = 4f;
		localPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Miter;
		localPen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
		localPen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
		// Thinner than the ring's 0.75 pen; like the coordinates, the width is scaled by
		// g.Transform.
		localPen.Width = 0.4867F;
		localPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
		
		// Stroked only; the outline's interior is left unfilled.
		g.DrawPath(localPen, localPath);

		// As in BWDisplayFocusInfo, only the pen and the path were created, so only they are
		// released.
		localPath.Reset();
		if(localPen != null)
			localPen.Dispose();
		if(localPath2 != null)
			localPath2.Dispose();
		if(localPath != null)
			localPath.Dispose();

		// retore the graphics matrix and smoothing mode
		g.Transform = origTransform;

			}

	#endregion // Paint
				#region Accessors
				
			/// <summary>
			/// Gets the list of child IAIGraphicObjects that belong to this
			/// give IAIGraphicObject.
			/// </summary>
			public override IAIGraphicObject[] Children
			{
			get{
				IAIGraphicObject[]  objArray = new IAIGraphicObject[0];
				return objArray;
			}
			}
		
			/// <summary>
			/// Gives the hash key "bwbuttondecfocus" under this file's lower-casing rule.
			/// </summary>
			public string Name
			{
			get{
				return "BWButtonDecFocus";
			}
			}
		
			#endregion // Accessors
				#region Transformation
						/// <summary>
						/// Same composition as the other two classes: own RelativeTransform, then
						/// ancestors' up the Parent chain, then m, so this object and its siblings
						/// move together when a shared ancestor's transform changes.
						/// </summary>
						public override System.Drawing.Drawing2D.Matrix Transform( System.Drawing.Drawing2D.Matrix m )
			{
				Matrix t = new Matrix();
				IAIGraphicObject current = this;
				while ( current != null )
				{
					t.Multiply(current.RelativeTransform(), MatrixOrder.Append);
					current = current.Parent;
				}
				t.Multiply( m, MatrixOrder.Append );
				return t;
			}
	
											
				#endregion // Transformation
	
			} // BWButtonDecFocus
			#endregion // BWButtonDecFocus

		} // BW_Line_Art
		#endregion // BW_Line_Art
	
} // PWRDisplayGraphic
}

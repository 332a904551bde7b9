/*
 * Builds and checks an XY plot mask in plot pixel coordinates. Each point the user adds goes into
 * both a pass and a fail polygon, held as parallel X and Y int arrays with their own counts, and
 * completeMaskPolygons then appends closing vertices along the plot edges so each polygon becomes
 * a closed shape. undoLastPoint and clearMask only move the counts, so entries beyond a count are
 * stale until later adds overwrite them. MaskCorrect works on a separate Point array, FailPolygon,
 * which must be filled through its property, and uses the line helpers at the end to test whether
 * any two of its edges cross.
 */
namespace Zalrotor.Scope.Applications.PWR.XYplots.Mask
{
	using System.Drawing;
	/// <summary>
	/// Holds the pass and fail mask polygons and the XY limits of an XY plot mask.
	/// </summary>
	public class XYMaskData
	{
		public const string X_MIN_CHANGED = "xMinChanged";
		public const string X_MAX_CHANGED = "xMaxChanged";
		public const string Y_MIN_CHANGED = "yMinChanged";
		public const string Y_MAX_CHANGED = "yMaxChanged";

		#region The variables used to store the mask points
		/// <summary>
		/// Room for up to 25 user points plus the five closing vertices that completeMaskPolygons
		/// appends to the fail polygon: 25 + 5 = 30, filling indices 0 to 29.
		/// </summary>
		public const int MASK_ARRAY_SIZE = 30;
		/// <summary>
		/// Checked against the pass count in addPointToMask; both polygons gain each point
		/// together, so the fail count reaches the same value.
		/// </summary>
		public const int USER_ARRAY_SIZE_LIMIT = 25;

		private const int X_COEFFICIENT = 0;
		private const int Y_COEFFICIENT = 1;
		private const int CONSTANT_COEFFICIENT = 2;
		/// <summary>
		/// Counts of valid entries in the parallel arrays; slots at or beyond these indices may
		/// hold stale values from earlier points.
		/// </summary>
		private int passPolygonLength;
		private int failPolygonLength;
		private int[] passXPolygon;
		private int[] passYPolygon;
		private int[] failXPolygon;
		private int[] failYPolygon;
		#endregion

		#region The variables used to store the XY limits for the mask
		/// <summary>
		/// Defaults from XYPlotConstants_Fields, replaced through the setters or setXYLimits.
		/// </summary>
		private double xMin = XYPlotConstants_Fields.MASK_X_MIN;
		private double xMax = XYPlotConstants_Fields.MASK_X_MAX;
		private double yMin = XYPlotConstants_Fields.MASK_Y_MIN;
		private double yMax = XYPlotConstants_Fields.MASK_Y_MAX;
		#endregion

		#region The variables used to store the Points of the FailPolygon
		/// <summary>
		/// Only the property setters assign these; MaskCorrect reads FailPolygon together with
		/// FailPolygonLength, so it must hold at least that many points.
		/// </summary>
		System.Drawing.Point[] m_objFailPolygon;
		System.Drawing.Point[] m_objScaledFailPolygon;
		System.Drawing.Point[] m_objScaledFailPolygonHalfScreen;
		#endregion

		public XYMaskData()
		{
			initialize();
		}

		#region This section contains methods responsible for getting and setting mask data such as polygons and XY limits
		/// <summary>
		/// This method is used to initialize important variables
		/// </summary>
		protected internal virtual void initialize()
		{
			passPolygonLength = 0;
			failPolygonLength = 0;

			// Every array gets MASK_ARRAY_SIZE slots even though users may add only 25 points,
			// leaving room for the closing vertices.
			passXPolygon = new int[MASK_ARRAY_SIZE];
			passYPolygon = new int[MASK_ARRAY_SIZE];
			failXPolygon = new int[MASK_ARRAY_SIZE];
			failYPolygon = new int[MASK_ARRAY_SIZE];
		}

		public virtual int FailPolygonLength
		{
			set 
			{
				this.failPolygonLength = value;
			}
			get
			{
				return this.failPolygonLength;
			}

		}
		/// <summary>
		/// The array setters replace the arrays without touching the counts, so a replacement needs
		/// at least MASK_ARRAY_SIZE slots for addPointToMask and completeMaskPolygons to write
		/// into.
		/// </summary>
		public virtual int[] FailXPolygon
		{
			set 
			{
				this.failXPolygon = value;
			}
			get
			{
				return this.failXPolygon;
			}

		}
		public virtual int[] FailYPolygon
		{
			set 
			{
				this.failYPolygon = value;
			}
			get
			{
				return this.failYPolygon;
			}

		}
		public virtual int PassPolygonLength
		{
			set 
			{
				this.passPolygonLength = value;
			}
			get
			{
				return this.passPolygonLength;
			}

		}
		public virtual int[] PassXPolygon
		{
			set 
			{
				this.passXPolygon = value;
			}
			get
			{
				return this.passXPolygon;
			}

		}
		public virtual int[] PassYPolygon
		{
			set 
			{
				this.passYPolygon = value;
			}
			get
			{
				return this.passYPolygon;
			}

		}
		public virtual double XMin
		{
			set 
			{
				this.xMin = value;
			}
			get
			{
				return this.xMin;
			}

		}
		public virtual double XMax
		{
			set 
			{
				this.xMax = value;
			}
			get
			{
				return this.xMax;
			}

		}
		public virtual double YMin
		{
			set 
			{
				this.yMin = value;
			}
			get
			{
				return this.yMin;
			}

		}
		public virtual double YMax
		{
			set 
			{
				this.yMax = value;
			}
			get
			{
				return this.yMax;
			}

		}

		/// <summary>
		/// Set true by completeMaskPolygons and false by clearMask.
		/// </summary>
		private bool maskDefined = false;
		public virtual bool MaskDefined
		{
			set 
			{
				this.maskDefined = value;
			}
			get
			{
				return this.maskDefined;
			}
		}

		public System.Drawing.Point[] FailPolygon
		{
			set 
			{
				this.m_objFailPolygon = value;
			}
			get
			{
				return this.m_objFailPolygon;
			}
		}

		public System.Drawing.Point[] ScaledFailPolygon
		{
			set 
			{
				this.m_objScaledFailPolygon = value;
			}
			get
			{
				return this.m_objScaledFailPolygon;
			}
		}

		public System.Drawing.Point[] ScaledFailPolygonHalfScreen
		{
			set 
			{
				this.m_objScaledFailPolygonHalfScreen = value;
			}
			get
			{
				return this.m_objScaledFailPolygonHalfScreen;
			}
		}

		/// <summary>
		/// Checks that no two edges of the fail polygon cross each other
		/// </summary>
		public virtual bool MaskCorrect
		{
			get
			{
				bool isValid = true;
				double[] coefficients1, coefficients2;

				int x1, y1, x2, y2, x3, y3, x4, y4;
				// Edge i runs from point i to point i+1; the last point instead gets a vertical
				// edge straight down to y = 570, so that closing edge is tested too.
				for(int i = 0 ; i < FailPolygonLength ; i++)
				{
					x1 = FailPolygon[i].X;
					y1 = FailPolygon[i].Y;
					if (i != FailPolygonLength - 1)
					{
						x2 = FailPolygon[i+1].X;
						y2 = FailPolygon[i+1].Y;

					}
					else    //Last point joins the bottom edge
					{
						x2 = FailPolygon[FailPolygonLength - 1].X;
						y2 = 570;
					}
                    

					coefficients1 = getLineCoefficients(x1, y1, x2, y2);

					// Starting j at i compares each edge with itself and all later edges; the self
					// comparison and neighbouring edges share endpoints and are skipped by
					// isIntersectionAtBorder below.
					for(int j = i ; j < FailPolygonLength ; j++)
					{
						x3 = FailPolygon[j].X;
						y3 = FailPolygon[j].Y;
						if(j != FailPolygonLength - 1)
						{
							x4 = FailPolygon[j+1].X;
							y4 = FailPolygon[j+1].Y;

						}
						else
						{
							x4 = FailPolygon[FailPolygonLength - 1].X;
							y4 = 570;
						}

						coefficients2 = getLineCoefficients(x3, y3, x4, y4);

						// Edges that share an endpoint always meet there, so counting that touch
						// would flag every adjacent pair.
						if(isIntersectionAtBorder(x1, y1, x2, y2, x3, y3, x4, y4))
						{
							continue;
						}

						double[] intersection;

						intersection = getIntersection(coefficients1[X_COEFFICIENT], coefficients1[Y_COEFFICIENT],
							coefficients1[CONSTANT_COEFFICIENT], coefficients2[X_COEFFICIENT], coefficients2[Y_COEFFICIENT],
							coefficients2[CONSTANT_COEFFICIENT]);

						// The intersection is truncated to int before the range test, e.g. (1.33,
						// 2.67) becomes (1, 2).
						if(isIntersectionInsideLines(x1, y1, x2, y2, x3, y3, x4, y4, (int)intersection[0], (int)intersection[1]))
						{
							isValid = false;
							break;
						}
                        
					}
					// Stops the outer loop once one crossing is found, since the result cannot
					// change afterwards.
					if(isValid == false)
                    {
						break;
					}
                    
				}
				return isValid;
			}
		}
		#endregion

		#region This section contains methods responsibile for getting, setting, and validating data
		/// <summary>
		/// This method is used to add a point (X,Y) to the mask
		/// </summary>
		/// <param name="x">X coordinate for mask point</param> 
		/// <param name="y">Y coordinate for mask point</param> 
		/// <returns>true if success, otherwise false</returns>
		public virtual bool addPointToMask(int x, int y)
		{
			// Only the pass count is checked, and it always equals the fail count while points are
			// being added, so both arrays stay within bounds.
			if(passPolygonLength < XYMaskData.USER_ARRAY_SIZE_LIMIT)
			{
				passXPolygon[passPolygonLength] = x;
				passYPolygon[passPolygonLength] = y;
				passPolygonLength++;

				failXPolygon[failPolygonLength] = x;
				failYPolygon[failPolygonLength] = y;
				failPolygonLength++;

				return true;
			}
			return false;
		}

		/// <summary>
		/// Used to undo the last point that has been added
		/// </summary>
		public virtual void undoLastPoint()
		{
			// Only the counts shrink; the removed coordinates stay in the arrays until the next
			// addPointToMask overwrites them.
			if(passPolygonLength > 0)
			{
				passPolygonLength--;
			}
			if(failPolygonLength > 0)
			{
				failPolygonLength--;
			}
		}

		/// <summary>
		/// Used to complete the two mask polygons
		/// </summary>
		public virtual void completeMaskPolygons()
		{
			MaskDefined = true;

			// Needs at least one added point, because it reads index length - 1; with none, the
			// read at -1 throws IndexOutOfRangeException. Both polygons first drop from the last
			// user point straight down to the bottom edge at y = HEIGHT.
			passXPolygon[passPolygonLength] = passXPolygon[passPolygonLength - 1];
			passYPolygon[passPolygonLength] = XYPlotConstants_Fields.HEIGHT;

			failXPolygon[failPolygonLength] = failXPolygon[failPolygonLength - 1];
			failYPolygon[failPolygonLength] = XYPlotConstants_Fields.HEIGHT;

			passPolygonLength++;
			failPolygonLength++;

			// The pass polygon then goes to the bottom-left corner and, below, up to the first
			// user point's height at x = 0, gaining three vertices in all.
			passXPolygon[passPolygonLength] = 0;
			passYPolygon[passPolygonLength] = XYPlotConstants_Fields.HEIGHT;
			passPolygonLength++;

			// The fail polygon instead runs to (WIDTH, HEIGHT), up to (WIDTH, 0), across to (0, 0)
			// and, below, down to the first point's height at x = 0, gaining five vertices in all.
			failXPolygon[failPolygonLength] = XYPlotConstants_Fields.WIDTH;
			failYPolygon[failPolygonLength] = XYPlotConstants_Fields.HEIGHT;
			failPolygonLength++;

			failXPolygon[failPolygonLength] = XYPlotConstants_Fields.WIDTH;
			failYPolygon[failPolygonLength] = 0;
			failPolygonLength++;

			failXPolygon[failPolygonLength] = 0;
			failYPolygon[failPolygonLength] = 0;
			failPolygonLength++;

			passXPolygon[passPolygonLength] = 0;
			passYPolygon[passPolygonLength] = passYPolygon[0];
			failXPolygon[failPolygonLength] = 0;
			failYPolygon[failPolygonLength] = failYPolygon[0];

			passPolygonLength++;
			failPolygonLength++;
		}

		/// <summary>
		/// Used to clear the mask
		/// </summary>
		public virtual void clearMask()
		{
			// The arrays are kept; the next points simply overwrite them from index 0.
			MaskDefined = false;
			passPolygonLength = 0;
			failPolygonLength = 0;
		}

		/// <summary>
		/// Used to set the current XY limits
		/// </summary>
		/// <param name="xMin">The new xMin</param> 
		/// <param name="xMax">The new xMax</param> 
		/// <param name="yMin">The new yMin</param> 
		/// <param name="yMax">The new yMax</param> 
		public virtual void setXYLimits(double xMax, double xMin, double yMax, double yMin)
		{
			// Parameters come in xMax, xMin, yMax, yMin order, so callers must pass each maximum
			// before its minimum.
			this.xMax = xMax;
			this.xMin = xMin;
			this.yMax = yMax;
			this.yMin = yMin;
		}
		#endregion
		#region methods to determine if there are intersecting mask points by solving equations
		/// <summary>
		/// Used to get the line equation coefficients
		/// Av + Bw = C --> Ax1v + Bx1w = Cx1 and Ax2v + Bx2w = Cx2
		/// This method will return three numbers in a double array
		/// double[0] = x coefficient (Ax1, Ax2)
		/// double[1] = y coefficient (Bx1, Bx2)
		/// double[2] = constant coefficient (Cx1, Cx2)
		/// </summary>
		/// <returns>Coefficients of linear equation</returns>
		public virtual double[] getLineCoefficients(int x1, int y1, int x2, int y2)
		{
			// Builds A*x + B*y = C with A = y2 - y1, B = -(x2 - x1), C = A*x1 + B*y1; e.g. (0,0)
			// to (2,4) gives 4x - 2y = 0, and (0,4) to (4,0) gives -4x - 4y = -16.
			double[] coefficients = new double[3];
			int temp1, temp2, temp3;

			temp1 = y2 - y1;
			temp2 = x2 - x1;
			temp3 = temp1*x1 - temp2*y1;

			coefficients[X_COEFFICIENT] = temp1;
			coefficients[Y_COEFFICIENT] = -1*temp2;
			coefficients[CONSTANT_COEFFICIENT] = temp3;

			return coefficients;
		}
		public virtual bool isIntersectionAtBorder(int x1, int y1, int x2, int y2, int x3, int y3, int x4, int y4)
		{
			// True when the two segments share any endpoint, comparing each end of the first with
			// each end of the second.
			if( ((x1 == x3) && (y1 == y3))
				|| ((x1 == x4) && (y1 == y4))
				|| ((x2 == x3) && (y2 == y3))
				|| ((x2 == x4) && (y2 == y4)))
			{
				return true;
			}
			return false;

		}
		public virtual double[] getIntersection(double x1, double y1, double c1, double x2, double y2, double c2)
		{
			// Solves the two line equations by Cramer's rule; for 4x - 2y = 0 and -4x - 4y = -16
			// the determinant is -24, giving x = -32 / -24 = 1.33 and y = -64 / -24 = 2.67.
			double deltaConstant = x1*y2 - x2*y1;
			double uXCoefficients = c1*y2 - c2*y1;
			double vYCoefficients = x1*c2 - x2*c1;

			double[] intersection = new double[2];
			// A zero determinant means the lines are parallel or identical; (-1, -1) is returned
			// instead, and it counts as a crossing only if both segments' coordinate ranges
			// include -1.
			if(deltaConstant == 0)
			{
				intersection[0] = -1;
				intersection[1] = -1;
				return intersection;
			}

			intersection[0] = uXCoefficients/deltaConstant;
			intersection[1] = vYCoefficients/deltaConstant;

			return intersection;
		}

		public virtual bool isIntersectionInsideLines(int x1, int y1, int x2, int y2, int x3, int y3, int x4, int y4, int xIntersection, int yIntersection)
		{
			// Inclusive range test: the point from getIntersection already lies on both lines, so
			// being inside both segments' x and y ranges places it on both segments.
			if(   (   ((xIntersection >= x1) && (xIntersection <= x2)) || ((xIntersection >= x2) && (xIntersection <= x1))  )
				&& (   ((xIntersection >= x3) && (xIntersection <= x4)) || ((xIntersection >= x4) && (xIntersection <= x3))  )
				&& (   ((yIntersection >= y1) && (yIntersection <= y2)) || ((yIntersection >= y2) && (yIntersection <= y1))  )
				&& (   ((yIntersection >= y3) && (yIntersection <= y4)) || ((yIntersection >= y4) && (yIntersection <= y3))  ))
			{
				return true;
			}
			return false;
		}
		#endregion
	}
}

using System;
using System.Drawing;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using SELDAVIK.Graph.Interfaces;
using System.Reflection;
using System.Diagnostics;

namespace SELDAVIK.Graph.TeeChartGraph
{
	public class Curve : FastLine, ICurve
	{
		#region Member variables
		
		private bool m_IsDummyCurve = false;
		private bool m_IsXYMode = false;
        private bool m_IsZoomed;
        private bool m_IsCompressed;
        private bool m_IsCurveCompressed;
        /// <summary>
		/// Start time of the first value [s]
		/// </summary>
		private double m_T0;
		/// <summary>
		/// Time step between two values [s]
		/// </summary>
		private double m_dt;
		/// <summary>
		/// Holds the last XValues
		/// </summary>
		private double[] m_LastXValues = new double[0];
		/// <summary>
		/// Holds the last YValues
		/// </summary>
		private double[] m_LastYValues = new double[0];
		/// <summary>
		/// Holds the last XTimeValues
		/// </summary>
		private double[] m_LastXTimeValues = new double[0];
		/// <summary>
		/// Holds the last YTimeValues
		/// </summary>
		private double[] m_LastYTimeValues = new double[0];
        /// <summary>
        /// XValues compressed according to view range in x
        /// </summary>
        private double[] m_CompressedXValues = new double[0];
        /// <summary>
        /// YValues compressed according to view range in x
        /// </summary>
        private double[] m_CompressedYValues = new double[0];
        /// <summary>
        /// Holds the lookup table between positions in the uncompressed and compressed arrays
        /// </summary>
        private int[] m_CompressedIndexLookup = new int[0];
        /// <summary>
        /// Range of visible data in units of the XAxis
        /// </summary>
        private double m_VisibleRangeInXAxisUnits = 1.0;
		/// <summary>
		/// holds the units of this curve
		/// </summary>
		private string m_XUnit = string.Empty;
		/// <summary>
		/// holds the units of this curve
		/// </summary>
		private string m_YUnit = string.Empty;
		/// <summary>
		/// Graphics used while drawing the values
		/// </summary>
		private Graphics3D m_InternalG;

		private int m_OldDrawX = int.MinValue;
		private int m_OldDrawY = int.MinValue;

		/// <summary>
		/// Cached method info of the base PrepareCanvas method
		/// </summary>
		private MethodInfo m_miPrepareCanvas;

		#endregion

		#region Constructor

		public Curve()
			: base()
		{
			// XValuesOrder defaults to ascending, but we need no ordering
			this.XValues.Order = ValueListOrder.None;
		    this.DrawAllPoints = true;
            this.AutoRepaint = false;
		}
		#endregion

		#region Interface ICurve implementation

        internal bool Compressed
        {
            get => m_IsCompressed;

            // Changing this state recalculates the compressed arrays at once.
            set
            {
                if (m_IsCompressed == value)
                {
                    return;
                }
                m_IsCompressed = value;
                this.SetValues();
            }
        }

        internal bool Zoomed
        {
            get => m_IsZoomed;

            set
            {
                m_IsZoomed = value;
                if (m_IsCompressed)
                {
                    this.SetValues();
                }
            }
        }

        Color ICurve.Color
		{
			get
			{
				return this.Color;
			}
			set
			{
				this.Color = value;
			}
		}

		string ICurve.Caption
		{
			get
			{
				return this.Title;
			}
			set
			{
				// A caption starting with "dummy" keeps the curve out of ranged rescaling and
				// stops it from drawing.
				m_IsDummyCurve = value.StartsWith("dummy");
				this.Title = value;
			}
		}

		string ICurve.XUnit
		{
			get
			{
				return m_XUnit;
			}
			set
			{
				m_XUnit = value;
			}
		}

		string ICurve.YUnit
		{
			get
			{
				return m_YUnit;
			}
			set
			{
				m_YUnit = value;
			}
		}

		double SELDAVIK.Graph.Interfaces.ICurve.T0
		{
			get
			{
				return m_T0;
			}
			set
			{
				m_T0 = value;
			}
		}

		double SELDAVIK.Graph.Interfaces.ICurve.dt
		{
			get
			{
				return m_dt;
			}
			set
			{
				m_dt = value;
			}
		}
		bool ICurve.Visible
		{
			get
			{
				return this.Visible;
			}
			set
			{
				this.Visible = value;
			}
		}

		IAxis ICurve.HorizontalAxis
		{
			get
			{
				return this.CustomHorizAxis as IAxis;
			}
			set
			{
				// Any previous handler is removed so that replacing the axis does not leave the
				// old axis notifying this curve. The remove before the add prevents a double
				// subscription.
				if (this.CustomHorizAxis != null)
				{
					(this.CustomHorizAxis as SELDAVIK.Graph.TeeChartGraph.Axis).MinMaxChanged -= new EventHandler(CustomHorizAxis_MinMaxChanged);
				}
				SELDAVIK.Graph.TeeChartGraph.Axis a = value as SELDAVIK.Graph.TeeChartGraph.Axis;
				this.CustomHorizAxis = a;
				this.HorizAxis = Steema.TeeChart.Styles.HorizontalAxis.Custom;
				a.Horizontal = true;
				a.Title.Angle = 0;
				// Register for MinMaxChanged events
				if (this.CustomHorizAxis != null)
				{
					(this.CustomHorizAxis as SELDAVIK.Graph.TeeChartGraph.Axis).MinMaxChanged -= new EventHandler(CustomHorizAxis_MinMaxChanged);
					(this.CustomHorizAxis as SELDAVIK.Graph.TeeChartGraph.Axis).MinMaxChanged += new EventHandler(CustomHorizAxis_MinMaxChanged);
				}
			}
		}

		IAxis ICurve.VerticalAxis
		{
			get
			{
				return this.CustomVertAxis as IAxis;
			}
			set
			{
				SELDAVIK.Graph.TeeChartGraph.Axis a = value as SELDAVIK.Graph.TeeChartGraph.Axis;
                this.CustomVertAxis = a;
				this.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
				a.Horizontal = false;
				a.Title.Angle = 90;
			}
		}

		double[] ICurve.XValues
		{
			get
			{
				return m_LastXValues;
			}
			set
			{
				m_LastXValues = value;
			}
		}

		double[] ICurve.YValues
		{
			get
			{
				return m_LastYValues;
			}
			set
			{
				m_LastYValues = value;
			}
		}
		/// <summary>
		/// Set and get range of values shown at once in x axis units
		/// </summary>
		double ICurve.VisibleRangeInXAxisUnits
		{
			get
			{
				return m_VisibleRangeInXAxisUnits;
			}
			set
			{
				// Zero or negative ranges are ignored, so the window always has a positive width.
				if (value > 0)
				{
					m_VisibleRangeInXAxisUnits = value;
				}
			}
		}

		bool ICurve.ShowInLegend
		{
			get
			{
				return this.ShowInLegend;
			}
			set
			{
				this.ShowInLegend = value;
			}
		}

		bool ICurve.Stairs
		{
			get
			{
				return this.Stairs;
			}
			set
			{
				this.Stairs = value;
			}
		}

		void ICurve.AppendValues(double[] xValues, double[] yValues, double maxXValue)
		{
			if (xValues == null)
			{
				throw new ArgumentNullException("xValues");
			}
			if (yValues == null)
			{
				throw new ArgumentNullException("yValues");
			}
			m_IsXYMode = false;

			int lxl = m_LastXValues.Length;
			int lyl = m_LastYValues.Length;
			int xl = xValues.Length;
			int yl = yValues.Length;
			IAxis vertAxis = this.CustomVertAxis as IAxis;

			// Ranged mode recentres the axis around the newest sample only when that sample leaves
			// the current range. For example, with range 10 and sample 42, the axis becomes 37 to
			// 47.
			if (vertAxis.AutoScaleMode == eAutoScaleMode.Ranged && !m_IsDummyCurve)
			{
				double d = yValues[yl - 1];
				if (d < vertAxis.Min || d > vertAxis.Max)
				{
					d -= vertAxis.AutoScaleRange / 2;
					vertAxis.Min = d;
					vertAxis.Max = d + vertAxis.AutoScaleRange;
				}
			}

			// Add a small buffer to the max visible range
			double oldMax = maxXValue - (this.m_VisibleRangeInXAxisUnits + 0.0000001);
            GetValues(ref m_LastXValues, ref m_LastYValues, xValues, yValues, lxl + xl, oldMax);
			SetValues();
		}

		void ICurve.AppendValues(double[] xTimeValues, double[] xValues,
			double[] yTimeValues, double[] yValues)
		{
			if (xTimeValues == null)
			{
				throw new ArgumentNullException("xTimeValues");
			}
			if (xValues == null)
			{
				throw new ArgumentNullException("xValues");
			}
			if (yTimeValues == null)
			{
				throw new ArgumentNullException("yTimeValues");
			}
			if (yValues == null)
			{
				throw new ArgumentNullException("yValues");
			}
			m_IsXYMode = true;

			int lastXCount = m_LastXValues.Length;
			int lastYCount = m_LastYValues.Length;
			int newXCount = xValues.Length;
			int newYCount = yValues.Length;
			IAxis vertAxis = this.CustomVertAxis as IAxis;

			if (vertAxis.AutoScaleMode == eAutoScaleMode.Ranged && !m_IsDummyCurve)
			{
				// In XY mode the newest usable sample is the last one that has both an X and a Y
				// value.
				double d = yValues[Math.Min(newXCount, newYCount) - 1];
				if (d < vertAxis.Min || d > vertAxis.Max)
				{
					d -= vertAxis.AutoScaleRange / 2;
					vertAxis.Min = d;
					vertAxis.Max = d + vertAxis.AutoScaleRange;
				}
			}

			// X and Y streams may differ in length, so both are cut to the shorter combined
			// length. The indices below then point at the last time value used from each stream.
			int max = Math.Min(lastXCount + newXCount, lastYCount + newYCount);
			int takenXCount = max - lastXCount;
			int takenYCount = max - lastYCount;
			// Add a small buffer to the max visible range
			double oldMaxTime = Math.Min(xTimeValues[takenXCount - 1], yTimeValues[takenYCount - 1]) - (this.m_VisibleRangeInXAxisUnits + 0.0000001);

			int xTailLength = GetValues(ref m_LastXTimeValues, ref m_LastXValues, xTimeValues, xValues,
				max, oldMaxTime);
			int yTailLength = GetValues(ref m_LastYTimeValues, ref m_LastYValues, yTimeValues, yValues,
				max, oldMaxTime);

			// In XY mode the points go straight to the series here, because SetValues returns
			// early in XY mode.
			if (m_LastXValues.Length >= 2)
			{
				// Note: The values must be set before the array is resized
				this.Add(m_LastXValues, m_LastYValues);
			}

			// The X and Y stream tails are appended after the series was filled, so they only take
			// effect on the next append.
			ResizeArrayAndAppendNewFromEnd(ref m_LastXTimeValues, xTimeValues, xTailLength);
			ResizeArrayAndAppendNewFromEnd(ref m_LastXValues, xValues, xTailLength);
			ResizeArrayAndAppendNewFromEnd(ref m_LastYTimeValues, yTimeValues, yTailLength);
			ResizeArrayAndAppendNewFromEnd(ref m_LastYValues, yValues, yTailLength);
		}

		#endregion

		/// <summary>
		/// Handles min max changed of the custom horizontal axis
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event arguments</param>
		private void CustomHorizAxis_MinMaxChanged(object sender, EventArgs e)
		{
            ReSetValues();
		}

		#region TeeChart Programming

		public override void Clear()
		{
			base.Clear();
			m_LastXValues = new double[0];
			m_LastYValues = new double[0];
			m_LastXTimeValues = new double[0];
			m_LastYTimeValues = new double[0];
            m_CompressedXValues = new double[0];
            m_CompressedYValues = new double[0];
            m_CompressedIndexLookup = new int[0];
            m_IsCurveCompressed = false;
		}

		protected override void DoBeforeDrawValues()
		{
			// With a fixed vertical range, values outside it would draw past the plot area, so
			// drawing is clipped to the axis rectangle. DoAfterDrawValues clears the clip under
			// the same condition.
			if (!this.CustomVertAxis.Automatic)
			{
				int xMin = this.GetHorizAxis.IStartPos;
				int xMax = this.GetHorizAxis.IEndPos;
				int yMin = this.GetVertAxis.IStartPos;
				int yMax = this.GetVertAxis.IEndPos;
                this.Chart.Graphics3D.ClipRectangle(xMin, yMin, xMax, yMax);
			}
			base.DoBeforeDrawValues();
		}

		protected override void DoAfterDrawValues()
		{
			if (!this.CustomVertAxis.Automatic)
			{
				this.Chart.Graphics3D.ClearClipRegions();
			}
			base.DoAfterDrawValues();
		}

		protected override void Draw()
		{
			// Do not draw the dummy curve
			if (m_IsDummyCurve)
			{
				return;
			}
			// Exit if no data available
			if (m_LastXValues.Length == 0)
			{
				return;
			}
			// Get start and end point
			int iBeg = firstVisible;
			// To avoid index error increase endindex to end of arrays
			int iEnd = Math.Min(lastVisible, m_LastXValues.Length - 1);
			if (iBeg < 0)
			{
				// display not possible with less than one value
				return;
			}

			// Prepares the canvas to draw with
			this.PrepareCanvas();

            // firstVisible and lastVisible count uncompressed points, so they must be mapped
            // before indexing the compressed arrays.
            if (m_IsCurveCompressed)
            {
                // get compressed indices from the lookup table
                iBeg = m_CompressedIndexLookup[iBeg];
                iEnd = m_CompressedIndexLookup[iEnd];
            }

			// Calculate starting position
			if (iBeg > 0)
			{
				// Use previous value for calculating initial position
				this.CalcPosition(iBeg - 1, ref m_OldDrawX, ref m_OldDrawY);
			}
			else
			{
				this.CalcPosition(iBeg, ref m_OldDrawX, ref m_OldDrawY);
			}

			this.m_InternalG = this.Chart.Graphics3D;
			this.m_InternalG.MoveTo(m_OldDrawX, m_OldDrawY);
			this.DrawValue(iBeg);
			for (int i = iBeg + 1; i <= iEnd; i++)
			{
				DrawValue(i);
			}

			// Draw the last horizontal stairs part
			if (this.Stairs)
			{
				Steema.TeeChart.Axis horizAxis = this.GetHorizAxis;
				int maxPos = horizAxis.CalcXPosValue(horizAxis.MaxXValue);
				if (m_OldDrawX < maxPos)
				{
					m_InternalG.LineTo(maxPos, m_OldDrawY);
				}
			}
		}

		public override void DrawValue(int index)
		{
			// calculate position on chart
			int x = 0;
			int y = 0;
			CalcPosition(index, ref x, ref y);

            // Compare x-position and in case of all points to be drawn also y-position.
            if (!(this.m_InternalG is Steema.TeeChart.Drawing.Graphics3DHotSpot) && x == m_OldDrawX)
            {
                if (!this.DrawAllPoints || y == m_OldDrawY)
                {
                    if (ValueColor(index) != Color.Transparent)
                    {
                        return;
                    }
                }
			}

			// Check whether we need to move to position, to interrupt draws
			if (this.IgnoreNulls || this.ValueColor(index) != Color.Transparent)
			{
				// This point is "drawable"
				// Check if the last point was not drawable
				if (index - 1 > 0 && !this.IgnoreNulls && this.ValueColor(index - 1) == Color.Transparent)
				{
					this.m_InternalG.MoveTo(x, y);
				}
				if (this.ColorEach)
				{
					this.m_InternalG.Pen.Color = this.ValueColor(index);
				}
				if (this.Stairs)
				{
					if (this.InvertedStairs)
					{
						if (m_OldDrawX != x)
						{
							this.m_InternalG.LineTo(m_OldDrawX, y);
						}
					}
					else
					{
						if (m_OldDrawY != y)
						{
							this.m_InternalG.LineTo(x, m_OldDrawY);
						}
					}
				}

				// Draw the point
				this.m_InternalG.LineTo(x, y);
			}
			else
			{
				// Prevent that the drawing starts at the loop end
				if (index + 1 >= this.Count) return;
				// This point is not drawable try to find the next one
				CalcPosition(index + 1, ref x, ref y);
				// Move to the next point check at next iteration if it is fine
				this.m_InternalG.MoveTo(x, y);
			}
			// Remember the old position
			m_OldDrawX = x;
			m_OldDrawY = y;
		}

		private void PrepareCanvas()
		{
			// The base PrepareCanvas method is not public, so it is called through reflection and
			// its MethodInfo cached. If the lookup fails the call is skipped.
			if (this.m_miPrepareCanvas == null)
			{
				this.m_miPrepareCanvas = typeof(FastLine).GetMethod("PrepareCanvas",
					BindingFlags.NonPublic | BindingFlags.Instance, null,
					new Type[0], null);
			}
            if (this.m_miPrepareCanvas != null)
            {
                this.m_miPrepareCanvas.Invoke(this, null);
            }

            // Visible indices are recalculated before Draw reads firstVisible and lastVisible.
            MethodInfo miCalcFirstLastVisibleIndex = typeof(Steema.TeeChart.Styles.Series).GetMethod("CalcFirstLastVisibleIndex",
                    BindingFlags.NonPublic | BindingFlags.Instance, null,
                    new Type[0], null);

            if (miCalcFirstLastVisibleIndex != null)
            {
                miCalcFirstLastVisibleIndex.Invoke(this, null);
            }
		}

		private void CalcPosition(int index, ref int x, ref int y)
		{
            if (m_IsCurveCompressed)
            {
                x = this.GetHorizAxis.CalcXPosValue(m_CompressedXValues[index]);
                y = this.GetVertAxis.CalcYPosValue(m_CompressedYValues[index]);
            }
            else
            {
                x = this.GetHorizAxis.CalcXPosValue(m_LastXValues[index]);
                y = this.GetVertAxis.CalcYPosValue(m_LastYValues[index]);
            }
		}

		#endregion

		#region Helpers

		/// <summary>
		/// Gets an array of values at the end with maximum lenght
		/// </summary>
		/// <param name="lastTimeValues">Last time values of the curve to update</param>
		/// <param name="lastValues">Last values of the curve to update</param>
		/// <param name="timeValues">Time values of the curve to update</param>
		/// <param name="values">Values of the curve to update</param>
		/// <param name="maxLength">max length of the array</param>
		/// <param name="minFirstNewTimeValue">minimum first time value at which values are kept</param>
		/// <returns>index in the new values from which the new values start</returns>
		private static int GetValues(ref double[] lastTimeValues, ref double[] lastValues,
			double[] timeValues, double[] values, int maxLength, double minFirstNewTimeValue)
		{
			int visibleUpdateStartIndex = 0;
			int lastTimeLength = lastValues.Length;
			int timesLength = values.Length;

			// Number of new values that will be taken in. For example 100 old values with
			// maxLength 105 gives 5, the last five entries of the new arrays.
			int exceedingValues = (maxLength - lastTimeLength);

			// The return value is the index into the new arrays where the newly appended tail
			// begins. The XY AppendValues uses it as the copy length for
			// ResizeArrayAndAppendNewFromEnd.
			visibleUpdateStartIndex = timesLength - exceedingValues;

			int firstNewTimeValueIndex = -1;
			bool appendToExistingArrays = false;

			// Get index of first new time value to keep
			if (lastTimeLength > 0)
			{
				firstNewTimeValueIndex = GetFirstIndexGreaterOrEqual(lastTimeValues,
					minFirstNewTimeValue, int.MaxValue);
			}

			if (firstNewTimeValueIndex == -1)
			{
				// Now get index of first new time value to keep from the new values
				// respecting the exceeding old values
				firstNewTimeValueIndex = GetFirstIndexGreaterOrEqual(timeValues,
					minFirstNewTimeValue, exceedingValues);
			}
			else
			{
				// first new value and join to the left, that is insert old values
				appendToExistingArrays = true;
			}

			// No value lies inside the window. The arrays collapse to two identical points at the
			// window start holding the latest value, so that at least two points exist to draw a
			// flat line.
			if (firstNewTimeValueIndex == -1)
			{
				// Nothing changes, return now if new values not start with 0
				if (exceedingValues > 0 || lastTimeLength > 0)
				{
					// Ensure that 2 values, starting at minFirstNewTimeValue on and having the last values,
					// are in the array
					double lastValue = (exceedingValues > 0) ? values[exceedingValues - 1] : lastValues[lastTimeLength - 1];
					lastTimeValues = new double[] { minFirstNewTimeValue, minFirstNewTimeValue };
					lastValues = new double[] { lastValue, lastValue };
				}
				return visibleUpdateStartIndex;
			}

			if (appendToExistingArrays)
			{
				// A single new sample with the same time as the last old one is dropped so that
				// the time values hold no duplicates.
				if (timesLength == 1 && lastTimeLength > 0 && lastTimeValues[lastTimeLength - 1] == timeValues[0])
				{
					// An equal time value, do not copy this one
					exceedingValues = 0;
				}
				if (firstNewTimeValueIndex > 0 || exceedingValues > 0)
				{
					JoinArrays(ref lastTimeValues, timeValues, firstNewTimeValueIndex, exceedingValues);
					JoinArrays(ref lastValues, values, firstNewTimeValueIndex, exceedingValues);
				}
			}
			else
			{
				// Update the last values array
				// No gaps, it is a clear replacement of the old values
				int lengthToCopy = exceedingValues - firstNewTimeValueIndex;

				CopyFromArray(ref lastTimeValues, timeValues, firstNewTimeValueIndex, lengthToCopy);
				CopyFromArray(ref lastValues, values, firstNewTimeValueIndex, lengthToCopy);
			}

			return visibleUpdateStartIndex;
		}

		private void SetValues()
		{
			// Do not draw if we are in XY mode
			if (m_IsXYMode)
			{
				return;
			}
            // Fewer than two values are not handed to the series and do not change the compression
            // state.
            if (m_LastXValues.Length >= 2)
            {
                // Note: The values must be set before the array is resized
                this.Add(m_LastXValues, m_LastYValues);

                // Compression needs Chart for the axis size and zoom rectangle.
                if (m_IsCompressed && this.Chart != null)
                {
                    this.GetCompressedValues(m_LastXValues, m_LastYValues,
                        out m_CompressedXValues, out m_CompressedYValues, out m_CompressedIndexLookup);
                }
                else if (m_CompressedIndexLookup.Length != 0)
                {
                    // Make sure that no compressed values are used
                    m_CompressedXValues = new double[0];
                    m_CompressedYValues = new double[0];
                    m_CompressedIndexLookup = new int[0];
                }
                // Draw and CalcPosition use the compressed arrays exactly when a lookup table
                // exists.
                m_IsCurveCompressed = m_CompressedIndexLookup.Length != 0;
            }
		}

		/// <summary>
		/// Gets the first occurrence of a value which is as or more than a certain value
		/// </summary>
		/// <param name="values">array of values</param>
		/// <param name="minFirstValue">value which is as or more than</param>
		/// <param name="maxLength">maximum index length to search in</param>
		/// <returns>index of first occurrence or -1 if not found</returns>
		private static int GetFirstIndexGreaterOrEqual(double[] values, double minFirstValue, int maxLength = int.MaxValue)
		{
			int length = Math.Min(values.Length, maxLength) - 1;
			if (length < 0)
				return -1;
			// Quick last check
			if (values[length] < minFirstValue)
				return -1;
			int index = 0;
			// There is at least one new value which is newer than the
			// last old value, so no end check necessary, return value will not be -1
			while (values[index] < minFirstValue)
				index++;
			return index;
		}

		/// <summary>
		/// Returns a new array whose first entries overlap those of values
		/// starting at firstIndex (value not copied), copyLength elements are copied
		/// so after that the array contains arraylength - copyLength entries
		/// </summary>
		/// <param name="values">array of values</param>
		/// <param name="newValues">array of new values</param>
		/// <param name="firstIndex">first index of the old values not to keep</param>
		/// <param name="copyLength">length to copy from the new values</param>
		private static void JoinArrays(ref double[] values, double[] newValues, int firstIndex, int copyLength)
		{
			// A negative overlap means the first kept index lies past the old arrays, so only the
			// new values from that offset on are kept.
			int overlap = values.Length - firstIndex;
			if (overlap < 0)
			{
				CopyFromArray(ref values, newValues, -overlap, overlap + copyLength);
				return;
			}
			double[] joinedValues = new double[overlap + copyLength];
			Array.Copy(values, firstIndex, joinedValues, 0, overlap);
			Array.Copy(newValues, 0, joinedValues, overlap, copyLength);
			values = joinedValues;
		}

		/// <summary>
		/// Gets a new array starting at firstIndex with the length copyLength
		/// </summary>
		/// <param name="values">array of values</param>
		/// <param name="newValues">array of new values</param>
		/// <param name="firstIndex">first index of the array which should start now</param>
		/// <param name="copyLength">length to copy</param>
		private static void CopyFromArray(ref double[] values, double[] newValues, int firstIndex, int copyLength)
		{
			values = new double[copyLength];
			Array.Copy(newValues, firstIndex, values, 0, copyLength);
		}

		/// <summary>
		/// Resizes the array to the new size (size of arrayToCopyFrom + copyLength), and appends the new values taken from
		/// the end of arrayToCopyFrom
		/// </summary>
		/// <param name="values">values to resize and append elements to</param>
		/// <param name="newValues">array where to copy the new values from from position copyLength onwards (end of array)</param>
		/// <param name="copyLength">Length to copy</param>
		private static void ResizeArrayAndAppendNewFromEnd(ref double[] values, double[] newValues, int copyLength)
		{
			if (copyLength <= 0)
			{
				return;
			}
			int l = values.Length;
			Array.Resize(ref values, l + copyLength);
			Array.Copy(newValues, newValues.Length - copyLength, values, l, copyLength);
		}

        private void GetCompressedValues(double[] xValues, double[] yValues,
            out double[] xValuesCompressed, out double[] yValuesCompressed,
            out int[] compressedIndexLookup)
        {
            xValuesCompressed = new double[0];
            yValuesCompressed = new double[0];
            compressedIndexLookup = new int[0];

            int valuesCount = xValues.Length;
            // When the axis has no pixel size yet, the value count is used, which makes the next
            // test return without compressing.
            int axisSize = this.CustomHorizAxis.IAxisSize > 0 ? this.CustomHorizAxis.IAxisSize : valuesCount;

            // No compression necessary
            if (valuesCount <= axisSize)
            {
                return;
            }

            double xLength = Math.Abs(xValues[valuesCount - 1] - xValues[0]);
            // Span per pixel. For example a visible range of 10 axis units on a 500 pixel axis
            // gives 0.02 units per pixel.
            double xSpan = this.GetXSpan(xLength) / axisSize;

            // Capacity is two entries (min and max) per span plus slack. For example xLength 100
            // and xSpan 0.25 give (400 + 10) * 2 = 820 entries.
            int capacity = ((int)Math.Ceiling((xLength / xSpan)) + 10) * 2;
            double x = 0;
            double y = 0;
            double min = 0;
            double max = 0;
            double yNext = 0;
            int i = 1;
            bool isAscending = true;
            bool hasCompressibleValues = false;

            // Check whether at least two values lie within one span
            i = 0;
            // This loop only detects whether some span holds two or more values. It breaks at the
            // first one, so when no span does, no arrays are allocated.
            for (int k = 0; k < valuesCount; k = i)
            {
                x = xValues[k];
                i = k + 1;
                while (i < valuesCount && Math.Abs(xValues[i] - x) < xSpan)
                {
                    i++;
                }
                if (i - k > 1)
                {
                    hasCompressibleValues = true;
                    break;
                }
            }
            if (!hasCompressibleValues)
            {
                // No values share a span, nothing to compress
                return;
            }

            // Now start to compress
            try
            {
                xValuesCompressed = new double[capacity];
                yValuesCompressed = new double[capacity];
                compressedIndexLookup = new int[valuesCount];
            }
            catch (Exception ex)
            {
                Trace.TraceError("GetCompressedValues(): " + ex.GetType().Name + " - " + ex.Message +
                    " (" + capacity.ToString() + " compressed values)");
                return;
            }
            int l = 0;
            i = 0;
            for (int j = 0; j < valuesCount; j = i)
            {
                x = xValues[j];
                y = yValues[j];
                min = y;
                max = y;
                yNext = y;
                i = j + 1;
                // Every uncompressed index maps to the position of its span's first pair, which is
                // how Draw converts firstVisible and lastVisible into compressed indices.
                compressedIndexLookup[j] = l;
                for (; i < valuesCount; i++)
                {
                    if (Math.Abs(xValues[i] - x) >= xSpan)
                    {
                        break;
                    }
                    yNext = yValues[i];
                    compressedIndexLookup[i] = l;
                    if (min > yNext)
                    {
                        min = yNext;
                    }
                    if (max < yNext)
                    {
                        max = yNext;
                    }
                }
                // A span is stored in the order its values run: min then max when the last value
                // in the span is at least the first, otherwise max then min, so the drawn line
                // keeps its direction.
                isAscending = y <= yNext;
                // When capacity is reached the remaining lookup entries stay 0, so indices past
                // this point map to the first compressed pair.
                if (l >= capacity)
                {
                    // We exceeded the compressed arrays, cut off all remaining data, all further values
                    // are compressed to the values from above.
                    break;
                }
                xValuesCompressed[l] = x;
                yValuesCompressed[l] = (isAscending) ? min : max;
                l++;
                xValuesCompressed[l] = x;
                yValuesCompressed[l] = (isAscending) ? max : min;
                l++;
            }
            // Array not yet filled up, repeat the last point up to the capacity
            while (l < capacity)
            {
                xValuesCompressed[l] = x;
                yValuesCompressed[l] = (isAscending) ? min : max;
                l++;
            }
        }

        /// <summary>
        /// Returns the range of values shown at once in x axis units
        /// </summary>
        /// <param name="defaultSpan">Default value of span in x axis units</param>
        /// <returns>Range of values shown at once in x axis units</returns>
        private double GetXSpan(double defaultSpan)
        {
            double x0 = 0;
            double x1 = 0;
            if (!m_IsZoomed)
            {
                x0 = this.CustomHorizAxis.Minimum;
                x1 = this.CustomHorizAxis.Maximum;
                // If minimum and maximum are the same or match the range of the data,
                // use the default value
                if (x0 == x1 || x0 == m_LastXValues[0] && x1 == m_LastXValues[m_LastXValues.Length - 1])
                {
                    return defaultSpan;
                }
            }
            else
            {
                // While zoomed, the span comes from the zoom rectangle's pixel corners converted
                // to axis units.
                Steema.TeeChart.Zoom tChartZoom = this.Chart.Zoom;
                x0 = this.CustomHorizAxis.CalcPosPoint(tChartZoom.x0);
                x1 = this.CustomHorizAxis.CalcPosPoint(tChartZoom.x1);
            }

            return Math.Abs(x1 - x0);
        }

        internal void ReSetValues()
        {
            if (m_IsCompressed)
            {
                this.SetValues();
            }
        }
        #endregion
    }
}

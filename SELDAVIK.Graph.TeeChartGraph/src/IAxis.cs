using System;
using System.Drawing;

namespace SELDAVIK.Graph.Interfaces
{
	/// <summary>
	/// Axis of a graph
	/// </summary>
	public interface IAxis
	{
		/// <summary>
		/// Colour of the axis line, its labels and its title
		/// </summary>
		Color Color { get; set; }

		string Caption { get; set; }

		bool Visible { get; set; }

		bool Logarithmic { get; set; }

		/// <summary>
		/// Start of the axis in percent of the graph area
		/// </summary>
		double StartPosition { get; set; }

		/// <summary>
		/// End of the axis in percent of the graph area
		/// </summary>
		double EndPosition { get; set; }

		double RelativePosition { get; set; }

		[Obsolete]
		bool AutoScale { get; set; }

		eAutoScaleMode AutoScaleMode { get; set; }

		/// <summary>
		/// Range shown in the Ranged (Range) mode
		/// </summary>
		double AutoScaleRange { get; set; }

		double Min { get; set; }

		double Max { get; set; }

		/// <summary>
		/// Axis drawn on the other (right or top) side
		/// </summary>
		bool OtherSide { get; set; }

		string LabelsFormat { get; set; }

		bool GridVisible { get; set; }

		Color GridColor { get; set; }

		/// <summary>
		/// Increment between 2 label ticks, 0 for automatic
		/// </summary>
		double Increment { get; set; }
	}
}

using System.Drawing;

namespace SELDAVIK.Graph.Interfaces
{
	/// <summary>
	/// Curve of a graph holding a rolling window of values
	/// </summary>
	public interface ICurve
	{
		Color Color { get; set; }

		/// <summary>
		/// Caption shown in the legend; a caption starting with "dummy" hides the curve
		/// </summary>
		string Caption { get; set; }

		string XUnit { get; set; }

		string YUnit { get; set; }

		/// <summary>
		/// Start time of the first value [s]
		/// </summary>
		double T0 { get; set; }

		/// <summary>
		/// Time step between two values
		/// </summary>
		double dt { get; set; }

		bool Visible { get; set; }

		IAxis HorizontalAxis { get; set; }

		IAxis VerticalAxis { get; set; }

		/// <summary>
		/// X values of the window kept by the curve
		/// </summary>
		double[] XValues { get; set; }

		/// <summary>
		/// Y values of the window kept by the curve
		/// </summary>
		double[] YValues { get; set; }

		/// <summary>
		/// Range of values shown at once in x axis units
		/// </summary>
		double VisibleRangeInXAxisUnits { get; set; }

		bool ShowInLegend { get; set; }

		bool Stairs { get; set; }

		/// <summary>
		/// Appends values over time; values older than maxXValue minus the visible range are dropped
		/// </summary>
		void AppendValues(double[] xValues, double[] yValues, double maxXValue);

		/// <summary>
		/// Appends values of an X and a Y signal, each with its own time values (XY mode)
		/// </summary>
		void AppendValues(double[] xTimeValues, double[] xValues, double[] yTimeValues, double[] yValues);
	}
}

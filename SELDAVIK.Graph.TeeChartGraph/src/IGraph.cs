using System.Collections.Generic;
using System.Drawing;

namespace SELDAVIK.Graph.Interfaces
{
	/// <summary>
	/// Graph showing curves on their axes
	/// </summary>
	public interface IGraph
	{
		/// <summary>
		/// Curves draw at most two values (minimum and maximum) per pixel
		/// </summary>
		bool Compressed { get; set; }

		string Title { get; set; }

		bool LegendVisible { get; set; }

		eLegendPosition LegendPosition { get; set; }

		Color BackgroundStartColor { get; set; }

		Color BackgroundEndColor { get; set; }

		/// <summary>
		/// Colour of the frame around the curves area
		/// </summary>
		Color BorderColor { get; set; }

		/// <summary>
		/// Curves of the graph
		/// </summary>
		IEnumerable<ICurve> Curves { get; }

		void AddCurveToGraph(ICurve curve);

		void RemoveCurveFromGraph(ICurve curve);

		/// <summary>
		/// Removes the values of all curves
		/// </summary>
		void ResetCurves();

		/// <summary>
		/// Rescales the axes and redraws
		/// </summary>
		void UpdateAxes();

		/// <summary>
		/// Redraws the curves
		/// </summary>
		void UpdateGraph();

		void Print();

		void PrintPreview();

		/// <summary>
		/// Saves the picture (bmp, png, jpg, gif, tif) or the values (txt, csv, bin) of the graph,
		/// chosen by the extension; other extensions throw NotSupportedException
		/// </summary>
		void SaveAs(string fileName);

		void ShowEditor();

		void CopyToClipboard();
	}
}

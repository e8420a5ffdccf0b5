/*
 * A WinForms chart control on a TeeChart implements IGraph, keeping its curves (the Curve series)
 * and their custom axes in step with graph-wide settings. The compressed and zoomed flags are held
 * in fields and pushed to every curve, both when a setting or zoom state changes and when a curve
 * is added. Painting draws a vertical background gradient and a border around the chart rectangle.
 * The same painting, done into a bitmap, serves the clipboard, image files and printing. Curves
 * shown in the legend can also be saved as text columns or in a binary layout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Steema.TeeChart;
using SELDAVIK.Graph.Interfaces;

namespace SELDAVIK.Graph.TeeChartGraph
{
	/// <summary>
	/// Graph on a TeeChart, showing Curves on their custom Axes
	/// </summary>
	public class Graph : TChart, IGraph
	{
		#region Member variables

		/// <summary>
		/// Held here as well as on each curve, so that a curve added later takes the same value.
		/// </summary>
		private bool m_Compressed = false;
		/// <summary>
		/// True between a zoom of the chart and its undo
		/// </summary>
		private bool m_Zoomed = false;
		/// <summary>
		/// Only RIGHTAXIS aligns the legend to the right; every other value puts it on top, but the
		/// field keeps the exact value for the getter.
		/// </summary>
		private eLegendPosition m_LegendPosition = eLegendPosition.AXIS;
		/// <summary>
		/// Start is the top and end the bottom colour of the background gradient; with both white
		/// the background is plain white.
		/// </summary>
		private Color m_BackgroundStartColor = Color.White;
		private Color m_BackgroundEndColor = Color.White;
		private Color m_BorderColor = Color.Black;

		#endregion

		#region Constructor

		public Graph()
			: base()
		{
			this.Dock = DockStyle.Fill;
			this.Legend.Alignment = LegendAlignments.Top;
			// These handlers keep m_Zoomed and every curve's Zoomed flag in step with the chart's
			// zoom and undo.
			this.Zoomed += new EventHandler(Graph_Zoomed);
			this.UndoneZoom += new EventHandler(Graph_UndoneZoom);
		}

		#endregion

		#region Interface IGraph implementation

		/// <summary>
		/// Curves draw at most two values per pixel; applies to all curves of the graph
		/// </summary>
		public bool Compressed
		{
			get
			{
				return m_Compressed;
			}
			set
			{
				m_Compressed = value;
				// Only series of type Curve are reached; other series on the chart keep their own
				// setting.
				foreach (Curve curve in this.GetCurves())
				{
					curve.Compressed = value;
				}
			}
		}

		public string Title
		{
			get
			{
				return this.Header.Text;
			}
			set
			{
				// A null title becomes an empty header text.
				this.Header.Text = (value != null) ? value : string.Empty;
				this.Invalidate();
			}
		}

		public bool LegendVisible
		{
			get
			{
				return this.Legend.Visible;
			}
			set
			{
				this.Legend.Visible = value;
				this.Invalidate();
			}
		}

		public eLegendPosition LegendPosition
		{
			get
			{
				return m_LegendPosition;
			}
			set
			{
				m_LegendPosition = value;
				this.Legend.Alignment = (value == eLegendPosition.RIGHTAXIS) ? LegendAlignments.Right : LegendAlignments.Top;
				this.Invalidate();
			}
		}

		public Color BackgroundStartColor
		{
			get
			{
				return m_BackgroundStartColor;
			}
			set
			{
				m_BackgroundStartColor = value;
				this.Invalidate();
			}
		}

		public Color BackgroundEndColor
		{
			get
			{
				return m_BackgroundEndColor;
			}
			set
			{
				m_BackgroundEndColor = value;
				this.Invalidate();
			}
		}

		public Color BorderColor
		{
			get
			{
				return m_BorderColor;
			}
			set
			{
				m_BorderColor = value;
				this.Invalidate();
			}
		}

		public IEnumerable<ICurve> Curves
		{
			get
			{
				// ConvertAll builds a new list on each call, so adding to or removing from it
				// leaves the chart unchanged.
				return this.GetCurves().ConvertAll(curve => (ICurve)curve);
			}
		}

		public void AddCurveToGraph(ICurve iCurve)
		{
			Curve curve = iCurve as Curve;
			// This also rejects null, because the cast yields null.
			if (curve == null)
			{
				throw new ArgumentException("Only a TeeChartGraph curve can be added", "iCurve");
			}
			// Adding a curve twice keeps one series, but its axes and flags are still applied
			// again below.
			if (!this.Series.Contains(curve))
			{
				this.Series.Add(curve);
			}
			// The custom axes of the curve belong to the chart from now on
			foreach (Steema.TeeChart.Axis axis in new Steema.TeeChart.Axis[] { curve.CustomHorizAxis, curve.CustomVertAxis })
			{
				if (axis != null && !this.Axes.Custom.Contains(axis))
				{
					this.Axes.Custom.Add(axis);
				}
			}
			// The new curve takes the graph's current state, so it compresses and zooms like the
			// curves already shown.
			curve.Compressed = m_Compressed;
			curve.Zoomed = m_Zoomed;
		}

		public void RemoveCurveFromGraph(ICurve iCurve)
		{
			Curve curve = iCurve as Curve;
			// Null or foreign curves are ignored, and the curve's custom axes stay in Axes.Custom.
			if (curve != null)
			{
				this.Series.Remove(curve);
			}
		}

		public void ResetCurves()
		{
			foreach (Curve curve in this.GetCurves())
			{
				// Clear empties the values but keeps each curve on the chart.
				curve.Clear();
			}
			this.Invalidate();
		}

		public void UpdateAxes()
		{
			// Automatic axes take the range of their curves now, so that their Min and Max can be
			// read at once; the curves then compress to the new range.
			foreach (Steema.TeeChart.Axis axis in this.Axes.Custom)
			{
				if (axis.Automatic)
				{
					// Axes that are not automatic keep the range set on them.
					axis.AdjustMaxMin();
				}
			}
			foreach (Curve curve in this.GetCurves())
			{
				curve.ReSetValues();
			}
			this.Invalidate();
		}

		public void UpdateGraph()
		{
			this.Invalidate();
		}

		public void Print()
		{
			using (PrintDocument document = this.CreatePrintDocument())
			using (PrintDialog dialog = new PrintDialog())
			{
				dialog.Document = document;
				dialog.UseEXDialog = true;
				// Printing happens only on OK; the document is disposed either way.
				if (dialog.ShowDialog(this.FindForm()) == DialogResult.OK)
				{
					document.Print();
				}
			}
		}

		public void PrintPreview()
		{
			using (PrintDocument document = this.CreatePrintDocument())
			using (PrintPreviewDialog dialog = new PrintPreviewDialog())
			{
				dialog.Document = document;
				dialog.ShowDialog(this.FindForm());
			}
		}

		public void SaveAs(string fileName)
		{
			// The extension is compared in lower case, so "plot.PNG" is saved as PNG; a name
			// without extension gives an empty string and the NotSupportedException below.
			string ext = Path.GetExtension(fileName).ToLowerInvariant();
			ImageFormat format = null;
			switch (ext)
			{
				case ".bmp": format = ImageFormat.Bmp; break;
				case ".png": format = ImageFormat.Png; break;
				case ".jpg":
				case ".jpeg": format = ImageFormat.Jpeg; break;
				case ".gif": format = ImageFormat.Gif; break;
				case ".tif":
				case ".tiff": format = ImageFormat.Tiff; break;
				case ".txt":
				case ".csv":
				case ".bin": break;
				default: throw new NotSupportedException(ext);
			}
			if (format != null)
			{
				using (Bitmap bitmap = this.CreateImage())
				{
					bitmap.Save(fileName, format);
				}
			}
			else if (ext == ".bin")
			{
				this.SaveBinary(fileName);
			}
			else
			{
				// CSV uses the culture's list separator, for example ';' where ',' is the decimal
				// mark, so numbers written in the current culture do not split; .txt uses a tab.
				this.SaveText(fileName, (ext == ".csv") ? CultureInfo.CurrentCulture.TextInfo.ListSeparator : "\t");
			}
		}

		public void ShowEditor()
		{
			using (Form editor = new Form())
			{
				PropertyGrid grid = new PropertyGrid();
				grid.Dock = DockStyle.Fill;
				// The grid edits this graph directly, so changes apply while the editor is open;
				// the repaint after closing shows them all.
				grid.SelectedObject = this;
				editor.Text = this.Title;
				editor.Size = new Size(400, 500);
				editor.StartPosition = FormStartPosition.CenterParent;
				editor.Controls.Add(grid);
				editor.ShowDialog(this.FindForm());
			}
			this.Invalidate();
		}

		public void CopyToClipboard()
		{
			// The clipboard keeps the bitmap, so it is not disposed here
			Clipboard.SetImage(this.CreateImage());
		}

		#endregion

		#region TeeChart Programming

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// A gradient brush can't be made for an empty rectangle, so a control with no area
			// paints no background.
			if (this.ClientRectangle.Width <= 0 || this.ClientRectangle.Height <= 0)
			{
				return;
			}
			using (LinearGradientBrush brush = new LinearGradientBrush(this.ClientRectangle, m_BackgroundStartColor, m_BackgroundEndColor, LinearGradientMode.Vertical))
			{
				e.Graphics.FillRectangle(brush, this.ClientRectangle);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// The chart is drawn first so the border lies on top of it.
			base.OnPaint(e);
			using (Pen pen = new Pen(m_BorderColor))
			{
				e.Graphics.DrawRectangle(pen, this.Chart.ChartRect);
			}
		}

		/// <summary>
		/// Zooming the chart makes the compressed curves use the zoom rectangle
		/// </summary>
		private void Graph_Zoomed(object sender, EventArgs e)
		{
			this.SetZoomed(true);
		}

		private void Graph_UndoneZoom(object sender, EventArgs e)
		{
			this.SetZoomed(false);
		}

		#endregion

		#region Helpers

		/// <summary>
		/// Series of other types are skipped, so all curve-wide settings apply only to Curve
		/// instances.
		/// </summary>
		private List<Curve> GetCurves()
		{
			List<Curve> curves = new List<Curve>();
			foreach (Steema.TeeChart.Styles.Series series in this.Series)
			{
				if (series is Curve)
				{
					curves.Add((Curve)series);
				}
			}
			return curves;
		}

		private void SetZoomed(bool zoomed)
		{
			m_Zoomed = zoomed;
			foreach (Curve curve in this.GetCurves())
			{
				curve.Zoomed = zoomed;
			}
		}

		/// <summary>
		/// Draws the graph into a bitmap of its size (800 x 600 while it has no size)
		/// </summary>
		private Bitmap CreateImage()
		{
			if (this.Width <= 0 || this.Height <= 0)
			{
				// This resizes the control itself, and the size stays after the image is made.
				this.Size = new Size(800, 600);
			}
			Bitmap bitmap = new Bitmap(this.Width, this.Height);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				// The overridden paint methods draw into the bitmap's Graphics, so the image gets
				// the gradient and border as on screen.
				PaintEventArgs e = new PaintEventArgs(g, this.ClientRectangle);
				this.OnPaintBackground(e);
				this.OnPaint(e);
			}
			return bitmap;
		}

		private PrintDocument CreatePrintDocument()
		{
			PrintDocument document = new PrintDocument();
			document.DocumentName = this.Title;
			// HasMorePages is never set, so the document is always one page with the whole graph.
			document.PrintPage += delegate (object sender, PrintPageEventArgs e)
			{
				using (Bitmap bitmap = this.CreateImage())
				{
					// Fit the picture into the margins, keeping its aspect ratio
					Rectangle m = e.MarginBounds;
					// A bitmap of 800 x 600 in margins of 650 x 900 gives min(0.8125, 1.5) =
					// 0.8125 and a picture of 650 x 487.5 at the top left margin.
					float scale = Math.Min((float)m.Width / bitmap.Width, (float)m.Height / bitmap.Height);
					e.Graphics.DrawImage(bitmap, m.Left, m.Top, bitmap.Width * scale, bitmap.Height * scale);
				}
			};
			return document;
		}

		/// <summary>
		/// Curves whose values are saved: those shown in the legend
		/// </summary>
		private List<ICurve> GetSavedCurves()
		{
			List<ICurve> curves = new List<ICurve>();
			foreach (Curve curve in this.GetCurves())
			{
				// Curves hidden from the legend are left out of text and binary files.
				if (curve.ShowInLegend)
				{
					curves.Add(curve);
				}
			}
			return curves;
		}

		/// <summary>
		/// Writes the values as columns (X and Y of each curve) with a header line, numbers in the
		/// current culture
		/// </summary>
		private void SaveText(string fileName, string separator)
		{
			List<ICurve> curves = this.GetSavedCurves();
			StringBuilder text = new StringBuilder();
			List<string> cells = new List<string>();
			int rows = 0;
			foreach (ICurve curve in curves)
			{
				cells.Add(curve.Caption + " [" + curve.XUnit + "]");
				cells.Add(curve.Caption + " [" + curve.YUnit + "]");
				// A curve contributes only its complete X/Y pairs; with curves of 3 and 5 pairs
				// there are 5 rows, and the first curve's cells are empty in the last two.
				rows = Math.Max(rows, Math.Min(curve.XValues.Length, curve.YValues.Length));
			}
			text.AppendLine(string.Join(separator, cells));
			for (int i = 0; i < rows; i++)
			{
				cells.Clear();
				foreach (ICurve curve in curves)
				{
					bool hasValue = i < curve.XValues.Length && i < curve.YValues.Length;
					cells.Add(hasValue ? curve.XValues[i].ToString(CultureInfo.CurrentCulture) : string.Empty);
					cells.Add(hasValue ? curve.YValues[i].ToString(CultureInfo.CurrentCulture) : string.Empty);
				}
				text.AppendLine(string.Join(separator, cells));
			}
			// Encoding.UTF8 writes a byte order mark at the start of the file.
			File.WriteAllText(fileName, text.ToString(), Encoding.UTF8);
		}

		/// <summary>
		/// Writes the number of curves, then per curve its caption, units, value count and X/Y pairs
		/// </summary>
		private void SaveBinary(string fileName)
		{
			List<ICurve> curves = this.GetSavedCurves();
			// File.Create overwrites an existing file.
			using (BinaryWriter writer = new BinaryWriter(File.Create(fileName)))
			{
				// Counts are written as 4-byte integers and strings with BinaryWriter's length
				// prefix, so a reader must use BinaryReader in the same order.
				writer.Write(curves.Count);
				foreach (ICurve curve in curves)
				{
					// Values beyond the shorter of the two arrays are not written, so the count
					// always matches the pairs that follow.
					int count = Math.Min(curve.XValues.Length, curve.YValues.Length);
					writer.Write(curve.Caption);
					writer.Write(curve.XUnit);
					writer.Write(curve.YUnit);
					writer.Write(count);
					for (int i = 0; i < count; i++)
					{
						writer.Write(curve.XValues[i]);
						writer.Write(curve.YValues[i]);
					}
				}
			}
		}

		#endregion
	}
}

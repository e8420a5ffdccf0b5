/*
 * Exercises the scope graph's curves, axes and file export, the trigger that cuts a window of
 * samples around an edge, and the main window's graph tab. Curves are built by NewCurve and fed
 * through AppendValues, whose last argument marks the newest x value. The axis and window
 * assertions then read the state that call left behind. Trigger tests hand over blocks made by
 * Block, one array per channel, and read the window back with GetValues once DataReady is set. The
 * class sits in the xUnit "MainWindow" collection, so it never runs in parallel with other tests
 * of that collection.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using FarPoint.Win.Spread;
using SELDAVIK.Graph.Interfaces;
using SELDAVIK.Graph.TeeChartGraph;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.GUI;
using SELDAVIK.QuantumX_Assistant.GUI.UserControls;
using Xunit;

/// <summary>
/// The scope graph (003): its curves keep a rolling window of values, its axes scale, and the graph saves
/// the values it shows; the main window's graph tab measures.
/// </summary>
[Collection("MainWindow")]
public class GraphTests
{
	/// <summary>
	/// Wires a curve to its two axes and sets the visible range that AppendValues later trims to;
	/// the caption becomes the column header when the graph is saved.
	/// </summary>
	private static ICurve NewCurve(IAxis xAxis, IAxis yAxis, string caption, double range)
	{
		ICurve curve = new Curve();
		curve.HorizontalAxis = xAxis;
		curve.VerticalAxis = yAxis;
		curve.VisibleRangeInXAxisUnits = range;
		curve.Caption = caption;
		return curve;
	}

	[Fact]
	public void Curve_keeps_the_values_of_the_visible_window()
	{
		ICurve curve = NewCurve(new Axis(), new Axis(), "s1", 2);

		// With a visible range of 2 the curve keeps only points whose x lies within 2 of the
		// newest x. After this append the newest is 3, so x = 0 drops and 1, 2, 3 remain. After
		// the next append the newest is 5 and the window is 3 to 5, with the matching y values
		// kept in step.
		curve.AppendValues(new double[] { 0, 1, 2, 3 }, new double[] { 10, 11, 12, 13 }, 3);
		Assert.Equal(new double[] { 1, 2, 3 }, curve.XValues);

		curve.AppendValues(new double[] { 4, 5 }, new double[] { 14, 15 }, 5);
		Assert.Equal(new double[] { 3, 4, 5 }, curve.XValues);
		Assert.Equal(new double[] { 13, 14, 15 }, curve.YValues);
	}

	[Fact]
	public void Ranged_axis_recentres_only_when_the_newest_value_leaves_it()
	{
		IAxis yAxis = new Axis();
		yAxis.AutoScaleMode = eAutoScaleMode.Range;
		yAxis.AutoScaleRange = 10;
		yAxis.Min = 0;
		yAxis.Max = 10;
		ICurve curve = NewCurve(new Axis(), yAxis, "s1", 5);

		// Only the newest value decides: 50 lies outside 0 to 10, but the newest value, 5, lies
		// inside, so the axis stays put.
		curve.AppendValues(new double[] { 0, 1 }, new double[] { 50, 5 }, 1);
		Assert.Equal(0, yAxis.Min);
		Assert.Equal(10, yAxis.Max);

		// 42 falls outside the axis, so the axis is centred on it with its range of 10: 42 - 5 =
		// 37 and 42 + 5 = 47.
		curve.AppendValues(new double[] { 2 }, new double[] { 42 }, 2);
		Assert.Equal(37, yAxis.Min);
		Assert.Equal(47, yAxis.Max);
		Assert.Equal(eAutoScaleMode.Ranged, yAxis.AutoScaleMode);
	}

	[Fact]
	public void Automatic_axis_follows_the_curve_values_and_manual_axis_keeps_its_limits()
	{
		Graph graph = new Graph();
		IAxis xAxis = new Axis();
		IAxis autoAxis = new Axis();
		IAxis manualAxis = new Axis();
		autoAxis.AutoScaleMode = eAutoScaleMode.Automatic;
		manualAxis.AutoScaleMode = eAutoScaleMode.Manual;
		manualAxis.Min = -1;
		manualAxis.Max = 1;
		ICurve autoCurve = NewCurve(xAxis, autoAxis, "a", 10);
		ICurve manualCurve = NewCurve(xAxis, manualAxis, "m", 10);
		graph.AddCurveToGraph(autoCurve);
		graph.AddCurveToGraph(manualCurve);

		autoCurve.AppendValues(new double[] { 0, 1, 2 }, new double[] { 5, 9, 7 }, 2);
		manualCurve.AppendValues(new double[] { 0, 1, 2 }, new double[] { 5, 9, 7 }, 2);
		// Both curves hold y values 5, 9, 7. UpdateAxes sets the automatic axis to their minimum
		// and maximum, 5 and 9, while the manual axis keeps the -1 to 1 given above.
		graph.UpdateAxes();

		Assert.Equal(eAutoScaleMode.Off, autoAxis.AutoScaleMode);
		Assert.Equal(5, autoAxis.Min);
		Assert.Equal(9, autoAxis.Max);
		Assert.Equal(eAutoScaleMode.Auto, manualAxis.AutoScaleMode);
		Assert.Equal(-1, manualAxis.Min);
		Assert.Equal(1, manualAxis.Max);
	}

	[Fact]
	public void Graph_saves_the_values_of_the_curves_shown_in_the_legend()
	{
		Graph graph = new Graph();
		IAxis xAxis = new Axis();
		ICurve dummy = NewCurve(xAxis, new Axis(), "dummy1", 10);
		// A curve hidden from the legend is left out of the saved file, so only s1's two columns
		// appear.
		dummy.ShowInLegend = false;
		ICurve curve = NewCurve(xAxis, new Axis(), "s1", 10);
		curve.XUnit = "s";
		curve.YUnit = "V";
		graph.AddCurveToGraph(dummy);
		graph.AddCurveToGraph(curve);
		dummy.AppendValues(new double[] { 0, 0 }, new double[] { -1, 1 }, 0);
		curve.AppendValues(new double[] { 0.5, 1.5 }, new double[] { 2.25, -3 }, 1.5);
		// A unique name in the temporary folder keeps repeated runs from sharing a file; the
		// finally block removes it.
		string file = Path.Combine(Path.GetTempPath(), "graph-" + Guid.NewGuid().ToString("N") + ".txt");

		try
		{
			graph.SaveAs(file);
			string[] lines = File.ReadAllLines(file);
			// Each curve gives two tab-separated columns headed by its caption and its unit in
			// brackets, one row per point. Numbers are written in the current culture, so F builds
			// the expected text the same way, whatever decimal separator the machine uses.
			Assert.Equal(new[] { "s1 [s]\ts1 [V]", F(0.5) + "\t" + F(2.25), F(1.5) + "\t" + F(-3) }, lines);
			// A file extension the graph has no format for is refused with NotSupportedException.
			Assert.Throws<NotSupportedException>(() => graph.SaveAs(Path.ChangeExtension(file, ".xyz")));
		}
		finally
		{
			File.Delete(file);
		}
	}

	private static string F(double value)
	{
		return value.ToString(CultureInfo.CurrentCulture);
	}

	/// <summary> A block of samples t0, t0 + dt, ... and their values, as the measuring thread hands one channel over. </summary>
	private static void Block(int first, int count, double dt, Func<double, double> value, out double[] x, out double[] y)
	{
		// x runs from first * dt in steps of dt for count samples, e.g. Block(20, 10, 0.01, ...)
		// gives 0.20 to 0.29; y applies value to each x.
		x = Enumerable.Range(first, count).Select(i => i * dt).ToArray();
		y = x.Select(value).ToArray();
	}

	[Fact]
	public void Single_shot_trigger_fires_on_short_blocks_and_exports_the_window_around_it()
	{
		// as the graph tab starts a single shot on a rising edge: window 2 s, 50 % pretrigger, blocks of 0.1 s at 100 Hz
		var trigger = new SELDAVIK.DaqUtils.Trigger { Type = SELDAVIK.DaqUtils.Trigger.TriggerType.Rising, IsSingleShot = true, Level = 0, Hysteresis = 0, NumChannels = 1 };
		// The initializer sets no time window or pretrigger, so the window asserted below comes
		// from the trigger's own settings. Initialize is called once before any block is appended.
		trigger.Initialize();
		int block = 0;
		// Each block holds ten samples at 0.01 s, 0.1 s in all. The signal t - 2.5 rises through
		// the level 0 at 2.5 s, and the window must reach 3.5 s, so readiness can come no earlier
		// than block 35, well below the cap of 50.
		for (; block < 50 && !trigger.DataReady; block++)
		{
			Block(block * 10, 10, 0.01, t => t - 2.5, out double[] x, out double[] y);
			trigger.AppendValues(new[] { x }, new[] { y });
		}

		Assert.True(trigger.DataReady);
		trigger.GetValues(out double[][] xs, out double[][] ys, out double triggerPoint);
		// The window runs from 1.5 to 3.5 s, one second either side of the edge at 2.5 s. The
		// precision of 9 digits allows for i * dt not being exact in binary.
		Assert.Equal(2.5, triggerPoint);
		Assert.Equal(1.5, xs[0].First(), 9);
		Assert.Equal(3.5, xs[0].Last(), 9);
	}

	[Fact]
	public void Trigger_takes_the_last_x_value_when_the_x_channel_ends_before_the_trigger()
	{
		// Y-X mode, the X channel's block ends at 2.9 s, the trigger channel rises through 0 at 3 s; pretrigger "150%" of 1 s
		var trigger = new SELDAVIK.DaqUtils.Trigger { Type = SELDAVIK.DaqUtils.Trigger.TriggerType.Rising, Level = 0, Hysteresis = 0, NumChannels = 2, TriggerIndex = 0, XChannelIndex = 1, TimeWindow = 1, PreTriggerPercentage = 150 };
		// Channel 0 triggers and channel 1 supplies the x values. Channel 0 crosses 0 at 3 s,
		// sample 30 of 41, while channel 1's 30 samples stop at 2.9 s.
		trigger.Initialize();
		Block(0, 41, 0.1, t => t - 3, out double[] x0, out double[] y0);
		Block(0, 30, 0.1, t => 100 + t, out double[] x1, out double[] y1);

		trigger.AppendValues(new[] { x0, x1 }, new[] { y0, y1 });

		Assert.True(trigger.DataReady);
		trigger.GetValues(out double[][] xs, out double[][] ys, out double triggerXValue);
		// With no x sample at or after the trigger time, the trigger's x value is channel 1's last
		// value, 100 + 2.9 = 102.9.
		Assert.Equal(y1.Last(), triggerXValue);
	}

	[Fact]
	public void Graph_tab_starts_and_stops_beside_the_channels_tab()
	{
		const BindingFlags cPrivate = BindingFlags.Instance | BindingFlags.NonPublic;
		// Reflection reaches private fields and handlers of frmMain and GraphContainer, because
		// the tab's setup runs through members the form keeps private. The using blocks dispose
		// the worker before the form.
		using (frmMain form = Tests.MainWindowTests.NewMainWindow("ChannelsContainer", "SignalsContainer", "GraphContainer"))
		using (CMeasuringThreadWorker worker = new CMeasuringThreadWorker(form))
		{
			XDevices x = (XDevices)Tests.MainWindowTests.Field(form, "m_XDevices");
			worker.Devices = x;	// the measuring thread as frmMain's constructor and Load start it
			worker.StartThread(true);
			typeof(frmMain).GetField("m_MeasuringThread", cPrivate).SetValue(form, worker);
			((ButtonItem)Tests.MainWindowTests.Field(form, "m_TabGraph")).Checked = true;
			typeof(frmMain).GetMethod("ShowContainerGraph", cPrivate).Invoke(form, null);
			GraphContainer graph = (GraphContainer)Tests.MainWindowTests.Field(form, "m_GraphContainer");
			graph.SetSignalsInGrid(false, true, new ImageList().Images, x.ActiveSignalDatas);
			FpSpread grid = (FpSpread)Tests.MainWindowTests.Field(graph, "m_Grid");
			// The grid lists the active signals; only rows tagged with a SignalData are signals,
			// and the first of them is used.
			int row = Enumerable.Range(0, grid.ActiveSheet.RowCount).First(r => grid.ActiveSheet.GetTag(r, -1) is SignalData);
			grid.ActiveSheet.SetValue(row, (int)GraphContainer.eGraphGridCol.Layer1, true);	// a signal ticked for the first layer
			// The grid's ButtonClicked handler is invoked directly with a checked box at that
			// cell, as a user's click on the checkbox would reach it.
			typeof(GraphContainer).GetMethod("m_Grid_ButtonClicked", cPrivate).Invoke(graph, new object[] { grid, new EditorNotifyEventArgs(
				(SpreadView)typeof(FpSpread).GetField("m_View", cPrivate).GetValue(grid), new FarPoint.Win.FpCheckBox { Checked = true }, row, (int)GraphContainer.eGraphGridCol.Layer1) });
			RibbonTabItem channelsTab = (RibbonTabItem)Tests.MainWindowTests.Field(form, "m_TabChannels");

			Tests.MainWindowTests.Click(graph, "biGraphMeasurementStart");
			Assert.True(graph.IsStarted);
			Assert.False(channelsTab.Enabled);
			Tests.MainWindowTests.Click(graph, "biGraphMeasurementStop");
			Assert.False(graph.IsStarted);
			Assert.True(channelsTab.Enabled);
		}
	}
}

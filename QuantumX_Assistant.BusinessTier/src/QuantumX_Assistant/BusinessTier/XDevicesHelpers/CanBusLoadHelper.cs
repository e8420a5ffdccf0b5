/*
 * Shows a rolling history of CAN bus load percentages in one or more ribbon micro charts and polls
 * that load on a timer. A single instance is built from its first chart, context menu, option
 * buttons, polling slider and a read delegate. Static members then reach that instance to register
 * more charts and to activate, pause, resume or reset polling. On each WinForms timer tick the
 * load is read on a thread-pool task using the static SignalData, marshalled back to the UI thread
 * and appended to one 24-value list that every registered chart uses as its DataPoints. Chart
 * type, fifty-percent line and polling interval live in static fields, stay in sync with the menu
 * controls, and each user change raises SettingChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using System.Drawing;
using System.ComponentModel;
using System.Threading.Tasks;

using SELDAVIK.QuantumX_Assistant.BusinessTier.Extensions;

namespace SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers
{
    public partial class CanBusLoadHelper: ISettings, IDisposable
    {
        /// <summary>
        /// Number of values kept in the rolling history; every chart shows this many points.
        /// </summary>
        private const int CAN_BUS_LOAD_LIST_SIZE = 24;
        /// <summary>
        /// Slider values map inversely to intervals: 5 gives 2500 ms and 25 gives 500 ms (see
        /// CalcPollingInterval).
        /// </summary>
        private const int SPEED_SLIDER_MIN_VAL = 5;
        private const int SPEED_SLIDER_MAX_VAL = 25;
        private const int SPEED_SLIDER_STEP_VAL = 5;
        private const string NOT_AVAILABLE = "N/A";

        #region fields
        /// <summary>
        /// Set at the end of a successful constructor and cleared on Dispose; the constructor
        /// refuses to run while it is set.
        /// </summary>
        private static CanBusLoadHelper m_Instance;

        /// <summary>
        /// Container control of the first chart, used to move SettingChanged and chart updates onto
        /// the UI thread.
        /// </summary>
        private readonly ISynchronizeInvoke m_Synchronize;

        private readonly ButtonItem m_ContextMenu;

        private readonly ButtonItem m_BiLineChartType;
        private readonly ButtonItem m_BiShowFiftyPercentLine;
        private readonly SliderItem m_SliPollingSpeed;

        /// <summary>
        /// Settings are static, so they outlive disposal and re-creation of the helper; the
        /// ISettings properties expose them.
        /// </summary>
        private static bool m_IsLineChart;
        private static bool m_IsFiftyPercentLineVisible;
        private static int m_PollingInterval;

        /// <summary>
        /// Passed to the read delegate on each tick; it stays null until SetSignalData is called.
        /// </summary>
        private static SignalData m_SignalData;

        private Func<SignalData, double> m_ReadCanBusLoadFunc;

        private List<MicroChartItem> m_MicroChartItems = new List<MicroChartItem>();

        /// <summary>
        /// Toggled between 0 and 1 on every new value, so the last point alternates between the two
        /// shades of each color pair.
        /// </summary>
        private int m_CanBusLoadColorIndex;
        /// <summary>
        /// The same list object becomes DataPoints of every registered chart, so one change here
        /// shows in all of them after the next invalidate.
        /// </summary>
        private List<double> m_CanBusLoads = new List<double>(CAN_BUS_LOAD_LIST_SIZE);
        private readonly Color[] cCanBusLoadLabelErrorColors = new Color[] {Color.Purple, Color.Orchid};
        private readonly Color[] cCanBusLoadColors = new Color[] {Color.Blue, Color.DeepSkyBlue};
        private readonly Color[] cCanBusLoadErrorColors = new Color[] {Color.Red, Color.DarkOrange};
        /// <summary>
        /// Null whenever polling is paused; ResumePolling creates a new one with the current
        /// interval.
        /// </summary>
        private System.Windows.Forms.Timer m_CanBusLoadPollingTimer;
        /// <summary>
        /// Records whether polling is wanted; ResumePolling does nothing while this is false, so a
        /// resume cannot start polling that was never activated.
        /// </summary>
        private bool m_IsCanBusLoadPollingActive;

        private bool m_IsDisposed;
        #endregion

        #region events
        public class SettingChangedEventArgs : EventArgs
        {
            public ISettings Settings { get; private set; }

            public SettingChangedEventArgs(ISettings settings)
            {
                Settings = settings;
            }
        }

        public event EventHandler<SettingChangedEventArgs> SettingChanged;

        /// <summary>
        /// From a non-UI thread the handler is queued with BeginInvoke and the call returns without
        /// waiting.
        /// </summary>
        protected void OnSettingChanged(SettingChangedEventArgs e)
        {
            // Copied to a local so the null check and the call use the same delegate.
            EventHandler<SettingChangedEventArgs> handler = SettingChanged;

            if (handler == null)
                return;

            if (m_Synchronize.InvokeRequired)
                m_Synchronize.BeginInvoke(handler, new object[] {this, e});
            else
                handler(this, e);
        }
        #endregion

        #region properties
        public static CanBusLoadHelper Instance => m_Instance;

        bool ISettings.IsLineChart => m_IsLineChart;

        bool ISettings.IsFiftyPercentLineVisible => m_IsFiftyPercentLineVisible;

        int ISettings.PollingInterval => m_PollingInterval;
        #endregion

        #region ctors
        public CanBusLoadHelper(MicroChartItem microChartItem, ButtonItem contextMenu, ButtonItem biLineChartType, ButtonItem biShowFiftyPercentLine, SliderItem sliPollingSpeed,
            bool isLineChartDefault, bool isFiftyPercentLineVisibleDefault, int pollingIntervalDefault, Func<SignalData, double> readCanBusLoadFunc)
        {
            // Only one live instance is allowed, so the previous one must be disposed first.
            if (m_Instance != null)
                throw new InvalidOperationException("An instance of CanBusLoadHelper already exists.");

            if (microChartItem == null)
                throw new NullReferenceException("CanBusLoadHelper ctor - No microChartItem given");

            if (contextMenu == null)
                throw new NullReferenceException("CanBusLoadHelper ctor - No contextMenu given");

            if (readCanBusLoadFunc == null)
                throw new NullReferenceException("CanBusLoadHelper ctor - No readCanBusLoadFunc fuction given");

            // Zero falls back to one second; a negative value is later ignored by
            // ChangePollingInterval, leaving the previous static interval in place.
            if (pollingIntervalDefault == 0)
                pollingIntervalDefault = 1000;

            // The cast requires the chart to be hosted already in a control that implements
            // ISynchronizeInvoke.
            m_Synchronize = (ISynchronizeInvoke) microChartItem.ContainerControl;
            m_ContextMenu = contextMenu;
            m_BiLineChartType = biLineChartType;
            m_BiShowFiftyPercentLine = biShowFiftyPercentLine;
            m_SliPollingSpeed = sliPollingSpeed;
            m_ReadCanBusLoadFunc = readCanBusLoadFunc;

            InitMicroChartItem(microChartItem);

            // The range must be set before ChangePollingInterval maps the interval onto the
            // slider.
            m_SliPollingSpeed.Minimum = SPEED_SLIDER_MIN_VAL;
            m_SliPollingSpeed.Maximum = SPEED_SLIDER_MAX_VAL;
            m_SliPollingSpeed.Step = SPEED_SLIDER_STEP_VAL;

            // These run before the handlers below are attached, so setting the initial control
            // states raises no SettingChanged.
            ChangeChartType(isLineChartDefault);
            ChangeFiftyPercentLineVisibility(isFiftyPercentLineVisibleDefault);
            ChangePollingInterval(pollingIntervalDefault);

            m_BiLineChartType.CheckedChanged += biLineChartType_CheckedChanged;
            m_BiShowFiftyPercentLine.CheckedChanged += biShowFiftyPercentLine_CheckedChanged;
            m_SliPollingSpeed.ValueChanged += sliPollingSpeed_ValueChanged;

            // Published last, so a constructor that throws leaves no instance behind.
            m_Instance = this;
        }
        #endregion

        #region events handling
        private void mciCanBusLoad_EnabledChanged(object sender, EventArgs e)
        {
            AdaptMicroChartLabelErrorColor(sender as MicroChartItem);
        }

        private void mciCanBusLoad_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a right click opens the context menu, which is placed just below the chart's
            // lower left corner.
            if (e.Button != MouseButtons.Right)
                return;

            MicroChartItem mci = (MicroChartItem) sender;

            Point p = ((RibbonBar) mci.ContainerControl).PointToScreen(new Point(mci.DisplayRectangle.Left - 2, mci.DisplayRectangle.Bottom + 2));
            m_ContextMenu.Displayed = false;
            m_ContextMenu.PopupMenu(p);
        }

        private void biLineChartType_CheckedChanged(object sender, EventArgs e)
        {
            ButtonItem bi = (ButtonItem) sender;

            // Returns when the state already matches, as it does when ChangeChartType set Checked
            // itself; this prevents a second SettingChanged.
            if (m_IsLineChart == bi.Checked)
                return;

            ChangeChartType(bi.Checked);

            OnSettingChanged(new SettingChangedEventArgs(this));
        }

        private void biShowFiftyPercentLine_CheckedChanged(object sender, EventArgs e)
        {
            ButtonItem bi = (ButtonItem) sender;

            if (m_IsFiftyPercentLineVisible == bi.Checked)
                return;

            ChangeFiftyPercentLineVisibility(bi.Checked);

            OnSettingChanged(new SettingChangedEventArgs(this));
        }

        private void sliPollingSpeed_ValueChanged(object sender, EventArgs e)
        {
            int pollingInterval = CalcPollingInterval((SliderItem) sender);

            // The same guard applies here: a slider move made by ChangePollingInterval maps back
            // to the stored interval and stops at this line.
            if (m_PollingInterval == pollingInterval)
                return;

            ChangePollingInterval(pollingInterval);

            OnSettingChanged(new SettingChangedEventArgs(this));
        }

        private void m_CanBusLoadPollingTimer_Tick(object sender, EventArgs e)
        {
            // The read runs on a thread-pool thread. Ticks do not wait for the previous read, so
            // several reads can be in progress when one read takes longer than the interval.
            Task.Run(() =>
            {
                // -1 marks an error value; it is also used when the delegate is null.
                double value = m_ReadCanBusLoadFunc?.Invoke(m_SignalData) ?? -1;

                AddCanBusLoadValueToChart(value);
            });
        }
        #endregion

        #region utilities
        /// <summary>
        /// Inverse of CalcPollingInterval: with minimum 5 and maximum 25, 1000 ms gives 30 - 10 =
        /// 20. The integer division truncates, so 1250 ms gives 18.
        /// </summary>
        private static int CalcPollingSliderValue(SliderItem slider, int value)
        {
            return slider.Minimum + slider.Maximum - value / 100;
        }

        /// <summary>
        /// Slider value 20 gives (30 - 20) * 100 = 1000 ms; value 5 gives 2500 ms and value 25
        /// gives 500 ms.
        /// </summary>
        private static int CalcPollingInterval(SliderItem slider)
        {
            return (slider.Minimum + slider.Maximum - slider.Value) * 100;
        }

        private void ActivatePolling()
        {
            m_IsCanBusLoadPollingActive = true;

            StartPolling();
        }

        private void DeactivatePolling()
        {
            m_IsCanBusLoadPollingActive = false;

            PausePolling();
        }

        /// <summary>
        /// Stops the timer, applies Fill(0) to the history, shows a placeholder label, redraws, and
        /// then builds a new timer if polling is active.
        /// </summary>
        private void StartPolling()
        {
            PausePolling();

            m_CanBusLoads.Fill(0);

            SetMicroChartLabel("-.- %");

            InvalidateCharts();

            ResumePolling();
        }

        /// <summary>
        /// Same as StartPolling except that it shows N/A and does not resume; the active flag is
        /// left as it is, so ResumeCanBusLoadPolling can restart polling later.
        /// </summary>
        private void ResetPolling()
        {
            PausePolling();

            m_CanBusLoads.Fill(0);

            SetMicroChartLabel(null);

            InvalidateCharts();
        }

        /// <summary>
        /// The timer is disposed rather than only stopped, so the next ResumePolling builds a new
        /// one with the current interval.
        /// </summary>
        private void PausePolling()
        {
            if (m_CanBusLoadPollingTimer == null)
                return;

            m_CanBusLoadPollingTimer.Stop();
            m_CanBusLoadPollingTimer.Tick -= m_CanBusLoadPollingTimer_Tick;
            m_CanBusLoadPollingTimer.Dispose();
            m_CanBusLoadPollingTimer = null;
        }

        private void ResumePolling()
        {
            if (!m_IsCanBusLoadPollingActive)
                return;

            // A timer exists here only when polling was not paused, because PausePolling always
            // sets the field to null.
            if (m_CanBusLoadPollingTimer != null)
                m_CanBusLoadPollingTimer.Start();
            else
            {
                m_CanBusLoadPollingTimer = new System.Windows.Forms.Timer() { Interval = m_PollingInterval };
                m_CanBusLoadPollingTimer.Tick += m_CanBusLoadPollingTimer_Tick;
                m_CanBusLoadPollingTimer.Start();
            }
        }

        /// <summary>
        /// A chart that is already registered is ignored. Every chart gets a 0 to 100 scale, a zero
        /// line at 50 that serves as the fifty-percent line, and the shared history list.
        /// </summary>
        private void InitMicroChartItem(MicroChartItem microChartItem)
        {
            if (m_MicroChartItems.Contains(microChartItem))
                return;

            m_MicroChartItems.Add(microChartItem);

            microChartItem.EnabledChanged += mciCanBusLoad_EnabledChanged;

            microChartItem.MouseUp += mciCanBusLoad_MouseUp;

            microChartItem.ChartHeight = 25;
            microChartItem.ChartWidth = 100;
            microChartItem.DataMaxValue = 100;
            microChartItem.DataMinValue = 0;

            microChartItem.TooltipValueFormatString = "##0.0' %'";

            microChartItem.LineChartStyle.ZeroLineValue = 50;
            microChartItem.PlotChartStyle.ZeroLineValue = 50;

            microChartItem.TextPosition = eMicroChartTextPosition.Right;
            microChartItem.TextWidth = 50;

            SetChartType();

            SetLastPointErrorColor();
            SetFiftyPercentLineVisibility();

            // The history is filled with 24 zeros on first registration; charts registered later
            // reuse the existing list and its values.
            if (m_CanBusLoads.Count != CAN_BUS_LOAD_LIST_SIZE)
            {
                m_CanBusLoads.Clear();
                m_CanBusLoads.AddRange(Enumerable.Repeat(0.0, CAN_BUS_LOAD_LIST_SIZE));
            }

            microChartItem.DataPoints = m_CanBusLoads;

            microChartItem.InvalidateChart(false);

            // The widest expected label is set, the container is measured and its current width is
            // fixed as the minimum, so shorter labels do not narrow it; after that N/A is shown.
            SetMicroChartLabel("100.0 %");

            ItemContainer itemContainer = (ItemContainer) microChartItem.Parent;
            itemContainer.RecalcSize();

            itemContainer.MinimumSize = new Size(itemContainer.Size.Width, 0);

            SetMicroChartLabel(null);

            // A newly registered chart starts out disabled.
            microChartItem.Enabled = false;
        }

        private void UnsubscribeEventHandlers()
        {
            // Does nothing while no instance is published.
            if (m_Instance == null)
                return;

            m_BiLineChartType.CheckedChanged -= biLineChartType_CheckedChanged;
            m_BiShowFiftyPercentLine.CheckedChanged -= biShowFiftyPercentLine_CheckedChanged;
            m_SliPollingSpeed.ValueChanged -= sliPollingSpeed_ValueChanged;

            foreach (MicroChartItem mci in m_MicroChartItems)
            {
                mci.EnabledChanged -= mciCanBusLoad_EnabledChanged;
                mci.MouseUp -= mciCanBusLoad_MouseUp;
            }

            // Removes every subscriber, so the helper no longer holds references to them.
            SettingChanged = null;
        }

        private void ChangeChartType(bool isLineChart)
        {
            m_IsLineChart = isLineChart;

            // Checked is written only when it differs, so the CheckedChanged handler is not
            // triggered without need.
            if (m_BiLineChartType.Checked != m_IsLineChart)
                m_BiLineChartType.Checked = m_IsLineChart;

            SetChartType();
        }

        private void ChangeFiftyPercentLineVisibility(bool isVisible)
        {
            m_IsFiftyPercentLineVisible = isVisible;

            if (m_BiShowFiftyPercentLine.Checked != m_IsFiftyPercentLineVisible)
                m_BiShowFiftyPercentLine.Checked = m_IsFiftyPercentLineVisible;

            SetFiftyPercentLineVisibility();
        }

        /// <summary>
        /// Stores the interval, moves the slider to match it, and applies the interval to a running
        /// timer at once.
        /// </summary>
        private void ChangePollingInterval(int pollingInterval)
        {
            if (pollingInterval <= 0)
                return;

            m_PollingInterval = pollingInterval;

            int newSliderValue = CalcPollingSliderValue(m_SliPollingSpeed, m_PollingInterval);

            if (m_SliPollingSpeed.Value != newSliderValue)
                m_SliPollingSpeed.Value = newSliderValue;

            if (m_CanBusLoadPollingTimer != null)
                m_CanBusLoadPollingTimer.Interval = pollingInterval;
        }

        private void SetChartType()
        {
            foreach (MicroChartItem mci in m_MicroChartItems)
                mci.ChartType = m_IsLineChart ? eMicroChartType.Line : eMicroChartType.Plot;
        }

        private void SetFiftyPercentLineVisibility()
        {
            bool zeroLine = m_IsFiftyPercentLineVisible;
            // The line chart style gets only the color; the plot style also has DrawZeroLine
            // switched.
            Color fiftyPercentLineColor = zeroLine ? Color.DarkOrange : Color.Empty;

            foreach (MicroChartItem mci in m_MicroChartItems)
            {
                mci.LineChartStyle.ZeroLineColor = fiftyPercentLineColor;
                mci.PlotChartStyle.ZeroLineColor = fiftyPercentLineColor;
                mci.PlotChartStyle.DrawZeroLine = zeroLine;
            }
        }

        /// <summary>
        /// The default (empty) color stands for the normal color at the current color index.
        /// </summary>
        private void SetLastPointColor(Color color = default(Color))
        {
            if (color.IsEmpty)
                color = cCanBusLoadColors[m_CanBusLoadColorIndex];

            foreach (var mci in m_MicroChartItems)
            {
                mci.LineChartStyle.LastPointColor = color;
                mci.PlotChartStyle.LastPointColor = color;
            }
        }

        private void SetLastPointErrorColor()
        {
            SetLastPointColor(cCanBusLoadErrorColors[m_CanBusLoadColorIndex]);
        }

        /// <summary>
        /// A null text shows N/A in purple; any other text uses the default color, Color.Empty.
        /// </summary>
        private void SetMicroChartLabel(string text)
        {
            Color textColor = text != null ? Color.Empty : Color.Purple;

            foreach (var mci in m_MicroChartItems)
            {
                mci.Text = text ?? NOT_AVAILABLE;

                // Only emptiness is compared, so TextColor is written only when switching between
                // the default color and the N/A color.
                if (mci.TextColor.IsEmpty != textColor.IsEmpty)
                    mci.TextColor = textColor;

                mci.Parent.Refresh();

                AdaptMicroChartLabelErrorColor(mci);
            }
        }

        private void AddCanBusLoadValueToChart(double busLoad)
        {
            // Called from a thread-pool task; any exception is caught and ignored.
            try
            {
                // Some consistency checks just to be sure
                if (m_MicroChartItems.Count == 0 || m_MicroChartItems.Any(mci => mci.IsDisposed || mci.ContainerControl == null))
                {
                    // Charts that are disposed or no longer hosted stop the timer.
                    PausePolling();
                    return;
                }


                if (m_Synchronize.InvokeRequired)
                {
                    // Re-enters this method synchronously on the UI thread, so the list and the
                    // charts are changed only there.
                    m_Synchronize.Invoke(new Action<double>(AddCanBusLoadValueToChart), new object[] {busLoad});
                    return;
                }

                // Drops the oldest value before appending, keeping the history at 24 values.
                if (m_CanBusLoads.Count >= CAN_BUS_LOAD_LIST_SIZE)
                    m_CanBusLoads.RemoveAt(0);

                m_CanBusLoads.Add(busLoad);
                m_CanBusLoadColorIndex ^= 1;

                // A negative value is an error: the point is still added, but it is drawn in the
                // error color and the label shows N/A.
                if (busLoad < 0)
                {
                    SetLastPointErrorColor();
                    SetMicroChartLabel(null);
                }
                else
                {
                    SetLastPointColor();
                    // One decimal, right-aligned in five characters: for example, 7.5 gives "  7.5
                    // %".
                    SetMicroChartLabel(string.Format(CUtil.English, "{0,5:##0.0} %", busLoad));
                }

                InvalidateCharts();
            }
            catch (Exception)
            {
                // ignored
            }
        }

        private void InvalidateCharts()
        {
            foreach (var mci in m_MicroChartItems)
            {
                mci.InvalidateChart(false);
            }
        }
        #endregion

        #region public interface
        /// <summary>
        /// Adds another chart that shows the same history and settings; it throws if no instance
        /// has been constructed.
        /// </summary>
        public static void RegisterMicroChart(MicroChartItem microChartItem)
        {
            if (m_Instance == null)
                throw new MemberAccessException("No instance of CanBusLoadHelper available.");

            m_Instance.InitMicroChartItem(microChartItem);
        }

        /// <summary>
        /// Takes effect with the read on the next tick.
        /// </summary>
        public static void SetSignalData(SignalData value)
        {
            m_SignalData = value;
        }
        
        /// <summary>
        /// This and the following wrappers do nothing when no instance exists.
        /// </summary>
        public static void ActivateCanBusLoadPolling()
        {
            m_Instance?.ActivatePolling();
        }

        public static void DeactivateCanBusLoadPolling()
        {
            m_Instance?.DeactivatePolling();
        }

        public static void ResetCanBusLoadPolling()
        {
            m_Instance?.ResetPolling();
        }

        public static void PauseCanBusLoadPolling()
        {
            m_Instance?.PausePolling();
        }

        public static void ResumeCanBusLoadPolling()
        {
            m_Instance?.ResumePolling();
        }
        #endregion

        /// <summary>
        /// Stops an active timer, detaches every handler and clears m_Instance so that a new helper
        /// can be built; only the first call has any effect.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (m_IsDisposed)
                return;

            if (disposing)
            {
                if (m_IsCanBusLoadPollingActive)
                    DeactivateCanBusLoadPolling();

                UnsubscribeEventHandlers();

                m_Instance = null;
            }

            m_IsDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }
    }
}

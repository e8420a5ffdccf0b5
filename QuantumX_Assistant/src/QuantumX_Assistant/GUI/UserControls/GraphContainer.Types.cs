/*
 * Holds the nested types GraphContainer uses for its curves and axes. CurveConfig carries one
 * curve's axis-system number, left or right side, unit, signal data and grid row. AxisBackup
 * snapshots an axis's visibility, scaling, position and offsets so that Revert can put them back
 * after the chart has changed them. The enums name the grid columns and the graph color slots, and
 * two static arrays give a shared two-point series.
 */
using System.ComponentModel;
using System.Windows.Forms;

using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.Graph.Interfaces;

using HBMAAL;

using Axis = Steema.TeeChart.Axis;

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
  #region class GraphContainer

  public partial class GraphContainer : UserControl
  {
    /// <summary>
    /// Both arrays are static and shared by every GraphContainer; the x array holds two zeros and
    /// the y values span -1 to +1.
    /// </summary>
    private static double[] cDummyXValues = new double[2];
    private static double[] cDummyYValues = { -1, +1 };

    #region class CurveConfig

    /// <summary>
    /// Mutable record tying a curve to its axis system, side, unit, signal and grid row; the
    /// constructor only copies its arguments.
    /// </summary>
    private class CurveConfig
    {
      #region Fields

      private int m_AxisSystemNo;
      private bool m_IsRightAxis;
      private string m_Unit;
      private SignalData m_SignalData;
      private int m_GridRowNo;

      #endregion Fields

      /// <summary>
      /// constructor stores the parameters to some very simple variables
      /// </summary>
      /// <param name="axisSystemNo">axis-system number</param>
      /// <param name="isRightAxis">true, if the right axis is selected</param>
      /// <param name="unit">vertical axis unit</param>
      /// <param name="signalData">signal data of the curve</param>
      /// <param name="gridRowNo">grid-row number</param>
      public CurveConfig(int axisSystemNo, bool isRightAxis, string unit, SignalData signalData, int gridRowNo)
      {
        this.m_AxisSystemNo = axisSystemNo;
        this.m_IsRightAxis = isRightAxis;
        this.m_Unit = unit;
        this.m_SignalData = signalData;
        this.m_GridRowNo = gridRowNo;
      }

      #region Properties

      public int AxisSystemNo
      {
        get { return this.m_AxisSystemNo; }
        set { this.m_AxisSystemNo = value; }
      }

      public bool IsRightAxis
      {
        get { return this.m_IsRightAxis; }
        set { this.m_IsRightAxis = value; }
      }

      public string Unit
      {
        get { return this.m_Unit; }
        set { this.m_Unit = value; }
      }

      public SignalData SignalData
      {
        get { return this.m_SignalData; }
        set { this.m_SignalData = value; }
      }

      public int GridRowNo
      {
        get { return this.m_GridRowNo; }
        set { this.m_GridRowNo = value; }
      }

      #endregion Properties
    }

    #endregion class CurveConfig

    #region class AxisBackup

    private class AxisBackup
    {
      private IAxis m_IAxis;

      private bool m_Visible;

      private eAutoScaleMode m_AutoScaleMode;

      private double m_Min;

      private double m_Max;

      private double m_StartPosition;

      private double m_EndPosition;

      private int m_MinimumOffset;

      private int m_MaximumOffset;

      /// <summary>
      /// Leaves m_IAxis null, so Revert works only on backups taken with the other constructor.
      /// </summary>
      public AxisBackup()
      { }

      /// <summary>
      /// iAxis must be a TeeChart Axis, because the offsets are read through that cast.
      /// </summary>
      public AxisBackup(IAxis iAxis)
      {
        m_IAxis = iAxis;
        m_Visible = iAxis.Visible;
        m_AutoScaleMode = iAxis.AutoScaleMode;
        m_Min = iAxis.Min;
        m_Max = iAxis.Max;
        m_StartPosition = iAxis.StartPosition;
        m_EndPosition = iAxis.EndPosition;
        Axis axis = iAxis as Axis;
        // The offsets are stored crosswise, with MaximumOffset going into m_MinimumOffset; Revert
        // crosses them back, so each offset returns to the property it came from.
        m_MinimumOffset = axis.MaximumOffset;
        m_MaximumOffset = axis.MinimumOffset;
      }

      public IAxis IAxis
      {
        get
        {
          return this.m_IAxis;
        }
      }

      /// <summary>
      /// Revert changes made by tchart
      /// </summary>
      public void Revert()
      {
        Axis axis = m_IAxis as Axis;
        // Visible is written only when it differs from the snapshot.
        if (m_IAxis.Visible != m_Visible)
        {
          m_IAxis.Visible = m_Visible;
        }
        axis.MaximumOffset = m_MinimumOffset;
        axis.MinimumOffset = m_MaximumOffset;
        m_IAxis.StartPosition = m_StartPosition;
        m_IAxis.EndPosition = m_EndPosition;
        // Min and max are set together through SetMinMax, and the auto-scale mode is restored
        // after them.
        axis.SetMinMax(m_Min, m_Max);
        m_IAxis.AutoScaleMode = m_AutoScaleMode;
      }
    }

    #endregion class AxisBackup

    #region Types

    [TypeConverter(typeof(SELDAVIKEnumTypeConverter<eGraphGridCol>))]
    public enum eGraphGridCol
    {
      Color = 0,
      XChannel = 1,
      Layer1 = 2,
      Layer2 = 3,
      Layer3 = 4,
      IsRightAxis = 5,
      IsTrigger = 6,
      Name = 7,
      /// <summary>
      /// SignalName is an alias of Name, so both refer to column 7.
      /// </summary>
      SignalName = Name,
      Sensor = 8,
      Signal = 9,
      /// <summary>
      /// ColCount is 10, covering columns 0 to 9; Show at 11 lies past it.
      /// </summary>
      ColCount = 10,
      Show = 11,
    }

    private enum eGraphColors
    {
      BackgroundStartColor,
      BackgroundEndColor,
      ForeColor,
    }

    #endregion Types

    #region Delegates

    public delegate void VoidDelegate();

    #endregion Delegates

  }

  #endregion class GraphContainer
}

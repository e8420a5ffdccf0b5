/*
 * Extends PreScanResult so a device's test status can be shown in an AdvTree row. Each instance
 * owns a ProgressBarX hosted in a cell and keeps an error text shown in a separate error cell. The
 * row node and its check box are coloured default, red or green using static styles shared by all
 * instances. The Progress, ErrorText and TestabilityState setters go through private helpers that
 * update the UI and then raise PropertyChanged. The static helpers re-invoke themselves on the
 * control's UI thread when needed, so they may be called from worker threads. Error text set
 * before SetErrorTextCellReference is only stored and is applied when the cell arrives.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using SELDAVIK.QuantumX;

namespace SELDAVIK.QuantumX_Assistant.BusinessTier
{
  public class TestInfo : PreScanResult
  {
    #region Nested types
    /// <summary>
    /// SetProgressState maps these to bar colours: Ok gives Normal, Error gives Error, and Value
    /// gives Normal only at 100, otherwise Paused. Running gives Paused unless the bar is already
    /// showing Error.
    /// </summary>
    public enum eProgressState
    {
      Running,
      Ok,
      Error,
      Value,
    }

    /// <summary>
    /// Indeterminate makes SetCheckState treat the row as indeterminate, so it turns red and its
    /// check box is set to Indeterminate.
    /// </summary>
    public enum eTestabilityState
    {
      Indeterminate,
      Testable,
    } // eTestabilityState
    #endregion

    /// <summary>
    /// Each instance creates its own bar. It appears in a tree only after SetProgressBarHost
    /// receives a cell.
    /// </summary>
    private ProgressBarX m_ProgressBar = NewProgressBar();
    private protected eTestabilityState m_TestabilityState;
    private int m_Progress;
    /// <summary>
    /// Null until SetErrorTextCellReference is called. Its Parent node is the row whose style and
    /// check state are changed.
    /// </summary>
    private Cell m_ErrorTextCell;
    /// <summary>
    /// Holds the row style from before an error made it red, and is put back when the error clears.
    /// </summary>
    private ElementStyle m_OrgElementStyle;
    private ElementStyle m_OrgElementStyleSelected;

    /// <summary>
    /// Never null, because SetErrorText stores null as an empty string.
    /// </summary>
    private string m_ErrorText = string.Empty;
    /// <summary>
    /// Static, so one set of styles serves every instance. It must be assigned before rows are
    /// coloured.
    /// </summary>
    private static ElementStyle ms_ElementStyleRed;
    private static ElementStyle ms_ElementStyleGreen;
    private static ElementStyle ms_ElementStyleSelectedRed;
    private static ElementStyle ms_ElementStyleSelectedGreen;

    /// <summary>
    /// Construct item with IP string sent from device.
    /// </summary>
    public TestInfo(ScanResult scanResult) : base(scanResult)
    {
    }

    /// <summary>
    /// Construct device where name or IP string was entered by user.
    /// </summary>
    public TestInfo(string name) : this(0xFFFFFFFFFFFFFFFF, name.Trim(), null, null, null, null, 0, 0)
    {
    }

    /// <summary>
    /// Construct item with easy to handle IP address components.
    /// </summary>
    internal TestInfo(ulong uuid, string name, string moduleType, string firmwareVersion, string ipAddress,
      string subnetMask, int port, ulong parentUuid)
      : base(uuid, name, moduleType, firmwareVersion, ipAddress, subnetMask, port, null, parentUuid, true)
    {
    }

    public static ElementStyle ElementStyleRed
    {
      get { return ms_ElementStyleRed; }
      set { ms_ElementStyleRed = value; }
    }

    public static ElementStyle ElementStyleGreen
    {
      get { return ms_ElementStyleGreen; }
      set { ms_ElementStyleGreen = value; }
    }

    public static ElementStyle ElementStyleSelectedRed
    {
      get { return ms_ElementStyleSelectedRed; }
      set { ms_ElementStyleSelectedRed = value; }
    }

    public static ElementStyle ElementStyleSelectedGreen
    {
      get { return ms_ElementStyleSelectedGreen; }
      set { ms_ElementStyleSelectedGreen = value; }
    }

    /// <summary>
    /// The setter raises the notification even when the value is unchanged.
    /// </summary>
    public eTestabilityState TestabilityState
    {
      get
      {
        return m_TestabilityState;
      }
      set
      {
        SetTestabilityState(value);
        OnPropertyChanged("TestabilityState");
      }
    }

    public int Progress
    {
      get
      {
        return m_Progress;
      }
      set
      {
        SetOverallProgress(value);
        OnPropertyChanged("Progress");
      }
    }

    public string ErrorText
    {
      get
      {
        return m_ErrorText; 
      }
      set
      {
        SetErrorText(value);
        OnPropertyChanged("ErrorText");
      }
    }

    /// <summary>
    /// The bar is at least 16 pixels high and shows centred black "0%" text before any progress
    /// arrives.
    /// </summary>
    private protected static ProgressBarX NewProgressBar()
    {
      ProgressBarX progressBar = new ProgressBarX
      {
        MinimumSize = new Size(0, 16),
        TextVisible = true,
        Text = "0%"
      };

      progressBar.BackgroundStyle.TextAlignment = eStyleTextAlignment.Center;
      progressBar.BackgroundStyle.TextColor = Color.Black;
      return progressBar;
    }

    /// <summary>
    /// Set ProgressBar as cell's hosted control.
    /// </summary>
    private protected static void SetProgressBarHost(ProgressBarX progressBar, Cell cell)
    {
      // With no cell, the bar is hidden instead of attached.
      if (cell == null)
      {
        progressBar.Visible = false;
        return;
      }

      cell.HostedControl = progressBar;
      progressBar.Style = eDotNetBarStyle.Office2007;
      progressBar.ColorTable = eProgressBarItemColor.Paused;
      progressBar.Visible = true;
    }

    /// <summary>
    /// Changing testability immediately recolours the row and updates its check box.
    /// </summary>
    private protected void SetTestabilityState(eTestabilityState value)
    {
      m_TestabilityState = value;
      SetCheckState();
    }

    /// <summary>
    /// Only for property notification from inside action event.
    /// </summary>
    private protected void SetOverallProgress(int value)
    {
      // An unchanged value skips all UI work.
      if (m_Progress == value)
      {
        return;
      }
      if (value < 0)
      {
        m_Progress = value;
      }
      else if (value > 100)
      {
        m_Progress = 100;
      }
      else
      {
        m_Progress = value;
      }
      SetProgress(m_ProgressBar, string.Empty, m_Progress);
    }

    private protected virtual void SetProgressState(eProgressState state)
    {
      SetProgressState(m_ProgressBar, state);
    }

    private protected virtual void SetErrorText(string value)
    {
      // Clearing an error that is not there does nothing.
      if (string.IsNullOrEmpty(value) && m_ErrorText == string.Empty)
      {
        return;
      }

      // m_ErrorText is never null, so calling Equals on it is valid. Passing null while an error
      // exists falls through and stores an empty string.
      if (m_ErrorText.Equals(value))
      {
        return;
      }

      m_ErrorText = value ?? string.Empty;

      UpdateErrorTextAndState();
    }

    /// <summary>
    /// Only for notification if called before "set" is complete.
    /// </summary>
    private protected void UpdateErrorTextAndState()
    {
      // Without the error cell, only the stored text changes. SetErrorTextCellReference applies it
      // later.
      if (m_ErrorTextCell == null)
      {
        return;
      }

      SetErrorTextCellText(m_ErrorTextCell, m_ErrorText);
      SetCheckState();

      eProgressState state;
      if (string.IsNullOrEmpty(m_ErrorText))
      {
        state = eProgressState.Value;
        // When there is no error, a saved style is put back, and the saved fields are then
        // cleared so the next error saves the style again. With nothing saved the row keeps the
        // style it has, e.g. the one SetCheckState has just given it.
        if (m_OrgElementStyle != null && m_ErrorTextCell.Parent.Style != m_OrgElementStyle)
        {
          m_ErrorTextCell.Parent.Style = m_OrgElementStyle;
          m_ErrorTextCell.Parent.StyleSelected = m_OrgElementStyleSelected;
        }
        m_OrgElementStyle = null;
        m_OrgElementStyleSelected = null;
      }
      else
      {
        state = eProgressState.Error;
        // The current style is saved only when the row is not already red, so a second error does
        // not overwrite the saved style with the red one, and a row SetCheckState has just made red
        // saves nothing and gets its style from SetCheckState again once the error is cleared.
        if (m_ErrorTextCell.Parent.Style != ms_ElementStyleRed)
        {
          m_OrgElementStyle = m_ErrorTextCell.Parent.Style;
          m_OrgElementStyleSelected = m_ErrorTextCell.Parent.StyleSelected;
          m_ErrorTextCell.Parent.Style = ms_ElementStyleRed;
          m_ErrorTextCell.Parent.StyleSelected = ms_ElementStyleSelectedRed;
        }
      }
      // the following includes also an execution in main thread as delegate:
      SetProgressState(state);
    }

    // change green to red check marks in UI
    private protected virtual void SetCheckState()
    {
      // The row is indeterminate if the device is not connectable, has an error, or is not yet
      // Testable. A connectable, error-free, Testable device gives false: default style and no
      // Indeterminate check box.
      bool isStateIndeterminate = !IsConnectable || !string.IsNullOrEmpty(m_ErrorText)
                                  || m_TestabilityState == eTestabilityState.Indeterminate;
      SetCheckState(m_ErrorTextCell, isStateIndeterminate);
    }

    #region Static test methods
    /// <summary>
    /// The text is the task, then a space, then value/100 formatted with P0 in the current culture.
    /// For example, "Flash" and 42 give "Flash 42%" under en-US formatting.
    /// </summary>
    private protected static void SetProgress(ProgressBarX progressBar, string task, int value)
    {
      if (progressBar == null)
      {
        return;
      }

      // Invoke runs the same method synchronously on the UI thread, and this call then returns.
      if (progressBar.InvokeRequired)
      {
        progressBar.Invoke(new Action<ProgressBarX, string, int>(SetProgress), progressBar, task, value);
        return;
      }

      if (!string.IsNullOrEmpty(task))
      {
        task += " ";
      }
      string text = string.Format("{0}{1:P0}", task ?? string.Empty, (value / 100.0));
      // If the text is unchanged, Value and colour are left as they are.
      if (progressBar.Text == text)
      {
        return;
      }
      progressBar.Text = text;
      progressBar.Value = value;
      // Anything other than 100 counts as Running, and exactly 100 counts as Ok.
      if (value != 100)
      {
        SetProgressState(progressBar, eProgressState.Running);
      }
      else
      {
        SetProgressState(progressBar, eProgressState.Ok);
      }
    }

    private protected static void SetProgressState(ProgressBarX progressBar, eProgressState state)
    {
      if (progressBar == null)
      {
        return;
      }

      if (progressBar.InvokeRequired)
      {
        progressBar.Invoke(new Action<ProgressBarX, eProgressState>(SetProgressState), progressBar, state);
        return;
      }

      // This default applies to Running. The last branch keeps an existing Error colour, so an
      // error stays visible while progress continues.
      eProgressBarItemColor color = eProgressBarItemColor.Paused;
      if (state == eProgressState.Ok)
      {
        color = eProgressBarItemColor.Normal;
      }
      else if (state == eProgressState.Error)
      {
        color = eProgressBarItemColor.Error;
      }
      else if (state == eProgressState.Value)
      {
        if (progressBar.Value == 100)
        {
          color = eProgressBarItemColor.Normal;
        }
      }
      else if (progressBar.ColorTable == eProgressBarItemColor.Error)
      {
        color = eProgressBarItemColor.Error;
      }

      // ColorTable is assigned only when it changes.
      if (progressBar.ColorTable != color)
      {
        progressBar.ColorTable = color;
      }
    }

    private protected static void SetErrorTextCellText(Cell cell, string text)
    {
      if (cell == null)
      {
        return;
      }

      // Cell text is written on the tree control's UI thread.
      if (cell.TreeControl.InvokeRequired)
      {
        cell.TreeControl.Invoke(new Action<Cell, string>(SetErrorTextCellText), cell, text);
      }
      else
      {
        cell.Text = text;
      }
    }

    /// <summary>
    /// isGreen only matters when isStateIndeterminate is true, where it chooses green over red. A
    /// null cell falls back to m_ErrorTextCell.
    /// </summary>
    private protected void SetCheckState(Cell cell, bool isStateIndeterminate, bool isGreen = false)
    {
      if (cell == null)
      {
        cell = m_ErrorTextCell;
      }
      if (cell == null)
      {
        return;
      }

      if (cell.TreeControl.InvokeRequired)
      {
        // The resolved cell is passed on, so the fallback is not repeated on the UI thread.
        cell.TreeControl.Invoke(new Action<Cell, bool, bool>(SetCheckState), cell, isStateIndeterminate, isGreen);
        return;
      }

      Node node = cell.Parent;
      if (node == null)
      {
        return;
      }

      // Rows without a visible check box keep both their style and their check state untouched.
      if (!node.CheckBoxVisible)
      {
        return;
      }

      // Disabled nodes keep their style but are still forced to Indeterminate below.
      if (node.Enabled)
      {
        if (!isStateIndeterminate)
        {
          // Null styles let the tree's default appearance show.
          node.Style = null;
          node.StyleSelected = null;
        }
        else if (isGreen)
        {
          node.Style = ms_ElementStyleGreen;
          node.StyleSelected = ms_ElementStyleSelectedGreen;
        }
        else
        {
          node.Style = ms_ElementStyleRed;
          node.StyleSelected = ms_ElementStyleSelectedRed;
        }
      }

      // An indeterminate or disabled row always ends with an Indeterminate check box.
      if (isStateIndeterminate || !node.Enabled)
      {
        if (node.CheckState != CheckState.Indeterminate)
        {
          node.CheckState = CheckState.Indeterminate;
        }
        return;
      }
      // Otherwise a Checked or Unchecked state is kept, and only Indeterminate is moved to
      // Unchecked.
      if (node.CheckState == CheckState.Indeterminate)
      {
        node.CheckState = CheckState.Unchecked;
      }
    }
    #endregion



    #region Public test methods

    /// <summary>
    /// Because of Conditional("DEBUG"), calls are removed from builds where DEBUG is not defined.
    /// </summary>
    [System.Diagnostics.Conditional("DEBUG")]
    public static void ResetDebug()
    {
    }

    public void SetProgressBarHost(Cell cell)
    {
      SetProgressBarHost(m_ProgressBar, cell);
    }

    /// <summary>
    /// Only a non-empty stored error is applied. With no error, the row keeps its look until the
    /// next update.
    /// </summary>
    public void SetErrorTextCellReference(Cell cell)
    {
      m_ErrorTextCell = cell;
      if (!string.IsNullOrEmpty(m_ErrorText))
      {
        UpdateErrorTextAndState();
      }
    }


    /// <summary>
    /// Fields are reset directly, so no PropertyChanged is raised and SetOverallProgress's equality
    /// check is bypassed. Error text is kept while IsNoUpdateServiceAvailable is true.
    /// </summary>
    public virtual void Clear(bool isDummyFlag = false)
    {
      m_Progress = 0;
      if (!IsNoUpdateServiceAvailable)
      {
        m_ErrorText = string.Empty;
      }
      SetProgress(m_ProgressBar, string.Empty, m_Progress);
      // Runs after the reset, so an emptied error restores the saved row style and recalculates
      // the check box.
      UpdateErrorTextAndState();
    }

    public void UpdateCheckState()
    {
      SetCheckState();
    }

    /// <summary>
    /// RecalcLayout runs on the bar's UI thread, re-invoking itself from other threads.
    /// </summary>
    public virtual void RefreshProgressBars()
    {
      if (m_ProgressBar.InvokeRequired)
      {
        m_ProgressBar.Invoke(new Action(RefreshProgressBars));
      }
      else
      {
        m_ProgressBar.RecalcLayout();
      }
    }
    #endregion
  } // class TestInfo
}

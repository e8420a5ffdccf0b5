/*
 * Implements the main form's tab switching, colour scheme, status bar and system-tree helpers. A
 * ribbon tab choice goes from SelectTab or an add-in tab click into ShowContent, which runs four
 * steps in order: SetContainerVisibility, the two menu-enabling methods, and ShowContainerContent,
 * which calls the matching ShowContainer* method. Settings.Default.frmMainSelectedTabIndex holds
 * the previously shown tab, and ShowContent compares against it to detect leaving the Graph tab.
 * The ShowContainer* methods set m_ShouldMeasuringThreadRun for the new tab, and the graph's
 * GetDaqValues subscription is removed on every switch and added back only by ShowContainerGraph.
 * The status progress bar keeps a fractional running total as a boxed double in its Tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.WinForms.Drawing;
using FarPoint.Win.Spread;
using SELDAVIK.AddinLibrary;
using SELDAVIK.AddinLibrary.QXA;
using SELDAVIK.Framework;
using SELDAVIK.Framework.Controls;
using SELDAVIK.Modules;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.DataTier;
using SELDAVIK.QuantumX_Assistant.InOutLib.ExceptionHandling;
using SELDAVIK.QuantumX_Assistant.Library;
using SELDAVIK.QuantumX_Assistant.Properties;
using SELDAVIK.SDB.SELDAVIKData;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
  public partial class frmMain : Office2007RibbonForm
  {
    #region Private Methods

    private void SetColorScheme( eColorScheme scheme )
    {
      // The renderer is read once and used after StyleManager.ChangeStyle, so its ColorTable
      // already holds the colours of the newly applied style.
      var renderer = GlobalManager.Renderer as Office2007Renderer;

      // Black is the default for any scheme other than silver or blue. Only blue adds a custom
      // tint colour, and Color.Empty leaves the style untinted.
      var color2010 = eOffice2010ColorScheme.Black;
      var style = eStyle.Office2010Black;
      var customColor = Color.Empty;

      // The setting is written only when the stored name differs from the scheme's enum name.
      if ( !Settings.Default.ColorScheme.Equals( scheme.ToString() ) )
      {
        Settings.Default.ColorScheme = scheme.ToString();
      }

      if ( scheme == eColorScheme.silver )
      {
        color2010 = eOffice2010ColorScheme.Silver;
        style = eStyle.Office2010Silver;
      }
      else if ( scheme == eColorScheme.blue )
      {
        color2010 = eOffice2010ColorScheme.Blue;
        style = eStyle.Office2010Blue;
        customColor = Color.FromArgb( 200, 220, 255 );
      }

      StyleManager.ChangeStyle( style, customColor );

      // set form background color
      BackColor = renderer.ColorTable.Form.BackColor;
      renderer.ColorTable.AdvTree.Selection.FullRowSelect.Fill = new SolidFill( Color.FromArgb( 51, 153, 255 ) );
      // Only LabelItem entries of the status bar are recoloured, using the active caption text
      // colour of the current renderer.
      foreach ( object item in dotNetBarManager1.Bars["statusBar"].Items )
      {
        var labelItem = item as LabelItem;
        if ( labelItem != null )
        {
          labelItem.ForeColor = ( GlobalManager.Renderer as Office2007Renderer ).ColorTable.Form.Active.CaptionText;
        }
      }

      systemTreeView1.BackColor = renderer.ColorTable.Menu.FileColumnOneBackground;
      // Each container may still be null when this runs, so each one is recoloured only if it
      // exists.
      if ( m_ChannelsContainer != null )
      {
        m_ChannelsContainer.BackColor = BackColor;
        m_ChannelsContainer.SetColors( renderer );
      }

      if ( m_FunctionsContainer != null )
      {
        m_FunctionsContainer.BackColor = BackColor;
        m_FunctionsContainer.SetColors( renderer );
      }

      if ( m_OutputsContainer != null )
      {
        m_OutputsContainer.BackColor = BackColor;
        m_OutputsContainer.SetColors( renderer );
      }

      if ( m_DigitalIOsContainer != null )
      {
        m_DigitalIOsContainer.BackColor = BackColor;
        m_DigitalIOsContainer.SetColors( renderer );
      }

      if ( m_GraphContainer != null )
      {
        m_GraphContainer.BackColor = BackColor;
        m_GraphContainer.SetColors( renderer );
      }

      if ( m_SensorDBAddIn != null )
      {
        // Add-in failures are logged and swallowed, so one failing add-in does not stop the
        // remaining add-ins or the rest of the form from being recoloured.
        try
        {
          m_SensorDBAddIn.SetColorScheme( color2010 );
        }
        catch ( Exception ex )
        {
          CUtil.WriteLog( CUtil.eTraceType.ERROR, 0, "SetColorScheme() - " + CUtil.BuildExceptionString( ex ) );
        }
      }

      foreach ( IAppAddIn itm in m_AddIns.Values )
      {
        try
        {
          itm.SetColorScheme( color2010 );
        }
        catch ( Exception ex )
        {
          CUtil.WriteLog( CUtil.eTraceType.ERROR, 1, "SetColorScheme() - " + CUtil.BuildExceptionString( ex ) );
        }
      }

      lstAddins.BackColor = renderer.ColorTable.Menu.FileColumnOneBackground;
      // Style and selection fill are applied again after every add-in has run, so the form ends
      // with this style even if an add-in's SetColorScheme changed the global style.
      StyleManager.ChangeStyle( style, customColor );
      renderer.ColorTable.AdvTree.Selection.FullRowSelect.Fill = new SolidFill( Color.FromArgb( 51, 153, 255 ) );

      Invalidate();
    }

    private void SelectTab( RibbonControl ribbon, eTabulators tabIndex )
    {
      var isThereSomeTabSelected = false;
      // Only ribbon items whose Tag is an eTabulators value count as tabs. Each one is checked or
      // unchecked, so at most the matching tab stays checked.
      foreach ( object obj in ribbon.Items )
      {
        var itm = obj as RibbonTabItem;
        if ( ( itm != null ) && ( itm.Tag is eTabulators ) )
        {
          itm.Checked = (eTabulators)itm.Tag == tabIndex;
          if ( itm.Checked && !isThereSomeTabSelected )
          {
            isThereSomeTabSelected = true;
          }
        }
      }

      // If no tab carries the requested value, the Channels tab is checked and shown instead.
      if ( !isThereSomeTabSelected )
      {
        m_TabChannels.Checked = true;
        tabIndex = eTabulators.Channels;
      }

      // Content is shown only once the channels grid exists, because ShowContent reads its active
      // cell.
      if ( m_ChannelsContainer.m_Grid != null )
      {
        ShowContent( tabIndex );
      }
    }

    internal void SelectAddInTab( eTabulators key )
    {
      if ( m_AddInTabs.ContainsKey( key ) )
      {
        m_AddInTabs[key].RaiseClick();
      }
      else
      {
        CUtil.WriteLog( CUtil.eTraceType.ERROR, 0, "Unknown add-in key '{0}'", key );
      }
    }

    private void ShowContent( eTabulators tab )
    {
      CUtil.SetWaitCursor( this );

      // The stored index is the tab shown before this call. It is read before being overwritten
      // and is later used to detect leaving the Graph tab.
      var previousTab = (eTabulators)Settings.Default.frmMainSelectedTabIndex;
      if ( previousTab != tab )
      {
        Settings.Default.frmMainSelectedTabIndex = (int)tab;
      }

      //do not run thread if workspace wanted
      if ( !IsThreadPaused() && tab != eTabulators.Channels
        && tab != eTabulators.Signals && tab != eTabulators.Functions
        && tab != eTabulators.DigitalIOs )
      {
        // Every tab outside these four pauses the measuring thread if it is running.
        PauseThread();
      }

      // Channels and Signals share the channels grid. The active cell is moved to the ChannelName
      // column for Channels and to the SignalCount column for Signals, and only when it sits on
      // the other tab's column.
      if ( tab == eTabulators.Channels )
      {
        if ( m_ChannelsContainer.m_Grid.ActiveSheet.ActiveColumnIndex == (int)eChannelsColumnOrder.SignalCount )
        {
          m_ChannelsContainer.SetActiveCell( m_ChannelsContainer.m_Grid, m_ChannelsContainer.m_Grid.ActiveSheet.ActiveRowIndex, (int)eChannelsColumnOrder.ChannelName, true );
        }
      }
      else if ( tab == eTabulators.Signals )
      {
        if ( m_ChannelsContainer.m_Grid.ActiveSheet.ActiveColumnIndex == (int)eChannelsColumnOrder.ChannelName )
        {
          m_ChannelsContainer.SetActiveCell( m_ChannelsContainer.m_Grid, m_ChannelsContainer.m_Grid.ActiveSheet.ActiveRowIndex, (int)eChannelsColumnOrder.SignalCount, true );
        }
      }

      if ( m_MeasuringThread != null )
      {
        // The graph handler is always detached here, and ShowContainerGraph attaches it again.
        // This keeps at most one subscription, even when Graph is selected twice.
        m_MeasuringThread.GetDaqValues -= m_GraphContainer.GetDaqValues;
      }

      // Leaving Graph switches the thread back to single-value measurement and drops the device's
      // graph subscriptions.
      if ( tab != eTabulators.Graph && previousTab == eTabulators.Graph )
      {
        if ( ( m_MeasuringThread != null ) && m_MeasuringThread.MeasurementType != CMeasuringThreadWorker.eMeasurementType.SingleValue )
        {
          m_MeasuringThread.MeasurementType = CMeasuringThreadWorker.eMeasurementType.SingleValue;
        }
        if ( m_XDevices != null )
        {
          m_XDevices.ClearSubscriptions();
          m_XDevices.IsGraphMeasurement = false;
        }
        Settings.Default.frmMainSelectedTabIndex = (int)tab;
      }

      // The order matters: panels are hidden or shown before the menus are enabled and before the
      // chosen container fills its content.
      SetContainerVisibility( tab );
      SetContainerContextMenuItemEnabling( tab );
      SetContainerMenuItemEnabling( tab );
      ShowContainerContent( tab, previousTab );

      CUtil.SetDefaultCursor( this );
    }

    private void SetContainerVisibility( eTabulators tab )
    {
      // Layout is suspended while several panels and containers change visibility, and is resumed
      // once at the end.
      SuspendLayout();

      if ( m_SensorDBContainer != null && m_SensorDBContainer.Visible )
      {
        m_SensorDBContainer.Visible = false;
      }

      foreach ( var addInContainer in m_AddInContainers.Values )
      {
        if ( addInContainer.Visible )
        {
          addInContainer.Visible = false;
        }
      }

      var isMeasPlanSelected = tab == eTabulators.MeasPlan;
      var isChannelsSelected = tab == eTabulators.Channels;
      var isSignalsSelected = tab == eTabulators.Signals;
      var isFunctionsSelected = tab == eTabulators.Functions;
      var isOutputsSelected = tab == eTabulators.Outputs;
      var isDigitalIOsSelected = tab == eTabulators.DigitalIOs;
      var isGraphSelected = tab == eTabulators.Graph;
      var isSensorDbSelected = tab == eTabulators.SensorDB;
      // Tab values from AddIn upward are add-in tabs. They count here only when the add-in is a
      // rigging add-in, which uses the system panel.
      var isAddInSelected = tab >= eTabulators.AddIn && ( m_AddIns[tab] is IAppAddInRigging );
      var isRiggingTreeVisible = m_RiggingAddIn != null && m_RiggingAddIn.IsUsingSensorDBTree;
      // A "hidable" container exists, is visible and belongs to another tab, so only containers
      // that actually change state are touched.
      var isChannelsContHidable = m_ChannelsContainer != null && m_ChannelsContainer.Visible && !isChannelsSelected;
      var isSignalsContHidable = m_SignalsContainer != null && m_SignalsContainer.Visible && !isSignalsSelected;
      var isFunctionsContHidable = m_FunctionsContainer != null && m_FunctionsContainer.Visible && !isFunctionsSelected;
      var isOutputsContHidable = m_OutputsContainer != null && m_OutputsContainer.Visible && !isOutputsSelected;
      var isDigitalIOsContHidable = m_DigitalIOsContainer != null && m_DigitalIOsContainer.Visible && !isDigitalIOsSelected;
      var isGraphContHidable = m_GraphContainer != null && m_GraphContainer.Visible && !isGraphSelected;
      var isToHideSystemPanel = isMeasPlanSelected | isGraphSelected | isSensorDbSelected;
      // Precedence: | binds tighter than &&, and && tighter than ||. The expression is therefore
      // (MeasPlan or Graph or SensorDB or Signals or Functions) or (rigging add-in without the
      // sensor DB tree).
      var isToHideSystemTree = isMeasPlanSelected | isGraphSelected | isSensorDbSelected
        | isSignalsSelected | isFunctionsSelected || isAddInSelected && !isRiggingTreeVisible;
      var isToHideSensorDBTree = isMeasPlanSelected | isGraphSelected | isSensorDbSelected
        | isSignalsSelected | isFunctionsSelected | isOutputsSelected | isDigitalIOsSelected || isAddInSelected && !isRiggingTreeVisible;
      var isToShowSystemPanel = isChannelsSelected | isSignalsSelected | isFunctionsSelected | isOutputsSelected | isDigitalIOsSelected || isAddInSelected;
      // The sensor DB dock is shown for Channels, Outputs and DigitalIOs, and for a rigging add-in
      // that uses the sensor DB tree.
      var isToShowSensorDBTree = isChannelsSelected || isOutputsSelected || isDigitalIOsSelected || isAddInSelected && isRiggingTreeVisible;
      var isToShowSystemTree = isChannelsSelected || isAddInSelected && isRiggingTreeVisible;
      var isToShowChannelsCont = m_ChannelsContainer != null && !m_ChannelsContainer.Visible && isChannelsSelected;
      var isToShowSignalsCont = m_SignalsContainer != null && !m_SignalsContainer.Visible && isSignalsSelected;
      var isToShowFunctionsCont = m_FunctionsContainer != null && !m_FunctionsContainer.Visible && isFunctionsSelected;
      var isToShowOutputsCont = m_OutputsContainer != null && !m_OutputsContainer.Visible && isOutputsSelected;
      var isToShowDigitalIOsCont = m_DigitalIOsContainer != null && !m_DigitalIOsContainer.Visible && isDigitalIOsSelected;
      var isToShowGraphCont = m_GraphContainer != null && !m_GraphContainer.Visible && isGraphSelected;

      // The channels container also serves the Signals tab. It is hidden only when the Signals
      // side is hidable too, and it is shown whenever the Signals tab needs showing.
      isChannelsContHidable &= isSignalsContHidable;
      isToShowChannelsCont |= isToShowSignalsCont;

      // first hide
      if (isChannelsContHidable)
      {
        m_ChannelsContainer.Visible = false;
      }

      if (isFunctionsContHidable)
      {
        m_FunctionsContainer.Visible = false;
      }

      if (isOutputsContHidable)
      {
        m_OutputsContainer.Visible = false;
      }

      if (isDigitalIOsContHidable)
      {
        m_DigitalIOsContainer.Visible = false;
      }

      if (isGraphContHidable)
      {
        m_GraphContainer.Visible = false;
      }

      if (isToHideSystemTree)
      {
        SetDockContainerVisibility(pnldcSensorDB, false);
      }

      if (isToHideSystemPanel)
      {
        SetDockContainerVisibility(pnldcSystem, false);
      }

      if (isToHideSensorDBTree)
      {
        RejectSensorDBTreeView();
      }

      if (isFunctionsContHidable)
      {
        m_FunctionsContainer.RejectFunctionsTreeView( pnldcSensorDB, dciSensorDB );
      }

      if (isOutputsContHidable)
      {
        m_OutputsContainer.RejectOutputsTreeView( pnldcSensorDB, dciSensorDB );
      }

      if (isDigitalIOsContHidable)
      {
        m_DigitalIOsContainer.RejectDigitalIOsTreeView( pnldcSensorDB, dciSensorDB );
      }

      // then show
      if (isToShowFunctionsCont)
      {
        m_FunctionsContainer.InjectFunctionsTreeView( pnldcSensorDB, dciSensorDB );
      }

      if (isToShowOutputsCont)
      {
        m_OutputsContainer.InjectOutputsTreeView( pnldcSensorDB, dciSensorDB );
      }

      if (isToShowDigitalIOsCont)
      {
        m_DigitalIOsContainer.InjectDigitalIOsTreeView( pnldcSensorDB, dciSensorDB );
      }

      if (isToShowSystemPanel)
      {
        SetDockContainerVisibility(pnldcSystem, true);
      }

      if (isToShowSystemTree)
      {
        InjectSensorDBTreeView();
      }

      if (isToShowSensorDBTree)
      {
        SetDockContainerVisibility(pnldcSensorDB, true);
      }

      if(isToShowChannelsCont)
      {
        m_ChannelsContainer.Visible = true;
      }
      if (isToShowFunctionsCont)
      {
        m_FunctionsContainer.Visible = true;
      }
      if (isToShowOutputsCont)
      {
        m_OutputsContainer.Visible = true;
      }
      if (isToShowDigitalIOsCont)
      {
        m_DigitalIOsContainer.Visible = true;
      }
      if (isToShowGraphCont)
      {
        m_GraphContainer.Visible = true;
      }

      ResumeLayout();
    }

    private void SetContainerContextMenuItemEnabling( eTabulators tab )
    {
      // The sensor DB context menu only applies to the Channels and Signals tabs.
      bixSensorDBContext.Enabled = tab == eTabulators.Channels || tab == eTabulators.Signals;
    }

    private void SetContainerMenuItemEnabling( eTabulators tab )
    {
      var isConnected = m_XDevices != null && m_XDevices.Device.IsConnected;
      var hasRightMm = m_AccessRights.EditModule;

      // Saving the device needs a connected device and one of the five device configuration tabs.
      // Loading additionally needs the EditModule right.
      var isSaveDeviceAllowed = isConnected
                                && (tab == eTabulators.Channels || tab == eTabulators.Signals || tab == eTabulators.Functions
                                    || tab == eTabulators.Outputs || tab == eTabulators.DigitalIOs);
      var isLoadDeviceAllowed = isSaveDeviceAllowed && hasRightMm;

      biLoadDevice.Enabled = isLoadDeviceAllowed;
      biSaveDevice.Enabled = isSaveDeviceAllowed;
      biqSaveDevice.Enabled = biSaveDevice.Enabled;

      // All diagram and scope data actions need the Graph tab and a connected device, and their
      // quick-access copies mirror the main buttons.
      var isOperationOnScopePossible = tab == eTabulators.Graph && isConnected;
      biSaveDiagram.Enabled = isOperationOnScopePossible;
      biqSaveDiagram.Enabled = biSaveDiagram.Enabled;
      biSaveScopeData.Enabled = biSaveDiagram.Enabled;
      biqSaveScopeData.Enabled = biSaveDiagram.Enabled;
      biPreviewDiagram.Enabled = biSaveDiagram.Enabled;
      biPrintDiagram.Enabled = biSaveDiagram.Enabled;

      // Firmware update depends only on the right, while rebooting modules also needs a
      // connection.
      biUpdateFirmware.Enabled = hasRightMm;
      biRebootModules.Enabled = isConnected && hasRightMm;
    }

    private void ShowContainerContent( eTabulators tab, eTabulators previousTab )
    {
      // Every tab without its own case, including MeasPlan and the add-in tabs, goes to
      // ShowContainerAddIn.
      switch ( tab )
      {
        case eTabulators.Channels:
          ShowContainerChannels();
          break;
        case eTabulators.Signals:
          ShowContainerSignals();
          break;
        case eTabulators.Functions:
          ShowContainerFunctions();
          break;
        case eTabulators.Outputs:
          ShowContainerOutputs();
          break;
        case eTabulators.DigitalIOs:
          ShowContainerDigitalIOs();
          break;
        case eTabulators.Graph:
          ShowContainerGraph();
          break;
        case eTabulators.SensorDB:
          ShowContainerSensorDB();
          break;
        default:
          ShowContainerAddIn( tab, previousTab );
          break;
      }

      // The sensor DB selection handler runs after the new container is shown, so it acts on the
      // current tab. It is skipped while the form is closing.
      if ( dockSensorDB.Visible && !m_IsClosing )
      {
        SensorDbSelectionChanged();
      }

      SuspendLayout();

      //layout bugfix
      leftDockSite.SendToBack();
      rightDockSite.SendToBack();
      topDockSite.SendToBack();
      bottomDockSite.SendToBack();
      toolbarLeftDockSite.SendToBack();
      toolbarRightDockSite.SendToBack();
      toolbarTopDockSite.SendToBack();
      toolbarBottomDockSite.SendToBack();
      menuBar.SendToBack();

      ResumeLayout();

      // Leaving Graph saves the settings after the switch, when the stored tab index already holds
      // the new tab.
      if ( tab != eTabulators.Graph && previousTab == eTabulators.Graph )
      {
        SaveSettings();
      }
    }

    private void ShowContainerChannels()
    {
      // The flag is set before the null check, so it reflects the selected tab even if the
      // container is not created yet.
      m_ShouldMeasuringThreadRun = true;
      if ( m_ChannelsContainer == null )
      {
        return;
      }

      m_ChannelsContainer.ShowContainer( m_IsClosing );
    }

    private void ShowContainerSignals()
    {
      m_ShouldMeasuringThreadRun = true;
      if ( m_SignalsContainer == null )
      {
        return;
      }

      m_SignalsContainer.ShowSignalsView( m_IsClosing );
    }

    private void ShowContainerFunctions()
    {
      m_ShouldMeasuringThreadRun = true;

      // Copy and paste on the channels grid is turned off for every tab except Channels and
      // Signals.
      if ( m_ChannelsContainer != null )
      {
        m_ChannelsContainer.DisableCopyPaste();
      }

      if ( m_FunctionsContainer == null )
      {
        return;
      }

      m_FunctionsContainer.ShowContainer( systemTreeView1.Nodes, m_IsClosing );
    }

    private void ShowContainerOutputs()
    {
      // Outputs turns the measuring flag off, unlike the other device tabs, and refreshes access
      // rights after showing.
      m_ShouldMeasuringThreadRun = false;

      if ( m_ChannelsContainer != null )
      {
        m_ChannelsContainer.DisableCopyPaste();
      }

      if ( m_OutputsContainer == null )
      {
        return;
      }

      m_OutputsContainer.ShowContainer( systemTreeView1.Nodes, m_IsClosing );
      StartAccessRightsRefresh();
    }

    private void ShowContainerDigitalIOs()
    {
      m_ShouldMeasuringThreadRun = true;

      if ( m_ChannelsContainer != null )
      {
        m_ChannelsContainer.DisableCopyPaste();
      }

      if ( m_DigitalIOsContainer == null )
      {
        return;
      }

      m_DigitalIOsContainer.ShowContainer( systemTreeView1.Nodes, m_IsClosing );
    }

    private void ShowContainerGraph()
    {
      m_ShouldMeasuringThreadRun = true;

      if ( m_ChannelsContainer != null )
      {
        m_ChannelsContainer.DisableCopyPaste();
      }

      if ( m_MeasuringThread != null )
      {
        // The handler added here is the one ShowContent removes on every switch.
        m_MeasuringThread.GetDaqValues += m_GraphContainer.GetDaqValues;
      }
      SetGraphSignals();
      m_XDevices.IsGraphMeasurement = true;
      // Graph needs DAQ measurement, and this is switched back to SingleValue when the Graph tab
      // is left.
      if ( m_MeasuringThread.MeasurementType != CMeasuringThreadWorker.eMeasurementType.DAQ )
      {
        m_MeasuringThread.MeasurementType = CMeasuringThreadWorker.eMeasurementType.DAQ;
      }
      m_GraphContainer.ShowContainer( systemTreeView1.Nodes, m_IsClosing  );
    }

    private void ShowContainerSensorDB()
    {
      m_ShouldMeasuringThreadRun = false;

      if ( m_ChannelsContainer != null )
      {
        m_ChannelsContainer.DisableCopyPaste();
      }

      if ( m_SensorDBAddIn != null )
      {
        // The sensor DB container and its ribbon panel are brought to the front only when the
        // sensor DB add-in exists.
        if ( !m_SensorDBContainer.Visible )
        {
          m_SensorDBContainer.Visible = true;
        }

        m_SensorDBContainer.BringToFront();
        m_SensorDBRibbonTab.Panel.BringToFront();
      }
    }

    private void ShowContainerAddIn( eTabulators tab, eTabulators previousTab )
    {
      m_ShouldMeasuringThreadRun = false;

      if ( m_ChannelsContainer != null )
      {
        m_ChannelsContainer.DisableCopyPaste();
      }

      // isMessage stays true when the tab has no registered container or only the placeholder
      // container. In either case the channels view is shown as a fallback.
      var isMessage = true;
      if ( m_AddInContainers.ContainsKey( tab ) )
      {
        isMessage = m_AddInContainers[tab].Equals( m_NullAddInContainer );
        if ( !isMessage )
        {
          try
          {
            m_AddInContainers[tab].Show();
            m_AddInContainers[tab].BringToFront();
          }
          catch ( OperationCanceledException )
          {
            // this is thrown by 'MessageBox.Show(this)' in 'CChannelsContainer'
            Close();
            // A cancellation raised while showing the container closes the form and ends the
            // process with exit code -1.
            Application.Exit();
            Environment.Exit( -1 );
          }
        }

        var rigAddIn = m_AddIns[tab] as IAppAddInRigging;
        if ( rigAddIn != null )
        {
          // The rigging add-in is wired to the sensor, grid, thread callbacks and rights only when
          // the tab changes or it has no UUIDs yet. The checked UUIDs are refreshed on every call.
          if ( tab != previousTab || rigAddIn.Uuids.Count == 0 )
          {
            m_ShouldMeasuringThreadRun = true;
            rigAddIn.Sensor = GetSensorObjectFromDB();
            rigAddIn.Grid = m_ChannelsContainer.m_Grid;
            rigAddIn.DoSetSensor = m_ChannelsContainer.RiggingDoSetSensor;
            rigAddIn.DoPauseThread = PauseThread;
            rigAddIn.DoResumeThread = ResumeThread;
            rigAddIn.AccessRights = m_AccessRights;
          }

          rigAddIn.Uuids = GetCheckedSystemUuids();
          // The measuring thread is resumed on every call for a rigging add-in, after its UUID
          // list is updated.
          ResumeThread();
        }
      }

      if ( isMessage )
      {
        ShowContainerChannels();
      }
    }

    private static void SetDockContainerVisibility( PanelDockContainer panelDockContainer, bool isToShow )
    {
      // Only containers hosted in a Bar can be toggled. Anything else is left unchanged.
      var bar = panelDockContainer.Parent as Bar;
      if ( bar == null )
      {
        return;
      }

      // even when invisible (as in ribbon settings mode) bar.visible is true
      bool isVisible = bar.Visible;

      // Nothing is done when the bar is already in the requested state.
      if ( isToShow == isVisible )
      {
        return;
      }

      var dockSite = bar.DockedSite as DockSite;
      if ( isVisible )
      {
        // The bar's height is saved in the container's Tag before hiding, so it can be restored
        // when the bar is shown again.
        panelDockContainer.Tag = bar.Height;
      }

      BarUtilities.SetDockContainerVisible( panelDockContainer.DockContainerItem, isToShow );

      if ( dockSite != null )
      {
        dockSite.RecalcLayout();
      }

      // After showing, the saved height is reapplied through the document UI manager and then
      // cleared from Tag.
      if ( isToShow && dockSite != null && panelDockContainer.Tag != null )
      {
        dockSite.GetDocumentUIManager().SetBarHeight( bar, (int)panelDockContainer.Tag );
        if ( !isVisible )
        {
          panelDockContainer.Tag = null;
        }
      }
    }

    public void SetStatusText( string text = null )
    {
      if ( text == null )
      {
        text = string.Empty;
      }

      // The text holds up to three tab-separated parts, one per status label, and a part equal to
      // "\0" leaves its label unchanged. For example, "Ready\t\0\tCOM3" sets label one to "Ready",
      // keeps label two and sets label three to "COM3". A null or empty text clears the first
      // label only.
      var lbls = text.Split( '\t' );
      if ( lbls[0] != "\0" )
      {
        statusLabel.Text = lbls[0];
      }

      if ( lbls.Length >= 2 && lbls[1] != "\0" )
      {
        // The second and third labels are made visible when they first receive text, and are never
        // hidden here.
        if ( !statusLabel2.Visible )
        {
          statusLabel2.Visible = true;
        }
        statusLabel2.Text = lbls[1];
      }

      if ( lbls.Length >= 3 && lbls[2] != "\0" )
      {
        if ( !statusLabel3.Visible )
        {
          statusLabel3.Visible = true;
        }
        statusLabel3.Text = lbls[2];
      }

      statusBar.Refresh();
    }

    internal void InitProgress()
    {
      statusProgress.Value = 0;
      // Tag must hold a boxed double, because IncrementProgress unboxes it with a double cast,
      // which throws on a boxed int.
      statusProgress.Tag = 0.0;
      statusProgress.Visible = true;
      statusBar.Refresh();
    }

    internal void ExitProgress()
    {
      statusProgress.Visible = false;
      statusProgress.Value = 0;
      statusProgress.Tag = 0.0;
      statusBar.Refresh();
    }

    /// <summary>
    /// Progress calls start the bar implicitly if it is hidden. Values outside Minimum to Maximum
    /// are clamped, and Tag is reset to the whole value, which drops any fraction accumulated by
    /// IncrementProgress.
    /// </summary>
    internal void SetProgress( int value )
    {
      if ( !statusProgress.Visible )
      {
        InitProgress();
      }

      // An unchanged value returns early and keeps Tag as it is, including any fraction.
      if ( statusProgress.Value == value )
      {
        return;
      }

      if ( value < statusProgress.Minimum )
      {
        value = statusProgress.Minimum;
      }

      if ( value > statusProgress.Maximum )
      {
        value = statusProgress.Maximum;
      }

      statusProgress.Value = value;
      statusProgress.Tag = (double)value;
      statusBar.Refresh();
    }

    internal int GetProgress()
    {
      if ( !statusProgress.Visible )
      {
        InitProgress();
      }
      return statusProgress.Value;
    }

    internal void IncrementProgress( double value )
    {
      if ( !statusProgress.Visible )
      {
        InitProgress();
      }

      if ( value == 0.0 )
      {
        return;
      }

      // Tag accumulates the fractional total, while Value shows its truncation. For example, with
      // Tag 10.4 and an increment of 0.7, the total is 11.1, Value becomes 11 and Tag keeps 11.1.
      var doubleProg = (double)statusProgress.Tag + value;
      var intProg = (int)doubleProg;

      if ( intProg < statusProgress.Minimum )
      {
        intProg = statusProgress.Minimum;
      }

      if ( intProg > statusProgress.Maximum )
      {
        intProg = statusProgress.Maximum;
      }

      statusProgress.Value = intProg;
      // When clamping changed the integer, Tag takes the clamped value (as a double). For example,
      // with Maximum 100, a total of 101.5 sets Value and Tag to 100, while 100.5 keeps Tag at
      // 100.5.
      statusProgress.Tag = intProg == (int)doubleProg ? doubleProg : intProg;
      statusBar.Refresh();
    }

    /// <summary>
    /// Depth-first search through sub items and nested ItemContainers. The first bold ButtonItem
    /// found is clicked and true is returned, while non-bold buttons and other item types are
    /// skipped.
    /// </summary>
    private static bool RaiseClickOnBoldItem( BaseItem item )
    {
      foreach ( BaseItem cItem in item.SubItems )
      {
        var bItem = cItem as ButtonItem;
        if ( bItem != null )
        {
          if ( !bItem.FontBold )
          {
            continue;
          }

          bItem.RaiseClick();
          return true;
        }

        if ( cItem is ItemContainer && RaiseClickOnBoldItem( cItem ) )
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Writes one red status image per row into the given column of the sheet. When the sheet has
    /// no rows, readingDatas stays null and the sheet is not touched.
    /// </summary>
    internal void InitReadingDatas( SheetView sheetView, int readingColumnNo, out object[,] readingDatas )
    {
      readingDatas = null;

      if ( sheetView.RowCount > 0 )
      {
        readingDatas = new object[sheetView.RowCount, 1];

        // The array has one column, so Length equals the row count.
        for ( var i = 0; i < readingDatas.Length; ++i )
        {
          readingDatas[i, 0] = new ImageText( imglRowStatus.Images[0], string.Empty, Color.Red );
        }

        sheetView.SetArray( 0, readingColumnNo, readingDatas );
      }
    }

    private void SelectFirstNode()
    {
      if ( m_IsClosing )
      {
        return;
      }

      // When the first node exists and is not yet selected, it is selected and checked. This
      // branch is also reached when the first node is already selected, in which case the
      // selection is cleared.
      if ( systemTreeView1.Nodes.Count > 0 && !systemTreeView1.Nodes[0].IsSelected )
      {
        systemTreeView1.SelectTopmost();

        if ( !systemTreeView1.Nodes[0].Checked )
        {
          systemTreeView1.Nodes[0].SetChecked( true, eTreeAction.Code );
        }
      }
      else
      {
        systemTreeView1.SelectNode( null, eTreeAction.Code );
      }
    }

    private ulong GetTheSelectedSystemUuid()
    {
      // Zero means no node is selected, and it is the same value the root node carries.
      var uuid = 0UL;

      if ( systemTreeView1.SelectedNode != null )
      {
        uuid = (ulong)systemTreeView1.SelectedNode.Tag;
      }

      return uuid;
    }

    private ulong GetTheRightClickedSystemUuid()
    {
      var uuid = 0UL;

      // Tag = 0 ==> root of tree
      var node = lixSystemModuleName.Tag as Node;
      if ( node != null )
      {
        uuid = (ulong)node.Tag;
      }

      return uuid;
    }

    private List<ulong> GetCheckedSystemUuids()
    {
      // Node tags are read as ulong with 0 as the fallback. List.Remove deletes only the first 0,
      // which drops the root's entry.
      var lstUuid = new List<ulong>( systemTreeView1.GetCheckedTags<ulong>( 0 ) );
      lstUuid.Remove( 0 );
      return lstUuid;
    }

    private List<ulong> GetAllSystemUuids()
    {
      var lstUuid = new List<ulong>( systemTreeView1.GetAllTags<ulong>( 0 ) );
      lstUuid.Remove( 0 );
      return lstUuid;
    }

    private Node GetTheRightClickedSystemNode()
    {
      // Tag = 0 ==> root of tree
      return lixSystemModuleName.Tag as Node;
    }

    /// <summary>
    /// A right click on the root or on empty space, or the optional flag, yields all checked nodes
    /// without the root. Otherwise the result is just the right-clicked node.
    /// </summary>
    private ICollection<Node> GetNodesForRightClickExceptRoot( bool isOptionalConditionForAllChecked = false )
    {
      ICollection<Node> lstNodes = null;

      if ( GetTheRightClickedSystemUuid() == 0UL || isOptionalConditionForAllChecked )
      {
        lstNodes = systemTreeView1.CheckedNodes;
        if ( lstNodes.Contains( systemTreeView1.Nodes[0] ) )
        {
          // only children of systemtreeView1.Nodes[0] has hardware,
          //   systemtreeView1.Nodes[0] is filtered here
          lstNodes.Remove( systemTreeView1.Nodes[0] );
        }
      }
      else
      {
        lstNodes = new Collection<Node>() { GetTheRightClickedSystemNode() };
      }

      return lstNodes;
    }

    /// <summary>
    /// Mirrors GetNodesForRightClickExceptRoot for UUIDs: the checked UUIDs without 0 for the root,
    /// empty space or the flag, otherwise only the right-clicked UUID.
    /// </summary>
    private IList<ulong> GetUuidsForRightClickExceptRoot( bool isOptionalConditionForAllChecked = false )
    {
      List<ulong> lstUuid = null;
      var uuid = GetTheRightClickedSystemUuid();

      if ( uuid == 0UL || isOptionalConditionForAllChecked )
      {
        lstUuid = GetCheckedSystemUuids();
        if ( lstUuid.Contains( 0UL ) )
        {
          // only children of systemtreeView1.Nodes[0] has hardware,
          //   systemtreeView1.Nodes[0] is filtered here
          lstUuid.Remove( 0UL );
        }
      }
      else
      {
        lstUuid = new List<ulong>();
        lstUuid.Add( uuid );
      }

      return lstUuid;
    }

    private int RemoveNodeByKey( NodeCollection nodes, string key )
    {
      // The search includes all descendants, but only the first match is removed.
      var lstFoundNode = nodes.Find( key, true );

      if ( lstFoundNode.Length != 0 )
      {
        // The key must be a decimal ulong string, because it is parsed for the log entry before
        // anything is removed.
        CUtil.WriteLog( CUtil.eTraceType.DELETED, 0, "RemoveNodeByKey - " + SignalData.GetUuidInHex12( ulong.Parse( key ) ) );

        // +1 because this method is used for 'signald'-nodes which might have subnodes ('transducerejected')
        var removedNodeCount = 1 + lstFoundNode[0].Nodes.Count;

        lstFoundNode[0].Remove();

        return removedNodeCount;
      }

      return 0;
    }

    #endregion

  }
}

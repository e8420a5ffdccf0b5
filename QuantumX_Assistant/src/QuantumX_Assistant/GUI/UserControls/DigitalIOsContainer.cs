/*
 * Backs the digital I/O page: a spreadsheet grid with one row per digital input or output pin, a
 * tree of candidate source signals beside it, and ribbon bars that are merged into the main
 * ribbon. Rows are written only through SetSignalInGrid, which the business tier calls back while
 * building or changing signals, and each row's Tag holds its SignalData.
 * m_Grid_Model_Selection_Changed condenses the selection into m_SelectionStates, and EnableButtons
 * reads those flags to enable ribbon and context items. Changes that touch many rows pause the
 * measuring thread through the injected delegates, open a multiple-settings batch, show progress
 * on the main form, then resume. Live pin states arrive through
 * m_MeasuringThread_GetSingleshotValues and are drawn as LED images in the Reading column.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using FarPoint.Win.Spread.UserDataModel;
using SELDAVIK.AddinLibrary;
using SELDAVIK.GUI.UserControls;
using SELDAVIK.Modules;
using Cell = FarPoint.Win.Spread.Cell;
using ColumnWidthChangedEventArgs = FarPoint.Win.Spread.ColumnWidthChangedEventArgs;
using ColumnWidthChangedEventHandler = FarPoint.Win.Spread.ColumnWidthChangedEventHandler;

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
  public partial class DigitalIOsContainer : UserControl
  {
    #region Fields and Enums

    /// <summary>
    /// Used both as the grid library's "whole row or whole column" index in selection and tag calls
    /// and as the "no row" value, for example when no row is visible after filtering or a signal
    /// has no value index.
    /// </summary>
    private const int cAll = -1;

    #region Enums

    /// <summary>
    /// Grid column order; each member's integer value is the column index, so reordering members
    /// moves columns and breaks the column widths saved by SaveSettings.
    /// </summary>
    [TypeConverter(typeof(SELDAVIKEnumTypeConverter<eDigitalIOsGridCol>))]
    public enum eDigitalIOsGridCol
    {
      Path,
      Type,
      Name,
      Source,
      Settings,
      Reading,

      /// <summary>
      /// Not a column: its value (6) is the column count passed to InitSheetView and checked by the
      /// resize and width-saving code.
      /// </summary>
      ColCount
    }

    /// <summary>
    /// Stored in the Tag of each tab item by the constructor so SelectedTab can map the selected
    /// tab back to a value.
    /// </summary>
    public enum eDigitalIOsTabs
    {
      All,
      DigitalIn,
      DigitalOut,
    }

    #endregion

    private frmMain m_frmMain;
    private RibbonControl m_RibbonControl;
    private RibbonTabItem m_RibbonTabItem;

    private FpSpread m_Grid;

    private LineBorder m_GridModuleSeparatorBorder;
    private Color m_GridBackColor;
    private Color m_AlternatingGridBackColor;
    private Font m_GridFontBold;

    /// <summary>
    /// Entry point to the business tier for devices, channels, signals, sensors and the signal list
    /// tree; every change made in this control goes through it.
    /// </summary>
    private readonly BusinessTier.XDevices m_XDevices;
    /// <summary>
    /// Holds a clone of the active row's signal made by the copy button; the paste button only
    /// checks that it is set.
    /// </summary>
    private object m_SignalClipboard;
    /// <summary>
    /// Reading-cell objects created by InitReadingDatas for the Reading column; only column 0 is
    /// read, indexed by grid row number.
    /// </summary>
    private object[,] m_ReadingDatas;
    /// <summary>
    /// Summary of the current grid selection, rebuilt on every selection change and read by
    /// EnableButtons, the threshold popup and the source tree filters.
    /// </summary>
    private struct tSelectionStates
    {
      /// <summary>
      /// Signal of the active row, or null when the grid is empty or the row has no SignalData; its
      /// UUID selects which source topology the tree shows.
      /// </summary>
      public BusinessTier.SignalData SignalData0;
      public bool IsActiveCellNotOff;
      public bool IsInSourceCol;
      public bool IsInSettingsCol;
      public bool IsMultipleTypes;
      public bool IsDigitalIn;
      /// <summary>
      /// The HasRowInSelection flags are true if any selected row qualifies, whereas IsDigitalIn
      /// and IsDigitalOut describe only the first selected row carrying a signal.
      /// </summary>
      public bool IsDigitalOut;
      public bool HasRowInSelectionDigitalIn;
      public bool HasRowInSelectionDigitalOut;
      public bool HasRowInSelectionIsochronousChannel;
      public bool HasRowInSelectionNormalChannel;
    }
    private tSelectionStates m_SelectionStates;

    /// <summary>
    /// Set while the threshold menu items are checked from code, so their CheckedChanged handler
    /// does not send those changes to the device.
    /// </summary>
    private bool m_biDIOInputThreshold_CheckedChangedByCode;

    private BusinessTier.Modules.AccessRights m_AccessRights;

    public delegate TResult Func<in T, out TResult>( T arg );
    public delegate void VoidDelegate();
    /// <summary>
    /// The three thread delegates are injected by the host; when unset, IsThreadPaused reports
    /// false and pause and resume do nothing.
    /// </summary>
    private System.Func<bool> m_IsThreadPausedFunc;
    private VoidDelegate m_PauseThreadFunc;
    private VoidDelegate m_ResumeThreadFunc;

    /// <summary>
    /// System tree owned by the host; its checked tags choose which signals appear in the grid and
    /// which survive the source tree filters. BuildSourceTopology does nothing until it is set.
    /// </summary>
    private SELDAVIKCheckedAdvTreeSystem m_SystemTreeView;
    private ImageList m_imglRowStatus;
    private ImageList m_ImglSystem;

    #endregion

    public DigitalIOsContainer( frmMain theMainForm, BusinessTier.XDevices xDevices )
    {
      // Must run first: every line below reads controls created by the designer code.
      InitializeComponent();

      m_frmMain = theMainForm;
      m_XDevices = xDevices;

      // The bold node styles need a font derived from the tree's font; the selected style shares
      // the same Font instance.
      elementStyleNormalBold.Font = new Font( SourcesTreeView.Font, FontStyle.Bold );
      elementStyleSelectedBold.Font = elementStyleNormalBold.Font;

      // Only RibbonBar children of the merge container are sized here, before the bars are merged
      // into the host ribbon.
      foreach ( Control ctrl in ribbonBarMergeContainer1.Controls )
        if ( ctrl is RibbonBar )
          CUtil.SetMinimumSize( ctrl );

      // CreateGrid receives SetGridProperties and SetGridEvents as callbacks, so m_GridFontBold
      // and all grid event handlers are set up inside this call; InitSheetView then builds the six
      // columns and starts with zero rows.
      m_Grid = CUtil.CreateGrid( "m_Grid", this, SetGridProperties, SetGridEvents );
      CUtil.InitSheetView( m_Grid.ActiveSheet, SELDAVIKHeaderRenderer.Default, ( int ) eDigitalIOsGridCol.ColCount, 1, InitSheetView );

      // GlobalManager.Renderer may not be an Office2007Renderer, in which case null is passed and
      // SetColors only sets the grid colour and the alternating row colour.
      SetColors( GlobalManager.Renderer as Office2007Renderer );

      // These source and copy/paste buttons stay hidden; EnableButtons still sets their enabled
      // state.
      biDIOSourceInfo.Visible = false;
      biDIOSourceEdit.Visible = false;
      biDIOCopySignal.Visible = false;
      biDIOPasteSignal.Visible = false;
      bixDIOCopySignal.Visible = false;
      bixDIOPasteSignal.Visible = false;

      // The designer starts this box checked; unchecking it here raises CheckedChanged, which
      // calls BuildSourceTopology, and that returns at once because no system tree has been
      // assigned yet.
      cbTreeShowIsoOnly.Checked = false;

      // SelectedTab casts these tags back to eDigitalIOsTabs, so every tab in the strip needs one.
      tabiAll.Tag = eDigitalIOsTabs.All;
      tabiDigitalIns.Tag = eDigitalIOsTabs.DigitalIn;
      tabiDigitalOuts.Tag = eDigitalIOsTabs.DigitalOut;

      // Remembers the panel's original parent; InjectDigitalIOsTreeView and
      // RejectDigitalIOsTreeView compare against it to know whether the panel is currently moved
      // into a dock container.
      pnlSources.Tag = pnlSources.Parent;

      // make the tree view check boxes the same width
      CUtil.FitControlToText( btnTreeExpandAll );
      CUtil.FitControlToText( btnTreeCollapseAll );
      // Worked example: expand button 40 px and collapse 50 px give minWidth 98; with check boxes
      // 120 px wide maxWidth is 120, so each button grows by 60 (half of maxWidth).
      int minWidth = btnTreeExpandAll.Width + 8 + btnTreeCollapseAll.Width;
      int maxWidth = Math.Max( minWidth, Math.Max( cbTreeShowIsoOnly.Width, cbTreeShowAllModules.Width ) );
      if ( minWidth < maxWidth )
      {
        btnTreeExpandAll.Width += maxWidth/2;
        btnTreeCollapseAll.Width += maxWidth/2;
      }
      // Buttons are placed 4 px from the bottom-right of the title panel with 8 px between them,
      // and both check boxes are aligned to the expand button's left edge and given the common
      // width.
      btnTreeCollapseAll.Top = pnlSourcesTitle.Height - btnTreeCollapseAll.Height - 4;
      btnTreeCollapseAll.Left = pnlSourcesTitle.Width - ( btnTreeCollapseAll.Width + 4 );
      btnTreeExpandAll.Top = btnTreeCollapseAll.Top;
      btnTreeExpandAll.Left = btnTreeCollapseAll.Left - ( btnTreeExpandAll.Width + 8 );
      cbTreeShowIsoOnly.Left = btnTreeExpandAll.Left;
      cbTreeShowIsoOnly.Width = maxWidth;
      cbTreeShowAllModules.Left = btnTreeExpandAll.Left;
      cbTreeShowAllModules.Width = maxWidth;

      biDIOPinTypeIn.Visible = true;

      SourcesTreeView.AfterNodeSelect += new AdvTreeNodeEventHandler( SourcesTreeView_AfterNodeSelect );
      SourcesTreeView.MouseClick += new MouseEventHandler( SourcesTreeView_MouseClick );
      SourcesTreeView.AllowDrop = true;
      // Overrides the designer's false so double-clicking a node expands or collapses it;
      // NodeDoubleClick is wired separately once the tree is docked.
      SourcesTreeView.DoubleClickTogglesNode = true;
      // "DragDropEnabled" actually means one can drag a node - there is no "CanDrag" yet.
      SourcesTreeView.DragDropEnabled = true;

      // Loading the saved option raises biDIOUseSourceName_CheckedChanged, which writes the
      // setting back only if it differs.
      biDIOUseSourceName.Checked = Properties.Settings.Default.UseSourceNameAsChanName;

      // The control places itself into the main form, filling it, and takes over the form's back
      // colour.
      Parent = m_frmMain;
      Dock = DockStyle.Fill;
      BackColor = m_frmMain.BackColor;
    }

    #region Properties

    /// <summary>
    /// Rights are read each time buttons are enabled, columns locked or edits accepted; callers
    /// must refresh with SetColumnLocking and EnableButtons after changing them.
    /// </summary>
    public BusinessTier.Modules.AccessRights AccessRights
    {
      get { return m_AccessRights; }
      set { m_AccessRights = value; }
    }

    public System.Func<bool> IsThreadPausedFunc
    {
      get { return m_IsThreadPausedFunc; }
      set { m_IsThreadPausedFunc = value; }
    }

    public VoidDelegate PauseThreadFunc
    {
      get { return m_PauseThreadFunc; }
      set { m_PauseThreadFunc = value; }
    }

    public VoidDelegate ResumeThreadFunc
    {
      get { return m_ResumeThreadFunc; }
      set { m_ResumeThreadFunc = value; }
    }

    public SELDAVIKCheckedAdvTreeSystem SystemTreeView
    {
      get { return m_SystemTreeView; }
      set { m_SystemTreeView = value; }
    }

    public ImageList ImageListRowStatus
    {
      get { return m_imglRowStatus; }
      set { m_imglRowStatus = value; }
    }

    public ImageList ImageListSystem
    {
      get { return m_ImglSystem; }
      set { m_ImglSystem = value; }
    }

    /// <summary>
    /// Shares the image list with the tree; GetChannelImage looks up sensor images in it, so it
    /// must be set before info or edit dialogs open.
    /// </summary>
    internal ImageList SourcesImageList
    {
      get { return SourcesTreeView.ImageList; }
      set { SourcesTreeView.ImageList = value; }
    }

    internal FpSpread Grid { get { return m_Grid; } }

    /// <summary>
    /// Reads the tag set in the constructor; a tab without a tag would fail the cast.
    /// </summary>
    internal eDigitalIOsTabs SelectedTab
    {
      get { return ( eDigitalIOsTabs )tabStripDigitalIOs.SelectedTab.Tag; }
    }

    #endregion

    #region Events

    /// <summary>
    /// Raised when the merged ribbon tab is checked or unchecked. On activation the panel is relaid
    /// out, the option is reloaded from settings, column locks and grid text are refreshed, and a
    /// whole-sheet selection change recalculates button states; on deactivation only buttons are
    /// updated.
    /// </summary>
    private void Tab_CheckedChanged( object sender, EventArgs e )
    {
      if( m_RibbonTabItem != null && m_RibbonTabItem.Checked )
      {
        m_RibbonTabItem.Panel.Refresh();
        m_RibbonTabItem.Panel.PerformLayout();

        biDIOUseSourceName.Checked = Properties.Settings.Default.UseSourceNameAsChanName;

        SetColumnLocking();
        RefreshGrid();
        // Passing cAll for row and column with zero counts just triggers the recalculation; the
        // handler reads the live selection, not these arguments.
        m_Grid_Model_Selection_Changed( null, new SheetSelectionModelEventArgs( cAll, cAll, 0, 0 ) );
      }
      else
        EnableButtons();
    }

    /// <summary>
    /// Finds a help context: from a visible tooltip's footer if there is one, otherwise from the
    /// selected tab when the request came from this control, and hands it to the main form's link
    /// handler.
    /// </summary>
    private void DigitalIOContainer_HelpRequested( object sender, HelpEventArgs hlpevent )
    {
      string context = string.Empty;
      string linkID = string.Empty;

      if( superTooltip1.IsTooltipVisible && superTooltip1.SuperTooltipControl != null )
      {
        // The footer is split at double quotes, so the first and second quoted strings land at
        // indices 1 and 3; for a"b"c"d"e that gives context b and link id d. Footers with fewer
        // than two quoted strings leave both empty.
        string[] tokens = superTooltip1.SuperTooltipControl.FooterText.Split( '"' );
        if( tokens.Length > 3 )
        {
          context = tokens[ 1 ];
          linkID = tokens[ 3 ];
        }
      }
      else if( sender is DigitalIOsContainer )
      {
        // The All and DigitalIn tabs both map to the digital inputs help topic.
        if( tabiDigitalOuts.IsSelected )
          context = eHelpIDs.DigitalOutputs.ToString();
        else
          context = eHelpIDs.DigitalInputs.ToString();
      }

      // Forwarded even when both strings are still empty.
      superTooltip1_MarkupLinkClick( sender, new MarkupLinkClickEventArgs( context, linkID ) );
    }

    private void superTooltip1_BeforeTooltipDisplay( object sender, SuperTooltipEventArgs e )
    {
    }

    private void superTooltip1_MarkupLinkClick( object sender, MarkupLinkClickEventArgs e )
    {
      if( m_frmMain != null )
        m_frmMain.superTooltip1_MarkupLinkClick( sender, e );
    }

    /// <summary>
    /// Shared by superTooltip2 and superTooltip3: drops the body image just before each tooltip is
    /// shown.
    /// </summary>
    private void superTooltip_BeforeTooltipDisplay( object sender, SuperTooltipEventArgs e )
    {
      e.TooltipInfo.BodyImage = null;
    }

    private void biDIOSourceInfo_Click( object sender, EventArgs e )
    {
      // Like the other ribbon and menu handlers, this returns when any parent of the clicked item
      // is disabled.
      if( CUtil.IsOneParentDisabled( sender ) )
        return;

      ShowSourceInfo();
    }

    private void biDIOSourceEdit_Click( object sender, EventArgs e )
    {
      if( CUtil.IsOneParentDisabled( sender ) )
        return;

      EditSource();
    }

    private void biDIOAssignSource_Click( object sender, EventArgs e )
    {
      if( CUtil.IsOneParentDisabled( sender ) )
        return;

      // The tree node's tag may be a sensor or other object rather than a SignalData;
      // SetSignalRefsInSelection reports that case to the user.
      if( SourcesTreeView.SelectedNode == null )
        return;

      // there may be non-seldavik channel nodes in the treeview
      SetSignalRefsInSelection( m_Grid.ActiveSheet, SourcesTreeView.SelectedNode.Tag );
    }

    /// <summary>
    /// Persists the "use source name" option only when it really changed.
    /// </summary>
    private void biDIOUseSourceName_CheckedChanged( object sender, EventArgs e )
    {
      if( Properties.Settings.Default.UseSourceNameAsChanName != biDIOUseSourceName.Checked )
      {
        Properties.Settings.Default.UseSourceNameAsChanName = biDIOUseSourceName.Checked;
      }
    }

    /// <summary>
    /// Shared by the set and clear buttons on the ribbon and in the context menu; set versus clear
    /// is decided by which item raised the click.
    /// </summary>
    private void biDIOSetIsochronousFlag_Click( object sender, EventArgs e )
    {
      if( CUtil.IsOneParentDisabled( sender ) )
        return;

      SetIsochronousFlagInSelection( m_Grid.ActiveSheet, sender.Equals( biDIOSetIsochronousFlag ) || sender.Equals( bixDIOSetIsochronousFlag ) );
    }

    private void biDIOCopySignal_Click( object sender, EventArgs e )
    {
      if( CUtil.IsOneParentDisabled( sender ) )
        return;

      // Clones the signal of the active row only, not of the whole selection, and then enables
      // both paste items.
      m_SignalClipboard = m_XDevices.Signal.CloneSignal( m_Grid.ActiveSheet.ActiveRow.Tag );
      biDIOPasteSignal.Enabled = true;
      bixDIOPasteSignal.Enabled = true;
    }

    private void biDIOPasteSignal_Click( object sender, EventArgs e )
    {
      if( CUtil.IsOneParentDisabled( sender ) )
        return;

      // With nothing copied, both paste items are disabled again and nothing happens.
      if( m_SignalClipboard == null )
      {
        biDIOPasteSignal.Enabled = false;
        bixDIOPasteSignal.Enabled = false;
        return;
      }

      MessageBox.Show( this, @"ToDo: biOutPasteSignal_Click() event handler", @"Signal", MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
    }

    private void biDIOPinInfo_Click( object sender, EventArgs e )
    {
      if( CUtil.IsOneParentDisabled( sender ) )
        return;

      ShowChannelInfo();
    }

    private void biDIOPinEdit_Click( object sender, EventArgs e )
    {
      if( CUtil.IsOneParentDisabled( sender ) )
        return;

      EditSettings();
    }

    /// <summary>
    /// Shared by the In and Out items of the ribbon and the context menu; the Out items select
    /// DigitalOut and every other sender DigitalIn.
    /// </summary>
    private void biDIOPinType_Click( object sender, EventArgs e )
    {
      if( CUtil.IsOneParentDisabled( sender ) )
        return;

      // Passing null clears any alert shown earlier.
      m_XDevices.ShowAlert( null );
      SetStatusText( ctlDigitalIOsContainer_Resources.Set_pin_type );

      BusinessTier.SignalData.eChannelTypes type = BusinessTier.SignalData.eChannelTypes.DigitalIn;
      if( sender == biDIOPinTypeOut || sender == bixDIOPinTypeOut )
        type = BusinessTier.SignalData.eChannelTypes.DigitalOut;

      SheetView sheetView = m_Grid.ActiveSheet;
      int origRowNo = sheetView.ActiveRowIndex;
      // MultipleSettingsBegin is handed to GetAllSelectedRows as a callback; afterwards
      // IsDoMultipleSettings shows whether a batch was opened and it is closed below. Rows already
      // of the wanted type are left alone.
      foreach ( Row row in CUtil.GetAllSelectedRows( sheetView, MultipleSettingsBegin ) )
      {
        BusinessTier.SignalData signal = row.Tag as BusinessTier.SignalData;
        if( signal != null &&
            signal.ChannelType != type )
        {
          m_XDevices.Channel.SetDigitalIOPinType( signal, type );
        }
      }

      if( m_XDevices.IsDoMultipleSettings )
        m_XDevices.MultipleSettingsEnd( false );

      // A pin type change moves a signal between input and output lists, so value index lists and
      // the whole grid are rebuilt from the checked system tree nodes.
      m_XDevices.ListTree.BuildValueIndexLists();
      BuildActiveSignalList( m_SystemTreeView.GetCheckedTags<ulong>( ulong.MaxValue ) );

      // Restores the previously active row, selecting its Path cell.
      SetActiveCell( m_Grid, origRowNo, ( int )eDigitalIOsGridCol.Path, true );

      SetStatusText();
    }

    /// <summary>
    /// Sets the Low and High check marks before the threshold submenu opens. The flag stops the
    /// CheckedChanged handler from writing these code-driven changes to the devices.
    /// </summary>
    private void biDIOInputThreshold_PopupOpen( object sender, PopupOpenEventArgs e )
    {
      m_biDIOInputThreshold_CheckedChangedByCode = true;

      IEnumerable<Row> selectedRows = CUtil.GetAllSelectedRows( m_Grid.ActiveSheet );
      ulong uuid = 0;
      int signalCount = 0;
      int lowCount = 0;
      int highCount = 0;
      // Consecutive rows with the same UUID count once, because the threshold is set per UUID.
      // Example: rows A(low), A(low), B(high) give signalCount 2, lowCount 1, highCount 1, so
      // neither item is checked.
      foreach ( Row row in selectedRows )
      {
        BusinessTier.SignalData signal = row.Tag as BusinessTier.SignalData;
        if( signal != null &&
            uuid != signal.UUID )
        {
          uuid = signal.UUID;
          signalCount++;
          if( signal.IsDIOInputThresholdLow.HasValue )
          {
            if( signal.IsDIOInputThresholdLow.Value )
              lowCount++;
            else
              highCount++;
          }
        }
      }
      // With several UUIDs an item is checked only if all agree; with one, the active row's signal
      // decides, and an unknown threshold leaves both unchecked.
      if( signalCount > 1 )
      {
        biDIOInputThresholdLow.Checked = ( lowCount == signalCount );
        biDIOInputThresholdHigh.Checked = ( highCount == signalCount );
      }
      else if( signalCount == 1 )
      {
        biDIOInputThresholdLow.Checked = m_SelectionStates.SignalData0.IsDIOInputThresholdLow.GetValueOrDefault();
        biDIOInputThresholdHigh.Checked = !m_SelectionStates.SignalData0.IsDIOInputThresholdLow.GetValueOrDefault( true );
      }

      m_biDIOInputThreshold_CheckedChangedByCode = false;
    }

    /// <summary>
    /// Keeps Low and High mutually exclusive, then writes the choice to every selected UUID; true
    /// means the low threshold. Programmatic changes return at the flag check.
    /// </summary>
    private void biDIOInputThreshold_CheckedChanged( object sender, EventArgs e )
    {
      if( m_biDIOInputThreshold_CheckedChangedByCode )
        return;
      // The flag is raised while the partner item is flipped, so the nested CheckedChanged it
      // raises returns at once instead of recursing.
      m_biDIOInputThreshold_CheckedChangedByCode = true;
      if( sender == biDIOInputThresholdLow &&
          biDIOInputThresholdHigh.Checked != !biDIOInputThresholdLow.Checked )
      {
        biDIOInputThresholdHigh.Checked = !biDIOInputThresholdLow.Checked;
      }
      else if( sender == biDIOInputThresholdHigh &&
               biDIOInputThresholdLow.Checked != !biDIOInputThresholdHigh.Checked )
      {
        biDIOInputThresholdLow.Checked = !biDIOInputThresholdHigh.Checked;
      }
      m_biDIOInputThreshold_CheckedChangedByCode = false;

      // Nothing is written when both items end up in the same state.
      if( biDIOInputThresholdLow.Checked == biDIOInputThresholdHigh.Checked )
        return;

      foreach ( ulong uuid in BusinessTier.XDevices.GetAllSelectedUuids( m_Grid.ActiveSheet ) )
        m_XDevices.Device.SetDigitalIoInputThreshold( uuid, biDIOInputThresholdLow.Checked );
    }

    private void biDIOSetOutput_Click( object sender, EventArgs e )
    {
      if( CUtil.IsOneParentDisabled( sender ) )
        return;

      // Every selected row's signal is passed on, inputs included; the ribbon button is only
      // enabled when the selection contains an output.
      foreach ( Row row in CUtil.GetAllSelectedRows( m_Grid.ActiveSheet ) )
      {
        BusinessTier.SignalData signal = row.Tag as BusinessTier.SignalData;
        m_XDevices.Channel.SetDigitalOutPinState( signal, true );
      }
    }

    private void biDIOClearOutput_Click( object sender, EventArgs e )
    {
      if( CUtil.IsOneParentDisabled( sender ) )
        return;

      foreach ( Row row in CUtil.GetAllSelectedRows( m_Grid.ActiveSheet ) )
      {
        BusinessTier.SignalData signal = row.Tag as BusinessTier.SignalData;
        m_XDevices.Channel.SetDigitalOutPinState( signal, false );
      }
    }

    /// <summary>
    /// Refuses to open the sources submenu when a parent is disabled or no tree node is selected,
    /// since assigning a source needs both.
    /// </summary>
    private void bixDIOSourcesContext_PopupOpen( object sender, PopupOpenEventArgs e )
    {
      if( CUtil.IsOneParentDisabled( sender ) )
      {
        e.Cancel = true;
        return;
      }

      if( SourcesTreeView.SelectedNode == null )
      {
        e.Cancel = true;
        return;
      }
    }

    /// <summary>
    /// The popup is cancelled in every case, before the disabled-parent check runs.
    /// </summary>
    private void bixDIOPathContext_PopupOpen( object sender, PopupOpenEventArgs e )
    {
      e.Cancel = true;

      if( CUtil.IsOneParentDisabled( sender ) )
      {
        e.Cancel = true;
        return;
      }
    }

    private void bixPinBlinkLed_Click( object sender, EventArgs e )
    {
    }

    /// <summary>
    /// Copies check and enabled state from the matching ribbon items, which EnableButtons keeps
    /// current, and also requires edit rights.
    /// </summary>
    private void bixDIOPinTypeContext_PopupOpen( object sender, PopupOpenEventArgs e )
    {
      if( CUtil.IsOneParentDisabled( sender ) )
      {
        e.Cancel = true;
        return;
      }

      bool enableEditModule = m_AccessRights.EditModule;

      bixDIOPinTypeIn.Checked = biDIOPinTypeIn.Checked;
      bixDIOPinTypeOut.Checked = biDIOPinTypeOut.Checked;

      bixDIOPinTypeIn.Enabled = biDIOPinTypeIn.Enabled &&
                                  enableEditModule;
      bixDIOPinTypeOut.Enabled = biDIOPinTypeOut.Enabled &&
                                   enableEditModule;
    }

    /// <summary>
    /// Copies Name column text to the clipboard. In edit mode only the editor's selected text is
    /// copied; otherwise the visible rows of the first selected range are joined by newlines after
    /// a leading marker line.
    /// </summary>
    private void bixCopySignalName_Click( object sender, EventArgs e )
    {
      if( CUtil.IsOneParentDisabled( sender ) )
        return;

      SheetView sheetView = m_Grid.ActiveSheet;
      if( sheetView.RowCount <= 0 )
        return;

      string text = "#QXA_Names#";
      if( m_Grid.EditMode )
      {
        if( m_Grid.EditingControl is GeneralEditor )
          text = ( ( GeneralEditor )m_Grid.EditingControl ).SelectedText;
        else
          text = string.Empty;
      }
      else
      {
        CellRange range = CUtil.GetAllSelectedCellRanges( sheetView )[ 0 ];

        // A range row of -1 means whole columns are selected, so every row is taken. Example: rows
        // 2 to 4 selected with row 3 hidden gives "#QXA_Names#\nA\nC", where A and C are the texts
        // of rows 2 and 4.
        int startRow = range.Row >= 0 ? range.Row : 0;
        int endRow = range.Row >= 0 ? range.Row + range.RowCount : sheetView.RowCount;
        for ( int rowNo = startRow; rowNo < endRow; rowNo++ )
        {
          if( !sheetView.GetRowVisible( rowNo ) )
            continue;
          if( !string.IsNullOrEmpty( text ) )
            text += "\n";

          // Text is read from the active column, not necessarily the Name column, when called from
          // the context menu.
          text += sheetView.GetText( rowNo, sheetView.ActiveColumnIndex ).Trim();
        }
      }
      if( !string.IsNullOrEmpty( text ) )
        Clipboard.SetText( text );
    }

    /// <summary>
    /// Pastes clipboard names into the active column, needing edit rights and clipboard text. In
    /// edit mode the first name replaces the editor's selection; otherwise names fill successive
    /// visible rows starting at the active row.
    /// </summary>
    private void bixPasteSignalName_Click( object sender, EventArgs e )
    {
      if( CUtil.IsOneParentDisabled( sender ) )
        return;

      SheetView sheetView = m_Grid.ActiveSheet;
      if( sheetView.RowCount <= 0 )
        return;

      if( m_AccessRights.EditModule &&
          Clipboard.ContainsText() )
      {
        String[] names;
        CUtil.GetSignalNamesFromClipboard( out names );

        if( m_Grid.EditMode )
        {
          if( names.Length > 0 )
          {
            if( m_Grid.EditingControl is GeneralEditor )
              ( ( GeneralEditor )m_Grid.EditingControl ).SelectedText = names[ 0 ];
            else
              SystemSounds.Hand.Play();
          }
        }
        else
        {
          // More than one name needs a Yes in the confirmation box; No or Cancel aborts.
          if( names.Length > 1 &&
              CUtil.ShowMsgBox( string.Format( ctlDigitalIOsContainer_Resources.Do_you_really_want_to_paste_all_0_names_from_the_clipboardbrto_the_channels_succeeding_the_active_cellbrbrLocked_cells_will_be_skipped, names.Length ),
                                ctlDigitalIOsContainer_Resources.Paste, eMsgBoxButtons.YesNoCancel, MessageBoxIcon.Question ) != DialogResult.Yes )
            return;

          int rowNo = sheetView.ActiveRowIndex;
          bool isSkipLocked = false;
          // Hidden rows are stepped over without using a name; a locked row uses up both a name
          // and a row. Example: active row 5, row 6 hidden, names a, b, c go to rows 5, 7 and 8.
          foreach ( string name in names )
          {
            while ( rowNo < sheetView.RowCount &&
                    !sheetView.GetRowVisible( rowNo ) )
              rowNo++;

            if( rowNo >= sheetView.RowCount )
              break;

            if( sheetView.GetRowVisible( rowNo ) )
            {
              Cell cell = sheetView.Cells[ rowNo, sheetView.ActiveColumnIndex ];
              // A cell counts as locked when the column is locked or its Tag is true, which
              // SetSignalInGrid sets when the user lacks edit rights.
              if( !cell.Locked && !( ( cell.Tag is bool ) && ( ( bool )cell.Tag ) ) )
              {
                sheetView.SetText( rowNo, sheetView.ActiveColumnIndex, name.Trim() );
                // Writing text from code does not pass through the grid's change handling, so the
                // handler is called directly to push the new name to the device model and the
                // sources tree.
                m_Grid_Change( sender, new ChangeEventArgs( null, rowNo, sheetView.ActiveColumnIndex ) );
              }
              else
              {
                isSkipLocked = true;
                CUtil.WriteLog( CUtil.eTraceType.cAppFlow, 0, "Paste: skipped '{0}' because of a locked cell ({1}, {2}).", name, rowNo, sheetView.ActiveColumnIndex );
              }
              rowNo++;
            }
            if( rowNo >= sheetView.RowCount )
              break;
          }
          // One alert summarises all skipped cells; each skip is also logged with its row and
          // column.
          if( isSkipLocked )
            m_XDevices.ShowAlert( ctlChannelsContainer_Resources.Some_names_where_skipped_because_the_target_cells_have_been_locked_eg_inactive_channel );
        }
      }

      // this is needed to re-enable the Return key after pasting a name that contains a CrLf in the middle of the string
      if( !m_Grid.EditMode )
        m_Grid.Focus();
    }

    /// <summary>
    /// Opens the source menu only with rows present, and enables Remove only when the active row is
    /// a digital output and the user may edit. The active row's Tag is cast directly to SignalData.
    /// </summary>
    private void bixDIOSourceContext_PopupOpen( object sender, PopupOpenEventArgs e )
    {
      if( CUtil.IsOneParentDisabled( sender ) )
      {
        e.Cancel = true;
        return;
      }

      var sheetView = m_Grid.ActiveSheet;
      if( sheetView.RowCount == 0 )
      {
        e.Cancel = true;
        return;
      }

      var signalData = ( BusinessTier.SignalData )sheetView.ActiveRow.Tag;
      bixDIOSourceRemove.Enabled = signalData.IsDigitalOutChannel &&
                                   m_AccessRights.EditModule;
    }

    private void bixDIOSourceRemove_Click( object sender, EventArgs e )
    {
      if( CUtil.IsOneParentDisabled( sender ) )
        return;

      RemoveSourcesInSelection();
    }

    private void bixDIOSettingsContext_PopupOpen( object sender, PopupOpenEventArgs e )
    {
      if( CUtil.IsOneParentDisabled( sender ) )
      {
        e.Cancel = true;
        return;
      }

      bixDIOPinInfo.Enabled = biDIOPinInfo.Enabled;
      bixDIOPinEdit.Enabled = biDIOPinEdit.Enabled;
      bixDIOSetIsochronousFlag.Enabled = biDIOSetIsochronousFlag.Enabled;
      bixDIOClearIsochronousFlag.Enabled = biDIOClearIsochronousFlag.Enabled;
      bixDIOCopySignal.Enabled = biDIOCopySignal.Enabled;
      bixDIOPasteSignal.Enabled = biDIOPasteSignal.Enabled;
    }

    /// <summary>
    /// Switching tabs hides and shows rows by channel type, then redraws row contents.
    /// </summary>
    private void tabStripDigitalIOs_SelectedTabChanged( object sender, TabStripTabChangedEventArgs e )
    {
      SetSignalVisibility();
      RefreshGrid();
    }

    /// <summary>
    /// Refits the Name column whenever the grid is resized, but only once the sheet has its full
    /// set of columns.
    /// </summary>
    private void m_Grid_Resize( object sender, EventArgs e )
    {
      FpSpread grid = sender as FpSpread;
      if( grid == null )
        return;

      SheetView sheetView = grid.ActiveSheet;
      if( sheetView.ColumnCount != ( int )eDigitalIOsGridCol.ColCount )
        return;

      if( sheetView.Columns[ ( int )eDigitalIOsGridCol.Name ].Visible )
      {
        int valWidth = ( int )CUtil.GetAlignedColumnWidth( grid, sheetView, ( int )eDigitalIOsGridCol.Name, 20 );
        sheetView.SetColumnWidth( ( int )eDigitalIOsGridCol.Name, valWidth );
      }
    }

    /// <summary>
    /// Clamps every changed column to at least 20 px, then realigns one neighbouring column. For a
    /// change to Name, Source or Type... the next visible column after the changed one (before
    /// Reading) is realigned; otherwise the Name column is.
    /// </summary>
    private void m_Grid_ColumnWidthChanged( object sender, ColumnWidthChangedEventArgs e )
    {
      FpSpread grid = sender as FpSpread;
      if( grid == null )
        return;

      SheetView sheetView = grid.ActiveSheet;
      // Only the first changed extent chooses the column to realign; the loop below clamps all of
      // them.
      ColumnWidthChangeExtents ext = ( ColumnWidthChangeExtents )e.ColumnList[ 0 ];

      foreach ( ColumnWidthChangeExtents ext2 in e.ColumnList )
        for ( int colNo = ext2.FirstColumn; colNo <= ext2.LastColumn; colNo++ )
          if( sheetView.Columns[ colNo ].Width < 20 )
            sheetView.Columns[ colNo ].Width = 20;

      int lastColNo = ( int )eDigitalIOsGridCol.Name;
      int colNo2 = lastColNo;
      // is the 1st visible column with index > lastVisibleColNo before the last column?
      if( ext.FirstColumn >= lastColNo &&
          ext.FirstColumn < ( int )eDigitalIOsGridCol.Reading )
      {
        colNo2 = ext.FirstColumn + 1;
        for ( ; colNo2 < sheetView.ColumnCount; colNo2++ )
          if( sheetView.Columns[ colNo2 ].Visible &&
              colNo2 != ( int )eDigitalIOsGridCol.Reading )
            break;
      }
      // no visible column with index > lastVisibleColNo found?
      if( colNo2 == sheetView.ColumnCount )
      {
        colNo2 = ext.FirstColumn;
        // was the last column?
        if( colNo2 == ( int )eDigitalIOsGridCol.Reading )
          return;
      }
      int valWidth = ( int )CUtil.GetAlignedColumnWidth( grid, sheetView, colNo2, 20 );
      sheetView.SetColumnWidth( colNo2, valWidth );
    }

    /// <summary>
    /// Right-click handling: adjusts the selection and then opens the context menu belonging to the
    /// clicked column. Empty sheets, left clicks and row-header clicks are ignored.
    /// </summary>
    private void m_Grid_CellClick( object sender, CellClickEventArgs e )
    {
      var sheetView = e.View.GetSheetView();
      if( sheetView.RowCount == 0 )
        return;

      if( e.Button != MouseButtons.Right )
        return;

      if( e.RowHeader )
        return;

      var grid = sender as FpSpread;
      if( grid == null )
        return;

      // A right-click on a column header selects that entire column, makes its first cell active
      // and recalculates button states directly.
      if( e.ColumnHeader )
      {
        sheetView.ClearSelection();
        sheetView.SetActiveCell( 0, e.Column, true );
        sheetView.AddSelection( cAll, e.Column, cAll, 1 );
        m_Grid_Model_Selection_Changed( sender, new SheetSelectionModelEventArgs( cAll, e.Column, cAll, 1 ) );
        grid.Refresh();
      }
      else
      {
        // A right-click inside an existing selection keeps it, so a context command applies to all
        // selected rows; outside, the clicked cell becomes the only selection.
        if( !sheetView.IsAnyCellInRowSelected( e.Row ) )
        {
          SetActiveCell( grid, e.Row, e.Column, true );
          grid.Refresh();
        }
      }

      // The Reading column has no context menu; every other column opens its own submenu at the
      // mouse position.
      switch( ( eDigitalIOsGridCol )e.Column )
      {
        case eDigitalIOsGridCol.Path:
          bixDIOPathContext.Displayed = false;
          bixDIOPathContext.PopupMenu( Control.MousePosition );
          break;

        case eDigitalIOsGridCol.Type:
          bixDIOPinTypeContext.Displayed = false;
          bixDIOPinTypeContext.PopupMenu( Control.MousePosition );
          break;

        case eDigitalIOsGridCol.Name:
          bixSignalNameContext.Displayed = false;
          bixSignalNameContext.PopupMenu( Control.MousePosition );
          break;

        case eDigitalIOsGridCol.Source:
          bixDIOSourceContext.Displayed = false;
          bixDIOSourceContext.PopupMenu( Control.MousePosition );
          break;

        case eDigitalIOsGridCol.Settings:
          bixDIOSettingsContext.Displayed = false;
          bixDIOSettingsContext.PopupMenu( Control.MousePosition );
          break;
      }
    }

    /// <summary>
    /// A double-click on a row header is cancelled and handled as a single right-click check; other
    /// double-clicks keep the grid's default behaviour.
    /// </summary>
    private void m_Grid_CellDoubleClick( object sender, CellClickEventArgs e )
    {
      // pass the first click
      if( e.RowHeader )
      {
        e.Cancel = true;
        m_Grid_CellClick( sender, e );
      }
    }

    /// <summary>
    /// Only Name cells can be edited here; editing is cancelled with an error beep when the cell's
    /// Tag marks it locked or the user lacks edit rights. Cells without a Tag are not checked.
    /// </summary>
    private void m_Grid_EditModeOn( object sender, EventArgs e )
    {
      var cell = m_Grid.ActiveSheet.ActiveCell;
      if( cell.Column.Index != ( int )eDigitalIOsGridCol.Name )
        return;

      if( cell.Tag == null )
        return;

      // does a tag exist indicating the cell is locked (relating to the selected sensor)?
      if( ( cell.Tag is bool && ( bool )cell.Tag ) || !m_AccessRights.EditModule )
      {
        m_Grid.CancelCellEditing();
        SystemSounds.Hand.Play();
      }
    }

    /// <summary>
    /// Applies an edited Name cell to the device model. The old name is read before SetChannelName
    /// so the sources tree can find and rename the matching node; finally all rows are redisplayed.
    /// </summary>
    private void m_Grid_Change( object sender, ChangeEventArgs e )
    {
      if( e.Column != ( int )eDigitalIOsGridCol.Name )
        return;

      SheetView sheetView = m_Grid.ActiveSheet;
      // A null View happens when the paste code calls this handler directly; then the active sheet
      // is used.
      if( e.View != null )
        sheetView = e.View.GetSheetView();
      var signal = ( BusinessTier.SignalData )sheetView.GetTag( e.Row, cAll );
      string oldSignalName = signal.SignalName;
      m_XDevices.Channel.SetChannelName( signal, sheetView.GetText( e.Row, e.Column ).Trim(), e.Row, SetSignalInGrid );
      BusinessTier.XDevicesHelpers.ListTreeHelper.ChangeSignalNameInSourcesTree( SourcesTreeView.Nodes, signal, oldSignalName );
      BusinessTier.XDevicesHelpers.SignalHelper.RefreshGridDisplay( m_Grid.ActiveSheet, SetSignalInGrid );
    }

    /// <summary>
    /// Ctrl+C and Ctrl+V in the Name column are routed to the signal name copy and paste handlers
    /// and marked handled so the grid does not run its own clipboard actions. In edit mode Ctrl+C
    /// is marked handled without copying here.
    /// </summary>
    private void m_Grid_KeyDown( object sender, KeyEventArgs e )
    {
      SheetView sheetView = m_Grid.ActiveSheet;
      if( sheetView.RowCount <= 0 )
        return;

      if( sheetView.ActiveColumnIndex != ( int )eDigitalIOsGridCol.Name )
        return;

      if( e.Modifiers == Keys.Control &&
          e.KeyCode == Keys.C )
      {
        e.Handled = true;
        if( !m_Grid.EditMode )
        {
          bixCopySignalName_Click( null, EventArgs.Empty );
        }
      }
      else if( e.Modifiers == Keys.Control &&
               e.KeyCode == Keys.V )
      {
        e.Handled = true;
        bixPasteSignalName_Click( null, EventArgs.Empty );
      }
    }

    /// <summary>
    /// Hides the grid tooltip and disables it whenever the mouse leaves the grid.
    /// </summary>
    private void m_Grid_MouseLeave( object sender, EventArgs e )
    {
      if( superTooltip3.IsTooltipVisible )
        superTooltip3.HideTooltip();

      superTooltip3.Enabled = false;
    }

    private void m_Grid_MouseMove( object sender, MouseEventArgs e )
    {
      FpSpread grid = sender as FpSpread;
      if( grid == null )
        return;

      if( grid.ActiveSheet.RowCount == 0 )
        return;

      // Row or column below zero means the pointer is over headers or empty space, so any visible
      // tooltip is hidden.
      CellRange range = grid.GetCellFromPixel( 0, 0, e.X, e.Y );
      if( range.Column < 0 || range.Row < 0 )
      {
        if( superTooltip3.IsTooltipVisible )
        {
          superTooltip3.HideTooltip();
          superTooltip3.Enabled = false;
        }
        return;
      }

      string head = CUtil.GetLocalizedEnumText( ( eDigitalIOsGridCol )range.Column );
      string text = string.Empty;

      if( string.IsNullOrEmpty( text ) )
      {
        if( superTooltip3.IsTooltipVisible )
        {
          superTooltip3.HideTooltip();
          superTooltip3.Enabled = false;
        }
        return;
      }

      CUtil.ShowSuperTooltip( superTooltip3, m_Grid, head, text, null, 0, null );
    }

    /// <summary>
    /// Shows the drag image on the form at the pointer, in form client coordinates.
    /// </summary>
    private void m_Grid_DragEnter( object sender, DragEventArgs e )
    {
      Form form = this.FindForm();
      Point formPoint = form.PointToClient( new Point( e.X, e.Y ) );
      DragDropAPI.ImageList_DragEnter( form.Handle, formPoint.X, formPoint.Y );
      e.Effect = DragDropEffects.Move;
    }

    /// <summary>
    /// Moves the drag image, then allows a Move drop only over a data row whose signal is a digital
    /// output, when the dragged item carries a SignalData and the user may edit. Sensors are always
    /// refused.
    /// </summary>
    private void m_Grid_DragOver( object sender, DragEventArgs e )
    {
      FpSpread grid = ( FpSpread )sender;

      Point formPoint = this.FindForm().PointToClient( new Point( e.X, e.Y ) );
      DragDropAPI.ImageList_DragMove( formPoint.X, formPoint.Y );
      e.Effect = DragDropEffects.None;

      if( !m_AccessRights.EditModule )
        return;

      // dragging a sensor over a grid is not allowed
      if( m_XDevices.Sensor.GetSensorRefFromObject( e.Data ) is ulong )
        return;

      Point point = grid.PointToClient( new Point( e.X, e.Y ) );
      CellRange range = grid.GetCellFromPixel( 0, 0, point.X, point.Y );
      if( range.Contains( cAll, cAll, cAll, cAll ) )
        return;
      if( range.Row >= 0 )
      {
        // When the dragged node has children, its first child is used as the source.
        DevComponents.AdvTree.Node treeNode = GetTreeNode( e.Data );
        // this may be a node with child nodes z.B. a GEN/Thermocouple type channel
        if( treeNode != null &&
            treeNode.HasChildNodes )
          treeNode = treeNode.Nodes[ 0 ];
        var signalData = grid.ActiveSheet.GetTag( range.Row, cAll ) as BusinessTier.SignalData;
        var treeSignalData = treeNode?.Tag as BusinessTier.SignalData;
        if( signalData != null && treeSignalData != null &&
            signalData.IsDigitalOutChannel )
        {
          grid.Cursor = Cursors.Default;
          e.Effect = DragDropEffects.Move;
        }
      }
    }

    private void m_Grid_DragLeave( object sender, EventArgs e )
    {
      DragDropAPI.ImageList_DragLeave( this.FindForm().Handle );
    }

    /// <summary>
    /// Ends the drag image, makes sure the drop row is selected, then assigns the dragged source;
    /// business tier exceptions are shown in a message box instead of escaping the drag-drop event.
    /// </summary>
    private void m_Grid_DragDrop( object sender, DragEventArgs e )
    {
      FpSpread grid = sender as FpSpread;

      DragDropAPI.ImageList_DragLeave( this.FindForm().Handle );

      Point point = grid.PointToClient( new Point( e.X, e.Y ) );
      CellRange range = grid.GetCellFromPixel( 0, 0, point.X, point.Y );
      if( range.Contains( cAll, cAll, cAll, cAll ) )
        return;
      // With a block selection that already includes the drop row, the selection is kept;
      // otherwise the drop cell becomes the only selection.
      if( grid.ActiveSheet.IsBlockSelected )
      {
        if( !grid.ActiveSheet.IsAnyCellInRowSelected( range.Row ) )
          SetActiveCell( grid, range.Row, range.Column, true );
      }
      else
        SetActiveCell( grid, range.Row, range.Column, true );
      {
        try
        {
          SetSignalRefsInSelection( grid.ActiveSheet, e.Data );
        }
        catch( Exception ex )
        {
          CUtil.ShowMsgBox( ex.Message, ctlDigitalIOsContainer_Resources.Drop, 0, MessageBoxIcon.Error );
        }
      }
    }

    private void m_Grid_SourceCell_Click( object sender, EventArgs e )
    {
      EditSource();
    }

    private void m_Grid_SettingsCell_Click( object sender, EventArgs e )
    {
      EditSettings();
    }

    /// <summary>
    /// Recomputes m_SelectionStates from the current selection, then updates button states. The
    /// event arguments are not read, so callers pass placeholder ranges.
    /// </summary>
    private void m_Grid_Model_Selection_Changed( object sender, SheetSelectionModelEventArgs e )
    {
      var sheetView = m_Grid.ActiveSheet;
      var signalData0 = sheetView.RowCount > 0 && sheetView.ActiveRow != null ? sheetView.ActiveRow.Tag as BusinessTier.SignalData : null;

      bool isEmpty = sheetView.RowCount == 0;
      bool isSeldavikChannel = signalData0 != null;
      // True only when both the previous and the new active signal exist and their UUIDs differ;
      // then the source tree is rebuilt for the new topology.
      bool hasSignalChanged = !isEmpty && isSeldavikChannel &&
                              m_SelectionStates.SignalData0 != null &&
                              signalData0.UUID != m_SelectionStates.SignalData0.UUID;

      m_SelectionStates.SignalData0 = signalData0;
      m_SelectionStates.IsActiveCellNotOff = !isEmpty;
      m_SelectionStates.IsInSourceCol = false;
      m_SelectionStates.IsInSettingsCol = false;
      m_SelectionStates.IsMultipleTypes = false;
      m_SelectionStates.IsDigitalIn = false;
      m_SelectionStates.IsDigitalOut = false;
      m_SelectionStates.HasRowInSelectionDigitalIn = false;
      m_SelectionStates.HasRowInSelectionDigitalOut = false;
      m_SelectionStates.HasRowInSelectionIsochronousChannel = false;
      m_SelectionStates.HasRowInSelectionNormalChannel = false;

      // An empty grid leaves every flag false and IsActiveCellNotOff false.
      if( !isEmpty )
      {
        CellRange[] ranges = CUtil.GetAllSelectedCellRanges( sheetView );
        List<Row> rows = new List<Row>( CUtil.GetAllSelectedRows( sheetView, ranges ) );

        bool isFirstRow = true;
        foreach ( Row row in rows )
        {
          BusinessTier.SignalData signalData = row.Tag as BusinessTier.SignalData;
          if( signalData != null )
          {
            bool isDigitalIn = signalData.IsDigitalInChannel;
            bool isDigitalOut = signalData.IsDigitalOutChannel;
            bool isIsochronousChannel = signalData.IsRtAvailable;

            // Each flag latches true once any selected signal row matches. A channel not available
            // for real-time transfer counts as a normal channel, so a mixed selection enables both
            // isochronous set and clear.
            if( !m_SelectionStates.HasRowInSelectionDigitalIn )
              m_SelectionStates.HasRowInSelectionDigitalIn = isDigitalIn;
            if( !m_SelectionStates.HasRowInSelectionDigitalOut )
              m_SelectionStates.HasRowInSelectionDigitalOut = isDigitalOut;
            m_SelectionStates.HasRowInSelectionIsochronousChannel |= isIsochronousChannel;
            m_SelectionStates.HasRowInSelectionNormalChannel |= !isIsochronousChannel;

            if( isFirstRow )
            {
              isFirstRow = false;
              m_SelectionStates.IsDigitalIn = isDigitalIn;
              m_SelectionStates.IsDigitalOut = isDigitalOut;
            }
          }
        }
        // A selection is of mixed types only when it holds at least one input and one output.
        m_SelectionStates.IsMultipleTypes = m_SelectionStates.HasRowInSelectionDigitalIn && m_SelectionStates.HasRowInSelectionDigitalOut;

        foreach ( CellRange range in ranges )
        {
          int firstColNo = 0;
          int lastColNo = sheetView.ColumnCount - 1;
          // A range column of -1 covers all columns, so the whole width is tested against the
          // Source and Settings indexes.
          if( range.Column >= 0 )
          {
            firstColNo = range.Column;
            lastColNo = range.Column + range.ColumnCount - 1;
          }
          m_SelectionStates.IsInSourceCol |= firstColNo <= ( int )eDigitalIOsGridCol.Source && lastColNo >= ( int )eDigitalIOsGridCol.Source;
          m_SelectionStates.IsInSettingsCol |= firstColNo <= ( int )eDigitalIOsGridCol.Settings && lastColNo >= ( int )eDigitalIOsGridCol.Settings;
        }
      }
      EnableButtons();

      // When all modules are shown, the tree does not depend on the active signal and is not
      // rebuilt.
      if( hasSignalChanged && !cbTreeShowAllModules.Checked )
        BuildSourceTopology();
    }

    /// <summary>
    /// Checking prunes non-isochronous nodes in place; unchecking rebuilds the whole tree because
    /// the pruned nodes are gone.
    /// </summary>
    private void cbTreeShowIsoOnly_CheckedChanged( object sender, EventArgs e )
    {
      if( ( ( CheckBoxX )sender ).Checked )
      {
        BusinessTier.XDevicesHelpers.ListTreeHelper.RemoveNonIsochronousNodes( SourcesTreeView, m_SelectionStates.SignalData0?.UUID ?? 0 );
      }
      else
      {
        BuildSourceTopology();
      }
    }

    /// <summary>
    /// Unchecking prunes the tree to signals of checked modules and, if a signal is active, to its
    /// topology; checking rebuilds the full tree. The selected node is reselected by name
    /// afterwards.
    /// </summary>
    private void cbTreeShowAllModules_CheckedChanged( object sender, EventArgs e )
    {
      if( !( ( CheckBoxX )sender ).Checked )
      {
        SELDAVIKAdvTree tree = SourcesTreeView;
        string selectedNodeName = string.Empty;
        if( tree.SelectedNode != null )
          selectedNodeName = tree.SelectedNode.Name;

        // BeginUpdate and EndUpdate bracket the pruning so the tree repaints once.
        tree.BeginUpdate();

        BusinessTier.XDevicesHelpers.ListTreeHelper.RemoveSignalsNotChecked( tree.Nodes, m_SystemTreeView.GetCheckedTags<ulong>( 0 ) );

        if( m_SelectionStates.SignalData0 != null )
          BusinessTier.XDevicesHelpers.ListTreeHelper.RemoveSignalsNotInTopology( tree.Nodes, m_SelectionStates.SignalData0.UUID );

        tree.EndUpdate();

        CUtil.SelectNodeAndEnsureVisible( tree, selectedNodeName );
      }
      else
      {
        BuildSourceTopology();
      }
    }

    private void btnTreeExpandAll_Click( object sender, EventArgs e )
    {
      CUtil.ExpandAllTreeNodes( SourcesTreeView );
    }

    private void btnTreeCollapseAll_Click( object sender, EventArgs e )
    {
      CUtil.CollapseAllBottomLevelTreeNodes( SourcesTreeView );
    }

    private void SourcesTreeView_AfterNodeSelect( object sender, AdvTreeNodeEventArgs e )
    {
      EnableButtons();
    }

    /// <summary>
    /// A right-click selects the node under the pointer, or clears the selection over empty space,
    /// so commands reading SelectedNode act on the clicked node.
    /// </summary>
    private void SourcesTreeView_MouseClick( object sender, MouseEventArgs e )
    {
      if( e.Button != MouseButtons.Right )
        return;

      SELDAVIKAdvTree tree = ( SELDAVIKAdvTree )sender;

      var node = tree.GetNodeAt( e.Location );
      if( tree.SelectedNode != node )
        tree.SelectedNode = node;
    }

    /// <summary>
    /// Wired only while the tree is docked; a double-click on a signal node assigns it through the
    /// ribbon button, so the same enabled checks apply. Nothing happens while the ribbon tab is
    /// inactive.
    /// </summary>
    private void SourcesTreeView_NodeDoubleClick( object sender, TreeNodeMouseEventArgs e )
    {
      if( m_RibbonTabItem == null ||
          !m_RibbonTabItem.Checked )
        return;

      if( e.Node.Tag is BusinessTier.SignalData )
        biDIOAssignSource.RaiseClick();
    }

    /// <summary>
    /// Called by the measuring thread with a snapshot of values and per-value status. It updates
    /// the LED image and colour in the Reading column of visible rows, then repaints that column.
    /// While the grid's layout is suspended, during BuildActiveSignalList, the update is skipped.
    /// </summary>
    public void m_MeasuringThread_GetSingleshotValues( object sender, BusinessTier.CMeasuringThreadWorker.GetSingleshotValuesEventArgs e )
    {
      SheetView sheetView = m_Grid.ActiveSheet;
      if( sheetView.RowCount == 0 )
        return;

      if( m_Grid.IsLayoutSuspended )
        return;

      string excText = string.Empty;
      var readingState = frmMain.eReadingState.Empty;

      Color color;
      Image image;
      // No values at all: every row with a valid signal shows the error LED in red, others the
      // empty LED in gray, whether visible or not.
      if( e.Values == null )
      {
        CUtil.WriteLog( CUtil.eTraceType.cAppFlow, 0, "GetSingleshotValues() - no values." );
        for ( var rowNo = 0; rowNo < sheetView.RowCount; rowNo++ )
        {
          if( ( ( BusinessTier.SignalData )sheetView.Rows[ rowNo ].Tag ).IsValidSignal )
          {
            readingState = frmMain.eReadingState.NOK;
            excText = m_frmMain.ErrorText;
            color = Color.Red;
            image = Properties.Resources.LED_NOK_18x18;
          }
          else
          {
            readingState = frmMain.eReadingState.Empty;
            excText = string.Empty;
            color = Color.Gray;
            image = Properties.Resources.LED_Empty_18x18;
          }
          if( m_ReadingDatas[ rowNo, 0 ] is ImageText imageText )
            imageText.SetProperties( image, null, color );
        }
      }
      else
      {
        // Length of the two-dimensional reading array counts all its elements; rows beyond it are
        // not updated and a warning is logged.
        var rowCount = Math.Min( sheetView.RowCount, m_ReadingDatas.Length );
        int rowIndex2NokCount = 0;
        int valueCountNokCount = 0;
        string rowIndex2NokSignalPath = string.Empty;
        string valueCountNokSignalPath = string.Empty;
        if( sheetView.RowCount > m_ReadingDatas.Length )
          CUtil.WriteLog( CUtil.eTraceType.cWarning, 0, "Digital I/Os - There are more rows than data fields ({0} > {1})", sheetView.RowCount, m_ReadingDatas.Length );
        for ( var rowNo = 0; rowNo < rowCount; rowNo++ )
        {
          var signalData = ( sheetView.Rows[ rowNo ].Tag as BusinessTier.SignalData );
          var isRowVisible = sheetView.Rows[ rowNo ].Visible && m_Grid.IsCellInView( 0, 0, rowNo, ( int )eDigitalIOsGridCol.Reading );
          // A signal without a value index maps to cAll (-1), which passes the length check and is
          // counted as an invalid index error.
          var rowIndex = signalData?.ValueIndex ?? cAll;
          if( signalData != null &&
              signalData.IsValidSignal )
          {
            if( isRowVisible )
            {
              if( rowIndex < e.Values.Length )
              {
                if( rowIndex == cAll )
                {
                  rowIndex2NokCount++;
                  if( rowIndex2NokCount == 1 )
                    rowIndex2NokSignalPath = signalData.SignalPath;
                  readingState = frmMain.eReadingState.NOK;
                  excText = m_frmMain.ErrorText;
                }
                else
                {
                  // Status 1 marks the value as not OK; otherwise an overflow flag gives OVR and
                  // anything else OK.
                  if( e.Status[ rowIndex ] == 1 )
                    readingState = frmMain.eReadingState.NOK;
                  else if( signalData.IsMeasValOverflow )
                    readingState = frmMain.eReadingState.OVR;
                  else
                    readingState = frmMain.eReadingState.OK;
                }
              }
              else
              {
                // Value index at or beyond the values array: counted as a not-enough-values error.
                valueCountNokCount++;
                if( valueCountNokCount == 1 )
                  valueCountNokSignalPath = signalData.SignalPath;
                readingState = frmMain.eReadingState.NOK;
                excText = m_frmMain.ErrorText;
              }
            }
          }
          else
          {
            readingState = frmMain.eReadingState.Empty;
            excText = string.Empty;
          }

          // Rows scrolled out of view or hidden keep their previous LED. OK shows green for a
          // non-zero value and the empty LED for 0; NOK shows the error LED in red; OVR and Empty
          // show the empty LED in orange or gray.
          if( isRowVisible )
          {
            color = Color.Empty;
            switch( readingState )
            {
              case frmMain.eReadingState.Empty:
                color = Color.Gray;
                break;
              case frmMain.eReadingState.NOK:
                color = Color.Red;
                break;
              case frmMain.eReadingState.OVR:
                color = Color.Orange;
                break;
            }
            switch( readingState )
            {
              case frmMain.eReadingState.OK:
                image = e.Values[ rowIndex ] == 0 ? Properties.Resources.LED_Empty_18x18 : Properties.Resources.LED_green_18x18;
                break;

              case frmMain.eReadingState.NOK:
                image = Properties.Resources.LED_NOK_18x18;
                break;

              default:
                image = Properties.Resources.LED_Empty_18x18;
                break;
            }

            if( m_ReadingDatas[ rowNo, 0 ] is ImageText imageText )
              imageText.SetProperties( image, null, color );
          }
        }
        // Errors are logged once per call, with the count and the path of the first affected
        // signal, instead of once per row.
        if( rowIndex2NokCount > 0 )
          CUtil.WriteLog( CUtil.eTraceType.cAppFlow, 0, "GetSingleshotValues() - there were {0} invalid value index errors ({1}).", rowIndex2NokCount, rowIndex2NokSignalPath );
        if( valueCountNokCount > 0 )
          CUtil.WriteLog( CUtil.eTraceType.cAppFlow, 0, "GetSingleshotValues() - there were {0} not enough values errors ({1}).", valueCountNokCount, valueCountNokSignalPath );
      }
      CUtil.InvalidateVisibleCellsOfColumn( m_Grid, ( int )eDigitalIOsGridCol.Reading );
    }
    #endregion

    #region Static methods

    /// <summary>
    /// Callback from CUtil.CreateGrid: sets up the grid itself before its columns exist.
    /// </summary>
    private void SetGridProperties( FpSpread grid )
    {
      if( grid == null )
        return;

      grid.BringToFront();
      // While the grid has focus, Enter is bound to the ClearCell action instead of the grid's
      // default key handling.
      grid.GetInputMap( InputMapMode.WhenFocused ).Put( new Keystroke( Keys.Enter, Keys.None ), SpreadActions.ClearCell );

      // Bold font used by SetSignalInGrid to highlight Source and Settings cells.
      m_GridFontBold = new Font( grid.Font, FontStyle.Bold );

      // Registers the grid with superTooltip3 using an empty info object and keeps the tooltip
      // disabled; the mouse handlers hide and disable it.
      SuperTooltipInfo stinfo = new SuperTooltipInfo();
      superTooltip3.SetSuperTooltip( grid, stinfo );
      superTooltip3.Enabled = false;
    }

    /// <summary>
    /// Callback from CUtil.CreateGrid that connects every grid event handler of this control; drop
    /// support is switched on last.
    /// </summary>
    private void SetGridEvents( FpSpread grid )
    {
      if( grid == null )
        return;

      grid.Resize += new EventHandler( m_Grid_Resize );

      grid.ColumnWidthChanged += new ColumnWidthChangedEventHandler( m_Grid_ColumnWidthChanged );
      grid.CellClick += new CellClickEventHandler( m_Grid_CellClick );
      grid.CellDoubleClick += new CellClickEventHandler( m_Grid_CellDoubleClick );

      grid.EditModeOn += new EventHandler( m_Grid_EditModeOn );
      grid.Change += new ChangeEventHandler( m_Grid_Change );

      grid.KeyDown += new KeyEventHandler( m_Grid_KeyDown );

      grid.MouseLeave += new EventHandler( m_Grid_MouseLeave );
      grid.MouseMove += new MouseEventHandler( m_Grid_MouseMove );

      grid.DragEnter += new DragEventHandler( m_Grid_DragEnter );
      grid.DragOver += new DragEventHandler( m_Grid_DragOver );
      grid.DragLeave += new EventHandler( m_Grid_DragLeave );
      grid.DragDrop += new DragEventHandler( m_Grid_DragDrop );
      grid.AllowDrop = true;
    }

    /// <summary>
    /// Callback from CUtil.InitSheetView: creates the six columns, their header texts, cell types
    /// and widths, then empties the sheet.
    /// </summary>
    private void InitSheetView( SheetView sheetView )
    {
      #region Events

      // Removing before adding keeps the handler attached once if the sheet is initialised more
      // than once.
      sheetView.Models.Selection.Changed -= new SheetSelectionModelEventHandler( m_Grid_Model_Selection_Changed );
      sheetView.Models.Selection.Changed += new SheetSelectionModelEventHandler( m_Grid_Model_Selection_Changed );

      #endregion

      TextCellType cellType;
      ImageTextCellType imageTextCellType;
      TextPopupCellType textPopupCellType;

      float[] colWidths = null;
      // Saved widths come from the string written by SaveSettings. If fewer than six widths are
      // stored, defaults are used; e.g. a saved "140;50;90" gives 3 entries and falls back to 140,
      // 50, 90, 255, 200, 50.
      if( !string.IsNullOrEmpty( Properties.Settings.Default.DigitalIOsGridColumnWidths ) )
      {
        colWidths = CUtil.GetColWidthsArray( Properties.Settings.Default.DigitalIOsGridColumnWidths );
        if( colWidths.Length < ( int )eDigitalIOsGridCol.ColCount )
          colWidths = Array.Empty<float>();
      }
      if( colWidths == null || colWidths.Length < ( int )eDigitalIOsGridCol.ColCount )
      {
        colWidths = new float[ ( int )eDigitalIOsGridCol.ColCount ];
        colWidths[ ( int )eDigitalIOsGridCol.Path ] = 140;
        colWidths[ ( int )eDigitalIOsGridCol.Type ] = 50;
        colWidths[ ( int )eDigitalIOsGridCol.Name ] = 90;
        colWidths[ ( int )eDigitalIOsGridCol.Source ] = 255;
        colWidths[ ( int )eDigitalIOsGridCol.Settings ] = 200;
        colWidths[ ( int )eDigitalIOsGridCol.Reading ] = 50;
      }

      Column aColumn = sheetView.Columns[ ( int )eDigitalIOsGridCol.Path ];
      Cell headerCell = sheetView.ColumnHeader.Cells[ 0, ( int )eDigitalIOsGridCol.Path ];
      headerCell.HorizontalAlignment = CellHorizontalAlignment.Center;
      headerCell.VerticalAlignment = CellVerticalAlignment.Center;
      headerCell.Value = CUtil.GetLocalizedEnumText( eDigitalIOsGridCol.Path );
      cellType = new TextCellType();
      cellType.ReadOnly = true;
      cellType.Static = true;
      aColumn.CellType = cellType;
      aColumn.VerticalAlignment = CellVerticalAlignment.Center;
      aColumn.Width = colWidths[ ( int )eDigitalIOsGridCol.Path ];
      // Path and Type use MergePolicy.Always, so adjacent cells with equal text are drawn merged
      // and repeated paths appear once.
      aColumn.MergePolicy = MergePolicy.Always;

      aColumn = sheetView.Columns[ ( int )eDigitalIOsGridCol.Type ];
      headerCell = sheetView.ColumnHeader.Cells[ 0, ( int )eDigitalIOsGridCol.Type ];
      headerCell.HorizontalAlignment = CellHorizontalAlignment.Center;
      headerCell.VerticalAlignment = CellVerticalAlignment.Center;
      headerCell.Value = CUtil.GetLocalizedEnumText( eDigitalIOsGridCol.Type );
      cellType = new TextCellType();
      cellType.ReadOnly = true;
      cellType.Static = true;
      aColumn.CellType = cellType;
      aColumn.VerticalAlignment = CellVerticalAlignment.Center;
      aColumn.Width = colWidths[ ( int )eDigitalIOsGridCol.Type ];
      aColumn.MergePolicy = MergePolicy.Always;

      // Name is the only column with an editable text cell type; editing is still guarded by locks
      // and cell tags.
      aColumn = sheetView.Columns[ ( int )eDigitalIOsGridCol.Name ];
      headerCell = sheetView.ColumnHeader.Cells[ 0, ( int )eDigitalIOsGridCol.Name ];
      headerCell.HorizontalAlignment = CellHorizontalAlignment.Center;
      headerCell.VerticalAlignment = CellVerticalAlignment.Center;
      headerCell.Value = CUtil.GetLocalizedEnumText( eDigitalIOsGridCol.Name );
      cellType = new TextCellType();
      aColumn.CellType = cellType;
      aColumn.VerticalAlignment = CellVerticalAlignment.Center;
      aColumn.Width = colWidths[ ( int )eDigitalIOsGridCol.Name ];

      aColumn = sheetView.Columns[ ( int )eDigitalIOsGridCol.Source ];
      headerCell = sheetView.ColumnHeader.Cells[ 0, ( int )eDigitalIOsGridCol.Source ];
      headerCell.HorizontalAlignment = CellHorizontalAlignment.Center;
      headerCell.VerticalAlignment = CellVerticalAlignment.Center;
      headerCell.Value = CUtil.GetLocalizedEnumText( eDigitalIOsGridCol.Source );
      // Source and Settings cells use a popup text cell whose button opens EditSource or
      // EditSettings.
      textPopupCellType = new TextPopupCellType( m_Grid );
      textPopupCellType.Click += new EventHandler<EventArgs>( m_Grid_SourceCell_Click );
      aColumn.CellType = textPopupCellType;
      aColumn.VerticalAlignment = CellVerticalAlignment.Center;
      aColumn.Width = colWidths[ ( int )eDigitalIOsGridCol.Source ];

      aColumn = sheetView.Columns[ ( int )eDigitalIOsGridCol.Settings ];
      headerCell = sheetView.ColumnHeader.Cells[ 0, ( int )eDigitalIOsGridCol.Settings ];
      headerCell.HorizontalAlignment = CellHorizontalAlignment.Center;
      headerCell.VerticalAlignment = CellVerticalAlignment.Center;
      headerCell.Value = CUtil.GetLocalizedEnumText( eDigitalIOsGridCol.Settings );
      textPopupCellType = new TextPopupCellType( m_Grid );
      textPopupCellType.Click += new EventHandler<EventArgs>( m_Grid_SettingsCell_Click );
      aColumn.CellType = textPopupCellType;
      aColumn.VerticalAlignment = CellVerticalAlignment.Center;
      aColumn.Width = colWidths[ ( int )eDigitalIOsGridCol.Settings ];

      // Reading shows images only, with a fixed width of 50 that ignores the saved value and
      // cannot be resized; black background with green text.
      aColumn = sheetView.Columns[ ( int )eDigitalIOsGridCol.Reading ];
      headerCell = sheetView.ColumnHeader.Cells[ 0, ( int )eDigitalIOsGridCol.Reading ];
      headerCell.HorizontalAlignment = CellHorizontalAlignment.Center;
      headerCell.VerticalAlignment = CellVerticalAlignment.Center;
      headerCell.Value = Properties.Resources.LED_empty_green_16x16;
      imageTextCellType = new ImageTextCellType();
      imageTextCellType.ImagePosition = ImageTextCellType.eImagePosition.ImageOnly;
      aColumn.CellType = imageTextCellType;
      aColumn.HorizontalAlignment = CellHorizontalAlignment.Center;
      aColumn.VerticalAlignment = CellVerticalAlignment.Center;
      aColumn.Width = 50;
      aColumn.Resizable = false;
      aColumn.BackColor = Color.Black;
      aColumn.ForeColor = Color.FromArgb( 0, 192, 0 );

      #region Override standard settings from SELDAVIKHeaderRenderer (workaround)

      sheetView.ColumnHeader.Rows[ 0 ].Height *= 2;
      sheetView.RowHeader.Columns[ 0 ].HorizontalAlignment = CellHorizontalAlignment.Center;
      sheetView.RowHeader.Columns[ 0 ].VerticalAlignment = CellVerticalAlignment.Center;
      sheetView.RowHeader.Columns.Default.Resizable = false;
      sheetView.SheetCornerStyle.Locked = false;
      sheetView.SheetCornerStyle.Parent = "HeaderDefault";

      #endregion

      sheetView.SheetName = "Sheet1";
      sheetView.ReferenceStyle = ReferenceStyle.A1;

      // The sheet starts empty; rows are created later by SetSignalInGrid.
      sheetView.ClearRange( 0, 0, sheetView.RowCount, sheetView.ColumnCount, true );
      sheetView.RowCount = 0;
    }

    /// <summary>
    /// Focuses the text box item and selects its whole text.
    /// </summary>
    private static void FocusTextBoxItem( TextBoxItem tbi )
    {
      tbi.Focus();
      tbi.SelectionStart = 0;
      tbi.SelectionLength = tbi.Text.Length;
    }

    #region Calls to container

    /// <summary>
    /// These wrappers forward status and progress calls to the main form when one is set; a null
    /// text resets the status line.
    /// </summary>
    private void SetStatusText( string text = null )
    {
      if( m_frmMain != null )
        m_frmMain.SetStatusText( text );
    }

    private void InitProgress()
    {
      if( m_frmMain != null )
        m_frmMain.InitProgress();
    }

    private void ExitProgress()
    {
      if( m_frmMain != null )
        m_frmMain.ExitProgress();
    }

    private void SetProgress( int value )
    {
      if( m_frmMain != null )
        m_frmMain.SetProgress( value );
    }

    private void IncrementProgress( double value )
    {
      if( m_frmMain != null )
        m_frmMain.IncrementProgress( value );
    }

    /// <summary>
    /// Reports false when no delegate is injected.
    /// </summary>
    private bool IsThreadPaused()
    {
      return m_IsThreadPausedFunc != null &&
             ( bool )m_IsThreadPausedFunc();
    }

    private void PauseThread()
    {
      if( m_PauseThreadFunc != null )
        m_PauseThreadFunc();
    }

    private void ResumeThread()
    {
      if( m_ResumeThreadFunc != null )
        m_ResumeThreadFunc();
    }

    #endregion

    #endregion

    /// <summary>
    /// Sets the enabled and checked state of every ribbon and context item from the selection
    /// flags, the sources tree selection, the edit rights and whether the ribbon tab is active.
    /// </summary>
    internal void EnableButtons()
    {
      bool isEmpty = m_Grid.ActiveSheet.RowCount == 0;
      bool hasTreeNodeSelected = SourcesTreeView.SelectedNode != null;
      bool enableEditModule = m_AccessRights.EditModule;
      bool isTabChecked = m_RibbonTabItem != null && m_RibbonTabItem.Checked;

      // Name copy needs the Name column active and the ribbon tab checked; paste also needs text
      // on the clipboard and edit rights.
      bixCopySignalName.Enabled = m_Grid.ActiveSheet.ActiveColumnIndex == ( int )eDigitalIOsGridCol.Name &&
                                  isTabChecked;
      bixPasteSignalName.Enabled = bixCopySignalName.Enabled &&
                                   Clipboard.ContainsText() &&
                                   enableEditModule;

      biDIOSourceInfo.Enabled = m_SelectionStates.IsDigitalOut;
      biDIOSourceEdit.Enabled = m_SelectionStates.HasRowInSelectionDigitalOut &&
                                 enableEditModule;
      // Assigning a source needs a tree node, rows present, at least one output in the selection
      // and edit rights; the context item mirrors the ribbon button.
      biDIOAssignSource.Enabled = hasTreeNodeSelected &&
                                 !isEmpty &&
                                  m_SelectionStates.HasRowInSelectionDigitalOut &&
                                  enableEditModule;
      bixDIOAssignSource.Enabled = biDIOAssignSource.Enabled;

      biDIOSetIsochronousFlag.Enabled = m_SelectionStates.HasRowInSelectionNormalChannel && enableEditModule;
      biDIOClearIsochronousFlag.Enabled = m_SelectionStates.HasRowInSelectionIsochronousChannel && enableEditModule;
      // Copy and paste of whole signals are always disabled here, so the paste enabling done by
      // the copy handler lasts only until the next call.
      biDIOCopySignal.Enabled = false;
      biDIOPasteSignal.Enabled = false;
      bixDIOCopySignal.Enabled = biDIOCopySignal.Enabled;
      bixDIOPasteSignal.Enabled = biDIOPasteSignal.Enabled;

      biDIOPinInfo.Enabled = !isEmpty;
      biDIOPinEdit.Enabled = !isEmpty && enableEditModule;
      biDIOPinType.Enabled = biDIOPinEdit.Enabled;
      // In and Out are checked only for a selection of a single type, and an item is enabled only
      // when not checked, so choosing the current type is not offered.
      biDIOPinTypeIn.Checked = !m_SelectionStates.IsMultipleTypes &&
                               m_SelectionStates.IsDigitalIn;
      biDIOPinTypeOut.Checked = !m_SelectionStates.IsMultipleTypes &&
                                m_SelectionStates.IsDigitalOut;
      biDIOPinTypeIn.Enabled = !isEmpty && !biDIOPinTypeIn.Checked &&
                               enableEditModule;
      biDIOPinTypeOut.Enabled = !isEmpty && !biDIOPinTypeOut.Checked &&
                                enableEditModule;
      biDIOInputThresholdLow.Enabled = !isEmpty &&
                                       enableEditModule;
      biDIOInputThresholdHigh.Enabled = biDIOInputThresholdLow.Enabled;
      biDIOSetOutput.Enabled = !isEmpty &&
                                m_SelectionStates.HasRowInSelectionDigitalOut &&
                                enableEditModule;
      biDIOClearOutput.Enabled = biDIOSetOutput.Enabled;

      // The ribbon panel is disabled as a whole while the grid is empty.
      if( m_RibbonTabItem != null )
      {
        m_RibbonTabItem.Panel.Enabled = !isEmpty;
      }
    }

    /// <summary>
    /// Passed as a callback to CUtil.GetAllSelectedRows so a batch of type DigitalIO is opened for
    /// multi-row changes.
    /// </summary>
    private void MultipleSettingsBegin()
    {
      m_XDevices.MultipleSettingsBegin( BusinessTier.XDevices.eMultipleSettingsType.DigitalIO );
    }

    /// <summary>
    /// Closes a batch opened by MultipleSettingsBegin and either rebuilds the grid, restoring the
    /// active cell and the saved selection ranges, or just refreshes the row texts.
    /// </summary>
    private void MultipleSettingsEnd( SheetView sheetView, CellRange[] cellRanges, bool isRebuildGrid = true )
    {
      m_XDevices.MultipleSettingsEnd( false );
      SetProgress( 90 );

      if( isRebuildGrid )
      {
        int origRowNo = sheetView.ActiveRowIndex;
        int origColNo = sheetView.ActiveColumnIndex;
        ClearGrid();
        BuildActiveSignalList( GetSelectedTreeNodeUuids() );
        SetActiveCell( m_Grid, origRowNo, ( int )eDigitalIOsGridCol.Path, true );
        SetActiveCell( m_Grid, origRowNo, origColNo, true );
        if( cellRanges != null )
          foreach ( CellRange range in cellRanges )
            sheetView.AddSelection( range.Row, range.Column, range.RowCount, range.ColumnCount );
      }
      else
      {
        RefreshGrid();
      }
    }

    /// <summary>
    /// Makes a cell active, scrolls its row into the centre when it lies outside the viewport, and
    /// always recalculates selection states. With an empty grid nothing happens; with newRow cAll
    /// only the recalculation runs.
    /// </summary>
    private void SetActiveCell( FpSpread grid, int newRow, int newColumn, bool isNewSelection )
    {
      if( grid.ActiveSheet.RowCount == 0 )
        return;

      if( newRow != cAll )
      {
        if( isNewSelection )
          grid.ActiveSheet.ClearSelection();
        grid.ActiveSheet.SetActiveCell( newRow, newColumn, isNewSelection );

        if( newRow < grid.GetViewportTopRow( 0 ) ||
            newRow > grid.GetViewportBottomRow( 0 ) )
          grid.ShowRow( 0, newRow, VerticalPosition.Center );
      }

      m_Grid_Model_Selection_Changed( grid, new SheetSelectionModelEventArgs( newRow, newColumn, 1, 1 ) );
    }

    /// <summary>
    /// Shows only rows whose channel type matches the selected tab, then activates the first
    /// visible row in the first visible column. Example: on the DigitalIn tab, isSetIns is true and
    /// isSetOuts false, so output rows are hidden.
    /// </summary>
    private void SetSignalVisibility()
    {
      SheetView sheetView = m_Grid.ActiveSheet;
      if( sheetView.RowCount == 0 )
        return;

      bool isSetIns = tabiAll.IsSelected ||
                      tabiDigitalIns.IsSelected;
      bool isSetOuts = tabiAll.IsSelected ||
                       tabiDigitalOuts.IsSelected;
      int firstVisibleRowNo = cAll;
      for ( int rowNo = 0; rowNo < sheetView.RowCount; rowNo++ )
      {
        var signalData = sheetView.GetTag( rowNo, cAll ) as BusinessTier.SignalData;
        bool isDigitalIn = signalData.ChannelType == BusinessTier.SignalData.eChannelTypes.DigitalIn;
        bool isDigitalOut = signalData.ChannelType == BusinessTier.SignalData.eChannelTypes.DigitalOut;

        bool isVisible = ( isSetIns && isDigitalIn ) || ( isSetOuts && isDigitalOut );

        sheetView.SetRowVisible( rowNo, isVisible );
        // If no row remains visible, firstVisibleRowNo stays cAll and SetActiveCell only
        // recalculates selection states.
        if( isVisible && firstVisibleRowNo < 0 )
          firstVisibleRowNo = rowNo;
      }

      foreach ( Column column in sheetView.Columns )
        if( column.Visible )
        {
          SetActiveCell( m_Grid, firstVisibleRowNo, column.Index, true );
          break;
        }
    }

    /// <summary>
    /// Locks the Name, Source and Settings columns for users without edit rights.
    /// </summary>
    internal void SetColumnLocking()
    {
      SheetView sheetView = m_Grid.ActiveSheet;
      sheetView.Columns[ ( int )eDigitalIOsGridCol.Name ].Locked = !m_AccessRights.EditModule;
      sheetView.Columns[ ( int )eDigitalIOsGridCol.Source ].Locked = !m_AccessRights.EditModule;
      sheetView.Columns[ ( int )eDigitalIOsGridCol.Settings ].Locked = !m_AccessRights.EditModule;
    }

    /// <summary>
    /// Redraws all row contents through SetSignalInGrid. The measuring thread is paused only if it
    /// was running and resumed only in that case, so a caller that paused it keeps it paused.
    /// </summary>
    internal void RefreshGrid()
    {
      bool isThreadPaused = IsThreadPaused();
      if( !isThreadPaused )
        PauseThread();

      BusinessTier.XDevicesHelpers.SignalHelper.RefreshGridDisplay( m_Grid.ActiveSheet, SetSignalInGrid );

      if( !isThreadPaused )
        ResumeThread();
    }

    /// <summary>
    /// Same as RefreshGrid, restricted to the rows of one UUID.
    /// </summary>
    internal void RefreshGrid( ulong uuid )
    {
      bool isThreadPaused = IsThreadPaused();
      if( !isThreadPaused )
        PauseThread();

      BusinessTier.XDevicesHelpers.SignalHelper.RefreshGridDisplay( m_Grid.ActiveSheet, SetSignalInGrid, uuid );

      if( !isThreadPaused )
        ResumeThread();
    }

    private ICollection<ulong> GetSelectedTreeNodeUuids()
    {
      return m_SystemTreeView.GetCheckedTags<ulong>( ulong.MaxValue );
    }

    /// <summary>
    /// Shows the active row's connector in a read-only object dialog; read-only mode is switched
    /// off again in the finally block even if the dialog throws.
    /// </summary>
    private void ShowConnectorInfo()
    {
      SetStatusText( ctlChannelsContainer_Resources.Show_connector_information );

      var signalData = m_Grid.ActiveSheet.ActiveRow.Tag as BusinessTier.SignalData;
      try
      {
        m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
        m_XDevices.SetReadOnly( true );
        using ( frmDialogObjectInfo frmChInfo = new frmDialogObjectInfo( m_XDevices, m_XDevices.Connector.GetConnectorRefFromObject( signalData ) ) )
        {
          frmChInfo.Image = GetChannelImage( signalData );
          frmChInfo.Text = ctlChannelsContainer_Resources.Connector_information + " »" + signalData.ConnectorPath + "«";
          frmChInfo.ShowDialog( this );
        }
      }
      finally
      {
        if( m_XDevices != null )
          m_XDevices.SetReadOnly( false );
      }

      SetStatusText();
    }

    /// <summary>
    /// Shows the sensor of the active row in a read-only dialog, hiding the property names the
    /// business tier marks for info views.
    /// </summary>
    private void ShowChannelInfo()
    {
      SetStatusText( ctlDigitalIOsContainer_Resources.Show_pin_details );

      var signalData = m_Grid.ActiveSheet.ActiveRow.Tag as BusinessTier.SignalData;
      try
      {
        object sensor = m_XDevices.Sensor.GetSensorRefFromObject( signalData );
        m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
        m_XDevices.SetReadOnly( true );
        m_XDevices.AddHiddenPropertyNamesForInfo( sensor );
        using ( frmDialogObjectInfo frmChInfo = new frmDialogObjectInfo( m_XDevices, sensor ) )
        {
          frmChInfo.Image = GetChannelImage( signalData );
          frmChInfo.Text = ctlDigitalIOsContainer_Resources.Pin_information + " »" + signalData.ChannelPath + "«";
          frmChInfo.ShowDialog( this );
        }
      }
      finally
      {
        if( m_XDevices != null )
          m_XDevices.SetReadOnly( false );
      }

      SetStatusText();
    }

    private void ShowSourceInfo()
    {
      MessageBox.Show( this, @"ToDo: ShowSourceInfo() event handler", @"Source", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
    }

    private void EditSource()
    {
      MessageBox.Show( this, @"ToDo: EditSource() event handler", @"Source", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
    }

    /// <summary>
    /// Edits the settings of the active row's pin in a dialog on a cloned config object, so
    /// cancelling leaves the signal unchanged. Empty grids, pins that are off and users without
    /// edit rights are ignored.
    /// </summary>
    private void EditSettings()
    {
      if( m_Grid.ActiveSheet.RowCount == 0 )
        return;

      var signalData = m_Grid.ActiveSheet.ActiveRow.Tag as BusinessTier.SignalData;
      if( signalData.IsOff )
        return;

      if( !m_AccessRights.EditModule )
        return;

      SheetView sheetView = m_Grid.ActiveSheet;
      int origRowNo = sheetView.ActiveRowIndex;
      sheetView.ClearSelection();

      try
      {
        using ( frmDialogEditObject form = new frmDialogEditObject( m_XDevices ) )
        {
          form.HelpRequested += new HelpEventHandler( m_frmMain.frmMain_HelpRequested );
          form.HelpButton = true;
          form.BackColor = BackColor;
          form.Text = string.Format( ctlDigitalIOsContainer_Resources.Digital_IO_pin_settings_0, signalData.ChannelPath );
          form.InfoText = string.Format( ctlDigitalIOsContainer_Resources.Edit_the_settings_of_0, signalData.SignalName );
          form.Image = GetChannelImage( signalData );

          // Read-only and hidden property lists are reset, then filled for this config object
          // before the dialog binds it.
          object config = m_XDevices.Sensor.CloneEditObject( signalData );
          m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
          m_XDevices.SetReadOnly( false );
          m_XDevices.AddReadOnlyPropertyNames( config );
          m_XDevices.AddHiddenPropertyNamesForEdit( config );
          form.Object = config;
          form.ExpandAll = true;

          if( form.Object != null )
            form.ShowDialog( this );

          // Only an accepted dialog writes the config back; row visibility is recomputed
          // afterwards because it depends on the channel type.
          if( !form.IsCanceled && form.Object != null )
          {
            m_XDevices.Sensor.SetDigitalIOPin( signalData, config, origRowNo, SetSignalInGrid );
            SetSignalVisibility();
          }
          form.Object = null;
          form.ExpandAll = false;
        }
      }
      finally
      {
        // Always clears the property lists and reselects the Settings cell of the original row,
        // even after exceptions.
        if( m_XDevices != null )
          m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
        SetActiveCell( m_Grid, origRowNo, ( int )eDigitalIOsGridCol.Settings, true );
      }

      SetStatusText();
    }

    /// <summary>
    /// Removes the source reference of every selected signal that is not off, with progress shown
    /// and the measuring thread paused. The batch, when opened, ends without a grid rebuild.
    /// </summary>
    private void RemoveSourcesInSelection()
    {
      SheetView sheetView = m_Grid.ActiveSheet;
      if( sheetView.RowCount == 0 )
        return;

      int origRowNo = sheetView.ActiveRowIndex;
      int origColNo = sheetView.ActiveColumnIndex;

      m_XDevices.ShowAlert( null );
      CUtil.SetWaitCursor( this );
      SetStatusText( "Remove source" );
      InitProgress();

      PauseThread();

      CellRange[] cellRanges = CUtil.GetAllSelectedCellRanges( sheetView );
      List<Row> rows = new List<Row>( CUtil.GetAllSelectedRows( sheetView, cellRanges, MultipleSettingsBegin ) );
      bool isMultipleSettings = m_XDevices.IsDoMultipleSettings;
      // 12 percent is reserved outside the loop; e.g. 4 rows give steps of 22 each, so the loop
      // reaches 88 before progress is set to 100.
      double steps = ( 100 - 12 ) / ( double )rows.Count;
      foreach ( Row row in rows )
      {
        var signalData = row.Tag as BusinessTier.SignalData;
        if( signalData != null &&
            !signalData.IsOff )
        {
          m_XDevices.Signal.RemoveSignalReference( signalData, row.Index, SetSignalInGrid, BusinessTier.XDevicesHelpers.SignalHelper.eSourceAction.Replace );
        }
        IncrementProgress( steps );
      }

      SetProgress( 100 );
      if( isMultipleSettings )
        MultipleSettingsEnd( sheetView, cellRanges, false );

      ResumeThread();

      SetStatusText();
      CUtil.SetDefaultCursor( this );
      ExitProgress();
    }

    /// <summary>
    /// Looks up the sensor image of a signal in the sources tree's image list; an unknown key gives
    /// null. The Tag "with_background" marks the image for the dialog that receives it.
    /// </summary>
    private Image GetChannelImage( BusinessTier.SignalData signalData )
    {
      Image image = null;

      string imageKey = signalData.SensorImageKey;
      image = SourcesTreeView.ImageList.Images[ imageKey ];

      if( image != null )
        image.Tag = "with_background";

      return image;
    }

    /// <summary>
    /// Sets the source reference of the active row from a tree tag, which is either a SignalData
    /// selected in the tree or the data object of a drag. Only the active row is changed.
    /// </summary>
    private void SetSignalRefsInSelection( SheetView sheetView, object treeTag )
    {
      bool cancelled = false;
      bool tripDone = false;
      bool setTrigger = false;
      BusinessTier.SignalData treeSignalData = null;
      CellRange[] cellRanges = null;

      if( treeTag == null )
        return;

      if( sheetView.RowCount == 0 )
        return;

      int origRowNo = sheetView.ActiveRowIndex;
      int origColNo = sheetView.ActiveColumnIndex;

      m_XDevices.ShowAlert( null );
      CUtil.SetWaitCursor( this );
      SetStatusText( ctlDigitalIOsContainer_Resources.Set_signal_reference );
      InitProgress();

      PauseThread();

      // A drag passes an IDataObject, whose tree node is read with GetTreeNode; any other tag
      // leaves treeSignalData null and shows a warning.
      if( treeTag is BusinessTier.SignalData )
        treeSignalData = treeTag as BusinessTier.SignalData;
      else if( treeTag is IDataObject )
        treeSignalData = GetTreeNode( treeTag as IDataObject ).Tag as BusinessTier.SignalData;

      // Sensor node or error selected ?
      if( treeSignalData == null )
      {
        CUtil.ShowMsgBox( ctlDigitalIOsContainer_Resources.Unable_to_set_the_signal_reference_source_object_not_found, ctlDigitalIOsContainer_Resources.Set_signal_reference, eMsgBoxButtons.OkOnly, MessageBoxIcon.Warning );
        ResumeThread();
        SetStatusText();
        CUtil.SetDefaultCursor( this );
        ExitProgress();
        return;
      }
      m_XDevices.ShowAlert( null );

      IncrementProgress( 5 );

      var signalData = sheetView.ActiveRow.Tag as BusinessTier.SignalData;

      if( treeSignalData != null )
      {
        // A source that is not available for isochronous transfer and belongs to another UUID
        // triggers an alert; the log copy is written in English by switching the resource culture
        // and then resetting it to the UI culture.
        if( !treeSignalData.IsRtAvailable &&
            signalData.UUID != treeSignalData.UUID )
        {
          ctlDigitalIOsContainer_Resources.Culture = CUtil.English;
          CUtil.WriteLog(CUtil.eTraceType.cAppFlow, 0, ctlDigitalIOsContainer_Resources.The_signal_reference_is_not_set_for_isochronous_data_transfer );
          ctlDigitalIOsContainer_Resources.Culture = null;
          m_XDevices.ShowAlert( ctlDigitalIOsContainer_Resources.The_signal_reference_is_not_set_for_isochronous_data_transfer );
        }
        // The result of SetSignalRef goes into cancelled.
        cancelled |= SetSignalRef( sheetView, sheetView.ActiveRowIndex, signalData, treeSignalData );
      }

      SetProgress( 90 );

      // any cell changed ?
      if( tripDone |
          setTrigger |
          cancelled )
      {
        // Any reported change re-runs the main form's system tree selection handling and restores
        // the active cell.
        m_frmMain.PerformSystemTreeAfterSelect();

        SetActiveCell( m_Grid, origRowNo, origColNo, true );
        if( tripDone | setTrigger )
          if( !cancelled )
            foreach ( CellRange range in cellRanges )
              sheetView.AddSelection( range.Row, range.Column, range.RowCount, range.ColumnCount );
      }

      SetProgress( 100 );

      if( !tripDone &&
          !setTrigger &&
          !cancelled )
        ResumeThread();

      SetStatusText();
      CUtil.SetDefaultCursor( this );
      ExitProgress();
    }

    /// <summary>
    /// Extracts the dragged tree node from drag data, or returns null when neither node format is
    /// present.
    /// </summary>
    private static DevComponents.AdvTree.Node GetTreeNode( IDataObject data )
    {
      DevComponents.AdvTree.Node theNode = null;

      // Dragged nodes may be stored under the base Node type or under SELDAVIKAdvTreeNode, so both
      // formats are tried.
      if( data.GetDataPresent( typeof( DevComponents.AdvTree.Node ) ) )
        theNode = data.GetData( typeof( DevComponents.AdvTree.Node ) ) as DevComponents.AdvTree.Node;
      else if( data.GetDataPresent( typeof( SELDAVIKAdvTreeNode ) ) )
        theNode = data.GetData( typeof( SELDAVIKAdvTreeNode ) ) as DevComponents.AdvTree.Node;

      return theNode;
    }

    /// <summary>
    /// Hidden rows are skipped unless their signal is off; the use-source-name option decides
    /// whether the channel takes the source's name.
    /// </summary>
    private bool SetSignalRef( SheetView sheetView, int rowNo, BusinessTier.SignalData signalData, BusinessTier.SignalData sourceSignalData )
    {
      if( ( !sheetView.Rows[ rowNo ].Visible ) &&
          !signalData.IsOff )
        return false;

      return m_XDevices.Signal.SetSignalReference( signalData, sourceSignalData, null, false, biDIOUseSourceName.Checked, rowNo, SetSignalInGrid );
    }

    /// <summary>
    /// Sets or clears the isochronous flag of every selected signal with progress and the measuring
    /// thread paused, then refreshes row visibility, the source tree and the button states.
    /// </summary>
    private void SetIsochronousFlagInSelection( SheetView sheetView, bool isSet )
    {
      if( sheetView.RowCount == 0 )
        return;

      CUtil.SetWaitCursor( this );
      if( isSet )
        SetStatusText( ctlChannelsContainer_Resources.Activate_isochronous_data_transfer );
      else
        SetStatusText( ctlChannelsContainer_Resources.Deactivate_isochronous_data_transfer );
      InitProgress();

      PauseThread();

      CellRange[] cellRanges = CUtil.GetAllSelectedCellRanges( sheetView );
      List<Row> rows = new List<Row>( CUtil.GetAllSelectedRows( sheetView, cellRanges, MultipleSettingsBegin ) );
      bool isMultipleSettings = m_XDevices.IsDoMultipleSettings;
      // 10 percent is reserved; e.g. 3 rows give steps of 30, reaching 90 before the final 100.
      double steps = ( 100 - 10 ) / ( double )rows.Count;
      foreach ( Row row in rows )
      {
        var signalData = row.Tag as BusinessTier.SignalData;
        if( signalData != null )
        {
          m_XDevices.Signal.SetIsochronousFlag( signalData, isSet, row.Index, SetSignalInGrid );
        }
        IncrementProgress( steps );
      }

      if( isMultipleSettings )
        MultipleSettingsEnd( sheetView, cellRanges, false );

      SetProgress( 100 );

      // Without a batch, row visibility and the active cell are restored here; with a batch,
      // MultipleSettingsEnd refreshed the grid.
      if( !isMultipleSettings )
      {
        int origRowNo = sheetView.ActiveRowIndex;
        int origColNo = sheetView.ActiveColumnIndex;
        SetSignalVisibility();
        SetActiveCell( m_Grid, origRowNo, ( int )eDigitalIOsGridCol.Path, true );
        SetActiveCell( m_Grid, origRowNo, origColNo, true );
      }
      // The tree is rebuilt because its iso-only filter depends on the flags just changed.
      BuildSourceTopology();

      m_Grid_Model_Selection_Changed( m_Grid, new SheetSelectionModelEventArgs( sheetView.ActiveRowIndex, sheetView.ActiveColumnIndex, 1, 1 ) );

      EnableButtons();

      ResumeThread();
      SetStatusText();
      CUtil.SetDefaultCursor( this );
      ExitProgress();
    }

    /// <summary>
    /// Merges this control's ribbon bars into the host ribbon and returns the resulting tab. The
    /// handler is removed from a previous tab first so it is never attached twice.
    /// </summary>
    public RibbonTabItem InjectRibbonTab( RibbonControl ribbon )
    {
      if( ribbon == null )
        return null;

      if( m_RibbonTabItem != null )
        m_RibbonTabItem.CheckedChanged -= new EventHandler( Tab_CheckedChanged );
      m_RibbonControl = ribbon;
      ribbonBarMergeContainer1.MergeRibbonBars( ribbon );
      m_RibbonTabItem = ribbonBarMergeContainer1.RibbonTabItem;
      // The new tab starts unchecked; checking it later runs Tab_CheckedChanged.
      m_RibbonTabItem.Checked = false;
      // this is needed to create the custom designer tabs
      m_RibbonTabItem.Panel.PerformLayout();
      m_RibbonTabItem.CheckedChanged += new EventHandler( Tab_CheckedChanged );

      // this is necessary to be alerted if a new digital out source is selected
      m_XDevices.ListTree.DigitalIOSignalDataSetter = SetSignalInGrid;

      EnableButtons();

      return m_RibbonTabItem;
    }

    /// <summary>
    /// Reverses InjectRibbonTab: unregisters the row setter and tab handler and removes the merged
    /// bars.
    /// </summary>
    public void RejectRibbonTab( RibbonControl ribbon )
    {
      if( ribbon == null )
        return;

      // unregister setter
      m_XDevices.ListTree.DigitalIOSignalDataSetter = null;

      if( m_RibbonTabItem != null )
        m_RibbonTabItem.CheckedChanged -= new EventHandler( Tab_CheckedChanged );
      m_RibbonControl = null;
      m_RibbonTabItem = null;

      ribbonBarMergeContainer1.RemoveMergedRibbonBars( ribbon );
    }

    /// <summary>
    /// Moves the sources panel into the given dock container and renames the dock item to
    /// "Sources", keeping its old text in the item's Tag. Does nothing if the panel is already away
    /// from its original parent.
    /// </summary>
    public void InjectDigitalIOsTreeView( PanelDockContainer pnlDC, DockContainerItem dci )
    {
      if( pnlSources.Parent != pnlSources.Tag as Control )
        return;

      pnlDC.Controls.Add( pnlSources );
      pnlSources.Dock = DockStyle.Fill;
      SourcesTreeView.NodeDoubleClick += SourcesTreeView_NodeDoubleClick;

      dci.Tag = dci.Text;
      dci.Text = ctlDigitalIOsContainer_Resources.Sources;

      if( !pnlSources.Visible )
        pnlSources.Visible = true;
    }

    /// <summary>
    /// Moves the sources panel back to its original parent, docked left and hidden, and restores
    /// the dock item's text. Does nothing if the panel was never moved.
    /// </summary>
    public void RejectDigitalIOsTreeView( PanelDockContainer pnlDC, DockContainerItem dci )
    {
      if( pnlSources.Parent == pnlSources.Tag as Control )
        return;

      SourcesTreeView.NodeDoubleClick -= SourcesTreeView_NodeDoubleClick;
      pnlDC.Controls.Remove( pnlSources );
      pnlSources.Parent = pnlSources.Tag as Control;
      pnlSources.Dock = DockStyle.Left;

      dci.Text = dci.Tag as string;

      if( pnlSources.Visible )
        pnlSources.Visible = false;
    }

    /// <summary>
    /// Applies renderer colours to the grid and picks the alternating row colour: (235, 240, 245)
    /// for the Office 2010 blue style, otherwise (240, 240, 240). Rows without a Tag take the
    /// column header's back colour.
    /// </summary>
    public void SetColors( Office2007Renderer renderer )
    {
      CUtil.SetGridColor( m_Grid, renderer );
      // alternating gray scale
      m_AlternatingGridBackColor = Color.FromArgb( 240 - ( StyleManager.Style == eStyle.Office2010Blue ? 5 : 0 ), 240, 240 + ( StyleManager.Style == eStyle.Office2010Blue ? 5 : 0 ) );

      // running in design mode?
      if( renderer == null )
        return;

      var sheetView = m_Grid.ActiveSheet;
      foreach ( Row row in m_Grid.ActiveSheet.Rows )
      {
        if( row.Tag == null )
          sheetView.Cells[ row.Index, 0, row.Index, sheetView.ColumnCount - 1 ].BackColor = sheetView.ColumnHeader.DefaultStyle.BackColor;
      }
    }

    /// <summary>
    /// Stores column widths as integers joined by semicolons, e.g. "140;50;90;255;200;50", for
    /// InitSheetView to read back.
    /// </summary>
    public void SaveSettings()
    {
      if( m_Grid != null )
      {
        string widths = string.Empty;
        foreach ( Column column in m_Grid.ActiveSheet.Columns )
        {
          if( widths.Length > 0 )
            widths += ";";
          widths += ( ( int )column.Width ).ToString();
        }
        Properties.Settings.Default.DigitalIOsGridColumnWidths = widths;
      }
    }

    /// <summary>
    /// Rebuilds the source tree, brings the control and its ribbon panel to the front, and resumes
    /// the measuring thread.
    /// </summary>
    public void ShowContainer( NodeCollection systemTreeViewNodes, bool isClosing )
    {
      BuildSourceTopology();

      if( !Visible )
        Visible = true;
      BringToFront();

      if( m_RibbonTabItem != null )
        m_RibbonTabItem.Panel.BringToFront();

      ResumeThread();
    }

    /// <summary>
    /// Removes all rows and recalculates button states; an empty grid is left as is.
    /// </summary>
    public void ClearGrid()
    {
      SheetView sheetView = m_Grid.ActiveSheet;
      if( sheetView.RowCount == 0 )
        return;

      sheetView.ClearRange( 0, 0, sheetView.RowCount, sheetView.ColumnCount, true );
      sheetView.RowCount = 0;
      m_Grid.Refresh();
      m_Grid_Model_Selection_Changed( null, new SheetSelectionModelEventArgs( cAll, cAll, 0, 0 ) );
    }

    /// <summary>
    /// Rebuilds the grid rows for the given UUIDs through SetSignalInGrid and recreates the reading
    /// cells. Layout stays suspended meanwhile, which also makes GetSingleshotValues skip updates.
    /// </summary>
    public void BuildActiveSignalList( ICollection<ulong> uuids )
    {
      m_Grid.SuspendLayout();

      m_XDevices.ListTree.BuildActiveDigitalIOSignalList( uuids, SetSignalInGrid );
      m_frmMain.InitReadingDatas( m_Grid.ActiveSheet, ( int )eDigitalIOsGridCol.Reading, out m_ReadingDatas );

      m_Grid.ResumeLayout();
      SetSignalVisibility();
      m_Grid_Model_Selection_Changed( null, new SheetSelectionModelEventArgs( cAll, cAll, 0, 0 ) );
    }

    /// <summary>
    /// Rebuilds the sources tree from the system tree for the active signal, then applies the
    /// iso-only and checked-modules filters, expands everything and reselects the previous node by
    /// name.
    /// </summary>
    public void BuildSourceTopology()
    {
      if( m_SystemTreeView == null )
        return;

      SELDAVIKAdvTree tree = SourcesTreeView;
      string selectedNodeName = string.Empty;
      if( tree.SelectedNode != null )
        selectedNodeName = tree.SelectedNode.Name;

      tree.BeginUpdate();

      m_XDevices.ListTree.BuildSourceSignalsTopologyTree( m_SystemTreeView.Nodes, tree.Nodes, 0, m_SelectionStates.SignalData0, BusinessTier.XDevicesHelpers.SignalHelper.eConnectorOffInputType.DigitalOut, null );

      if( cbTreeShowIsoOnly.Checked )
        BusinessTier.XDevicesHelpers.ListTreeHelper.RemoveSignalsNotIso( tree.Nodes, m_SelectionStates.SignalData0?.UUID ?? 0 );

      if( !cbTreeShowAllModules.Checked )
      {
        // keep only those nodes with signals in checked modules
        BusinessTier.XDevicesHelpers.ListTreeHelper.RemoveSignalsNotChecked( tree.Nodes, m_SystemTreeView.GetCheckedTags<ulong>( 0 ) );

        // topology trees always contain all checked modules, so remove those signals which are not connected to the current source
        if( m_SelectionStates.SignalData0 != null )
          BusinessTier.XDevicesHelpers.ListTreeHelper.RemoveSignalsNotInTopology( tree.Nodes, m_SelectionStates.SignalData0.UUID );
      }

      tree.ExpandAll();

      tree.EndUpdate();
      CUtil.SelectNodeAndEnsureVisible( tree, selectedNodeName );
    }

    /// <summary>
    /// Selects the Name cell of the given digital I/O signal, switching to the All tab first when
    /// the current tab would hide its row. Non-digital signals and signals without a row are
    /// ignored.
    /// </summary>
    public void JumpToSignal( BusinessTier.SignalData signalData )
    {
      if( signalData.IsDigitalIO )
      {
        // switch tabs?
        if( tabiDigitalIns.IsSelected &&
            signalData.IsDigitalOutChannel )
          tabStripDigitalIOs.SelectedTab = tabiAll;
        else if( tabiDigitalOuts.IsSelected &&
                 signalData.IsDigitalInChannel )
          tabStripDigitalIOs.SelectedTab = tabiAll;

        Row row = m_Grid.ActiveSheet.GetRowFromTag( null, signalData );
        if( row != null )
          SetActiveCell( m_Grid, row.Index, ( int )eDigitalIOsGridCol.Name, true );
      }
    }

    /// <summary>
    /// Row setter called by the business tier to create or update one grid row. Negative row
    /// numbers are ignored.
    /// </summary>
    private void SetSignalInGrid( int rowNo, BusinessTier.SignalData signalData )
    {
      if( rowNo < 0 )
        return;

      bool isChannelSource = signalData.IsDigitalOutChannel;
      SheetView sheetView = m_Grid.ActiveSheet;
      // Styling happens only when the row is new. A UUID change from the previous row adds a
      // separator border and toggles the band colour; e.g. UUIDs A, A, B, B, C give rows 0 and 1
      // plain, 2 and 3 alternating, and 4 plain again.
      if( sheetView.RowCount < rowNo + 1 )
      {
        sheetView.RowCount = rowNo + 1;
        if( rowNo > 0 )
        {
          if( ( sheetView.Rows[ rowNo - 1 ].Tag as BusinessTier.SignalData ).UUID != signalData.UUID )
          {
            if( m_GridModuleSeparatorBorder == null )
              m_GridModuleSeparatorBorder = new LineBorder( sheetView.HorizontalGridLine.ShadowColor, 1, false, true, false, false );
            sheetView.Rows[ rowNo ].Border = m_GridModuleSeparatorBorder;
            if( m_GridBackColor.IsEmpty )
              m_GridBackColor = m_AlternatingGridBackColor;
            else
              m_GridBackColor = Color.Empty;
          }
        }
        else
        {
          m_GridBackColor = Color.Empty;
        }
        if( !m_GridBackColor.IsEmpty )
        {
          sheetView.Rows[ rowNo ].BackColor = m_GridBackColor;
          // The Reading cell keeps its black background inside coloured bands.
          sheetView.Cells[ rowNo, ( int )eDigitalIOsGridCol.Reading ].BackColor = Color.Black;
        }
      }

      string sourceText = signalData.SourceText;
      string uuidStr = signalData.UuidInHex12;
      bool isUOff = false;
      bool isNoSensor = false;
      bool isIncompatible = false;
      // Only digital outputs have their source reference resolved to display text, which also
      // reports whether the source is off, missing a sensor or incompatible.
      if( !string.IsNullOrEmpty( sourceText ) &&
          isChannelSource )
      {
        sourceText = m_XDevices.Signal.GetSourceTextFromRef( sourceText, uuidStr, ref isUOff, ref isNoSensor, ref isIncompatible );
      }

      sheetView.Cells[ rowNo, ( int )eDigitalIOsGridCol.Path ].Value = signalData.GridPath;
      sheetView.Cells[ rowNo, ( int )eDigitalIOsGridCol.Name ].Value = signalData.SignalName;
      // The Name cell's Tag is true for users without edit rights; the edit and paste handlers
      // treat it as a lock.
      sheetView.Cells[ rowNo, ( int )eDigitalIOsGridCol.Name ].Tag = !m_AccessRights.EditModule;
      sheetView.Cells[ rowNo, ( int )eDigitalIOsGridCol.Type ].Value = signalData.ConnectorTypeAsString;
      sheetView.Cells[ rowNo, ( int )eDigitalIOsGridCol.Type ].Tag = signalData.ChannelType;
      sheetView.Cells[ rowNo, ( int )eDigitalIOsGridCol.Source ].Value = sourceText;
      // Source text turns bold when the source is off or has no sensor; Settings turns bold for
      // channels available for isochronous transfer.
      sheetView.Cells[ rowNo, ( int )eDigitalIOsGridCol.Source ].Font = !isUOff && !isNoSensor ? null : m_GridFontBold;
      sheetView.Cells[ rowNo, ( int )eDigitalIOsGridCol.Settings ].Value = signalData.DigitalIOPinSettingsText;
      sheetView.Cells[ rowNo, ( int )eDigitalIOsGridCol.Settings ].Font = !signalData.IsRtAvailable ? null : m_GridFontBold;

      // Set last; all row-based lookups, such as the selection states and GetTag with cAll, read
      // the signal from here.
      sheetView.Rows[ rowNo ].Tag = signalData;
    }
  }
}

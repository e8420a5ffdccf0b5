using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
  partial class DigitalIOsContainer
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
      if( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( DigitalIOsContainer ) );
      this.imglToolBar = new System.Windows.Forms.ImageList( this.components );
      this.barDIOChannel = new DevComponents.DotNetBar.RibbonBar();
      this.biDIOPinInfo = new DevComponents.DotNetBar.ButtonItem();
      this.biDIOPinEdit = new DevComponents.DotNetBar.ButtonItem();
      this.biDIOPinType = new DevComponents.DotNetBar.ButtonItem();
      this.biDIOPinTypeIn = new DevComponents.DotNetBar.ButtonItem();
      this.biDIOPinTypeOut = new DevComponents.DotNetBar.ButtonItem();
      this.barDIOSignal = new DevComponents.DotNetBar.RibbonBar();
      this.biSpacer = new DevComponents.DotNetBar.ButtonItem();
      this.itemContainer3 = new DevComponents.DotNetBar.ItemContainer();
      this.biDIOSetIsochronousFlag = new DevComponents.DotNetBar.ButtonItem();
      this.biDIOClearIsochronousFlag = new DevComponents.DotNetBar.ButtonItem();
      this.biDIOCopySignal = new DevComponents.DotNetBar.ButtonItem();
      this.biDIOPasteSignal = new DevComponents.DotNetBar.ButtonItem();
      this.barDIOSource = new DevComponents.DotNetBar.RibbonBar();
      this.biDIOSourceInfo = new DevComponents.DotNetBar.ButtonItem();
      this.biDIOSourceEdit = new DevComponents.DotNetBar.ButtonItem();
      this.biDIOAssignSource = new DevComponents.DotNetBar.ButtonItem();
      this.biDIOSourceOptions = new DevComponents.DotNetBar.ButtonItem();
      this.biDIOUseSourceName = new DevComponents.DotNetBar.ButtonItem();
      this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
      this.tabiAll = new DevComponents.DotNetBar.TabItem( this.components );
      this.tabiDigitalIns = new DevComponents.DotNetBar.TabItem( this.components );
      this.tabiDigitalOuts = new DevComponents.DotNetBar.TabItem( this.components );
      this.cbTreeShowIsoOnly = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.cbTreeShowAllModules = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.biDIOInputThreshold = new DevComponents.DotNetBar.ButtonItem();
      this.biDIOInputThresholdLow = new DevComponents.DotNetBar.ButtonItem();
      this.biDIOInputThresholdHigh = new DevComponents.DotNetBar.ButtonItem();
      this.superTooltip2 = new DevComponents.DotNetBar.SuperTooltip();
      this.superTooltip3 = new DevComponents.DotNetBar.SuperTooltip();
      this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
      this.bixDIOSourcesContext = new DevComponents.DotNetBar.ButtonItem();
      this.bixDIOAssignSource = new DevComponents.DotNetBar.ButtonItem();
      this.bixDIOPathContext = new DevComponents.DotNetBar.ButtonItem();
      this.bixConnectorBlinkLed = new DevComponents.DotNetBar.ButtonItem();
      this.bixDIOPinTypeContext = new DevComponents.DotNetBar.ButtonItem();
      this.bixDIOPinTypeIn = new DevComponents.DotNetBar.ButtonItem();
      this.bixDIOPinTypeOut = new DevComponents.DotNetBar.ButtonItem();
      this.bixSignalNameContext = new DevComponents.DotNetBar.ButtonItem();
      this.bixCopySignalName = new DevComponents.DotNetBar.ButtonItem();
      this.bixPasteSignalName = new DevComponents.DotNetBar.ButtonItem();
      this.bixDIOSourceContext = new DevComponents.DotNetBar.ButtonItem();
      this.bixDIOSourceRemove = new DevComponents.DotNetBar.ButtonItem();
      this.bixDIOSettingsContext = new DevComponents.DotNetBar.ButtonItem();
      this.bixDIOPinEdit = new DevComponents.DotNetBar.ButtonItem();
      this.bixDIOPinInfo = new DevComponents.DotNetBar.ButtonItem();
      this.bixDIOSetIsochronousFlag = new DevComponents.DotNetBar.ButtonItem();
      this.bixDIOClearIsochronousFlag = new DevComponents.DotNetBar.ButtonItem();
      this.bixDIOCopySignal = new DevComponents.DotNetBar.ButtonItem();
      this.bixDIOPasteSignal = new DevComponents.DotNetBar.ButtonItem();
      this.tabStripDigitalIOs = new DevComponents.DotNetBar.TabStrip();
      this.pnlSources = new System.Windows.Forms.Panel();
      this.SourcesTreeView = new SELDAVIK.QuantumX_Assistant.GUI.UserControls.SELDAVIKAdvTreeList();
      this.colName = new DevComponents.AdvTree.ColumnHeader();
      this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
      this.elementStyleNormal = new DevComponents.DotNetBar.ElementStyle();
      this.elementStyleSelected = new DevComponents.DotNetBar.ElementStyle();
      this.elementStyleNormalBold = new DevComponents.DotNetBar.ElementStyle();
      this.elementStyleSelectedBold = new DevComponents.DotNetBar.ElementStyle();
      this.pnlSourcesTitle = new DevComponents.DotNetBar.PanelEx();
      this.btnTreeCollapseAll = new DevComponents.DotNetBar.ButtonX();
      this.btnTreeExpandAll = new DevComponents.DotNetBar.ButtonX();
      this.ribbonBarMergeContainer1 = new DevComponents.DotNetBar.RibbonBarMergeContainer();
      this.barDIOModule = new DevComponents.DotNetBar.RibbonBar();
      this.biOutConnectorOptions = new DevComponents.DotNetBar.ButtonItem();
      this.barDIOOutput = new DevComponents.DotNetBar.RibbonBar();
      this.biDIOSetOutput = new DevComponents.DotNetBar.ButtonItem();
      this.biDIOClearOutput = new DevComponents.DotNetBar.ButtonItem();
      ( ( System.ComponentModel.ISupportInitialize )( this.contextMenuBar1 ) ).BeginInit();
      this.pnlSources.SuspendLayout();
      ( ( System.ComponentModel.ISupportInitialize )( this.SourcesTreeView ) ).BeginInit();
      this.pnlSourcesTitle.SuspendLayout();
      this.ribbonBarMergeContainer1.SuspendLayout();
      this.SuspendLayout();
      // 
      // imglToolBar
      // 
      this.imglToolBar.ImageStream = ( ( System.Windows.Forms.ImageListStreamer )( resources.GetObject( "imglToolBar.ImageStream" ) ) );
      this.imglToolBar.TransparentColor = System.Drawing.Color.Transparent;
      this.imglToolBar.Images.SetKeyName( 0, "Info" );
      this.imglToolBar.Images.SetKeyName( 1, "Edit" );
      this.imglToolBar.Images.SetKeyName( 2, "Paste" );
      this.imglToolBar.Images.SetKeyName( 3, "Copy" );
      this.imglToolBar.Images.SetKeyName( 4, "Connector" );
      this.imglToolBar.Images.SetKeyName( 5, "ISO" );
      this.imglToolBar.Images.SetKeyName( 6, "ISOoff" );
      this.imglToolBar.Images.SetKeyName( 7, "AssignSignalReference" );
      this.imglToolBar.Images.SetKeyName( 8, "ClearPeakValue" );
      this.imglToolBar.Images.SetKeyName( 9, "Options" );
      this.imglToolBar.Images.SetKeyName( 10, "ZeroingClear" );
      this.imglToolBar.Images.SetKeyName( 11, "Zeroing" );
      this.imglToolBar.Images.SetKeyName( 12, "ClearIntegratorValue" );
      // 
      // barDIOChannel
      // 
      this.barDIOChannel.AutoOverflowEnabled = true;
      this.barDIOChannel.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.barDIOChannel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.barDIOChannel.ContainerControlProcessDialogKey = true;
      resources.ApplyResources( this.barDIOChannel, "barDIOChannel" );
      this.barDIOChannel.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Justify;
      this.barDIOChannel.Images = this.imglToolBar;
      this.barDIOChannel.ImageSize = DevComponents.DotNetBar.eBarImageSize.Small;
      this.barDIOChannel.ImagesLarge = this.imglToolBar;
      this.barDIOChannel.Items.AddRange( new DevComponents.DotNetBar.BaseItem[] {
            this.biDIOPinInfo,
            this.biDIOPinEdit,
            this.biDIOPinType} );
      this.barDIOChannel.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.barDIOChannel.Name = "barDIOChannel";
      this.barDIOChannel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.barDIOChannel.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.barDIOChannel.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.barDIOChannel.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Justify;
      // 
      // biDIOPinInfo
      // 
      this.biDIOPinInfo.ImageIndex = 0;
      this.biDIOPinInfo.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
      this.biDIOPinInfo.KeyTips = "PD";
      this.biDIOPinInfo.Name = "biDIOPinInfo";
      this.superTooltip1.SetSuperTooltip( this.biDIOPinInfo, new DevComponents.DotNetBar.SuperTooltipInfo( resources.GetString( "biDIOPinInfo.SuperTooltip" ), resources.GetString( "biDIOPinInfo.SuperTooltip1" ), resources.GetString( "biDIOPinInfo.SuperTooltip2" ), ((System.Drawing.Image)(resources.GetObject( "biDIOPinInfo.SuperTooltip3" ))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject( "biDIOPinInfo.SuperTooltip4" ))), ((bool)(resources.GetObject( "biDIOPinInfo.SuperTooltip5" ))), ((bool)(resources.GetObject( "biDIOPinInfo.SuperTooltip6" ))), ((System.Drawing.Size)(resources.GetObject( "biDIOPinInfo.SuperTooltip7" )))) );
      resources.ApplyResources( this.biDIOPinInfo, "biDIOPinInfo" );
      this.biDIOPinInfo.Click += new System.EventHandler( this.biDIOPinInfo_Click );
      // 
      // biDIOPinEdit
      // 
      this.biDIOPinEdit.ImageIndex = 1;
      this.biDIOPinEdit.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
      this.biDIOPinEdit.KeyTips = "PE";
      this.biDIOPinEdit.Name = "biDIOPinEdit";
      resources.ApplyResources( this.biDIOPinEdit, "biDIOPinEdit" );
      this.biDIOPinEdit.Click += new System.EventHandler( this.biDIOPinEdit_Click );
      // 
      // biDIOPinType
      // 
      this.biDIOPinType.AutoExpandOnClick = true;
      this.biDIOPinType.BeginGroup = true;
      this.biDIOPinType.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biDIOPinType.ImageIndex = 4;
      this.biDIOPinType.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
      this.biDIOPinType.KeyTips = "PT";
      this.biDIOPinType.Name = "biDIOPinType";
      this.biDIOPinType.SubItems.AddRange( new DevComponents.DotNetBar.BaseItem[] {
            this.biDIOPinTypeIn,
            this.biDIOPinTypeOut} );
      this.superTooltip1.SetSuperTooltip( this.biDIOPinType, new DevComponents.DotNetBar.SuperTooltipInfo( resources.GetString( "biDIOPinType.SuperTooltip" ), resources.GetString( "biDIOPinType.SuperTooltip1" ), resources.GetString( "biDIOPinType.SuperTooltip2" ), ((System.Drawing.Image)(resources.GetObject( "biDIOPinType.SuperTooltip3" ))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject( "biDIOPinType.SuperTooltip4" ))), ((bool)(resources.GetObject( "biDIOPinType.SuperTooltip5" ))), ((bool)(resources.GetObject( "biDIOPinType.SuperTooltip6" ))), ((System.Drawing.Size)(resources.GetObject( "biDIOPinType.SuperTooltip7" )))) );
      resources.ApplyResources( this.biDIOPinType, "biDIOPinType" );
      // 
      // biDIOPinTypeIn
      // 
      this.biDIOPinTypeIn.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.DigitalIn;
      this.biDIOPinTypeIn.KeyTips = "I";
      this.biDIOPinTypeIn.Name = "biDIOPinTypeIn";
      resources.ApplyResources( this.biDIOPinTypeIn, "biDIOPinTypeIn" );
      this.biDIOPinTypeIn.Click += new System.EventHandler( this.biDIOPinType_Click );
      // 
      // biDIOPinTypeOut
      // 
      this.biDIOPinTypeOut.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.DigitalOut;
      this.biDIOPinTypeOut.KeyTips = "O";
      this.biDIOPinTypeOut.Name = "biDIOPinTypeOut";
      resources.ApplyResources( this.biDIOPinTypeOut, "biDIOPinTypeOut" );
      this.biDIOPinTypeOut.Click += new System.EventHandler( this.biDIOPinType_Click );
      // 
      // barDIOSignal
      // 
      this.barDIOSignal.AutoOverflowEnabled = true;
      this.barDIOSignal.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.barDIOSignal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.barDIOSignal.ContainerControlProcessDialogKey = true;
      resources.ApplyResources( this.barDIOSignal, "barDIOSignal" );
      this.barDIOSignal.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Justify;
      this.barDIOSignal.Images = this.imglToolBar;
      this.barDIOSignal.ImageSize = DevComponents.DotNetBar.eBarImageSize.Small;
      this.barDIOSignal.ImagesLarge = this.imglToolBar;
      this.barDIOSignal.Items.AddRange( new DevComponents.DotNetBar.BaseItem[] {
            this.biSpacer,
            this.itemContainer3,
            this.biDIOCopySignal,
            this.biDIOPasteSignal} );
      this.barDIOSignal.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.barDIOSignal.Name = "barDIOSignal";
      this.barDIOSignal.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.barDIOSignal.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.barDIOSignal.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.barDIOSignal.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Justify;
      // 
      // biSpacer
      // 
      this.biSpacer.BeginGroup = true;
      this.biSpacer.Enabled = false;
      this.biSpacer.Name = "biSpacer";
      // 
      // itemContainer3
      // 
      this.itemContainer3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.itemContainer3.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Justify;
      this.itemContainer3.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
      this.itemContainer3.Name = "itemContainer3";
      this.itemContainer3.SubItems.AddRange( new DevComponents.DotNetBar.BaseItem[] {
            this.biDIOSetIsochronousFlag,
            this.biDIOClearIsochronousFlag} );
      this.itemContainer3.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.itemContainer3.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Justify;
      // 
      // biDIOSetIsochronousFlag
      // 
      this.biDIOSetIsochronousFlag.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biDIOSetIsochronousFlag.ImageFixedSize = new System.Drawing.Size( 16, 16 );
      this.biDIOSetIsochronousFlag.ImageIndex = 5;
      this.biDIOSetIsochronousFlag.KeyTips = "IA";
      this.biDIOSetIsochronousFlag.Name = "biDIOSetIsochronousFlag";
      resources.ApplyResources( this.biDIOSetIsochronousFlag, "biDIOSetIsochronousFlag" );
      this.biDIOSetIsochronousFlag.Click += new System.EventHandler( this.biDIOSetIsochronousFlag_Click );
      // 
      // biDIOClearIsochronousFlag
      // 
      this.biDIOClearIsochronousFlag.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biDIOClearIsochronousFlag.ImageFixedSize = new System.Drawing.Size( 16, 16 );
      this.biDIOClearIsochronousFlag.ImageIndex = 6;
      this.biDIOClearIsochronousFlag.KeyTips = "ID";
      this.biDIOClearIsochronousFlag.Name = "biDIOClearIsochronousFlag";
      resources.ApplyResources( this.biDIOClearIsochronousFlag, "biDIOClearIsochronousFlag" );
      this.biDIOClearIsochronousFlag.Click += new System.EventHandler( this.biDIOSetIsochronousFlag_Click );
      // 
      // biDIOCopySignal
      // 
      this.biDIOCopySignal.BeginGroup = true;
      this.biDIOCopySignal.ImageIndex = 3;
      this.biDIOCopySignal.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
      this.biDIOCopySignal.KeyTips = "IC";
      this.biDIOCopySignal.Name = "biDIOCopySignal";
      this.superTooltip1.SetSuperTooltip( this.biDIOCopySignal, new DevComponents.DotNetBar.SuperTooltipInfo( resources.GetString( "biDIOCopySignal.SuperTooltip" ), resources.GetString( "biDIOCopySignal.SuperTooltip1" ), resources.GetString( "biDIOCopySignal.SuperTooltip2" ), ((System.Drawing.Image)(resources.GetObject( "biDIOCopySignal.SuperTooltip3" ))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject( "biDIOCopySignal.SuperTooltip4" ))), ((bool)(resources.GetObject( "biDIOCopySignal.SuperTooltip5" ))), ((bool)(resources.GetObject( "biDIOCopySignal.SuperTooltip6" ))), ((System.Drawing.Size)(resources.GetObject( "biDIOCopySignal.SuperTooltip7" )))) );
      resources.ApplyResources( this.biDIOCopySignal, "biDIOCopySignal" );
      this.biDIOCopySignal.Click += new System.EventHandler( this.biDIOCopySignal_Click );
      // 
      // biDIOPasteSignal
      // 
      this.biDIOPasteSignal.ImageIndex = 2;
      this.biDIOPasteSignal.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
      this.biDIOPasteSignal.KeyTips = "IP";
      this.biDIOPasteSignal.Name = "biDIOPasteSignal";
      this.superTooltip1.SetSuperTooltip( this.biDIOPasteSignal, new DevComponents.DotNetBar.SuperTooltipInfo( resources.GetString( "biDIOPasteSignal.SuperTooltip" ), resources.GetString( "biDIOPasteSignal.SuperTooltip1" ), resources.GetString( "biDIOPasteSignal.SuperTooltip2" ), ((System.Drawing.Image)(resources.GetObject( "biDIOPasteSignal.SuperTooltip3" ))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject( "biDIOPasteSignal.SuperTooltip4" ))), ((bool)(resources.GetObject( "biDIOPasteSignal.SuperTooltip5" ))), ((bool)(resources.GetObject( "biDIOPasteSignal.SuperTooltip6" ))), ((System.Drawing.Size)(resources.GetObject( "biDIOPasteSignal.SuperTooltip7" )))) );
      resources.ApplyResources( this.biDIOPasteSignal, "biDIOPasteSignal" );
      this.biDIOPasteSignal.Click += new System.EventHandler( this.biDIOPasteSignal_Click );
      // 
      // barDIOSource
      // 
      this.barDIOSource.AutoOverflowEnabled = true;
      this.barDIOSource.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.barDIOSource.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.barDIOSource.ContainerControlProcessDialogKey = true;
      resources.ApplyResources( this.barDIOSource, "barDIOSource" );
      this.barDIOSource.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Justify;
      this.barDIOSource.Images = this.imglToolBar;
      this.barDIOSource.ImageSize = DevComponents.DotNetBar.eBarImageSize.Small;
      this.barDIOSource.ImagesLarge = this.imglToolBar;
      this.barDIOSource.Items.AddRange( new DevComponents.DotNetBar.BaseItem[] {
            this.biDIOSourceInfo,
            this.biDIOSourceEdit,
            this.biDIOAssignSource,
            this.biDIOSourceOptions} );
      this.barDIOSource.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.barDIOSource.Name = "barDIOSource";
      this.barDIOSource.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.barDIOSource.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.barDIOSource.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.barDIOSource.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Justify;
      // 
      // biDIOSourceInfo
      // 
      this.biDIOSourceInfo.ImageIndex = 0;
      this.biDIOSourceInfo.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
      this.biDIOSourceInfo.KeyTips = "SD";
      this.biDIOSourceInfo.Name = "biDIOSourceInfo";
      this.superTooltip1.SetSuperTooltip( this.biDIOSourceInfo, new DevComponents.DotNetBar.SuperTooltipInfo( resources.GetString( "biDIOSourceInfo.SuperTooltip" ), resources.GetString( "biDIOSourceInfo.SuperTooltip1" ), resources.GetString( "biDIOSourceInfo.SuperTooltip2" ), ((System.Drawing.Image)(resources.GetObject( "biDIOSourceInfo.SuperTooltip3" ))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject( "biDIOSourceInfo.SuperTooltip4" ))), ((bool)(resources.GetObject( "biDIOSourceInfo.SuperTooltip5" ))), ((bool)(resources.GetObject( "biDIOSourceInfo.SuperTooltip6" ))), ((System.Drawing.Size)(resources.GetObject( "biDIOSourceInfo.SuperTooltip7" )))) );
      resources.ApplyResources( this.biDIOSourceInfo, "biDIOSourceInfo" );
      this.biDIOSourceInfo.Click += new System.EventHandler( this.biDIOSourceInfo_Click );
      // 
      // biDIOSourceEdit
      // 
      this.biDIOSourceEdit.ImageIndex = 1;
      this.biDIOSourceEdit.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
      this.biDIOSourceEdit.KeyTips = "SE";
      this.biDIOSourceEdit.Name = "biDIOSourceEdit";
      resources.ApplyResources( this.biDIOSourceEdit, "biDIOSourceEdit" );
      this.biDIOSourceEdit.Click += new System.EventHandler( this.biDIOSourceEdit_Click );
      // 
      // biDIOAssignSource
      // 
      this.biDIOAssignSource.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biDIOAssignSource.ImageIndex = 7;
      this.biDIOAssignSource.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
      this.biDIOAssignSource.KeyTips = "SA";
      this.biDIOAssignSource.Name = "biDIOAssignSource";
      this.superTooltip1.SetSuperTooltip( this.biDIOAssignSource, new DevComponents.DotNetBar.SuperTooltipInfo( resources.GetString( "biDIOAssignSource.SuperTooltip" ), resources.GetString( "biDIOAssignSource.SuperTooltip1" ), resources.GetString( "biDIOAssignSource.SuperTooltip2" ), ((System.Drawing.Image)(resources.GetObject( "biDIOAssignSource.SuperTooltip3" ))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject( "biDIOAssignSource.SuperTooltip4" ))), ((bool)(resources.GetObject( "biDIOAssignSource.SuperTooltip5" ))), ((bool)(resources.GetObject( "biDIOAssignSource.SuperTooltip6" ))), ((System.Drawing.Size)(resources.GetObject( "biDIOAssignSource.SuperTooltip7" )))) );
      resources.ApplyResources( this.biDIOAssignSource, "biDIOAssignSource" );
      this.biDIOAssignSource.Click += new System.EventHandler( this.biDIOAssignSource_Click );
      // 
      // biDIOSourceOptions
      // 
      this.biDIOSourceOptions.AutoExpandOnClick = true;
      this.biDIOSourceOptions.BeginGroup = true;
      this.biDIOSourceOptions.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biDIOSourceOptions.ImageIndex = 9;
      this.biDIOSourceOptions.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
      this.biDIOSourceOptions.KeyTips = "SO";
      this.biDIOSourceOptions.Name = "biDIOSourceOptions";
      this.biDIOSourceOptions.SubItems.AddRange( new DevComponents.DotNetBar.BaseItem[] {
            this.biDIOUseSourceName} );
      resources.ApplyResources( this.biDIOSourceOptions, "biDIOSourceOptions" );
      // 
      // biDIOUseSourceName
      // 
      this.biDIOUseSourceName.AutoCheckOnClick = true;
      this.biDIOUseSourceName.KeyTips = "U";
      this.biDIOUseSourceName.Name = "biDIOUseSourceName";
      this.superTooltip1.SetSuperTooltip( this.biDIOUseSourceName, new DevComponents.DotNetBar.SuperTooltipInfo( resources.GetString( "biDIOUseSourceName.SuperTooltip" ), resources.GetString( "biDIOUseSourceName.SuperTooltip1" ), resources.GetString( "biDIOUseSourceName.SuperTooltip2" ), ((System.Drawing.Image)(resources.GetObject( "biDIOUseSourceName.SuperTooltip3" ))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject( "biDIOUseSourceName.SuperTooltip4" ))), ((bool)(resources.GetObject( "biDIOUseSourceName.SuperTooltip5" ))), ((bool)(resources.GetObject( "biDIOUseSourceName.SuperTooltip6" ))), ((System.Drawing.Size)(resources.GetObject( "biDIOUseSourceName.SuperTooltip7" )))) );
      resources.ApplyResources( this.biDIOUseSourceName, "biDIOUseSourceName" );
      this.biDIOUseSourceName.CheckedChanged += new System.EventHandler( this.biDIOUseSourceName_CheckedChanged );
      // 
      // superTooltip1
      // 
      this.superTooltip1.DelayTooltipHideDuration = 1000;
      this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.superTooltip1.BeforeTooltipDisplay += new DevComponents.DotNetBar.SuperTooltipEventHandler( this.superTooltip1_BeforeTooltipDisplay );
      this.superTooltip1.MarkupLinkClick += new DevComponents.DotNetBar.MarkupLinkClickEventHandler( this.superTooltip1_MarkupLinkClick );
      // 
      // tabiAll
      // 
      this.tabiAll.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.DigitalIO;
      this.tabiAll.Name = "tabiAll";
      this.superTooltip1.SetSuperTooltip( this.tabiAll, new DevComponents.DotNetBar.SuperTooltipInfo( resources.GetString( "tabiAll.SuperTooltip" ), resources.GetString( "tabiAll.SuperTooltip1" ), resources.GetString( "tabiAll.SuperTooltip2" ), ((System.Drawing.Image)(resources.GetObject( "tabiAll.SuperTooltip3" ))), ((System.Drawing.Image)(resources.GetObject( "tabiAll.SuperTooltip4" ))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject( "tabiAll.SuperTooltip5" ))), ((bool)(resources.GetObject( "tabiAll.SuperTooltip6" ))), ((bool)(resources.GetObject( "tabiAll.SuperTooltip7" ))), ((System.Drawing.Size)(resources.GetObject( "tabiAll.SuperTooltip8" )))) );
      resources.ApplyResources( this.tabiAll, "tabiAll" );
      // 
      // tabiDigitalIns
      // 
      this.tabiDigitalIns.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.DigitalIn;
      this.tabiDigitalIns.Name = "tabiDigitalIns";
      this.superTooltip1.SetSuperTooltip( this.tabiDigitalIns, new DevComponents.DotNetBar.SuperTooltipInfo( resources.GetString( "tabiDigitalIns.SuperTooltip" ), resources.GetString( "tabiDigitalIns.SuperTooltip1" ), resources.GetString( "tabiDigitalIns.SuperTooltip2" ), ((System.Drawing.Image)(resources.GetObject( "tabiDigitalIns.SuperTooltip3" ))), ((System.Drawing.Image)(resources.GetObject( "tabiDigitalIns.SuperTooltip4" ))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject( "tabiDigitalIns.SuperTooltip5" ))), ((bool)(resources.GetObject( "tabiDigitalIns.SuperTooltip6" ))), ((bool)(resources.GetObject( "tabiDigitalIns.SuperTooltip7" ))), ((System.Drawing.Size)(resources.GetObject( "tabiDigitalIns.SuperTooltip8" )))) );
      resources.ApplyResources( this.tabiDigitalIns, "tabiDigitalIns" );
      // 
      // tabiDigitalOuts
      // 
      this.tabiDigitalOuts.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.DigitalOut;
      this.tabiDigitalOuts.Name = "tabiDigitalOuts";
      this.superTooltip1.SetSuperTooltip( this.tabiDigitalOuts, new DevComponents.DotNetBar.SuperTooltipInfo( resources.GetString( "tabiDigitalOuts.SuperTooltip" ), resources.GetString( "tabiDigitalOuts.SuperTooltip1" ), resources.GetString( "tabiDigitalOuts.SuperTooltip2" ), ((System.Drawing.Image)(resources.GetObject( "tabiDigitalOuts.SuperTooltip3" ))), ((System.Drawing.Image)(resources.GetObject( "tabiDigitalOuts.SuperTooltip4" ))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject( "tabiDigitalOuts.SuperTooltip5" ))) ) );
      resources.ApplyResources( this.tabiDigitalOuts, "tabiDigitalOuts" );
      // 
      // cbTreeShowIsoOnly
      // 
      resources.ApplyResources( this.cbTreeShowIsoOnly, "cbTreeShowIsoOnly" );
      this.cbTreeShowIsoOnly.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.cbTreeShowIsoOnly.Checked = true;
      this.cbTreeShowIsoOnly.CheckState = System.Windows.Forms.CheckState.Checked;
      this.cbTreeShowIsoOnly.CheckValue = "Y";
      this.cbTreeShowIsoOnly.Name = "cbTreeShowIsoOnly";
      this.superTooltip1.SetSuperTooltip( this.cbTreeShowIsoOnly, new DevComponents.DotNetBar.SuperTooltipInfo( resources.GetString( "cbTreeShowIsoOnly.SuperTooltip" ), resources.GetString( "cbTreeShowIsoOnly.SuperTooltip1" ), resources.GetString( "cbTreeShowIsoOnly.SuperTooltip2" ), ((System.Drawing.Image)(resources.GetObject( "cbTreeShowIsoOnly.SuperTooltip3" ))), ((System.Drawing.Image)(resources.GetObject( "cbTreeShowIsoOnly.SuperTooltip4" ))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject( "cbTreeShowIsoOnly.SuperTooltip5" ))), ((bool)(resources.GetObject( "cbTreeShowIsoOnly.SuperTooltip6" ))), ((bool)(resources.GetObject( "cbTreeShowIsoOnly.SuperTooltip7" ))), ((System.Drawing.Size)(resources.GetObject( "cbTreeShowIsoOnly.SuperTooltip8" )))) );
      this.cbTreeShowIsoOnly.CheckedChanged += new System.EventHandler( this.cbTreeShowIsoOnly_CheckedChanged );
      // 
      // cbTreeShowAllModules
      // 
      resources.ApplyResources( this.cbTreeShowAllModules, "cbTreeShowAllModules" );
      this.cbTreeShowAllModules.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.cbTreeShowAllModules.Name = "cbTreeShowAllModules";
      this.superTooltip1.SetSuperTooltip( this.cbTreeShowAllModules, new DevComponents.DotNetBar.SuperTooltipInfo( resources.GetString( "cbTreeShowAllModules.SuperTooltip" ), resources.GetString( "cbTreeShowAllModules.SuperTooltip1" ), resources.GetString( "cbTreeShowAllModules.SuperTooltip2" ), ((System.Drawing.Image)(resources.GetObject( "cbTreeShowAllModules.SuperTooltip3" ))), ((System.Drawing.Image)(resources.GetObject( "cbTreeShowAllModules.SuperTooltip4" ))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject( "cbTreeShowAllModules.SuperTooltip5" ))), ((bool)(resources.GetObject( "cbTreeShowAllModules.SuperTooltip6" ))), ((bool)(resources.GetObject( "cbTreeShowAllModules.SuperTooltip7" ))), ((System.Drawing.Size)(resources.GetObject( "cbTreeShowAllModules.SuperTooltip8" )))) );
      this.cbTreeShowAllModules.CheckedChanged += new System.EventHandler( this.cbTreeShowAllModules_CheckedChanged );
      // 
      // biDIOInputThreshold
      // 
      this.biDIOInputThreshold.KeyTips = "I";
      this.biDIOInputThreshold.Name = "biDIOInputThreshold";
      this.biDIOInputThreshold.SubItems.AddRange( new DevComponents.DotNetBar.BaseItem[] {
            this.biDIOInputThresholdLow,
            this.biDIOInputThresholdHigh} );
      this.superTooltip1.SetSuperTooltip( this.biDIOInputThreshold, new DevComponents.DotNetBar.SuperTooltipInfo( resources.GetString( "biDIOInputThreshold.SuperTooltip" ), resources.GetString( "biDIOInputThreshold.SuperTooltip1" ), resources.GetString( "biDIOInputThreshold.SuperTooltip2" ), ((System.Drawing.Image)(resources.GetObject( "biDIOInputThreshold.SuperTooltip3" ))), ((System.Drawing.Image)(resources.GetObject( "biDIOInputThreshold.SuperTooltip4" ))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject( "biDIOInputThreshold.SuperTooltip5" ))), ((bool)(resources.GetObject( "biDIOInputThreshold.SuperTooltip6" ))), ((bool)(resources.GetObject( "biDIOInputThreshold.SuperTooltip7" ))), ((System.Drawing.Size)(resources.GetObject( "biDIOInputThreshold.SuperTooltip8" )))) );
      resources.ApplyResources( this.biDIOInputThreshold, "biDIOInputThreshold" );
      this.biDIOInputThreshold.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler( this.biDIOInputThreshold_PopupOpen );
      // 
      // biDIOInputThresholdLow
      // 
      this.biDIOInputThresholdLow.AutoCheckOnClick = true;
      this.biDIOInputThresholdLow.Name = "biDIOInputThresholdLow";
      resources.ApplyResources( this.biDIOInputThresholdLow, "biDIOInputThresholdLow" );
      this.biDIOInputThresholdLow.CheckedChanged += new System.EventHandler( this.biDIOInputThreshold_CheckedChanged );
      // 
      // biDIOInputThresholdHigh
      // 
      this.biDIOInputThresholdHigh.AutoCheckOnClick = true;
      this.biDIOInputThresholdHigh.Name = "biDIOInputThresholdHigh";
      resources.ApplyResources( this.biDIOInputThresholdHigh, "biDIOInputThresholdHigh" );
      this.biDIOInputThresholdHigh.CheckedChanged += new System.EventHandler( this.biDIOInputThreshold_CheckedChanged );
      // 
      // superTooltip2
      // 
      this.superTooltip2.DelayTooltipHideDuration = 1000;
      this.superTooltip2.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.superTooltip2.BeforeTooltipDisplay += new DevComponents.DotNetBar.SuperTooltipEventHandler( this.superTooltip_BeforeTooltipDisplay );
      // 
      // superTooltip3
      // 
      this.superTooltip3.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.superTooltip3.BeforeTooltipDisplay += new DevComponents.DotNetBar.SuperTooltipEventHandler( this.superTooltip_BeforeTooltipDisplay );
      // 
      // contextMenuBar1
      // 
      resources.ApplyResources( this.contextMenuBar1, "contextMenuBar1" );
      this.contextMenuBar1.Items.AddRange( new DevComponents.DotNetBar.BaseItem[] {
            this.bixDIOSourcesContext,
            this.bixDIOPathContext,
            this.bixDIOPinTypeContext,
            this.bixSignalNameContext,
            this.bixDIOSourceContext,
            this.bixDIOSettingsContext} );
      this.contextMenuBar1.Name = "contextMenuBar1";
      this.contextMenuBar1.Stretch = true;
      this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.contextMenuBar1.TabStop = false;
      // 
      // bixDIOSourcesContext
      // 
      this.bixDIOSourcesContext.AutoExpandOnClick = true;
      this.bixDIOSourcesContext.Name = "bixDIOSourcesContext";
      this.bixDIOSourcesContext.SubItems.AddRange( new DevComponents.DotNetBar.BaseItem[] {
            this.bixDIOAssignSource} );
      resources.ApplyResources( this.bixDIOSourcesContext, "bixDIOSourcesContext" );
      this.bixDIOSourcesContext.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler( this.bixDIOSourcesContext_PopupOpen );
      // 
      // bixDIOAssignSource
      // 
      this.bixDIOAssignSource.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.AssignSignalReference;
      this.bixDIOAssignSource.Name = "bixDIOAssignSource";
      resources.ApplyResources( this.bixDIOAssignSource, "bixDIOAssignSource" );
      this.bixDIOAssignSource.Click += new System.EventHandler( this.biDIOAssignSource_Click );
      // 
      // bixDIOPathContext
      // 
      this.bixDIOPathContext.AutoExpandOnClick = true;
      this.bixDIOPathContext.Name = "bixDIOPathContext";
      this.bixDIOPathContext.SubItems.AddRange( new DevComponents.DotNetBar.BaseItem[] {
            this.bixConnectorBlinkLed} );
      resources.ApplyResources( this.bixDIOPathContext, "bixDIOPathContext" );
      this.bixDIOPathContext.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler( this.bixDIOPathContext_PopupOpen );
      // 
      // bixConnectorBlinkLed
      // 
      this.bixConnectorBlinkLed.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.FlashLED;
      this.bixConnectorBlinkLed.Name = "bixConnectorBlinkLed";
      resources.ApplyResources( this.bixConnectorBlinkLed, "bixConnectorBlinkLed" );
      this.bixConnectorBlinkLed.Click += new System.EventHandler( this.bixPinBlinkLed_Click );
      // 
      // bixDIOPinTypeContext
      // 
      this.bixDIOPinTypeContext.AutoExpandOnClick = true;
      this.bixDIOPinTypeContext.Name = "bixDIOPinTypeContext";
      this.bixDIOPinTypeContext.SubItems.AddRange( new DevComponents.DotNetBar.BaseItem[] {
            this.bixDIOPinTypeIn,
            this.bixDIOPinTypeOut} );
      resources.ApplyResources( this.bixDIOPinTypeContext, "bixDIOPinTypeContext" );
      this.bixDIOPinTypeContext.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler( this.bixDIOPinTypeContext_PopupOpen );
      // 
      // bixDIOPinTypeIn
      // 
      this.bixDIOPinTypeIn.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.DigitalIn;
      this.bixDIOPinTypeIn.Name = "bixDIOPinTypeIn";
      resources.ApplyResources( this.bixDIOPinTypeIn, "bixDIOPinTypeIn" );
      this.bixDIOPinTypeIn.Click += new System.EventHandler( this.biDIOPinType_Click );
      // 
      // bixDIOPinTypeOut
      // 
      this.bixDIOPinTypeOut.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.DigitalOut;
      this.bixDIOPinTypeOut.Name = "bixDIOPinTypeOut";
      resources.ApplyResources( this.bixDIOPinTypeOut, "bixDIOPinTypeOut" );
      this.bixDIOPinTypeOut.Click += new System.EventHandler( this.biDIOPinType_Click );
      // 
      // bixSignalNameContext
      // 
      this.bixSignalNameContext.AutoExpandOnClick = true;
      this.bixSignalNameContext.Name = "bixSignalNameContext";
      this.bixSignalNameContext.SubItems.AddRange( new DevComponents.DotNetBar.BaseItem[] {
            this.bixCopySignalName,
            this.bixPasteSignalName} );
      resources.ApplyResources( this.bixSignalNameContext, "bixSignalNameContext" );
      // 
      // bixCopySignalName
      // 
      this.bixCopySignalName.BeginGroup = true;
      this.bixCopySignalName.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Copy;
      this.bixCopySignalName.Name = "bixCopySignalName";
      this.bixCopySignalName.Shortcuts.Add( DevComponents.DotNetBar.eShortcut.CtrlC );
      resources.ApplyResources( this.bixCopySignalName, "bixCopySignalName" );
      this.bixCopySignalName.Click += new System.EventHandler( this.bixCopySignalName_Click );
      // 
      // bixPasteSignalName
      // 
      this.bixPasteSignalName.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Paste16;
      this.bixPasteSignalName.Name = "bixPasteSignalName";
      this.bixPasteSignalName.Shortcuts.Add( DevComponents.DotNetBar.eShortcut.CtrlV );
      resources.ApplyResources( this.bixPasteSignalName, "bixPasteSignalName" );
      this.bixPasteSignalName.Click += new System.EventHandler( this.bixPasteSignalName_Click );
      // 
      // bixDIOSourceContext
      // 
      this.bixDIOSourceContext.AutoExpandOnClick = true;
      this.bixDIOSourceContext.Name = "bixDIOSourceContext";
      this.bixDIOSourceContext.SubItems.AddRange( new DevComponents.DotNetBar.BaseItem[] {
            this.bixDIOSourceRemove} );
      resources.ApplyResources( this.bixDIOSourceContext, "bixDIOSourceContext" );
      this.bixDIOSourceContext.Visible = false;
      this.bixDIOSourceContext.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler( this.bixDIOSourceContext_PopupOpen );
      // 
      // bixDIOSourceRemove
      // 
      this.bixDIOSourceRemove.BeginGroup = true;
      this.bixDIOSourceRemove.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.X2;
      this.bixDIOSourceRemove.Name = "bixDIOSourceRemove";
      resources.ApplyResources( this.bixDIOSourceRemove, "bixDIOSourceRemove" );
      this.bixDIOSourceRemove.Click += new System.EventHandler( this.bixDIOSourceRemove_Click );
      // 
      // bixDIOSettingsContext
      // 
      this.bixDIOSettingsContext.AutoExpandOnClick = true;
      this.bixDIOSettingsContext.Name = "bixDIOSettingsContext";
      this.bixDIOSettingsContext.SubItems.AddRange( new DevComponents.DotNetBar.BaseItem[] {
            this.bixDIOPinEdit,
            this.bixDIOPinInfo,
            this.bixDIOSetIsochronousFlag,
            this.bixDIOClearIsochronousFlag,
            this.bixDIOCopySignal,
            this.bixDIOPasteSignal} );
      resources.ApplyResources( this.bixDIOSettingsContext, "bixDIOSettingsContext" );
      this.bixDIOSettingsContext.Visible = false;
      this.bixDIOSettingsContext.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler( this.bixDIOSettingsContext_PopupOpen );
      // 
      // bixDIOPinEdit
      // 
      this.bixDIOPinEdit.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Edit;
      this.bixDIOPinEdit.Name = "bixDIOPinEdit";
      resources.ApplyResources( this.bixDIOPinEdit, "bixDIOPinEdit" );
      this.bixDIOPinEdit.Click += new System.EventHandler( this.biDIOPinEdit_Click );
      // 
      // bixDIOPinInfo
      // 
      this.bixDIOPinInfo.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Info2;
      this.bixDIOPinInfo.Name = "bixDIOPinInfo";
      resources.ApplyResources( this.bixDIOPinInfo, "bixDIOPinInfo" );
      this.bixDIOPinInfo.Click += new System.EventHandler( this.biDIOPinInfo_Click );
      // 
      // bixDIOSetIsochronousFlag
      // 
      this.bixDIOSetIsochronousFlag.BeginGroup = true;
      this.bixDIOSetIsochronousFlag.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.ISO;
      this.bixDIOSetIsochronousFlag.Name = "bixDIOSetIsochronousFlag";
      resources.ApplyResources( this.bixDIOSetIsochronousFlag, "bixDIOSetIsochronousFlag" );
      this.bixDIOSetIsochronousFlag.Click += new System.EventHandler( this.biDIOSetIsochronousFlag_Click );
      // 
      // bixDIOClearIsochronousFlag
      // 
      this.bixDIOClearIsochronousFlag.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.ISOoff;
      this.bixDIOClearIsochronousFlag.Name = "bixDIOClearIsochronousFlag";
      resources.ApplyResources( this.bixDIOClearIsochronousFlag, "bixDIOClearIsochronousFlag" );
      this.bixDIOClearIsochronousFlag.Click += new System.EventHandler( this.biDIOSetIsochronousFlag_Click );
      // 
      // bixDIOCopySignal
      // 
      this.bixDIOCopySignal.BeginGroup = true;
      this.bixDIOCopySignal.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Copy;
      this.bixDIOCopySignal.Name = "bixDIOCopySignal";
      this.bixDIOCopySignal.Shortcuts.Add( DevComponents.DotNetBar.eShortcut.CtrlC );
      resources.ApplyResources( this.bixDIOCopySignal, "bixDIOCopySignal" );
      this.bixDIOCopySignal.Click += new System.EventHandler( this.biDIOCopySignal_Click );
      // 
      // bixDIOPasteSignal
      // 
      this.bixDIOPasteSignal.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Paste16;
      this.bixDIOPasteSignal.Name = "bixDIOPasteSignal";
      this.bixDIOPasteSignal.Shortcuts.Add( DevComponents.DotNetBar.eShortcut.CtrlV );
      resources.ApplyResources( this.bixDIOPasteSignal, "bixDIOPasteSignal" );
      this.bixDIOPasteSignal.Click += new System.EventHandler( this.biDIOPasteSignal_Click );
      // 
      // tabStripDigitalIOs
      // 
      this.tabStripDigitalIOs.AutoSelectAttachedControl = true;
      this.tabStripDigitalIOs.CanReorderTabs = false;
      this.tabStripDigitalIOs.CloseButtonVisible = false;
      resources.ApplyResources( this.tabStripDigitalIOs, "tabStripDigitalIOs" );
      this.tabStripDigitalIOs.Name = "tabStripDigitalIOs";
      this.tabStripDigitalIOs.SelectedTab = this.tabiAll;
      this.tabStripDigitalIOs.SelectedTabFont = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold );
      this.tabStripDigitalIOs.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
      this.tabStripDigitalIOs.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
      this.tabStripDigitalIOs.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
      this.tabStripDigitalIOs.Tabs.Add( this.tabiAll );
      this.tabStripDigitalIOs.Tabs.Add( this.tabiDigitalIns );
      this.tabStripDigitalIOs.Tabs.Add( this.tabiDigitalOuts );
      this.tabStripDigitalIOs.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler( this.tabStripDigitalIOs_SelectedTabChanged );
      // 
      // pnlSources
      // 
      this.pnlSources.Controls.Add( this.SourcesTreeView );
      this.pnlSources.Controls.Add( this.pnlSourcesTitle );
      resources.ApplyResources( this.pnlSources, "pnlSources" );
      this.pnlSources.Name = "pnlSources";
      // 
      // SourcesTreeView
      // 
      this.SourcesTreeView.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
      this.SourcesTreeView.BackColor = System.Drawing.Color.White;
      this.SourcesTreeView.BackgroundStyle.Class = "TreeBorderKey";
      this.SourcesTreeView.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.SourcesTreeView.Columns.Add( this.colName );
      this.SourcesTreeView.ColumnsVisible = false;
      resources.ApplyResources( this.SourcesTreeView, "SourcesTreeView" );
      this.SourcesTreeView.DoubleClickTogglesNode = false;
      this.SourcesTreeView.DragDropNodeCopyEnabled = false;
      this.SourcesTreeView.ExpandButtonSize = new System.Drawing.Size( 9, 9 );
      this.SourcesTreeView.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Image;
      this.SourcesTreeView.ExpandImage = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Expand2;
      this.SourcesTreeView.ExpandImageCollapse = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.ExpandCollapse2;
      this.SourcesTreeView.ExpandWidth = 16;
      this.SourcesTreeView.HotTracking = true;
      this.SourcesTreeView.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.SourcesTreeView.MultiNodeDragDropAllowed = false;
      this.SourcesTreeView.Name = "SourcesTreeView";
      this.SourcesTreeView.NodesConnector = this.nodeConnector1;
      this.SourcesTreeView.NodeStyle = this.elementStyleNormal;
      this.SourcesTreeView.NodeStyleSelected = this.elementStyleSelected;
      this.SourcesTreeView.PathSeparator = ";";
      this.SourcesTreeView.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.HighlightCells;
      this.SourcesTreeView.SelectionFocusAware = false;
      this.SourcesTreeView.Styles.Add( this.elementStyleNormal );
      this.SourcesTreeView.Styles.Add( this.elementStyleSelected );
      this.SourcesTreeView.Styles.Add( this.elementStyleNormalBold );
      this.SourcesTreeView.Styles.Add( this.elementStyleSelectedBold );
      // 
      // colName
      // 
      this.colName.ColumnName = "Name";
      this.colName.DataFieldName = "Name";
      this.colName.DisplayIndex = 0;
      this.colName.Name = "colName";
      this.colName.SortDirection = DevComponents.AdvTree.eSortDirection.Ascending;
      resources.ApplyResources( this.colName, "colName" );
      this.colName.Width.Absolute = 100;
      this.colName.Width.AutoSize = true;
      this.colName.Width.AutoSizeMinHeader = true;
      // 
      // nodeConnector1
      // 
      this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
      // 
      // elementStyleNormal
      // 
      this.elementStyleNormal.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.elementStyleNormal.Name = "elementStyleNormal";
      this.elementStyleNormal.TextColor = System.Drawing.SystemColors.ControlText;
      // 
      // elementStyleSelected
      // 
      this.elementStyleSelected.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.elementStyleSelected.Name = "elementStyleSelected";
      this.elementStyleSelected.TextColor = System.Drawing.SystemColors.HighlightText;
      // 
      // elementStyleNormalBold
      // 
      this.elementStyleNormalBold.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.elementStyleNormalBold.Name = "elementStyleNormalBold";
      // 
      // elementStyleSelectedBold
      // 
      this.elementStyleSelectedBold.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.elementStyleSelectedBold.Name = "elementStyleSelectedBold";
      // 
      // pnlSourcesTitle
      // 
      this.pnlSourcesTitle.CanvasColor = System.Drawing.SystemColors.Control;
      this.pnlSourcesTitle.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.pnlSourcesTitle.Controls.Add( this.cbTreeShowIsoOnly );
      this.pnlSourcesTitle.Controls.Add( this.btnTreeCollapseAll );
      this.pnlSourcesTitle.Controls.Add( this.btnTreeExpandAll );
      this.pnlSourcesTitle.Controls.Add( this.cbTreeShowAllModules );
      resources.ApplyResources( this.pnlSourcesTitle, "pnlSourcesTitle" );
      this.pnlSourcesTitle.Name = "pnlSourcesTitle";
      this.pnlSourcesTitle.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pnlSourcesTitle.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.pnlSourcesTitle.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlSourcesTitle.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pnlSourcesTitle.Style.CornerDiameter = 2;
      this.pnlSourcesTitle.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.pnlSourcesTitle.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pnlSourcesTitle.Style.GradientAngle = 90;
      this.pnlSourcesTitle.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pnlSourcesTitle.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.pnlSourcesTitle.StyleMouseOver.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlSourcesTitle.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pnlSourcesTitle.StyleMouseOver.CornerDiameter = 2;
      this.pnlSourcesTitle.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.pnlSourcesTitle.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pnlSourcesTitle.StyleMouseOver.GradientAngle = 90;
      // 
      // btnTreeCollapseAll
      // 
      this.btnTreeCollapseAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources( this.btnTreeCollapseAll, "btnTreeCollapseAll" );
      this.btnTreeCollapseAll.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.btnTreeCollapseAll.Name = "btnTreeCollapseAll";
      this.btnTreeCollapseAll.Click += new System.EventHandler( this.btnTreeCollapseAll_Click );
      // 
      // btnTreeExpandAll
      // 
      this.btnTreeExpandAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources( this.btnTreeExpandAll, "btnTreeExpandAll" );
      this.btnTreeExpandAll.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.btnTreeExpandAll.Name = "btnTreeExpandAll";
      this.btnTreeExpandAll.Click += new System.EventHandler( this.btnTreeExpandAll_Click );
      // 
      // ribbonBarMergeContainer1
      // 
      this.ribbonBarMergeContainer1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.ribbonBarMergeContainer1.Controls.Add( this.barDIOModule );
      this.ribbonBarMergeContainer1.Controls.Add( this.barDIOOutput );
      this.ribbonBarMergeContainer1.Controls.Add( this.barDIOChannel );
      this.ribbonBarMergeContainer1.Controls.Add( this.barDIOSignal );
      this.ribbonBarMergeContainer1.Controls.Add( this.barDIOSource );
      resources.ApplyResources( this.ribbonBarMergeContainer1, "ribbonBarMergeContainer1" );
      this.ribbonBarMergeContainer1.Name = "ribbonBarMergeContainer1";
      this.ribbonBarMergeContainer1.RibbonTabKeyTips = "D";
      this.ribbonBarMergeContainer1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.ribbonBarMergeContainer1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.ribbonBarMergeContainer1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // barDIOModule
      // 
      this.barDIOModule.AutoOverflowEnabled = true;
      this.barDIOModule.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.barDIOModule.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.barDIOModule.ContainerControlProcessDialogKey = true;
      resources.ApplyResources( this.barDIOModule, "barDIOModule" );
      this.barDIOModule.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Justify;
      this.barDIOModule.Images = this.imglToolBar;
      this.barDIOModule.ImageSize = DevComponents.DotNetBar.eBarImageSize.Small;
      this.barDIOModule.ImagesLarge = this.imglToolBar;
      this.barDIOModule.Items.AddRange( new DevComponents.DotNetBar.BaseItem[] {
            this.biOutConnectorOptions} );
      this.barDIOModule.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.barDIOModule.Name = "barDIOModule";
      this.barDIOModule.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.barDIOModule.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.barDIOModule.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.barDIOModule.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Justify;
      // 
      // biOutConnectorOptions
      // 
      this.biOutConnectorOptions.AutoExpandOnClick = true;
      this.biOutConnectorOptions.BeginGroup = true;
      this.biOutConnectorOptions.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biOutConnectorOptions.ImageIndex = 9;
      this.biOutConnectorOptions.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
      this.biOutConnectorOptions.KeyTips = "MO";
      this.biOutConnectorOptions.Name = "biOutConnectorOptions";
      this.biOutConnectorOptions.SubItems.AddRange( new DevComponents.DotNetBar.BaseItem[] {
            this.biDIOInputThreshold} );
      resources.ApplyResources( this.biOutConnectorOptions, "biOutConnectorOptions" );
      // 
      // barDIOOutput
      // 
      this.barDIOOutput.AutoOverflowEnabled = true;
      this.barDIOOutput.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.barDIOOutput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.barDIOOutput.ContainerControlProcessDialogKey = true;
      resources.ApplyResources( this.barDIOOutput, "barDIOOutput" );
      this.barDIOOutput.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Justify;
      this.barDIOOutput.Images = this.imglToolBar;
      this.barDIOOutput.ImageSize = DevComponents.DotNetBar.eBarImageSize.Small;
      this.barDIOOutput.ImagesLarge = this.imglToolBar;
      this.barDIOOutput.Items.AddRange( new DevComponents.DotNetBar.BaseItem[] {
            this.biDIOSetOutput,
            this.biDIOClearOutput} );
      this.barDIOOutput.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.barDIOOutput.Name = "barDIOOutput";
      this.barDIOOutput.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.barDIOOutput.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.barDIOOutput.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.barDIOOutput.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Justify;
      // 
      // biDIOSetOutput
      // 
      this.biDIOSetOutput.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.DigitalOut_Set;
      this.biDIOSetOutput.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
      this.biDIOSetOutput.KeyTips = "OS";
      this.biDIOSetOutput.Name = "biDIOSetOutput";
      resources.ApplyResources( this.biDIOSetOutput, "biDIOSetOutput" );
      this.biDIOSetOutput.Click += new System.EventHandler( this.biDIOSetOutput_Click );
      // 
      // biDIOClearOutput
      // 
      this.biDIOClearOutput.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.DigitalOut_Clear;
      this.biDIOClearOutput.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
      this.biDIOClearOutput.KeyTips = "OC";
      this.biDIOClearOutput.Name = "biDIOClearOutput";
      resources.ApplyResources( this.biDIOClearOutput, "biDIOClearOutput" );
      this.biDIOClearOutput.Click += new System.EventHandler( this.biDIOClearOutput_Click );
      // 
      // DigitalIOsContainer
      // 
      resources.ApplyResources( this, "$this" );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 174 ) ) ) ), ( (int)( ( (byte)( 201 ) ) ) ), ( (int)( ( (byte)( 235 ) ) ) ) );
      this.Controls.Add( this.tabStripDigitalIOs );
      this.Controls.Add( this.contextMenuBar1 );
      this.Controls.Add( this.pnlSources );
      this.Controls.Add( this.ribbonBarMergeContainer1 );
      this.Name = "DigitalIOsContainer";
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler( this.DigitalIOContainer_HelpRequested );
      ( ( System.ComponentModel.ISupportInitialize )( this.contextMenuBar1 ) ).EndInit();
      this.pnlSources.ResumeLayout( false );
      ( ( System.ComponentModel.ISupportInitialize )( this.SourcesTreeView ) ).EndInit();
      this.pnlSourcesTitle.ResumeLayout( false );
      this.ribbonBarMergeContainer1.ResumeLayout( false );
      this.ResumeLayout( false );
    }

    #endregion

    private ImageList imglToolBar;
    private RibbonBar barDIOChannel;
    private SuperTooltip superTooltip1;
    private SuperTooltip superTooltip2;
    private SuperTooltip superTooltip3;
    private ButtonItem biDIOPinInfo;
    private RibbonBar barDIOSource;
    private ButtonItem biDIOSourceInfo;
    private ButtonItem biDIOSourceEdit;
    private ButtonItem biDIOPinEdit;
    private ContextMenuBar contextMenuBar1;
    private ButtonItem bixDIOSourcesContext;
    private ButtonItem bixDIOAssignSource;
    private ButtonItem bixDIOPathContext;
    private ButtonItem bixConnectorBlinkLed;
    private ButtonItem bixDIOPinTypeContext;
    private ButtonItem bixDIOSettingsContext;
    private ButtonItem bixDIOPinInfo;
    private ButtonItem bixDIOSourceContext;
    private ButtonItem bixDIOPinEdit;
    private ButtonItem bixDIOCopySignal;
    private ButtonItem bixDIOPasteSignal;
    private RibbonBar barDIOSignal;
    private ButtonItem biDIOCopySignal;
    private ButtonItem biDIOPasteSignal;
    private TabStrip tabStripDigitalIOs;
    private TabItem tabiAll;
    private TabItem tabiDigitalIns;
    private ButtonItem biDIOAssignSource;
    private ButtonItem biDIOSourceOptions;
    private ButtonItem biDIOUseSourceName;
    private Panel pnlSources;
    private PanelEx pnlSourcesTitle;
    private DevComponents.DotNetBar.Controls.CheckBoxX cbTreeShowIsoOnly;
    private ButtonX btnTreeCollapseAll;
    private ButtonX btnTreeExpandAll;
    private TabItem tabiDigitalOuts;
    private ButtonItem bixDIOSourceRemove;
    private DevComponents.DotNetBar.Controls.CheckBoxX cbTreeShowAllModules;
    private ButtonItem biDIOPinType;
    private ButtonItem biDIOPinTypeIn;
    private ButtonItem biDIOPinTypeOut;
    private ButtonItem bixDIOPinTypeIn;
    private ButtonItem bixDIOPinTypeOut;
    private RibbonBarMergeContainer ribbonBarMergeContainer1;
    private RibbonBar barDIOOutput;
    private ButtonItem biDIOSetOutput;
    private ButtonItem biDIOClearOutput;
    private ItemContainer itemContainer3;
    private ButtonItem biDIOSetIsochronousFlag;
    private ButtonItem biDIOClearIsochronousFlag;
    private ButtonItem biSpacer;
    private ButtonItem bixDIOSetIsochronousFlag;
    private ButtonItem bixDIOClearIsochronousFlag;
    private RibbonBar barDIOModule;
    private ButtonItem biOutConnectorOptions;
    private ButtonItem biDIOInputThreshold;
    private ButtonItem biDIOInputThresholdLow;
    private ButtonItem biDIOInputThresholdHigh;
    private ButtonItem bixSignalNameContext;
    private ButtonItem bixCopySignalName;
    private ButtonItem bixPasteSignalName;
    private SELDAVIKAdvTreeList SourcesTreeView;
    private DevComponents.AdvTree.NodeConnector nodeConnector1;
    private DevComponents.DotNetBar.ElementStyle elementStyleNormal;
    private DevComponents.DotNetBar.ElementStyle elementStyleSelected;
    private DevComponents.DotNetBar.ElementStyle elementStyleNormalBold;
    private DevComponents.DotNetBar.ElementStyle elementStyleSelectedBold;
    private DevComponents.AdvTree.ColumnHeader colName;
  }
}

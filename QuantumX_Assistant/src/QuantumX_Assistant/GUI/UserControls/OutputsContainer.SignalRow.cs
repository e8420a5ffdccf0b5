using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using FarPoint.Win;
using FarPoint.Win.Spread;
using SELDAVIK.Modules;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Modules;
using SELDAVIK.QuantumX_Assistant.Forms.OutputParameters;
using SELDAVIK.QuantumX_Assistant.GUI.Common;
using SELDAVIK.QuantumX_Assistant.GUI.Forms.ChangeMeasQuantity;
using SELDAVIK.QuantumX_Assistant.GUI.Forms.Common;
using SELDAVIK.QuantumX_Assistant.GUI.Forms.QuickResultsMeasuring;
using SELDAVIK.QuantumX_Assistant.GUI.Forms.Properties;
using SELDAVIK.QuantumX_Assistant.ProjectData.QXDataSource;
using SELDAVIK.QuantumX_Assistant.BusinessTier.UsbDeviceStatusChanged;

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
    /// <summary>
    /// User control for the outputs container of devices.
    /// </summary>
    public partial class OutputsContainer : UserControl
    {
        #region private methods

        /// <summary>
        /// Sets the signal in a specific output grid row.
        /// </summary>
        /// <param name="rowNo">The row number.</param>
        /// <param name="signalData">The signal data.</param>
        private void SetSignalInGrid(int rowNo, SignalData signalData)
        {
            if (rowNo < 0)
            {
                return;
            }

            bool isAnalogOutput = signalData.ChannelType == SignalData.eChannelTypes.AnalogOut;
            bool isCanBus = signalData.ChannelType == SignalData.eChannelTypes.CanTransmit || signalData.ChannelType == SignalData.eChannelTypes.CanTransmitMapping;
            bool isEtherCat = signalData.ChannelType == SignalData.eChannelTypes.EtherCatTransmit;
            bool isEtherCatAutoMode = isEtherCat && signalData.IsEtherCatAuto;
            bool isProfinet = signalData.ChannelType == SignalData.eChannelTypes.ProfinetTransmit;
            bool isXCP = signalData.ChannelType == SignalData.eChannelTypes.XcpOnEthernetMemoryMapping;

            bool isOneEcuInUse = isCanBus && signalData.IsOneEcuInUse;

            // Check given signal, defining whether accesss to this signal is locked or not
            bool isOff = signalData.IsOff || (!isAnalogOutput && !signalData.IsChannelActive);
            // Source and settings cells lock when the user lacks module edit rights, the signal is
            // off, the module is in EtherCat auto mode or a CAN signal has one ECU in use. An
            // inactive channel locks only non-analog outputs; analog outputs lock only through
            // IsOff.
            bool isCellLocked = !m_AccessRights.EditModule || isOff || isEtherCatAutoMode || isOneEcuInUse; // Disable editing name and source if module is in EtherCat-Autoconfig
            bool isCellNameLocked = isCellLocked;
            // The TEDS setting can only add the name lock, never remove it.
            if (!isCellNameLocked && signalData.IsNameFromTeds && SELDAVIK.QuantumX_Assistant.Properties.Settings.Default.LockSignalNamesIfFromTEDS)
            {
                isCellNameLocked = true;
            }

            // EtherCat, Profinet and XCP names are always locked, whatever the rights or settings.
            isCellNameLocked = isCellNameLocked || isEtherCat || isProfinet || isXCP;

            SheetView sheetView = m_Grid.ActiveSheet;

            // Shading and separators are only worked out when the row is new. Refilling an
            // existing row keeps its earlier color and border.
            if (sheetView.RowCount < rowNo + 1)
            {
                // Another row needed
                sheetView.RowCount = rowNo + 1;

                // Set 'background color' for rows
                if (sheetView.RowCount <= 1)
                {
                    // First signal
                    m_GridBackColorAOut = Color.Empty;
                    m_GridBackColorCan = Color.Empty;
                    m_GridBackColorEtherCat = Color.Empty;
                    m_GridBackColorProfinet = Color.Empty;
                    m_GridBackColorXcp = Color.Empty;
                }
                else
                {
                    // Take colors of the former row, in matching to the connector type
                    Color backColor = isAnalogOutput ? m_GridBackColorAOut : isCanBus ? m_GridBackColorCan : isEtherCat ? m_GridBackColorEtherCat : isProfinet ? m_GridBackColorProfinet : isXCP ? m_GridBackColorXcp : Color.Empty;

                    // Set separator line if Uuid of signal is different to Uuid of signal in former row
                    bool isFirstSignalForRowModule = false;
                    // Only rows with ChannelNo 0 or below can start a module. The loop walks back
                    // to the nearest earlier row of the same channel type, skipping other types. A
                    // matching UUID means the module already started, and a different UUID means
                    // this row starts a new one. Every earlier row's Tag must already hold a
                    // SignalData, or the cast fails.
                    if (signalData.ChannelNo <= 0)
                    {
                        ulong uuid = signalData.UUID;
                        SignalData.eChannelTypes channelType = signalData.ChannelType;
                        for (int i = rowNo - 1; i >= 0; i--)
                        {
                            SignalData signalDataTemp = (SignalData) sheetView.Rows[i].Tag;
                            if (signalDataTemp.UUID == uuid && signalDataTemp.ChannelType == channelType)
                            {
                                // Must not be first signal for module, because it is already the second signal in grid (former signal has the same Uuid)
                                break;
                            }
                            if (signalDataTemp.UUID != uuid && signalDataTemp.ChannelType == channelType)
                            {
                                // Separator is needed, because the former signal has another Uuid as the current signal, and is also of the same connector type.
                                isFirstSignalForRowModule = true;
                                break;
                            }
                        }
                    }

                    // Set module separator after first module
                    if (isFirstSignalForRowModule)
                    {
                        // One border object is created lazily and shared by all separator rows.
                        if (m_GridModuleSeparatorBorder == null)
                        {
                            m_GridModuleSeparatorBorder = new LineBorder(sheetView.HorizontalGridLine.ShadowColor, 1, false, true, false, false);
                        }
                        sheetView.Rows[rowNo].Border = m_GridModuleSeparatorBorder;
                        // Insert module separator in the grid
                        if (backColor.IsEmpty)
                        {
                            // Separator must be before the first signal with a 'background color'
                            backColor = m_AlternatingGridBackColor;
                        }
                        else
                        {
                            // Separator has to be left from the first signal with a 'background color'
                            backColor = Color.Empty;
                        }
                    }
                    else if (isCanBus && signalData.ConnectorNo > 0 && signalData.ChannelNo == 0)
                    {
                        // A CAN connector header row (ConnectorNo above 0, ChannelNo 0) gets a
                        // separator line but does not flip the shading.
                        if (m_GridModuleSeparatorBorder == null)
                        {
                            m_GridModuleSeparatorBorder = new LineBorder(sheetView.HorizontalGridLine.ShadowColor, 1, false, true, false, false);
                        }
                        sheetView.Rows[rowNo].Border = m_GridModuleSeparatorBorder;
                    }

                    if (!backColor.IsEmpty)
                    {
                        // Fill background
                        sheetView.Rows[rowNo].BackColor = backColor;
                    }

                    // Store new background color between different connector types
                    if (isAnalogOutput && m_GridBackColorAOut != backColor)
                    {
                        // Each connector type keeps its own last color, so interleaved types
                        // alternate independently.
                        m_GridBackColorAOut = backColor;
                    }
                    else if (isCanBus && m_GridBackColorCan != backColor)
                    {
                        m_GridBackColorCan = backColor;
                    }
                    else if (isEtherCat && m_GridBackColorEtherCat != backColor)
                    {
                        m_GridBackColorEtherCat = backColor;
                    }
                    else if (isProfinet && m_GridBackColorProfinet != backColor)
                    {
                        m_GridBackColorProfinet = backColor;
                    }
                    else if (isXCP && m_GridBackColorXcp != backColor)
                    {
                        m_GridBackColorXcp = backColor;
                    }
                }
            }

            // For bus types, ChannelNo 0 is the collapsible header row. Its expanded state is
            // restored from the connector.
            if ((isCanBus || isEtherCat || isProfinet || isXCP) && signalData.ChannelNo == 0)
            {
                SELDAVIKHeaderRenderer.MakeCollapsibleRowHeader(sheetView, rowNo);
                SELDAVIKHeaderRenderer.SetRowHeaderExpandedState(sheetView, rowNo, m_XDevices.Connector.GetExpandedState(signalData));
            }

            string sourceText = signalData.SourceText;
            bool isSourceEmpty = false;
            bool isExcluded = false;
            bool isCaseInsensitive = false;
            // In EtherCat auto mode the raw source text is shown unresolved.
            if (!string.IsNullOrEmpty(sourceText) && !isEtherCatAutoMode)
            {
                // Sources are counted by lines before the text is replaced by the resolved first
                // source. Three lines add "2 additional sources".
                int sources = sourceText.Split('\n').Length;
                sourceText = m_XDevices.Signal.GetSourceTextFromRef(sourceText, signalData.UuidInHex12, ref isSourceEmpty, ref isExcluded, ref isCaseInsensitive);
                if (sources == 2)
                {
                    sourceText += ctlOutputsContainer_Resources._1_additional_source;
                }
                else if (sources > 2)
                {
                    sourceText += string.Format(ctlOutputsContainer_Resources._0_additional_sources, sources - 1);
                }
            }

            sheetView.Cells[rowNo, 1].Value = signalData.GridPath;
            sheetView.Cells[rowNo, 3].Value = signalData.ChannelName;
            // The name cell is not locked here. Its lock state goes into the Tag so autocorrect
            // can skip it.
            sheetView.Cells[rowNo, 3].Tag = isCellNameLocked; // Store locked state for disabling autocorrect function
            sheetView.Cells[rowNo, 2].Value = signalData.ConnectorTypeAsString;
            sheetView.Cells[rowNo, 2].Tag = signalData.ChannelType;
            sheetView.Cells[rowNo, 4].Value = sourceText;
            // Bold flags an empty, excluded or case-insensitive source. Null restores the default
            // font when a refilled row no longer needs it.
            sheetView.Cells[rowNo, 4].Font = (isSourceEmpty || isExcluded || isCaseInsensitive) ? m_GridFontBold : null;
            sheetView.Cells[rowNo, 5].Value = SELDAVIK.QuantumX_Assistant.Properties.Resources.LED_Empty_18x18;
            sheetView.Cells[rowNo, 6].Value = signalData.OutputSettingsText;

            sheetView.Cells[rowNo, 4].Locked = isCellLocked;
            sheetView.Cells[rowNo, 6].Locked = isCellLocked;
            // The Tag is set last. Later rows read it when scanning back for module starts.
            sheetView.Rows[rowNo].Tag = signalData;
        }

        #endregion

        #region protected methods
        /// <summary>
        /// Releases all resources used by the <see cref="T:System.ComponentModel.Component" />.
        /// </summary>
        /// <param name="disposing"><see langword="true" /> to release both managed and unmanaged resources; <see langword="false" /> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}

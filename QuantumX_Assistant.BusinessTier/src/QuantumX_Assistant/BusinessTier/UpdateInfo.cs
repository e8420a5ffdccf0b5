/*
 * Extends the per-device test row with firmware update state. It compares a package version
 * against the installed firmware, shows the result as an icon and style on a tree cell, and drives
 * a task progress bar. Setting PackageVersion derives the updatability state, repaints the cell
 * and recomputes the check state, in that order. The cell and the progress bar host are attached
 * through SetPackageVersionCellReference and SetTaskProgressBarHost; until a cell is attached,
 * cell updates are skipped.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using SELDAVIK.QuantumX;
using System;
using System.Diagnostics;
using System.Drawing;

namespace SELDAVIK.QuantumX_Assistant.BusinessTier
{
    public class UpdateInfo : TestInfo
    {
        #region Construction

        public UpdateInfo(ScanResult scanResult)
            : base(scanResult)
        {
            if (IsNoUpdateServiceAvailable)
            {
                // A nonzero ParentUuid selects the message that asks for a direct connection.
                if (ParentUuid != 0)
                {
                    ErrorText = "No update service available, please provide a direct connection and retry";
                }
                else
                {
                    ErrorText = "No update service available";
                }
            }
        }

        /// <summary>
        /// Creates an entry known only by name, with uuid ulong.MaxValue and no version or address;
        /// the name is trimmed, so a null name throws.
        /// </summary>
        public UpdateInfo(string name)
            : this(ulong.MaxValue, name.Trim(), null, null, null, null, 0, 0)
        { }

        internal UpdateInfo(ulong uuid, string name, string moduleType, string firmwareVersion, string ipAddress, string subnetMask, int port, ulong parentUuid)
            : base(uuid, name, moduleType, firmwareVersion, ipAddress, subnetMask, port, parentUuid)
        { }

        #endregion

        #region Logistics

        public int UpdatePort
        {
            get { return m_UpdatePort; }
            private set
            {
                m_UpdatePort = value;
                OnPropertyChanged("UpdatePort");
            }
        }
        public string PackageVersion
        {
            get { return m_PackageVersion; }
            set
            {
                SetPackageVersion(value);
                OnPropertyChanged("PackageVersion");
            }
        }
        /// <summary>
        /// Hides the base TestabilityState behind a private property, so callers holding an
        /// UpdateInfo reference cannot reach it, while code holding a TestInfo reference still can.
        /// </summary>
        private new eTestabilityState TestabilityState
        {
            get { return base.TestabilityState; }
            set { base.TestabilityState = value; }
        }
        public eUpdatabilityState UpdatabilityState
        {
            get { return m_UpdatabilityState; }
            private set
            {
                SetUpdatabilityState(value);
                OnPropertyChanged("UpdatabilityState");
            }
        }

        public string TaskText
        {
            get { return m_TaskText; }
            set
            {
                SetTaskText(value);
                OnPropertyChanged("TaskText");
            }
        }
        public int TaskProgress
        {
            get { return m_TaskProgress; }
            set
            {
                SetTaskProgress(value);
                OnPropertyChanged("TaskProgress");
            }
        }
        /// <summary>
        /// Static, so it applies to every UpdateInfo at once; SetCheckState reads it when deciding
        /// how to treat entries already at the most recent version.
        /// </summary>
        public static bool IsForceMostRecent { get; set; }

        internal bool IsForceForceFlag
        {
            get
            {
                if (PackageVersion == null) return false;

                var packageVersion = CUtil.ParseVersion(PackageVersion);
                var modulePreVersion = CUtil.ParseVersion(FirmwareVersion);

                // is never possible to UPDATE a <3.0.0 device
                if (packageVersion < V3000) return true;

                bool isPackageRevisionHigh = packageVersion.Revision >= 15982 || packageVersion.Minor == 0 && packageVersion >= V4020 || packageVersion >= V41115982;
                bool isModuleRevisionHigh = modulePreVersion.Revision >= 15982 || modulePreVersion.Minor == 0 && modulePreVersion >= V4020 || modulePreVersion >= V41115982;

                return isPackageRevisionHigh != isModuleRevisionHigh;
            }
        }
        internal bool IsConnected { get; set; }

        #endregion

        #region Implementation

        private void SetPackageVersion(string value)
        {
            m_PackageVersion = value;

            // A null or empty package version makes the state Indeterminate, which SetCheckState
            // folds into the same flag as an error text.
            if (string.IsNullOrEmpty(m_PackageVersion))
            {
                m_UpdatabilityState = eUpdatabilityState.Indeterminate;
            }
            else
            {
                var installedVersion = CUtil.ParseVersion(FirmwareVersion);
                var packageVersion = CUtil.ParseVersion(m_PackageVersion);

                // Unparseable versions are only traced; the comparison below still runs with
                // whatever ParseVersion returned.
                if (CUtil.IsEmptyVersion(installedVersion))
                {
                    Trace.TraceError("SetPackageVersion() - Syntax error in installed version string ({0})", FirmwareVersion);
                }
                if (CUtil.IsEmptyVersion(packageVersion))
                {
                    Trace.TraceError("SetPackageVersion() - Syntax error in package version string ({0})", m_PackageVersion);
                }

                var result = packageVersion.CompareTo(installedVersion);
                if (result < 0)
                {
                    m_UpdatabilityState = eUpdatabilityState.Downgradable;
                }
                else if (result == 0)
                {
                    m_UpdatabilityState = eUpdatabilityState.MostRecent;
                }
                else
                {
                    m_UpdatabilityState = eUpdatabilityState.Updatable;
                }
            }

            // m_UpdatabilityState is assigned directly above, so no UpdatabilityState change
            // notification is raised; the cell and the check state are refreshed here instead.
            SetPackageVersionCellTextAndState(m_PackageVersionCell, m_PackageVersion, m_UpdatabilityState);

            SetCheckState();
        }
        private void SetUpdatabilityState(eUpdatabilityState value)
        {
            m_UpdatabilityState = value;

            SetPackageVersionCellTextAndState(m_PackageVersionCell, m_PackageVersion, m_UpdatabilityState);

            SetCheckState();
        }

        private protected override void SetProgressState(eProgressState state)
        {
            SetProgressState(m_TaskProgressBar, state);
            base.SetProgressState(state);
        }
        private protected override void SetErrorText(string value)
        {
            // While no update service is available, error text routed through this override is
            // dropped before it reaches the base.
            if (IsNoUpdateServiceAvailable) return;
            base.SetErrorText(value);
        }
        private void SetTaskText(string value)
        {
            // Null and empty both count as empty text, and unchanged text returns early, so the
            // progress bar is not redrawn needlessly.
            if (string.IsNullOrEmpty(value) && m_TaskText == string.Empty) return;
            if (m_TaskText.Equals(value)) return;

            m_TaskText = value ?? string.Empty;
            SetProgress(m_TaskProgressBar, m_TaskText, m_TaskProgress);
        }
        private void SetTaskProgress(int value)
        {
            if (m_TaskProgress == value) return;

            // Negative values are stored as given; only values above 100 are clamped, so 150
            // becomes 100.
            if (value < 0)
            {
                m_TaskProgress = value;
            }
            else if (value > 100)
            {
                m_TaskProgress = 100;
            }
            else
            {
                m_TaskProgress = value;
            }
            SetProgress(m_TaskProgressBar, m_TaskText, m_TaskProgress);
        }
        private protected override void SetCheckState()
        {
            // True only when the static IsForceMostRecent is off and this entry is already
            // MostRecent.
            bool isForceMostRecent = !IsForceMostRecent && m_UpdatabilityState == eUpdatabilityState.MostRecent;
            // Any one of these conditions sets the flag passed to the cell helper: the entry is
            // not connectable, an error text is present, it is most recent without forcing, or no
            // package comparison has been made yet.
            bool isCheckboxEnabled = !IsConnectable || !string.IsNullOrEmpty(ErrorText) || isForceMostRecent || m_UpdatabilityState == eUpdatabilityState.Indeterminate;

            SetCheckState(m_PackageVersionCell, isCheckboxEnabled, isForceMostRecent);
        }

        private static void SetPackageVersionCellTextAndState(Cell cell, string text, eUpdatabilityState state)
        {
            // A null cell means no cell reference has been attached yet, so nothing is drawn.
            if (cell == null) return;

            if (cell.TreeControl.InvokeRequired)
            {
                // Invoke runs this same method synchronously on the tree control's thread, with
                // the same arguments.
                cell.TreeControl.Invoke(new Action<Cell, string, eUpdatabilityState>(SetPackageVersionCellTextAndState), cell, text, state);
                return;
            }

            cell.Text = text;

            switch (state)
            {
                case eUpdatabilityState.Updatable:
                    cell.Images.Image = Properties.Resources.VersionUpdatable;
                    break;
                case eUpdatabilityState.MostRecent:
                    cell.Images.Image = Properties.Resources.VersionMostRecent;
                    // Only MostRecent changes the parent node's style; the other states set just
                    // the icon and the text.
                    cell.Parent.Style = UpdateInfo.ElementStyleGreen;
                    cell.Parent.StyleSelected = UpdateInfo.ElementStyleSelectedGreen;
                    break;
                case eUpdatabilityState.Downgradable:
                    cell.Images.Image = Properties.Resources.VersionDowngradable;
                    break;
                default:
                    cell.Images.Image = null;
                    break;
            }
        }

        #endregion

        #region ITestInfoControls

        public enum eUpdatabilityState
        {
            Indeterminate = 0,
            Updatable = 1,
            MostRecent = 2,
            Downgradable = 3,
        }
        public void SetPackageVersionCellReference(Cell cell)
        {
            m_PackageVersionCell = cell;
        }
        public void SetTaskProgressBarHost(Cell cell)
        {
            SetProgressBarHost(m_TaskProgressBar, cell);
        }
        public override void Clear(bool isClearPackageVersion = true)
        {
            // The error text is saved before base.Clear and restored afterwards when no update
            // service is available, so that message survives a clear.
            var errorText = ErrorText;

            base.Clear(false);

            if (isClearPackageVersion)
            {
                ClearPackageVersion();
            }

            // The task fields are reset directly, bypassing the setters' change checks and
            // notifications; the progress bar is then redrawn once below.
            m_TaskText = string.Empty;
            m_TaskProgress = 0;

            if (IsNoUpdateServiceAvailable)
            {
                ErrorText = errorText;
            }

            SetProgress(m_TaskProgressBar, m_TaskText, m_TaskProgress);
        }
        public void ClearPackageVersion()
        {
            m_PackageVersion = null;
            m_UpdatabilityState = eUpdatabilityState.Indeterminate;

            SetPackageVersionCellTextAndState(m_PackageVersionCell, m_PackageVersion, m_UpdatabilityState);

            SetCheckState();
        }
        public void UpdateUpdatabilityState()
        {
            // Re-runs the comparison with the current package version, for example after
            // FirmwareVersion has changed.
            SetPackageVersion(m_PackageVersion);
        }
        public override void RefreshProgressBars()
        {
            if (m_TaskProgressBar.InvokeRequired)
            {
                m_TaskProgressBar.Invoke(new Action(RefreshProgressBars));
                return;
            }

            m_TaskProgressBar.RecalcLayout();

            base.RefreshProgressBars();
        }

        #endregion

        #region Fields

        #region ITestInfoControls

        private Cell m_PackageVersionCell;
        /// <summary>
        /// Each instance creates its own task progress bar; SetTaskProgressBarHost passes it to a
        /// cell.
        /// </summary>
        private ProgressBarX m_TaskProgressBar = NewProgressBar();

        #endregion

        private string m_PackageVersion;

        private eUpdatabilityState m_UpdatabilityState;

        private string m_TaskText = string.Empty;
        private int m_TaskProgress;
        private int m_UpdatePort = -1;

        /// <summary>
        /// Version thresholds used by IsForceForceFlag, held as readonly fields on each instance.
        /// </summary>
        private readonly Version V3000 = new Version("3.0.0.0");
        private readonly Version V4020 = new Version("4.0.2.0");
        private readonly Version V41115982 = new Version("4.1.1.15982");

        #endregion
    }
}

/*
 * Shows one object in a property grid and passes each edit, with the uuid and signal data, to a
 * delegate supplied by the caller. An edit the delegate rejects is rolled back to its old value
 * and reported in an alert. If GetPhysicalMeasVal is set before Load, a background task polls it
 * every 200 ms and posts the text to a label on the UI thread. Closing cancels that task and waits
 * for it, and clears Object unless m_IsClosedOk is set, so callers read null after a cancelled
 * dialog.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Reflection;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using Brush = System.Drawing.Brush;
using SystemBrushes = System.Drawing.SystemBrushes;
using SystemColors = System.Drawing.SystemColors;
using Color = System.Drawing.Color;
using SELDAVIK.Modules;


namespace SELDAVIK.QuantumX_Assistant.GUI
{
	//===========================================================================

	/// <summary>
	/// represents GUI Form to edit the properties of an object
	/// </summary>
	///
	public class frmDialogEditObject : frmDialogTemplate
	{
		#region Constructor

		//------------------------------------------------------------------------
		/// <summary>
		/// constructor
		/// </summary>
		///
		public frmDialogEditObject( XDevices xDevices, ulong uuid = 0, PropertyValueChangedDelegate propertyValueChangedHandler = null, SignalData signalData = null)
			: base()
		{
			InitializeComponent();
			// The OK colour is read from the label's designer colour, so this must follow
			// InitializeComponent.
			this.MEAS_VAL_OK = lblMeasurementValue.ForeColor;
			this.MEAS_VAL_ERR = Color.Orange;
			
			m_XDevices = xDevices;
			m_Uuid = uuid;
			m_PropertyValueChangedHandler = propertyValueChangedHandler;
			// Signal data is kept only when a uuid is given, so with uuid 0 the handler always
			// receives null.
			m_SignalData = uuid != 0 ? signalData : null;
			
		}

		#endregion Constructor


		//------------------------------------------------------------------------
		/// <summary>
		/// show the object in the property grid
		/// </summary>
		///
		private void frmDialogEditObject_Load( object sender, EventArgs e)
		{
			this.SuspendLayout();

			CUtil.SetPropertyGridColors(propertyGrid1, DevComponents.DotNetBar.Rendering.GlobalManager.Renderer as DevComponents.DotNetBar.Rendering.Office2007Renderer);

			this.btnExpandAll.BackColor = propertyGrid1.BackColor;
			this.btnCollapseAll.BackColor = propertyGrid1.BackColor;
			this.panel2.BringToFront();

			// The label shows only if GetPhysicalMeasVal was assigned before Load, and polling
			// starts only in that case.
			this.lblMeasurementValue.Visible = GetPhysicalMeasVal != null;
			if (lblMeasurementValue.Visible)
			{
				lblMeasurementValue.SendToBack();
				lblMeasurementValue.Text = string.Empty;
			}

			CUtil.FitControlToText(btnExpandAll);
			CUtil.FitControlToText(btnCollapseAll);

			// Centres the button in a 25-pixel band at the top of the grid. For example, a button
			// 19 high gets Top = grid.Top + (25 - 19) / 2 = grid.Top + 3.
			this.btnExpandAll.Top = propertyGrid1.Top + (25 - btnExpandAll.Height) / 2;
			this.btnExpandAll.Left = propertyGrid1.Left + 81;

			this.btnCollapseAll.Top = btnExpandAll.Top;
			this.btnCollapseAll.Left = btnExpandAll.Left + btnExpandAll.Width + 8;

			// The grid gets its object here because the Object setter only updates the grid once
			// the form is visible.
			this.propertyGrid1.SelectedObject = this.m_Object;
			if ( this.m_ExpandAll && m_Object != null)
			{
				btnExpandAll.PerformClick();
			}

			this.propertyGrid1.Focus();
			this.propertyGrid1.PropertySort = PropertySort.Alphabetical;

			this.ResumeLayout();

			if (lblMeasurementValue.Visible)
			{
				m_DoGetPhysicalMeasValTaskCancellation = new System.Threading.CancellationTokenSource();
				// The task loops until the token is cancelled in FormClosing.
				m_DoGetPhysicalMeasValTask = Task.Factory.StartNew(DoGetPhysicalMeasVal, m_DoGetPhysicalMeasValTaskCancellation.Token);
			}
		}

		private void frmDialogTemplate_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (m_DoGetPhysicalMeasValTask != null)
			{
				// The loop checks the token only after each sleep, so closing can wait about 200
				// ms plus one GetPhysicalMeasVal call.
				m_DoGetPhysicalMeasValTaskCancellation.Cancel();
				try
				{
					// Wait wraps task failures in an AggregateException. The first catch swallows
					// it whatever its inner exception is, and any other exception is logged.
					m_DoGetPhysicalMeasValTask.Wait();
				}
				catch (AggregateException)
				{
					// ignore, if aggregated exception is TaskCanceledException
				}
				catch (Exception ex)
				{
					CUtil.WriteLog(CUtil.eTraceType.Error, 0, "Unexpected exception while waiting for measurement task to cancel ({0}): {1}", ex.GetType().Name, ex.Message);
				}
				finally
				{
					m_DoGetPhysicalMeasValTask.Dispose();
					m_DoGetPhysicalMeasValTask = null;
					m_DoGetPhysicalMeasValTaskCancellation.Dispose();
					m_DoGetPhysicalMeasValTaskCancellation = null;
				}
			}

			// Any close without m_IsClosedOk discards the object, so the caller sees no edited
			// result.
			if (!m_IsClosedOk)
			{
				this.m_Object = null;
			}
		}

		private void frmDialogEditObject_Resize(object sender, EventArgs e)
		{
			// Grows lblInfo to fit its wrapped text, never below 49 pixels, and assigns the height
			// only when it changes.
			int infoHeight = Math.Max(49, this.lblInfo.GetPreferredSize(this.lblInfo.Size).Height);
			if (lblInfo.Height != infoHeight)
			{
				this.lblInfo.Height = infoHeight;
			}
		}
		
		private void btnExpandAll_Click(object sender, EventArgs e)
		{
			this.propertyGrid1.ExpandAllGridItems();
			this.propertyGrid1.Focus();
		}

		private void btnCollapseAll_Click(object sender, EventArgs e)
		{
			this.propertyGrid1.CollapseAllGridItems();
			this.propertyGrid1.Focus();
		}


		private void propertyGrid1_PropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
		{
			// Clears any alert left from an earlier edit.
			m_XDevices.ShowAlert(null);

			if (!this.HandlePropertyValueChangedEvent(e))
			{
				m_XDevices.ShowAlert(this,
					frmDialogEditFunction_Resources._0__1_not_supported,
					e.ChangedItem.Label,
					e.ChangedItem.Value is Enum
						? CUtil.GetLocalizedEnumText((Enum)e.ChangedItem.Value)
						: e.ChangedItem.Value);
				// Writes the old value back through the property descriptor on the parent object,
				// undoing the edit the grid already applied.
				e.ChangedItem.PropertyDescriptor.SetValue(e.ChangedItem.Parent.Value, e.OldValue);
				propertyGrid1.Refresh();
				btnExpandAll.PerformClick();

				// Select is queued so it runs after the grid has finished handling this event.
				BeginInvoke(new Action(() => Select()));
			}
			else
			{
				propertyGrid1.Refresh();

				// Reflection looks for a public instance property named ActiveObject declared on
				// the parent's own type. When that property is non-null, the grid is expanded
				// again.
				if (e.ChangedItem.Parent.Value.GetType().GetProperty("ActiveObject", BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty | BindingFlags.DeclaredOnly)?.GetValue(e.ChangedItem.Parent.Value) != null)
				{
					btnExpandAll.PerformClick();
				}
			}
		}

		#region Measurement

		public System.Func<string> GetPhysicalMeasVal { get; set; }
		private void DoGetPhysicalMeasVal()
		{
			var ct = m_DoGetPhysicalMeasValTaskCancellation.Token;
			do
			{
				// GetPhysicalMeasVal runs on the pool thread, and only its result is posted to the
				// UI thread.
				BeginInvoke(new Action<string>(SetPhysicalMeasVal), GetPhysicalMeasVal());
				System.Threading.Thread.Sleep(200);
			} while (!ct.IsCancellationRequested);
		}

		private void SetPhysicalMeasVal(string measValText)
		{
			lblMeasurementValue.Text = measValText;
			// Text starting with "»" is drawn in orange. Any other text uses the label's original
			// colour.
			lblMeasurementValue.ForeColor = measValText.StartsWith("»", StringComparison.OrdinalIgnoreCase)
				? MEAS_VAL_ERR
				: MEAS_VAL_OK;
		}
		#endregion

		private readonly XDevices m_XDevices;
		private ulong m_Uuid;
		private SignalData m_SignalData;
		private object m_Object;
		public string InfoText { get => lblInfo.Text; set => lblInfo.Text = value; }
		public object Object
		{
			get => m_Object;
			set
			{
				m_Object = value;
				// While the form is hidden, the value is only stored, and Load later puts it in
				// the grid.
				if (this.Visible)
				{
					propertyGrid1.SelectedObject = m_Object;
					if (m_ExpandAll && m_Object != null)
					{
						btnExpandAll.PerformClick();
					}
				}
			}
		}

		private bool m_ExpandAll;
		public bool ExpandAll
		{
			get => m_ExpandAll;
			set
			{
				m_ExpandAll = value;
				if (this.Visible)
				{
					btnExpandAll.PerformClick();
				}
			}
		}

		/// <summary>
		/// Returning false makes the dialog roll back the edit and show the not-supported alert.
		/// </summary>
		public delegate bool PropertyValueChangedDelegate(ulong uuid, PropertyValueChangedEventArgs e, SignalData signalData);

		private PropertyValueChangedDelegate m_PropertyValueChangedHandler;

		/// <summary>
		/// With no handler, every edit is accepted. If the handler throws, the old value is
		/// restored and true is returned, so no alert is shown.
		/// </summary>
		private bool HandlePropertyValueChangedEvent(PropertyValueChangedEventArgs e)
		{
			if (m_PropertyValueChangedHandler != null)
			{
				try
				{
					return m_PropertyValueChangedHandler(m_Uuid, e, m_SignalData);
				}
				catch
				{
					e.ChangedItem.PropertyDescriptor.SetValue(e.ChangedItem.Parent.Value, e.OldValue);
				}
			}
			return true;
		}

		private System.Threading.Tasks.Task m_DoGetPhysicalMeasValTask;
		private System.Threading.CancellationTokenSource m_DoGetPhysicalMeasValTaskCancellation;
		/// <summary>
		/// Both colours are fixed once in the constructor.
		/// </summary>
		private readonly Color MEAS_VAL_OK;
		private readonly Color MEAS_VAL_ERR;

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PropertyGrid propertyGrid1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.ImageList imlIcons;
		private System.Windows.Forms.ToolTip toolTip1;
		private DevComponents.DotNetBar.ButtonX btnCollapseAll;
		private DevComponents.DotNetBar.ButtonX btnExpandAll;
		private DevComponents.DotNetBar.LabelX lblInfo;
		private System.Windows.Forms.Panel panel4;
		private DevComponents.DotNetBar.LabelX lblMeasurementValue;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the container that owns the image list and the tooltip.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDialogEditObject));
			this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.btnCollapseAll = new DevComponents.DotNetBar.ButtonX();
			this.btnExpandAll = new DevComponents.DotNetBar.ButtonX();
			this.lblMeasurementValue = new DevComponents.DotNetBar.LabelX();
			this.panel3 = new System.Windows.Forms.Panel();
			this.lblInfo = new DevComponents.DotNetBar.LabelX();
			this.imlIcons = new System.Windows.Forms.ImageList(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panel2.SuspendLayout();
			this.panel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// bottomDockSite
			// 
			resources.ApplyResources(this.bottomDockSite, "bottomDockSite");
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			// 
			// propertyGrid1
			// 
			resources.ApplyResources(this.propertyGrid1, "propertyGrid1");
			this.propertyGrid1.LineColor = SystemColors.ControlDark;
			this.propertyGrid1.Name = "propertyGrid1";
			this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
			// 
			// panel2
			// 
			this.panel2.BackColor = Color.Transparent;
			this.panel2.Controls.Add(this.panel4);
			this.panel2.Controls.Add(this.panel3);
			this.panel2.Controls.Add(this.lblInfo);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// panel4
			// 
			this.panel4.BackColor = Color.Transparent;
			this.panel4.Controls.Add(this.btnCollapseAll);
			this.panel4.Controls.Add(this.btnExpandAll);
			this.panel4.Controls.Add(this.propertyGrid1);
			this.panel4.Controls.Add(this.lblMeasurementValue);
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.Name = "panel4";
			// 
			// btnCollapseAll
			// 
			this.btnCollapseAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnCollapseAll.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			resources.ApplyResources(this.btnCollapseAll, "btnCollapseAll");
			this.btnCollapseAll.Name = "btnCollapseAll";
			this.btnCollapseAll.Click += new System.EventHandler(this.btnCollapseAll_Click);
			// 
			// btnExpandAll
			// 
			this.btnExpandAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnExpandAll.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			resources.ApplyResources(this.btnExpandAll, "btnExpandAll");
			this.btnExpandAll.Name = "btnExpandAll";
			this.btnExpandAll.Click += new System.EventHandler(this.btnExpandAll_Click);
			// 
			// lblMeasurementValue
			// 
			this.lblMeasurementValue.BackColor = Color.Black;
			this.lblMeasurementValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lblMeasurementValue, "lblMeasurementValue");
			this.lblMeasurementValue.ForeColor = Color.FromArgb(0, 192, 0);
			this.lblMeasurementValue.Name = "lblMeasurementValue";
			this.lblMeasurementValue.TextAlignment = System.Drawing.StringAlignment.Center;
			// 
			// panel3
			// 
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			// 
			// lblInfo
			// 
			this.lblInfo.BackColor = SystemColors.Info;
			this.lblInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblInfo.BorderType = DevComponents.DotNetBar.eBorderType.Raised;
			resources.ApplyResources(this.lblInfo, "lblInfo");
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.PaddingBottom = 2;
			this.lblInfo.PaddingLeft = 2;
			this.lblInfo.PaddingRight = 2;
			this.lblInfo.PaddingTop = 2;
			this.lblInfo.TextLineAlignment = System.Drawing.StringAlignment.Near;
			this.lblInfo.WordWrap = true;
			// 
			// imlIcons
			// 
			this.imlIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlIcons.ImageStream")));
			this.imlIcons.TransparentColor = Color.Transparent;
			this.imlIcons.Images.SetKeyName(0, "Chart-Line");
			// 
			// frmDialogEditObject
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panel2);
			this.Name = "frmDialogEditObject";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDialogTemplate_FormClosing);
			this.Load += new System.EventHandler(this.frmDialogEditObject_Load);
			this.Resize += new System.EventHandler(this.frmDialogEditObject_Resize);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.bottomDockSite, 0);
			this.Controls.SetChildIndex(this.panel2, 0);
			this.panel2.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}

namespace SELDAVIK.XUpdater.GUI
{
	using global::System;
	using global::System.ComponentModel;
	using global::System.Drawing;
	using global::System.Resources;
	using global::System.Windows.Forms;
	using global::DevComponents.DotNetBar;
	using SELDAVIK.QuantumX_Assistant.GUI;

	public partial class frmLedFlashing : frmDialogTemplate
	{
			#region " Vom Windows Form Designer generierter Code "

		public frmLedFlashing(ulong UUID)
		{
			m_uuid = UUID;
			m_uuidHEX = SELDAVIK.Modules.clDevicesHelper.GetUuidInHex6(m_uuid);

			base.Load += new EventHandler(this.frmLedFlashing_Load);
			base.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(this.frmLedFlashing_FormClosing);

			//Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();
		}


		//Die Form überschreibt den Löschvorgang der Basisklasse und bereinigt die Komponententliste.
		protected override void Dispose(bool disposing)
		{
			if ((disposing && components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private global::System.ComponentModel.IContainer components;

		//Für den Windows Form-Designer ist die folgende Prozedur erforderlich
		//Sie kann mit dem Windows Form-Designer modifiziert werden.
		//Verwenden Sie nicht den Code-Editor zur Bearbeitung.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
			this.lblInfo = new LabelX();
			this.lblLEDFlash = new LabelX();
			this.pbLedMode = new PictureBox();
			this.timer1 = new Timer(components);
			this.panel2 = new Panel();
			((global::System.ComponentModel.ISupportInitialize)pbLedMode).BeginInit();
			panel2.SuspendLayout();
			this.SuspendLayout();
			//
			//bottomDockSite
			//
			this.bottomDockSite.Location = new Point(4, 143);
			//
			//panel1
			//
			this.panel1.Location = new Point(4, 143);
			//
			//lblInfo
			//
			this.lblInfo.BackColor = SystemColors.Info;
			this.lblInfo.BorderType = eBorderType.Dashed;
			this.lblInfo.Dock = global::System.Windows.Forms.DockStyle.Top;
			this.lblInfo.Location = new Point(4, 34);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.PaddingBottom = 2;
			this.lblInfo.PaddingLeft = 2;
			this.lblInfo.PaddingRight = 2;
			this.lblInfo.PaddingTop = 2;
			this.lblInfo.Size = new Size(342, 44);
			this.lblInfo.TabIndex = 103;
			this.lblInfo.TextLineAlignment = global::System.Drawing.StringAlignment.Near;
			this.lblInfo.WordWrap = true;
			//
			//lblLEDFlash
			//
			this.lblLEDFlash.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.lblLEDFlash.Location = new Point(44, 6);
			this.lblLEDFlash.Name = "lblLEDFlash";
			this.lblLEDFlash.Size = new Size(292, 0);
			this.lblLEDFlash.TabIndex = 104;
			this.lblLEDFlash.Text = "XXXXXXXXXXXXXXXX";
			this.lblLEDFlash.TextLineAlignment = global::System.Drawing.StringAlignment.Near;
			this.lblLEDFlash.WordWrap = true;
			//
			//pbLedMode
			//
			this.pbLedMode.Location = new Point(6, 6);
			this.pbLedMode.MaximumSize = new Size(34, 34);
			this.pbLedMode.MinimumSize = new Size(32, 32);
			this.pbLedMode.Name = "pbLedMode";
			this.pbLedMode.Size = new Size(32, 32);
			this.pbLedMode.TabIndex = 105;
			this.pbLedMode.TabStop = false;
			//
			//timer1
			//
			this.timer1.Tick += new EventHandler(this.timer1_Tick);
			//
			//panel2
			//
			this.panel2.Controls.Add(this.pbLedMode);
			this.panel2.Controls.Add(this.lblLEDFlash);
			this.panel2.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new Point(4, 78);
			this.panel2.Name = "panel2";
			this.panel2.Size = new Size(342, 65);
			this.panel2.TabIndex = 106;
			//
			//frmLedFlashing
			//
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6.0f, 13.0f);
			this.ClientSize = new Size(350, 200);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.lblInfo);
			this.MinimumSize = new Size(350, 200);
			this.Name = "frmLedFlashing";
			this.OkButtonOnly = true;
			this.Text = "Blink LED";
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.bottomDockSite, 0);
			this.Controls.SetChildIndex(this.lblInfo, 0);
			this.Controls.SetChildIndex(this.panel2, 0);
			((global::System.ComponentModel.ISupportInitialize)pbLedMode).EndInit();
			panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
		private LabelX lblInfo;
		private LabelX lblLEDFlash;
		private PictureBox pbLedMode;
		private Timer timer1;
		private global::System.Windows.Forms.Panel panel2;
	}
}

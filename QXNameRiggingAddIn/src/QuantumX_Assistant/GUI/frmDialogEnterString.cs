/*
 * A dialog built on frmDialogTemplate that shows an info label above one text box, with the typed
 * text read and written through EditString. InputType filters keystrokes as they arrive. The
 * constructor's beep arguments decide whether a tone plays once the form first appears. The Load
 * handler fixes the docking order so the label fills whatever height the bottom-docked box and
 * spacer leave.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
    public class frmDialogEnterString : frmDialogTemplate
    {
        /// <summary>
        /// Set once in the constructor from a nonzero duration and read only by the Shown handler;
        /// for example (500, 0) beeps at 880 Hz for 500 ms.
        /// </summary>
        private readonly bool m_IsBeepAfterShowing;
        private readonly uint m_BeepDuration;
        private readonly uint m_BeepFrequency;

        private System.ComponentModel.IContainer components;
        private TextBox textBox1;
        private Panel panel2;
        private DevComponents.DotNetBar.LabelX lblInfo;

        public frmDialogEnterString(uint beepDuration = 0, uint beepFrequency = 0)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // A zero duration turns the beep off.
            m_IsBeepAfterShowing = beepDuration != 0;
            m_BeepDuration = beepDuration;
            // 880 Hz applies only when beeping. Console.Beep accepts only 37 to 32767 Hz.
            m_BeepFrequency = m_IsBeepAfterShowing && beepFrequency == 0 ? 880 : beepFrequency;
            // Clears the designer placeholder "lblInfo", so the info area stays empty until
            // InfoText is set.
            lblInfo.Text = string.Empty;
        }

        public string InfoText
        {
            get => lblInfo.Text;
            set => lblInfo.Text = value;
        }

        public string EditString
        {
            get => textBox1.Text;
            set => textBox1.Text = value;
        }

        /// <summary>
        /// What may be typed: any text, an integer, a floating-point number or hex digits.
        /// </summary>
        public enum eInputType { String, Integer, FloatingPoint, Hex }

        public eInputType InputType { get; set; } = eInputType.String;

        /// <summary>
        /// Drops the keys that can't belong to the InputType.
        /// </summary>
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // String has no case here, so every key is accepted.
            switch (InputType)
            {
                case eInputType.Integer:
                    SELDAVIK.Modules.CUtil.HandleKeyPressIntegerValue(sender, e);
                    break;
                case eInputType.FloatingPoint:
                    SELDAVIK.Modules.CUtil.HandleKeyPressDoubleValue(sender, e);
                    break;
                case eInputType.Hex:
                    // Control characters such as Backspace pass through, and any other key that is
                    // not 0-9, a-f or A-F is swallowed by setting Handled.
                    e.Handled = !char.IsControl(e.KeyChar) && Uri.IsHexDigit(e.KeyChar) == false;
                    break;
            }
        }

        /// <summary>
        /// Docking is laid out from the back of the z-order, so this order puts the text box at the
        /// very bottom, the spacer above it, and lets the filling label take the space left.
        /// </summary>
        private void frmDialogEnterString_Load(object sender, EventArgs e)
        {
            textBox1.BringToFront();
            panel2.BringToFront();
            lblInfo.BringToFront();
        }

        private void frmDialogEnterString_Shown(object sender, EventArgs e)
        {
            if (m_IsBeepAfterShowing)
            {
                // Blocks the UI thread for the whole duration.
                Console.Beep((int)m_BeepFrequency, (int)m_BeepDuration);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so it can still be null here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adjusts the inherited bottomDockSite and panel1, then adds the three controls; the
        /// closing SetChildIndex calls set the same z-order that the Load handler sets again.
        /// </summary>
        private void InitializeComponent()
        {
            textBox1 = new TextBox();
            panel2 = new Panel();
            lblInfo = new DevComponents.DotNetBar.LabelX();
            SuspendLayout();
            //
            // bottomDockSite
            //
            bottomDockSite.Location = new Point(0, 106);
            bottomDockSite.Size = new Size(259, 0);
            //
            // panel1
            //
            panel1.Location = new Point(0, 106);
            panel1.Size = new Size(259, 35);
            //
            // textBox1
            //
            textBox1.Dock = DockStyle.Bottom;
            textBox1.Location = new Point(0, 86);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(259, 20);
            textBox1.TabIndex = 3;
            textBox1.KeyPress += new KeyPressEventHandler(textBox1_KeyPress);
            //
            // panel2
            //
            panel2.Dock = DockStyle.Bottom;
            panel2.Location = new Point(0, 82);
            panel2.Name = "panel2";
            panel2.Size = new Size(259, 4);
            panel2.TabIndex = 2;
            //
            // lblInfo
            //
            lblInfo.BackColor = SystemColors.Info;
            lblInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblInfo.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            lblInfo.Dock = DockStyle.Fill;
            lblInfo.Location = new Point(0, 0);
            lblInfo.Name = "lblInfo";
            lblInfo.PaddingBottom = 2;
            lblInfo.PaddingLeft = 2;
            lblInfo.PaddingRight = 2;
            lblInfo.PaddingTop = 2;
            lblInfo.Size = new Size(259, 82);
            lblInfo.TabIndex = 103;
            lblInfo.Text = "lblInfo";
            lblInfo.TextLineAlignment = StringAlignment.Near;
            lblInfo.WordWrap = true;
            //
            // frmDialogEnterString
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            ClientSize = new Size(259, 161);
            Controls.Add(lblInfo);
            Controls.Add(panel2);
            Controls.Add(textBox1);
            MinimumSize = new Size(200, 161);
            Name = "frmDialogEnterString";
            Text = "Enter string";
            Load += new EventHandler(frmDialogEnterString_Load);
            Shown += new EventHandler(frmDialogEnterString_Shown);
            Controls.SetChildIndex(panel1, 0);
            Controls.SetChildIndex(bottomDockSite, 0);
            Controls.SetChildIndex(textBox1, 0);
            Controls.SetChildIndex(panel2, 0);
            Controls.SetChildIndex(lblInfo, 0);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

/*
 * Shows one shared balloon alert at the bottom-right of the owner's screen working area, or of the
 * primary screen when there is no owner. Later ShowAlert calls append their text to the open
 * balloon after a blank line, and empty text disposes it. SetLocationSize indents the text, then
 * sizes the balloon from its first-measured size plus the text's measured size. When an owner form
 * is given, the work is posted to that form's thread with BeginInvoke.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using SELDAVIK.QuantumX_Assistant;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
    public partial class frmAlert :DevComponents.DotNetBar.Balloon
    {
        #region member
        /// <summary>
        /// Null or disposed means the next non-empty ShowAlert builds a new balloon.
        /// </summary>
        private static frmAlert ms_frmAlert = null;
        /// <summary>
        /// Captured on the first SetLocationSize so later resizes grow from this base and appended
        /// text does not stack heights.
        /// </summary>
        private int m_OriginalWidth = 0;
        private int m_OriginalHeight = 0;
        private static bool ms_IsShowModuleWarningBox = true;
        private static bool ms_IsShowLogFileHint = true;
        #endregion



        #region constructor
        public frmAlert()
        {
            InitializeComponent();
            // Runs after InitializeComponent so these yellow tones replace the designer colours.
            this.SetColors();
            this.SetLogFileHintVisibility();
        }
        #endregion

        #region property

        public static bool IsShowModuleWarningBox { get => ms_IsShowModuleWarningBox; set => ms_IsShowModuleWarningBox = value; }
        public static bool IsShowLogFileHint { get => ms_IsShowLogFileHint; set => ms_IsShowLogFileHint = value; }
        #endregion

        #region private methods


        /// <summary>
        /// Splits on NewLine, "\n" or "&lt;br/&gt;", trims each line and prefixes three spaces, so
        /// "a\nb" becomes "   a" and "   b" on separate lines.
        /// </summary>
        private static string IndentLines(string text)
        {
            if (!IsShowLogFileHint && !text.StartsWith(Environment.NewLine))
            {
                text = Environment.NewLine + text;
            }
            var lines = text.Split(new[] { Environment.NewLine, "\n", "<br/>" }, StringSplitOptions.None);
            for (int i = 0; i < lines.Length; i++)
            {
                lines[i] = "   " + lines[i].Trim();
            }
            return string.Join(Environment.NewLine, lines);
        }

        internal void SetLocationSize()
        {
            if (m_OriginalWidth <= 0)
            {
                m_OriginalWidth = this.Width;
                m_OriginalHeight = this.Height;
            }

            // Indent
            this.Text = IndentLines(this.Text);

            int left = this.Left;
            int top = this.Top;
            int width = m_OriginalWidth;
            int height = m_OriginalHeight;

            Size textSize = TextRenderer.MeasureText(this.Text, this.Font);

            // Widens only when text plus 32 pixels exceeds the base width: base 300 with text 310
            // gives 342, while text 200 keeps 300.
            int dif = textSize.Width + 32 - width;
            if (dif > 0)
            {
                width = width + dif;
            }
            height = height + textSize.Height;
            Rectangle screen = Owner != null
                ? Screen.GetWorkingArea(Owner)
                : Screen.PrimaryScreen.WorkingArea;
            left = screen.Right - width;
            top = screen.Bottom - height;
            Location = new Point(left, top);
            Size = new Size(width, height);
        }
        private void SetColors()
        {
            BackColor = Color.FromArgb(255, 255, 192);
            BackColor2 = Color.FromArgb(255, 255, 128);
            BorderColor = Color.FromArgb(101, 147, 207);
        }

        private void SetLogFileHintVisibility()
        {
            // XOR acts only when the wanted state differs from the label's Enabled state, so a
            // repeat call cannot adjust the height twice.
            if (IsShowLogFileHint ^ lblLogInfo.Enabled)
            {
                int diffHeight = lblLogInfo.Height + 8;
                if (IsShowLogFileHint)
                {
                    lblLogInfo.Visible = true;
                    lblLogInfo.Enabled = true;
                    MinimumSize = new Size(MinimumSize.Width, MinimumSize.Height + diffHeight);
                    Height += diffHeight;
                }
                else
                {
                    MinimumSize = new Size(MinimumSize.Width, MinimumSize.Height - diffHeight);
                    Height -= diffHeight;
                    lblLogInfo.Visible = false;
                    lblLogInfo.Enabled = false;
                }
            }
        }

        #endregion
        #region public methods
        public static void ShowAlert(string text, Form owner = null)
        {
            Action<string, Form> act = new Action<string, Form>((txt, ownr) =>
            {
                if ((ms_frmAlert != null) && !ms_frmAlert.IsDisposed)
                {
                    string oldTxt = ms_frmAlert.Text;
                    if (string.IsNullOrEmpty(txt))
                    {
                        ms_frmAlert.Dispose();
                        ms_frmAlert = null;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(oldTxt))
                        {
                            // Stored text is already indented, so an identical single repeat is
                            // dropped with no beep.
                            if (oldTxt == IndentLines(txt)) { return; }
                            // SetLocationSize then re-indents the combined text.
                            txt = oldTxt + Environment.NewLine + Environment.NewLine + txt;
                        }
                        ms_frmAlert.Text = txt;
                        ms_frmAlert.SetLocationSize();
                        System.Media.SystemSounds.Beep.Play();
                        return;
                    }
                }

                // This flag stops only new balloons, while an open one still receives appended
                // text.
                if (!IsShowModuleWarningBox)
                {
                    return;
                }
                if (string.IsNullOrEmpty(txt))
                {
                    return;
                }

                ms_frmAlert = new frmAlert
                {
                    Owner = ownr,
                    Text = txt
                };
                ms_frmAlert.SetLocationSize();
                ms_frmAlert.Show(false);
                if (owner != null)
                { owner.Select(); }
                System.Media.SystemSounds.Beep.Play();
                return;
            });
            if (owner != null)
            {
                // Posted asynchronously to the owner's thread, so this call returns before the
                // balloon changes.
                owner.BeginInvoke(act, new object[] { text, owner } );
            }
            else
            {
                act(text, owner);
            }
        }
        #endregion
    }
}

/*
 * Shows an info label above a plain-text editor for the file named by FileName. The file is read
 * into the editor when the form loads. It is written back on close only when the inherited
 * m_IsClosedOk flag is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using DevComponents.DotNetBar.Rendering;
using SELDAVIK.QuantumX_Assistant.GUI;


namespace SELDAVIK.XUpdater.GUI
{
  public class frmDialogEditText : frmDialogTemplate
  {
    #region init
    private string m_FileName = null;
    private System.ComponentModel.IContainer components = null;
    private Panel panel2;
    private RichTextBox richTextBox1;
    private Panel panel3;
    private DevComponents.DotNetBar.LabelX lblInfo;

    public frmDialogEditText()
    {
      InitializeComponent();
    }

    public string InfoText
    {
      get { return lblInfo.Text; }
      set { lblInfo.Text = value; }
    }
    public string EditText
    {
      get { return richTextBox1.Text; }
      set { richTextBox1.Text = value; }
    }
    /// <summary>
    /// Set this before the form is shown, because Load reads it; a null or empty name skips both
    /// loading and saving.
    /// </summary>
    public string FileName
    {
      get { return m_FileName; }
      set { m_FileName = value; }
    }
    #endregion

    private void frmDialogEditText_Load(object sender, EventArgs e)
    {
      Office2007Renderer r = GlobalManager.Renderer as Office2007Renderer;
      Color color = r.ColorTable.Menu.FileColumnOneBackground;
      Color color2 = r.ColorTable.RibbonTabItemColors["Orange"].Selected.Background;

      // init editbox color
      richTextBox1.BackColor = color;

      // ensure panel2 is in front (Fill docked)
      panel2.BringToFront();

      // load file
      if (!string.IsNullOrEmpty(m_FileName))
      {
        richTextBox1.LoadFile(m_FileName, RichTextBoxStreamType.PlainText);
      }
    }

    private void frmDialogEditText_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Closing without confirmation drops the edits and leaves the file as it was.
      if (!m_IsClosedOk)
      {
        return;
      }

      // write file
      if (!string.IsNullOrEmpty(m_FileName))
      {
        richTextBox1.SaveFile(m_FileName, RichTextBoxStreamType.PlainText);
      }
    }

    private void richTextBox1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      if (e.KeyCode == Keys.Enter ||
          e.KeyCode == Keys.Return ||
          e.KeyCode == Keys.Tab)
      {
        // Marking these keys as input keys sends Enter and Tab to the text box, so they are not
        // used for dialog navigation.
        e.IsInputKey = true; ;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The fill-docked panel2 is moved to child index 0 last, so it fills only the space the other
    /// docked controls leave.
    /// </summary>
    private void InitializeComponent()
    {
      this.panel2 = new Panel();
      this.richTextBox1 = new RichTextBox();
      this.panel3 = new Panel();
      this.lblInfo = new DevComponents.DotNetBar.LabelX();
      this.panel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // bottomDockSite
      // 
      this.bottomDockSite.Location = new Point(4, 230);
      this.bottomDockSite.Size = new Size(292, 0);
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.richTextBox1);
      this.panel2.Controls.Add(this.panel3);
      this.panel2.Controls.Add(this.lblInfo);
      this.panel2.Dock = DockStyle.Fill;
      this.panel2.Location = new Point(4, 34);
      this.panel2.Name = "panel2";
      this.panel2.Size = new Size(292, 161);
      this.panel2.TabIndex = 103;
      // 
      // richTextBox1
      // 
      this.richTextBox1.DetectUrls = false;
      this.richTextBox1.Dock = DockStyle.Fill;
      this.richTextBox1.Location = new Point(0, 77);
      this.richTextBox1.Name = "richTextBox1";
      this.richTextBox1.Size = new Size(292, 84);
      this.richTextBox1.TabIndex = 103;
      this.richTextBox1.Text = "";
      this.richTextBox1.PreviewKeyDown += new PreviewKeyDownEventHandler(this.richTextBox1_PreviewKeyDown);
      // 
      // panel3
      // 
      this.panel3.Dock = DockStyle.Top;
      this.panel3.Location = new Point(0, 73);
      this.panel3.Name = "panel3";
      this.panel3.Size = new Size(292, 4);
      this.panel3.TabIndex = 105;
      // 
      // lblInfo
      // 
      this.lblInfo.BackColor = SystemColors.Info;
      this.lblInfo.BorderType = DevComponents.DotNetBar.eBorderType.Bump;
      this.lblInfo.Dock = DockStyle.Top;
      this.lblInfo.Location = new Point(0, 0);
      this.lblInfo.Name = "lblInfo";
      this.lblInfo.PaddingBottom = 2;
      this.lblInfo.PaddingLeft = 2;
      this.lblInfo.PaddingRight = 2;
      this.lblInfo.PaddingTop = 2;
      this.lblInfo.Size = new Size(292, 73);
      this.lblInfo.TabIndex = 104;
      this.lblInfo.Text = "lblInfo";
      this.lblInfo.TextLineAlignment = StringAlignment.Near;
      this.lblInfo.WordWrap = true;
      // 
      // frmDialogEditText
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.ClientSize = new Size(300, 250);
      this.Controls.Add(this.panel2);
      this.Name = "frmDialogEditText";
      this.FormClosed += new FormClosedEventHandler(this.frmDialogEditText_FormClosed);
      this.Load += new EventHandler(this.frmDialogEditText_Load);
      this.Controls.SetChildIndex(this.bottomDockSite, 0);
      this.Controls.SetChildIndex(this.panel1, 0);
      this.Controls.SetChildIndex(this.panel2, 0);
      this.panel2.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}

using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
  /// <summary>
  /// The ctlSystemTreeView manages an instance of the BaseTreeView.
  /// </summary>
  internal class SystemTreeView : BaseTreeView
  {
    private IContainer components;

    /// <summary>
    /// Initializes a new instance of the SystemTreeView class.
    /// </summary>
    public SystemTreeView()
    {
      // The base constructor has already run, so this.tree exists here and its inherited drag
      // handler can be removed below.
      this.InitializeComponent();

      // Disable eventhandler heritage from Base-Class
      this.tree.ItemDrag -= this.TreeView_ItemDrag;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.SuspendLayout();
      this.tree.LineColor = Color.Black;
      this.tree.ShowNodeToolTips = true;
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.Name = "SystemTreeView";
      this.ResumeLayout(false);
    }
  }
}

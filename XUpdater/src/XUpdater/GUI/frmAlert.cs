using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Validator;
using SELDAVIK.XUpdater.Modules;
using SELDAVIK.Modules;

namespace SELDAVIK.XUpdater.GUI
{
  /// <summary>
  /// Balloon alert that tints its colours by message scheme and, once started, blinks a highlight
  /// frame around the inner label.
  /// </summary>
  public class frmAlert : Balloon
  {
    #region Constants

    /// <summary>
    /// Timer interval in milliseconds, so each tick flips the highlight; one on/off cycle takes 500
    /// ms.
    /// </summary>
    private const int _blinkFrequency = 250;

    #endregion

    //member variables
    string baseReflectionText = @"<b><font size=""+6"" color=""#{0}"">{1}</font></b>";
    /// <summary>
    /// Default heading colour; only the ERROR and WARNING schemes replace it, so the information
    /// scheme keeps this value.
    /// </summary>
    string hexTextColor = "B02B2C";
    eHighlightColor highlighterColor = eHighlightColor.Orange;
    AlertStartPosition alertStartPosition;


    /// <summary>
    /// An enumeration containing defined positions for the alert window
    /// </summary>
    public enum AlertStartPosition
    {
      Manual,
      CenterScreen,          // The form is centered on the current display 
      WindowsDefaultLocation,// The form is positioned at the Windows default location and has the dimensions specified in the form's size. 
      WindowsDefaultBounds,  // The form is positioned at the Windows default location and has the bounds determined by Windows default. 
      CenterParent,          // The form is placed relative to its owner form. 
      TaskBar                // The form is positioned nearby the taskbar
    }



    private System.ComponentModel.IContainer components;

    private ReflectionLabel reflectionLabel1;
    private Highlighter highlighter1;
    private ReflectionLabel reflectionLabel2;
    private System.Windows.Forms.Timer _timer;

    #region Dispose

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      if (disposing && (_timer != null))
      {
        _timer.Stop();
        _timer.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region InitializeComponent
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAlert));
      this.reflectionLabel1 = new DevComponents.DotNetBar.Controls.ReflectionLabel();
      this.highlighter1 = new DevComponents.DotNetBar.Validator.Highlighter();
      this.reflectionLabel2 = new DevComponents.DotNetBar.Controls.ReflectionLabel();
      this.SuspendLayout();
      // 
      // reflectionLabel1
      // 
      resources.ApplyResources(this.reflectionLabel1, "reflectionLabel1");
      this.reflectionLabel1.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.reflectionLabel1.BackgroundStyle.Class = "";
      this.reflectionLabel1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.reflectionLabel1.Name = "reflectionLabel1";
      // 
      // highlighter1
      // 
      this.highlighter1.ContainerControl = this;
      resources.ApplyResources(this.highlighter1, "highlighter1");
      this.highlighter1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
      // 
      // reflectionLabel2
      // 
      resources.ApplyResources(this.reflectionLabel2, "reflectionLabel2");
      this.reflectionLabel2.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.reflectionLabel2.BackgroundStyle.Class = "";
      this.reflectionLabel2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.reflectionLabel2.Name = "reflectionLabel2";
      // 
      // frmAlert
      // 
      this.AccessibleRole = System.Windows.Forms.AccessibleRole.Alert;
      this.AlertAnimationDuration = 2000;
      this.AutoCloseTimeOut = 15;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(217)))), ((int)(((byte)(239)))));
      this.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.reflectionLabel1);
      this.Controls.Add(this.reflectionLabel2);
      this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
      this.highlighter1.SetHighlightOnFocus(this, ((bool)(resources.GetObject("$this.HighlightOnFocus"))));
      this.Name = "frmAlert";
      this.Opacity = 0.8D;
      this.Style = DevComponents.DotNetBar.eBallonStyle.Office2007Alert;
      this.TopMost = true;
      this.Load += new System.EventHandler(this.frmAlert_Load);
      this.ResumeLayout(false);

    }
    #endregion

    #region Public Methods

    /// <summary>
    /// Allows you to set the start location of the alert window.
    /// </summary>
    /// <param name="type">The enum value containing the type of message to be displayed. This will determine the balloon label and colors.</param>
    /// <param name="sp">The enum value containing the position to start the window.</param>
    public frmAlert(clMessage.eMessageType type, AlertStartPosition sp)
      : this(type, clMessage.eColorscheme.INFORMATION, sp)
    {
    }

    /// <summary>
    /// Allows you to set the form start location and the underlying background color of the alert window based on the type of message that will be displayed.
    /// </summary>
    /// <param name="type">The enum value containing the type of message to be displayed. This will determine the balloon label and colors. </param>
    /// <param name="color">The value which holds the color scheme for the balloon form</param>
    /// <param name="sp">The enum value containing the position to start the window.</param>
    public frmAlert(clMessage.eMessageType type, clMessage.eColorscheme color, AlertStartPosition sp)
    {
      // Must run first: it creates the labels and applies resources, and the scheme colours below
      // must overwrite the designer colours.
      InitializeComponent();
      alertStartPosition = sp;


      // Manual and TaskBar both map to Manual, because the real position for them is worked out in
      // the Load handler.
      switch (sp)
      {
        case AlertStartPosition.CenterScreen:
          this.StartPosition = FormStartPosition.CenterScreen;
          break;
        case AlertStartPosition.WindowsDefaultLocation:
          this.StartPosition = FormStartPosition.WindowsDefaultLocation;
          break;
        case AlertStartPosition.WindowsDefaultBounds:
          this.StartPosition = FormStartPosition.WindowsDefaultBounds;
          break;
        case AlertStartPosition.CenterParent:
          this.StartPosition = FormStartPosition.CenterParent;
          break;
        case AlertStartPosition.Manual:
        case AlertStartPosition.TaskBar:
        default:
          this.StartPosition = FormStartPosition.Manual;
          break;
      }

      // The timer is only created here; it does not tick until showStartBlinkForm starts it.
      _timer = new Timer();
      _timer.Interval = _blinkFrequency;
      _timer.Tick += new EventHandler(_timer_Tick);

      switch (color)
      {
        case clMessage.eColorscheme.ERROR:
          this.BackColor = Color.FromArgb(255, 228, 0);
          BackColor2 = Color.FromArgb(255, 178, 0);
          BorderColor = Color.FromArgb(255, 0, 0);
          hexTextColor = "ff0000";
          highlighterColor = eHighlightColor.Red;
          break;

        case clMessage.eColorscheme.WARNING:
          this.BackColor = Color.FromArgb(255, 228, 0);
          BackColor2 = Color.FromArgb(255, 178, 0);
          BorderColor = Color.FromArgb(230, 109, 28);
          hexTextColor = "ff1000";
          highlighterColor = eHighlightColor.Orange;
          break;

        default:
          this.BackColor = Color.FromArgb(255, 255, 192);
          BackColor2 = Color.FromArgb(255, 255, 128);
          BorderColor = Color.FromArgb(101, 147, 207);
          highlighterColor = highlighterColor = eHighlightColor.Blue;
          break;
      }

      // Placeholder {0} takes the hex colour and {1} the localized type text; with the ERROR
      // scheme the heading is drawn in "ff0000".
      reflectionLabel1.Text = String.Format(baseReflectionText, hexTextColor, CUtil.GetLocalizedEnumText(type));
    }

    private void _timer_Tick(object sender, EventArgs e)
    {
      // Each tick switches between no highlight and the scheme colour, so the frame blinks at the
      // timer rate.
      if (this.highlighter1.GetHighlightColor(this.reflectionLabel2) == eHighlightColor.None)
      {
        highlighter1.SetHighlightColor(this.reflectionLabel2, highlighterColor);
      }
      else
      {
        highlighter1.SetHighlightColor(this.reflectionLabel2, eHighlightColor.None);
      }
      // Needed so the changed highlight colour is drawn on this tick.
      highlighter1.UpdateHighlights();
    }

    #endregion

    #region Event Handlers

    /// <summary>
    /// Pads the message lines, picks a location from the start position and taskbar, then grows the
    /// form to fit the text.
    /// </summary>
    private void frmAlert_Load(object sender, EventArgs e)
    {
      SuspendLayout();

      //Pad the text of the message area with 3 characters
      string[] st = Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
      for (int i=0; i<st.Length; i++)
      {
        // Each line is trimmed and then prefixed with three spaces; an empty line becomes three
        // spaces.
        st[i] = "   " + st[i].Trim();
      }
      Text = string.Join(Environment.NewLine, st);

      var x = Left;
      var y = Top;
      var width = Width;
      var height = Height;

      // With an owner and CenterParent the alert goes to the bottom-right of the owner's screen
      // working area, not to the owner's centre.
      if (Owner != null && StartPosition == FormStartPosition.CenterParent)
      {
        Rectangle screenRectangle = Screen.GetWorkingArea(Owner);
        x = screenRectangle.Right - width;
        y = screenRectangle.Bottom - height;
      }
      else if (StartPosition == FormStartPosition.CenterScreen)
      {
        Screen screen = Screen.FromControl(this);
        Rectangle workingArea = screen.WorkingArea;
        // Math.Max keeps the top-left corner inside the working area when the form is larger than
        // it; a 1920 wide area and a 300 wide form give x = 810.
        Point point = new Point(Math.Max(workingArea.X, workingArea.X + (workingArea.Width - Width) / 2), Math.Max(workingArea.Y, workingArea.Y + (workingArea.Height - Height) / 2));
        x = point.X;
        y = point.Y;
      }
      else
        if (TaskBar.GetTaskBarState() != TaskBar.TaskBarState.AlwaysTop)
        {
          // When the taskbar is not always on top, the alert is placed against the taskbar edge;
          // otherwise it goes to the bottom-right of the primary screen bounds.
          Point taskBarLocation = TaskBar.GetTaskBarLocation();
          Size taskBarSize = TaskBar.GetTaskBarSize();
          switch (TaskBar.GetTaskBarEdge())
          {
            case TaskBar.TaskBarEdge.Left:
            case TaskBar.TaskBarEdge.Top:
              x = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - width;
              y = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - Height;
              break;
            case TaskBar.TaskBarEdge.Right:
              x = taskBarLocation.X - width;

              y = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - Height;
              break;
            case TaskBar.TaskBarEdge.Bottom:
              x = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - width;
              y = taskBarLocation.Y - Height;
              break;
          }
        }
        else
        {
          x = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - width;
          y = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - Height;
        }


      // Resize the size of the form based on the measure of the contained text
      Size textSize = TextRenderer.MeasureText(Text, Font);
      // Horizontal shortfall of the form against the text plus 32 pixels; text 400 wide and form
      // 300 wide give 132.
      int deltaY = textSize.Width + 32 - width;
      // pad an additional 32 to the length of the string for the width of the control
      if (deltaY > 0)
      {
        // Moves left only while there is room; otherwise x stays and the form grows to the right.
        if (x > deltaY)
        {
          x -= deltaY;
        }
        width += deltaY;
      }
      // The form grows upward by the text height, so its bottom edge stays where it was placed.
      y -= textSize.Height;
      height += textSize.Height;
      this.Location = new Point(x, y);

      // The inner label fills the form inset by one pixel on each side.
      reflectionLabel2.Size = new System.Drawing.Size(width - 2, height - 2);
      reflectionLabel2.Location = new System.Drawing.Point(1, 1);

      // Add the height of the text to height of the form
      this.Size = new System.Drawing.Size(width, height);
      ResumeLayout(true);
    }
    #endregion

    #region Helper Methods
    
    /// <summary>
    /// Shows the alert and starts the blink timer; the timer keeps running while the form lives.
    /// </summary>
    public void showStartBlinkForm()
    {
      this.Show();
      _timer.Enabled = true;
      _timer.Start();      
    }

    #endregion
  }
}

/*
 * Serves as the application entry point and runs one startup sequence on the STA thread. It lets
 * only one instance run, prepares styles, logging, saved settings, culture and the Office 2007
 * color table, and makes sure a firmware directory exists. It then turns each command-line
 * argument into a field of CUtil.CommandLineArgs. If any argument asked for help or was not
 * recognized, it shows the collected messages and skips the main loop. Otherwise it initializes
 * the device framework and runs an application context for frmMain. Cleanup of the instance
 * controller, the framework and the log runs on both paths.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.Text;
using System.Globalization;

using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar;


using SELDAVIK.XUpdater.GUI;

using SELDAVIK.Modules;
using SELDAVIK.XUpdater.Modules;
using TraceTool;


namespace SELDAVIK.XUpdater
{
  static class Program
  {
    #region Program Entry Point
    /// <summary>
    /// Der Haupteinstiegspunkt für die Anwendung.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
      #region Check for another instance

      // IsFirstInstance registers FirstInstanceReceiver for later instances. When an instance is
      // already running, this one sends null args to it, releases the controller and returns
      // before any window, log or setting is touched.
      if (!SingleAppInstanceController.IsFirstInstance(new SingleAppInstanceController.ReceiveDelegate(FirstInstanceReceiver)))
      {
        // Send Args and Exit
        SingleAppInstanceController.Send(null);
        SingleAppInstanceController.Cleanup();
        return;
      }
      #endregion Check for another instance

      // WinForms requires these calls before the first window is created; the frmAlert and message
      // boxes further down would otherwise be built with the old defaults.
      System.Windows.Forms.Application.EnableVisualStyles();
      System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

      clTraceToolHelper.BeginLog();

      //copy user settings from previous install, if option CallUpgrade is set in the the config file
      if (Properties.Settings.Default.CallUpgrade == true)
      {
        // Upgrade copies values stored by a previous install. CallUpgrade is cleared in memory so
        // the copy does not repeat; that change lasts beyond this run only if the settings are
        // saved.
        Properties.Settings.Default.Upgrade();
        Properties.Settings.Default.CallUpgrade = false;
      }

      var lang = Properties.Settings.Default.CultureInfoName;
      // setCurrentLanguage applies the stored culture to the current thread and returns the name
      // that was actually applied, which may be a fallback.
      lang = setCurrentLanguage(Properties.Settings.Default.CultureInfoName);


      // Any exception while reading the setting or switching the color table is swallowed, so the
      // renderer keeps its current table.
      try
      {
        // Default is blue
        eOffice2007ColorScheme colorScheme = eOffice2007ColorScheme.Blue;

        var val = Properties.Settings.Default.ColorScheme;
        // Compares the stored text with the enum member names using a case-sensitive ==. "black"
        // gives Black and "silver" gives Silver; any other value, including an empty one, keeps
        // Blue.
        if (val == frmMain.eColorScheme.black.ToString())
        {
          colorScheme = eOffice2007ColorScheme.Black;
        }
        else if (val == frmMain.eColorScheme.silver.ToString())
        {
          colorScheme = eOffice2007ColorScheme.Silver;
        }

        // Change the color table of Office2007 Renderer
        RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(colorScheme);
      }
      catch { }

      // register our eventhandler for all unhandled GUI exceptions
      Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadExceptionEvent);


      #region Check command line arguments
      // showHelp is set by "-?" and by every unrecognized argument; each such case appends a line
      // to errorMessages.
      bool showHelp = false;
      bool exitApp = false;

      StringBuilder errorMessages = new StringBuilder();

      // Arguments are handled in order, so the last one wins. "-Xpert +fpga" leaves withFPGA true,
      // while "+fpga -Xpert" leaves it false.
      CUtil.CommandLineArgs.withFPGA = true;

      if (string.IsNullOrEmpty(Properties.Settings.Default.CurrentDirForFirmwareFiles) &&
       !System.IO.Directory.Exists(Properties.Settings.Default.CurrentDirForFirmwareFiles))
      {
        Properties.Settings.Default.CurrentDirForFirmwareFiles = CUtil.GetAppPath();
        Properties.Settings.Default.CurrentDirForFirmwareFiles += Properties.Settings.Default.DownloadPath;
      }

      // A warning alert near the taskbar shows the path before creation is tried. If
      // CreateDirectory fails, an error box is shown, but startup continues with the same path.
      if (!System.IO.Directory.Exists(Properties.Settings.Default.CurrentDirForFirmwareFiles))
      {
        //alert message
        new frmAlert(clMessage.eMessageType.WARNING,
          frmAlert.AlertStartPosition.TaskBar)
        {
          Text = Properties.Resources.Directory_is_created_in_wich_the_firmware_files_can_be +
            Environment.NewLine + Environment.NewLine +
            "\"" + Properties.Settings.Default.CurrentDirForFirmwareFiles + "\""
        }.Show(false);
        System.Media.SystemSounds.Beep.Play();

        try
        {
          System.IO.Directory.CreateDirectory(Properties.Settings.Default.CurrentDirForFirmwareFiles);
        }
        catch
        {
          CUtil.ShowMsgBox(string.Format(Properties.Resources.Download_directory_0_is_invalid, Properties.Settings.Default.CurrentDirForFirmwareFiles),
            string.Format(@"{0}: ""{1}""",
                          Properties.Resources.clOptions_Error_DisplayName,
                          Properties.Settings.Default.CurrentDirForFirmwareFiles),
                          eMsgBoxButtons.OK, MessageBoxIcon.Error);
        }
      }

      // This is the directory used for the run unless a later "-f=" names one that exists.
      CUtil.CommandLineArgs.CustomDirForFirmwareFiles = Properties.Settings.Default.CurrentDirForFirmwareFiles;

      //default setting: do not update
      //- PPC
      CUtil.CommandLineArgs.PPC_IndividuallyUdate = false;

      foreach (var arg in args)
      {
        // Prefix options match with a case-insensitive StartsWith, so "-LANG=de" is accepted and
        // "-AutoStartX" still sets AutoStart. The exact options below use String.Compare with
        // ignoreCase, so "-t" equals "-T".
        if (arg.StartsWith("-lang=", StringComparison.OrdinalIgnoreCase))
        {
          CUtil.CommandLineArgs.forceCultureSetting = getArgValue(arg);

          // Takes the first entry of the semicolon list that starts with the given value; the
          // match is case-sensitive. With the list "en-US;de-DE", "-lang=de" selects "de-DE". An
          // empty value matches the first entry, and with no match the culture stays unchanged.
          string[] knownCultures = Properties.Settings.Default.KnownSpecificCultures.Split(';');
          foreach (var culture in knownCultures)
          {
            try
            {
              if (culture.StartsWith(CUtil.CommandLineArgs.forceCultureSetting))
              {
                Properties.Settings.Default.CultureInfoName = culture;
                lang = setCurrentLanguage(Properties.Settings.Default.CultureInfoName);
                break;
              }
            }
            catch { }
          }
          TTrace.Debug.Send(Program_Resources.Command_line_arguments, "lang=" + CUtil.CommandLineArgs.forceCultureSetting);
        }
        else if (arg.StartsWith("-AutoStart", StringComparison.OrdinalIgnoreCase))
        {
          CUtil.CommandLineArgs.AutoStart = true;
          TTrace.Debug.Send(Program_Resources.Command_line_arguments, "AutoStart=" + CUtil.CommandLineArgs.AutoStart);
        }
        else if (arg.StartsWith("-IPs=", StringComparison.OrdinalIgnoreCase))
        {
          CUtil.CommandLineArgs.IPs = getArgValue(arg);
          TTrace.Debug.Send(Program_Resources.Command_line_arguments, "IPs=" + CUtil.CommandLineArgs.IPs);
        }
        else if (arg.StartsWith("-UUIDs=", StringComparison.OrdinalIgnoreCase))
        {
          CUtil.CommandLineArgs.UUIDs = getArgValue(arg);
          TTrace.Debug.Send(Program_Resources.Command_line_arguments, "UUIDs=" + CUtil.CommandLineArgs.UUIDs);
        }
        else if (arg.StartsWith("-f=", StringComparison.OrdinalIgnoreCase))
        {
          // The path is accepted only if it exists. Otherwise the alert names the rejected path
          // and the default directory that stays in effect.
          string customDir = getArgValue(arg);

          if (System.IO.Directory.Exists(customDir))
          {
            CUtil.CommandLineArgs.CustomDirForFirmwareFiles = customDir;
            TTrace.Debug.Send(Program_Resources.Command_line_arguments, "f=" + CUtil.CommandLineArgs.CustomDirForFirmwareFiles);
          }
          else //print error and use default
          {
            //alert message
            new frmAlert(clMessage.eMessageType.WARNING,
              frmAlert.AlertStartPosition.TaskBar)
            {
              Text = 
                      Properties.Resources.Directory_does_not_exist_The_default_is_used + " " + customDir + "!!!" +
                      Environment.NewLine + Environment.NewLine +
                      "\"" + Properties.Settings.Default.CurrentDirForFirmwareFiles + "\""

            }.Show(false);
            System.Media.SystemSounds.Beep.Play();
          }

        }
        else if (arg.StartsWith("-fileList=", StringComparison.OrdinalIgnoreCase))
        {
          CUtil.CommandLineArgs.FirmwareZipFile = getArgValue(arg);
          TTrace.Debug.Send(Program_Resources.Command_line_arguments, "-fileList=" + CUtil.CommandLineArgs.FirmwareZipFile);
        }
        else if (String.Compare(arg, "-T", true) == 0)
        {
          CUtil.CommandLineArgs.ShowTime = true;
          TTrace.Debug.Send(Program_Resources.Command_line_arguments, "ShowTime(" + arg + ")=true");
        }
        else if (String.Compare(arg, "-fu", true) == 0)
        {
          CUtil.CommandLineArgs.forceupdate = true;
          TTrace.Debug.Send(Program_Resources.Command_line_arguments, "forceupdate(" + arg + ")=true");
        }
        else if (String.Compare(arg, "-Xpert", true) == 0)
        {
          // Also turns off FPGA and takes CheckControllerVersion from the settings. A later "-I"
          // or "+fpga" can override these values again.
          CUtil.CommandLineArgs.ShowAdvancedOptions = true;
          CUtil.CommandLineArgs.PPC_IndividuallyUdate = true;
          TTrace.Debug.Send(Program_Resources.Command_line_arguments, "ShowAdvancedOptions(" + arg + ")=true");

          CUtil.CommandLineArgs.withFPGA = false;
          CUtil.CommandLineArgs.CheckControllerVersion = Properties.Settings.Default.CheckControllerVersion;
        }
        else if (String.Compare(arg, "+fpga", true) == 0)
        {
          CUtil.CommandLineArgs.withFPGA = true;
        }
        else if (String.Compare(arg, "-I", true) == 0)
        {
          CUtil.CommandLineArgs.CheckControllerVersion = false;
          TTrace.Debug.Send(Program_Resources.Command_line_arguments, "CheckControllerVersion(" + arg + ")=false");
        }
        else if (String.Compare(arg, "-ScanAllDevices", true) == 0)
        {
          CUtil.CommandLineArgs.ScanAllDevices = true;
          TTrace.Debug.Send(Program_Resources.Command_line_arguments, "ScanAllDevices(" + arg + ")=true");
        }
        else if (String.Compare(arg, "-?", true) == 0)
        {
          showHelp = true;
          var message = Program_Resources.Command_line_arguments + "\n\n\t" + Program_Resources.CurrentDirFirmwareFiles + "\n\n";
          TTrace.Warning.Send(message);
          errorMessages.AppendLine(message);
        }
        else
        {
          showHelp = true;
          var message = string.Format(Program_Resources.Unknown_command_line_argument_0, arg);
          TTrace.Warning.Send(message);
          errorMessages.AppendLine(message);
        }
      }

      // The text is built as: product name heading, the collected lines, a blank line, then the
      // termination notice. It goes to the console and to a message box, and exitApp then skips
      // device init and the message loop.
      if (showHelp)
      {
        if (errorMessages.Length > 0)
        {
          errorMessages.Append("\n");
        }
        errorMessages.Insert(0, Application.ProductName + ":\n\n");
        errorMessages.Append(Program_Resources.Program_terminated);

        Console.WriteLine(errorMessages.ToString());

        CUtil.ShowMsgBox(errorMessages.ToString(),
          Program_Resources.Command_line_arguments,
          eMsgBoxButtons.OK, MessageBoxIcon.Information);
        exitApp = true;
      }
      #endregion Check command line arguments

      if (!exitApp)
      {
        try
        {
          //try to disable SELDAVIK devices first, if device is in QuarntinZ-Mode, this has to be done in advance
          try
          {
            // A failure here is ignored so that the init call below is still attempted.
            XAPI.QXFramework.SELDAVIK_XCOM_DisableSELDAVIKDevice();
          }
          catch { }
          XAPI.QXFramework.SELDAVIK_Init();
          // No splash: the shared context shows it on a second UI thread, and text drawn on two
          // threads at once crashes libgdiplus under Mono.
          var context = new CApplicationContext(null, typeof(frmMain));
          // Application.Run blocks until the context ends the message loop, and it is called only
          // when the context reports IsOK.
          if (context != null)
            if (context.IsOK)
              System.Windows.Forms.Application.Run(context);
        }
        catch (Exception ex)
        {
          // Catches exceptions from framework init or context construction. The exception is
          // logged with a "###" prefix and shown, then execution falls through to the shared
          // cleanup.
          String str = BuildExceptionString(ex);
          TTrace.Error.Send("###" + Program_Resources.An_unhandled_exception_occurred, str);
          System.Windows.Forms.MessageBox.Show(Program_Resources.An_unhandled_exception_occurred + "\n\n" + str,
                                               Program_Resources.Unhandled_exception,
                                               System.Windows.Forms.MessageBoxButtons.OK,
                                               System.Windows.Forms.MessageBoxIcon.Error);
        }
      }
      
      // Before cleanup, the thread culture is switched to the culture of the current input
      // language; a failure is ignored.
      lang = System.Windows.Forms.Application.CurrentInputLanguage.Culture.Name;
      try
      {
        System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang);
        System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(lang);
      }
      catch { }
      SingleAppInstanceController.Cleanup();
      XAPI.QXFramework.SELDAVIK_Unload();
      clTraceToolHelper.EndLog();
    }

    /// <summary>
    /// An empty name leaves the thread culture unchanged and returns "". For an unknown name or
    /// null (null is not equal to String.Empty), the CultureInfo constructor throws. The stored
    /// name is then cleared and the input-language culture is used instead, with that second
    /// failure also ignored.
    /// </summary>
    private static string setCurrentLanguage(string language)
    {
      if (language != String.Empty)
      {
        try
        {
          System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(language);
          System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(language);
        }
        catch
        {
          Properties.Settings.Default.CultureInfoName = string.Empty;
          language = System.Windows.Forms.Application.CurrentInputLanguage.Culture.Name;
          try
          {
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(language);
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(language);
          }
          catch { }
        }
      }

      return language;
    }

    private static string getArgValue(string arg)
    {
      int pos = arg.IndexOf('=');
      if (pos > 0 && pos + 1 < arg.Length)
      {
        var val = arg.Substring(pos + 1);
        return val;
      }
      return string.Empty;
    }
    #endregion

    #region Event handlers
    private static void FirstInstanceReceiver(string[] args)
    {
      // Show Main Form
      SingleAppInstanceController.ShowFirstInstance();
    }

    /// <summary>
    /// Handles exceptions raised on the UI thread while the message loop runs. It logs them, closes
    /// one open frmAbout and shows the text, and because the event is handled, the loop keeps
    /// running. The break right after Close stops the enumeration of OpenForms before the changed
    /// collection is read again.
    /// </summary>
    private static void Application_ThreadExceptionEvent(object sender, System.Threading.ThreadExceptionEventArgs e)
    {
      string exceptionString = BuildExceptionString(e.Exception);
      TTrace.Error.Send("### Application_ThreadExceptionEvent()", exceptionString);
      foreach (var frm in Application.OpenForms)
      {
        if (frm is frmAbout)
        {
          (frm as frmAbout).Close();
          break;
        }
      }

      MessageBox.Show(exceptionString, "Application_ThreadExceptionEvent");
    }

    /// <summary>
    /// Starts with the outer message and stack trace, then appends each exception of the
    /// InnerException chain under an " InnerException " header. A two-level chain gives the outer
    /// text, one header and the inner text.
    /// </summary>
    public static string BuildExceptionString(System.Exception exception)
    {
      string s = string.Empty;

      s += exception.Message + Environment.NewLine + exception.StackTrace;

      while (exception.InnerException != null)
      {
        exception = exception.InnerException;
        s += BuildInnerExceptionString(exception);
      }

      return s;
    }

    private static string BuildInnerExceptionString(System.Exception innerException)
    {
      string s = string.Empty;
      s += Environment.NewLine + " InnerException ";
      s += Environment.NewLine + innerException.Message + Environment.NewLine + innerException.StackTrace;
      return s;
    }
    #endregion
  }
}

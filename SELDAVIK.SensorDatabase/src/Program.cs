using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using SELDAVIK.SensorDatabase.Properties;

namespace SELDAVIK.SensorDatabase
{
  /// <summary>
  /// The start of the sensor database as a program of its own.
  /// </summary>
  static class Program
  {
    [STAThread]
    static void Main()
    {
      // The settings of an earlier install are taken over first, so the language read below is
      // the user's.
      if (Settings.Default.CallUpgrade)
      {
        Settings.Default.Upgrade();
        Settings.Default.CallUpgrade = false;
      }

      // An empty language keeps the system's UI culture. The language menu stores the choice and
      // restarts the program, so it is applied here before any form exists.
      if (!string.IsNullOrEmpty(Settings.Default.UILanguage))
      {
        Thread.CurrentThread.CurrentUICulture = new CultureInfo(Settings.Default.UILanguage);
      }

      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      // The colour scheme of the settings is applied by the form when it loads.
      Application.Run(new frmSensorDatabase());
    }
  }
}

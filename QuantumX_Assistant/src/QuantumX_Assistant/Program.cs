/*
 * Runs the program as a single instance: a later start hands its arguments to the running one and
 * quits. The first instance turns on visual styles, takes over old settings once, opens the log
 * and hooks UI-thread exceptions. It then applies every command-line argument before the culture
 * and colour style are set, so -lang can change the stored culture that SetCulture reads. After
 * the message loop ends, or at once if the context is not OK, it cleans up the instance controller
 * and closes the log.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using SELDAVIK.Modules;
using SELDAVIK.QuantumX_Assistant.GUI;
using SELDAVIK.QuantumX_Assistant.Properties;

namespace SELDAVIK.QuantumX_Assistant
{
    /// <summary>
    /// Entry point: single instance check, settings, log, culture, colour scheme and command line,
    /// then the main application context (splash frmAbout, main form frmMain).
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // A second instance only signals the first one and exits.
            if (!SingleAppInstanceController.IsFirstInstance(a => SingleAppInstanceController.ShowFirstInstance()))
            {
                // Cleanup is called here as well because this path returns before the end of Main.
                SingleAppInstanceController.Send(args);
                SingleAppInstanceController.Cleanup();
                return;
            }

            // SetCompatibleTextRenderingDefault must run before any window is created, so these
            // two calls come before the splash and main form exist.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // User settings of a previous install are taken over once.
            if (Settings.Default.CallUpgrade)
            {
                Settings.Default.Upgrade();
                Settings.Default.CallUpgrade = false;
            }

            CUtil.BeginLog(Settings.Default.DeleteLogOnStartup, Settings.Default.TraceSourceLevel);
            // Because a handler is attached, an unhandled exception on the UI thread is logged and
            // shown, and the message loop keeps running rather than ending the process.
            Application.ThreadException += (s, e) =>
            {
                CUtil.WriteLog(CUtil.eTraceType.Fatal, 0, "Application_ThreadException - {0}", CUtil.BuildExceptionString(e.Exception));
                MessageBox.Show(CUtil.BuildExceptionString(e.Exception), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            };

            foreach (string arg in args)
                ParseArgument(arg);

            // A ColorScheme other than "black" or "silver", including an empty one, gives the
            // Office2010Blue style.
            SetCulture(Settings.Default.CultureInfoName);
            // frmMain takes the style set here over its designer's (see its constructor).
            DevComponents.DotNetBar.StyleManager.ChangeStyle(Settings.Default.ColorScheme == "black" ? DevComponents.DotNetBar.eStyle.Office2010Black
                : Settings.Default.ColorScheme == "silver" ? DevComponents.DotNetBar.eStyle.Office2010Silver : DevComponents.DotNetBar.eStyle.Office2010Blue,
                System.Drawing.Color.Empty);

            CApplicationContext context = new CApplicationContext(typeof(frmAbout), typeof(frmMain));
            if (context.IsOK)
                Application.Run(context);

            SingleAppInstanceController.Cleanup();
            CUtil.EndLog();
        }

        /// <summary>
        /// -UUIDs=&lt;list&gt;, -StoreOnClose=&lt;file&gt;, -Caller=Matrix|eSensEdit, -lang=&lt;culture&gt; and the
        /// switches -DontScan, -NoTableDAQ, -SELDAVIKRnD, -IXVIVAN, -AllowOff, -AbsScopeTime,
        /// -HideSampleRateDomain, -StoreTedFile. Anything else is logged and ignored.
        /// </summary>
        private static void ParseArgument(string arg)
        {
            // Only an '=' after the first character splits name from value; for example,
            // "/Caller=Matrix" gives pos 7, name "caller" and value "Matrix", and names match in
            // any case.
            int pos = arg.IndexOf('=');
            string name = (pos > 0 ? arg.Substring(0, pos) : arg).TrimStart('-', '/').ToLowerInvariant();
            string value = pos > 0 ? arg.Substring(pos + 1).Trim('"') : string.Empty;
            switch (name)
            {
                case "uuids": CUtil.CommandLineArgs.UUIDs = value; break;
                case "storeonclose": CUtil.CommandLineArgs.StoreOnCloseName = value; break;
                case "caller":
                    CUtil.eCaller caller;
                    // A caller value that does not parse is dropped without a log entry, unlike an
                    // unknown name.
                    if (Enum.TryParse(value, true, out caller))
                        CUtil.CommandLineArgs.Caller = caller;
                    break;
                case "lang":
                    // The first entry of KnownSpecificCultures that begins with the value,
                    // ignoring case, is stored; an empty value or no match leaves the stored
                    // culture as it was. The inner break leaves only the loop.
                    foreach (string culture in Settings.Default.KnownSpecificCultures.Split(';'))
                    {
                        if (value.Length > 0 && culture.StartsWith(value, StringComparison.OrdinalIgnoreCase))
                        {
                            Settings.Default.CultureInfoName = culture;
                            break;
                        }
                    }
                    break;
                case "dontscan": CUtil.CommandLineArgs.DontScan = true; break;
                case "notabledaq": CUtil.CommandLineArgs.NoTableDAQ = true; break;
                case "seldavikrnd": CUtil.CommandLineArgs.SELDAVIKRnD = true; break;
                case "ixvivan": CUtil.CommandLineArgs.IXVIVAN = true; break;
                case "allowoff": CUtil.CommandLineArgs.AllowOff = true; break;
                case "absscopetime": CUtil.CommandLineArgs.AbsScopeTime = true; break;
                case "hidesampleratedomain": CUtil.CommandLineArgs.HideSampleRateDomain = true; break;
                case "storetedfile": CUtil.CommandLineArgs.StoreTedFile = true; break;
                default:
                    CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "Unknown command line argument '{0}'", arg);
                    break;
            }
        }

        /// <summary> The stored culture, or the installed one when none is stored or it can't be applied. </summary>
        private static void SetCulture(string cultureName)
        {
            try
            {
                CultureInfo culture = string.IsNullOrEmpty(cultureName) ? CultureInfo.InstalledUICulture : new CultureInfo(cultureName);
                Thread.CurrentThread.CurrentUICulture = culture;
                // CreateSpecificCulture lets a neutral culture name still give a specific culture
                // for number and date formats.
                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(culture.Name);
            }
            catch (Exception)
            {
                // Clearing the stored name makes the next start use the installed culture; any
                // culture already assigned to the thread stays.
                Settings.Default.CultureInfoName = string.Empty;
            }
        }
    }
}

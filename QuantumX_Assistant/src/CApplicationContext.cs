using System;
using System.Diagnostics;
using System.Reflection;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using SELDAVIK.Modules;
using Timer = System.Windows.Forms.Timer;

namespace SELDAVIK
{
    /// <summary>
    /// Summary description for CApplicationContext.
    /// Start with
    ///		CApplicationContext appContext = new CApplicationContext(
    ///			typeof(CSplashForm)	// type of splash screen or null
    ///			typeof(CamAssistantForm)	type of main application window
    ///			);
    ///		Application.Run(appContext);
    /// </summary>
    public class CApplicationContext : ApplicationContext
    {
        // properties:
        public bool IsOK
        { get { return m_IsOK; } }
        /// <summary>
        /// Stays false if creating, showing or activating the main form throws; the constructor
        /// then closes the splash.
        /// </summary>
        private bool m_IsOK;
        // members:
        private Timer m_CloseTimer = null;
        /// <summary>
        /// True whenever no splash thread is running; the splash thread sets it false on entry and
        /// true on exit, and CloseSplash polls it.
        /// </summary>
        private bool m_IsLoopEnded = true;
        /// <summary>
        /// Set once by CloseSplash to ask the splash thread to leave its loop; it is never reset,
        /// so a context shows its splash at most once.
        /// </summary>
        private bool m_LoopShouldEnd = false;

        public CApplicationContext(Type splashFormType, Type mainFormType)
            /*! 
				Sets up a program context with a given main form type and with 
				possibility for the appearance of a splash screen which is
				displayed until the (application-)main-form is activated.

				splashFormType:
					type of class that represents the splash form or null if no
					splash screen should be used
				mainFormType:
					type of class that represents the application main form
			*/
        {
            // CloseSplash gets invoked, when the app exits prematurely (e.g. TaskManager)
            Application.ApplicationExit += OnApplicationExit;

            if (mainFormType == null)
                throw new ArgumentNullException("mainFormType", "Parameter must not be null.");
            if (splashFormType != null)
            {
                // The splash form is created and pumped on its own thread so it keeps painting
                // while the main form is built on this thread.
                Thread thread = new Thread(ThreadLoop);
                thread.Start(splashFormType);
            }

            // instantiate app main form from the type given
            try
            {
                Assembly assembly = Assembly.GetAssembly(mainFormType);
                // CreateInstance needs a public parameterless constructor; a null result makes the
                // next line throw a NullReferenceException, which the catch below logs.
                MainForm = (Form)assembly.CreateInstance(mainFormType.FullName);
                // close splash only, when main form is completely activated and is shown modal,
                // otherwise, splash would usually close too early

                if (!m_IsLoopEnded)
                    MainForm.Activated += MainForm_Activated;

                // Show and Activate run before Application.Run, so the Activated handler that
                // starts the close timer fires here.
                MainForm.Show();
                MainForm.Activate();    //force main window to front => splash will be closed
                m_IsOK = !MainForm.IsDisposed;
            }
            catch (Exception ex)
            {
                CUtil.WriteLog(CUtil.eTraceType.Fatal, 0, ex.Message);
                if (MainForm != null)
                {
                    MainForm.Close();
                    MainForm.Dispose();
                    MainForm = null;
                }
            }

            // Without this the caller would wait on a splash that nobody closes until the thread's
            // one-minute limit runs out.
            if (!m_IsOK) //if no success, close the open splash
                CloseSplash();
        }

        private void MainForm_Activated(object sender, EventArgs e)
            /*! 
				Is called when the main form is activated after its start. 
				Shows the splash window and closes it after a certain period
				of time.
			*/
        {
            // avoid potential repeated calling
            MainForm.Activated -= MainForm_Activated;
            // The splash thread may not have set m_IsLoopEnded to false yet, or may already have
            // finished, so there is nothing to close.
            if (m_IsLoopEnded)
                return;	//must have been a quick multi-start

            // start a very short timer, that gives the main form enough time
            // to appear and become ready (values from 100 to 1500 ms sound OK)
            m_CloseTimer = new Timer();
            // The splash stays up 1.5 s after the main form first activates, so both are briefly
            // visible together.
            m_CloseTimer.Interval = 1500;
            m_CloseTimer.Tick += m_CloseTimer_Tick;
            m_CloseTimer.Enabled = true;
        }

        private void m_CloseTimer_Tick(object sender, EventArgs e)
        {
            CloseSplash();
        }

        private void OnApplicationExit(object sender, EventArgs e)
        { // if for some reason the app needs to be closed while the splash is still displayed
            CloseSplash();
        }

        /// <summary>
        /// Blocks the calling thread, polling every 50 ms, until the splash thread has disposed its
        /// form. This is safe to call more than once because the timer is nulled and the loop check
        /// returns early.
        /// </summary>
        private void CloseSplash()
            // called when the application really is open or when it is closed afterwards
        {
            if (m_CloseTimer != null)
            {
                m_CloseTimer.Enabled = false;
                m_CloseTimer.Dispose();
                m_CloseTimer = null;
            }
            if (m_IsLoopEnded)
                return;

            // The flag is set before waiting so the splash loop, which checks it every 10 ms, can
            // exit.
            m_LoopShouldEnd = true;
            while (!m_IsLoopEnded)
                Thread.Sleep(50);
        }

        private void ThreadLoop(object data)
            /*! 
				Thread method, that loops until the MainForm is ready (after activated event) or 
				for a certain period of time, whichever comes first.
				Shows the specified form when first entering and hides it when leaving.
			*/
        {
            Type splashFormType = data as Type;
            Assembly assembly = Assembly.GetAssembly(splashFormType);
            // This is set only once the thread runs, so a caller that checks it right after
            // Thread.Start may still see true.
            m_IsLoopEnded = false;
            using (Form splashWindow = (Form)assembly.CreateInstance(splashFormType.FullName))
            {
                splashWindow.StartPosition = FormStartPosition.CenterScreen;
                // The optional bool property "IsSplash" is set by reflection, so a splash form
                // type need not share a base class.
                PropertyInfo pi = splashFormType.GetProperty("IsSplash");
                if (pi != null)
                    pi.SetValue(splashWindow, true, null);
                splashWindow.Show();
                splashWindow.Refresh();
                splashWindow.BringToFront();

                Stopwatch timer = Stopwatch.StartNew();
                // The message pump is driven by hand with DoEvents, because this thread never
                // calls Application.Run. The one-minute limit ends the splash even if CloseSplash
                // is never called.
                while (!m_LoopShouldEnd && timer.Elapsed.TotalMinutes < 1.0)
                {
                    Thread.Sleep(10);
                    Application.DoEvents();
                }
                timer.Stop();
            }
            m_IsLoopEnded = true;
        }
    }
}

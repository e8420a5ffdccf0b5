/*
 * Runs a splash form and a main form under one ApplicationContext. The constructor creates both
 * forms by reflection from the executing assembly and shows the splash. It then shows the main
 * form and sets IsOK, but any exception while creating or showing the main form closes and
 * disposes both forms and leaves IsOK false. On the main form's first activation a one-second
 * timer starts, and its first tick closes the splash; application exit closes it as well.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace SELDAVIK
{
	public class CApplicationContext : ApplicationContext
	{
		#region Private Vars
		private Form m_frmSplash;
		private Timer m_Timer;
		private bool m_IsOK;
		#endregion

		public bool IsOK
		{
			get { return m_IsOK; }
		}

		// The AppContext will be used to control the application's lifetime. To exit
		// the app you must call ExitThread or Exit instead of Close or Dispose.
		public CApplicationContext(System.Type splashFormType, System.Type mainFormType)
		{
			Application.ApplicationExit += new EventHandler(OnApplicationExit);

			Assembly assembly = Assembly.GetExecutingAssembly();
			m_frmSplash = (Form)assembly.CreateInstance(splashFormType.FullName);
			m_frmSplash.StartPosition = FormStartPosition.CenterScreen;

			// IsSplash is optional: it is set to true only when the splash type declares a public
			// property of that name.
			PropertyInfo pInfo = splashFormType.GetProperty("IsSplash");
			if (pInfo != null)
				pInfo.SetValue(m_frmSplash, true, null);
			m_frmSplash.Show();
			m_frmSplash.Refresh();

			try
			{
				MainForm = (Form)assembly.CreateInstance(mainFormType.FullName);
				if (m_frmSplash != null)
					MainForm.Activated += new EventHandler(MainForm_Activated);

				MainForm.Show();
				m_IsOK = true;
			}
			catch
			{
				if (MainForm != null)
				{
					MainForm.Close();
					MainForm.Dispose();
					MainForm = null;
				}
				if (m_frmSplash != null)
				{
					m_frmSplash.Close();
					m_frmSplash.Dispose();
					m_frmSplash = null;
				}
			}
		}

		void MainForm_Activated(object sender, EventArgs e)
		{
			// Unsubscribing first means only the first activation starts the timer.
			MainForm.Activated -= new EventHandler(MainForm_Activated);

			if (m_frmSplash == null)
				return;
			m_Timer = new Timer();
			m_Timer.Interval = 1000;
			m_Timer.Tick += new EventHandler(m_Timer_Tick);
			m_Timer.Enabled = true;
		}

		void m_Timer_Tick(object sender, EventArgs e)
		{
			CloseSplash();
		}

		private void OnApplicationExit(object sender, EventArgs e)
		{
			CloseSplash();
		}

		private void CloseSplash()
		{
			if (m_Timer != null)
			{
				m_Timer.Enabled = false;
				m_Timer.Dispose();
				m_Timer = null;
			}
			if (m_frmSplash == null)
				return;

			m_frmSplash.Close();
			m_frmSplash.Dispose();
			m_frmSplash = null;
		}
	}
}

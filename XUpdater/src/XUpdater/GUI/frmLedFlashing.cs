/*
 * Shows a dialog telling the user that a module's LED is now blinking, and mimics the blinking on
 * screen. The constructor stores the module ID and its hex form and wires up Load and FormClosing.
 * Load picks an icon from the LedMode setting and starts a 250 ms timer, whose ticks swap between
 * that icon and a gray one; FormClosing stops the timer.
 */
namespace SELDAVIK.XUpdater.GUI
{
	using global::System;
	using global::System.Drawing;
	using global::System.Windows.Forms;

	public partial class frmLedFlashing
	{
		private ulong m_uuid;
		private SELDAVIK.XUpdater.XAPI.QXFramework.eLedMode m_ledMode;
		private Image m_LedImage;
		private bool m_Flash;
		private string m_uuidHEX = string.Empty;

		private void frmLedFlashing_Load(object sender, EventArgs e)
		{
			this.Text = frmLedFlashing_Resources.Blink_LED;
			// Enum.Parse is case-sensitive and throws if the setting is not a member name; any
			// mode other than the three blink colours leaves the picture unchanged.
			m_ledMode = (SELDAVIK.XUpdater.XAPI.QXFramework.eLedMode)Enum.Parse(typeof(SELDAVIK.XUpdater.XAPI.QXFramework.eLedMode), SELDAVIK.XUpdater.Properties.Settings.Default.LedMode);
			switch (m_ledMode)
			{
				case SELDAVIK.XUpdater.XAPI.QXFramework.eLedMode.Blink_Red:
					pbLedMode.Image = SELDAVIK.XUpdater.Properties.Resources.bullet_ball_glass_red.ToBitmap();
					break;
				case SELDAVIK.XUpdater.XAPI.QXFramework.eLedMode.Blink_Green:
					pbLedMode.Image = SELDAVIK.XUpdater.Properties.Resources.bullet_ball_glass_green.ToBitmap();
					break;
				case SELDAVIK.XUpdater.XAPI.QXFramework.eLedMode.Blink_Orange:
					pbLedMode.Image = SELDAVIK.XUpdater.Properties.Resources.bullet_ball_glass_yellow.ToBitmap();
					break;
			}
			m_LedImage = pbLedMode.Image;

			string message = string.Format(frmLedFlashing_Resources.The_LED_of_module_0_is_now_blinking_1, m_uuidHEX, SELDAVIK.Modules.CUtil.GetLocalizedEnumText(m_ledMode));
			lblLEDFlash.Text = message;
			lblLEDFlash.Height = 60;
			lblInfo.Text = frmLedFlashing_Resources.TxtlblInfo;

			timer1.Interval = 250;
			timer1.Enabled = true;
			this.Refresh();
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			// The first tick shows the coloured icon; at 250 ms per tick, a full on-off cycle
			// takes 500 ms.
			if (!m_Flash)
				pbLedMode.Image = m_LedImage;
			else
				pbLedMode.Image = SELDAVIK.XUpdater.Properties.Resources.bullet_ball_glass_gray.ToBitmap();

			m_Flash = !m_Flash;
			pbLedMode.Refresh();
		}

		private void frmLedFlashing_FormClosing(object sender, FormClosingEventArgs e)
		{
			timer1.Enabled = false;
		}
	}
}

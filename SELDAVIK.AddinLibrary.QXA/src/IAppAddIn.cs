using System;
using System.Diagnostics;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;

namespace SELDAVIK.AddinLibrary
{
	/// <summary>
	/// What the main program asks of every add-in it loads from its add-ins folder: its ribbon tab,
	/// its content, its recent items and its settings.
	/// </summary>
	public interface IAppAddIn
	{
		bool IsClosingAllowed { get; }

		bool HasRecentItems { get; }

		Action<string> DoShowAlert { get; set; }

		TraceSource TraceSource { get; set; }

		Control InjectContainer(Control parentControl);

		void RejectContainer();

		RibbonTabItem InjectRibbonTab(RibbonControl ribbon);

		void RejectRibbonTab(RibbonControl ribbon);

		SuperTabItem InsertRecentSuperTabItem(SuperTabControl superTabControl, int tabIndex);

		void RemoveRecentSuperTabItem();

		void SetColorScheme(eOffice2010ColorScheme colorScheme);

		void SaveSettings();
	}
}

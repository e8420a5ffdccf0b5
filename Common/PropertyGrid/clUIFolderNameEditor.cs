using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;

namespace SELDAVIK.XUpdater.Modules
{
	/// <summary>
	/// Property-grid editor of a folder path: the "..." button opens a folder dialog at the current
	/// folder; cancelling keeps the value.
	/// </summary>
	public class clUIFolderNameEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				string path = value as string;
				if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
					dialog.SelectedPath = path;
				dialog.ShowNewFolderButton = true;
				if (context?.PropertyDescriptor != null)
					dialog.Description = context.PropertyDescriptor.DisplayName;
				return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath : value;
			}
		}
	}
}

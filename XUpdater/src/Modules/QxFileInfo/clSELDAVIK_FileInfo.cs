using System;
using System.ComponentModel;
using SELDAVIK.Modules;

namespace SELDAVIK.XUpdater.Data
{
	/// <summary>
	/// A file of a firmware package, shown in the property grid: the package (zip) and the file
	/// name in it.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class clSELDAVIK_FileInfo
	{
		private string m_ZipFilename = string.Empty;
		private string m_Filename = string.Empty;

		[SELDAVIKPropertyOrder(1)]
		[LocalizedDisplayName("clSELDAVIK_FileInfo.ZipFilename.DisplayName")]
		[LocalizedDescription("clSELDAVIK_FileInfo.ZipFilename.Description")]
		public string ZipFilename
		{
			get { return m_ZipFilename; }
			set { m_ZipFilename = value; }
		}

		[SELDAVIKPropertyOrder(2)]
		[LocalizedDisplayName("clSELDAVIK_FileInfo.Filename.DisplayName")]
		[LocalizedDescription("clSELDAVIK_FileInfo.Filename.Description")]
		public string Filename
		{
			get { return m_Filename; }
			set { m_Filename = value; }
		}

		public override string ToString()
		{
			return m_Filename;
		}
	}

	/// <summary>
	/// A file of a firmware package with the program, version and date it holds (empty until
	/// the package has been read).
	/// </summary>
	[LocalizedCategory("clSystemFileInfo.Category")]
	[LocalizedDisplayName("clSystemFileInfo.DisplayName")]
	[LocalizedDescription("clSystemFileInfo.Description")]
	public class clSystemFileInfo : clSELDAVIK_FileInfo
	{
		private string m_Programm = string.Empty;
		private string m_Version = string.Empty;
		private string m_Date = string.Empty;

		[SELDAVIKPropertyOrder(3)]
		[LocalizedDisplayName("clMxControllerFile.Program.DisplayName")]
		[LocalizedDescription("clMxControllerFile.Program.Description")]
		public string Programm
		{
			get { return m_Programm; }
			set { m_Programm = value; }
		}

		[SELDAVIKPropertyOrder(4)]
		[LocalizedDisplayName("clMxControllerFile.Version.DisplayName")]
		[LocalizedDescription("clMxControllerFile.Version.Description")]
		public string Version
		{
			get { return m_Version; }
			set { m_Version = value; }
		}

		[SELDAVIKPropertyOrder(5)]
		[LocalizedDisplayName("clMxControllerFile.Date.DisplayName")]
		[LocalizedDescription("clMxControllerFile.Date.Description")]
		public string Date
		{
			get { return m_Date; }
			set { m_Date = value; }
		}
	}

	/// <summary>
	/// A controller (MSP/NEC) program file with a known program type.
	/// </summary>
	[LocalizedCategory("clMxControllerFileInfo.Category")]
	[LocalizedDisplayName("clMxControllerFileInfo.DisplayName")]
	[LocalizedDescription("clMxControllerFileInfo.Description")]
	public class clMxControllerFile : clSystemFileInfo
	{
	}
}

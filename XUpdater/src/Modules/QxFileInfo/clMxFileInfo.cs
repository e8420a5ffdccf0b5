using System;
using System.Collections.Generic;
using System.IO;
using SELDAVIK.Modules.MspFileInfo;
using SELDAVIK.XUpdater.Data;

namespace SELDAVIK.Modules.QxFileInfo
{
	/// <summary>
	/// The program information of one file of a firmware package: program type, version and date
	/// of a controller program; a file that is no controller program has the type MPT_UNKNOWN.
	/// </summary>
	public class clMxFileInfo
	{
		/// <summary>
		/// The kind of program a file holds.
		/// </summary>
		public enum enMxPrgTyp
		{
			MPT_UNKNOWN = 0,
			/// <summary>
			/// a controller program of a texas instruments MSP430
			/// </summary>
			MPT_MSP,
			/// <summary>
			/// a controller program of a NEC V850
			/// </summary>
			MPT_NEC
		}

		private string m_MxPrgTyp = enMxPrgTyp.MPT_UNKNOWN.ToString();
		private string m_Version = string.Empty;
		private string m_Date = string.Empty;
		private List<clSELDAVIK_FileInfo> m_NECInfo = null;

		public clMxFileInfo(string fileName)
		{
			try
			{
				clMxControllerFileInfo controllerInfo = new clMxControllerFileInfo(fileName);
				if (controllerInfo.ControllerInfo.Count > 0 && controllerInfo.ControllerInfo[0].EntryPrgTyp != clMxControllerFileInfo.enPrgTyp.PRG_UNKNOWN)
				{
					// The first program entry stands for the file.
					m_MxPrgTyp = controllerInfo.ControllerTyp == clMxControllerFileInfo.enControllerTyp.UP_V850 ? enMxPrgTyp.MPT_NEC.ToString() : enMxPrgTyp.MPT_MSP.ToString();
					m_Version = controllerInfo.ControllerInfo[0].EntryVersion;
					m_Date = controllerInfo.ControllerInfo[0].EntryDate;
					if (controllerInfo.ControllerTyp == clMxControllerFileInfo.enControllerTyp.UP_V850)
					{
						m_NECInfo = clControlerFileInfoHelper.displayMxControllerFileInfo(fileName);
						m_NECInfo.ForEach(fi => fi.ZipFilename = Path.GetFileName(fileName));
					}
				}
			}
			catch (Exception ex)
			{
				// Files that are no controller program stay MPT_UNKNOWN.
				TraceTool.TTrace.Debug.Send("clMxFileInfo " + Path.GetFileName(fileName), ex.Message);
			}
		}

		/// <summary>
		/// Get the program type as the name of an enMxPrgTyp value
		/// </summary>
		public string MxPrgTyp
		{
			get { return m_MxPrgTyp; }
		}

		public string Version
		{
			get { return m_Version; }
		}

		public string Date
		{
			get { return m_Date; }
		}

		/// <summary>
		/// Get the program entries of a NEC controller file, null for other files
		/// </summary>
		public List<clSELDAVIK_FileInfo> NECInfo
		{
			get { return m_NECInfo; }
		}
	}
}

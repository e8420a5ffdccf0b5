/*
 * Classes that XmlSerializer maps to the log file section of the system parameters.
 * clSystemParametersLogFiles holds one object per log (ComLog, ErrLog and DbgLog), all hidden from
 * the property grid. Each log class starts with the same five members: Status, FileName, Format,
 * WrapMode and MaxFileSize. These are followed by integer settings specific to that log, each read
 * from and written to an element of the same name. The classes only store values; no member
 * validates or interprets them.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace SELDAVIK.XUpdater.Data
{
	/// <summary>
	/// A log section absent from the XML leaves its property null, so callers must check ComLog,
	/// ErrLog and DbgLog before reading through them.
	/// </summary>
	public class clSystemParametersLogFiles
	{
		private clSystemParametersLogFilesComLog m_ComLog;
		private clSystemParametersLogFilesErrLog m_ErrLog;
		private clSystemParametersLogFilesDbgLog m_DbgLog;

		/// <summary>
		/// Browsable(false) hides only the grid entry; the element is still serialised.
		/// </summary>
		[Browsable(false)]
		[XmlElement("ComLog")]
		public clSystemParametersLogFilesComLog ComLog
		{
			get{return m_ComLog;}
			set{m_ComLog = value;}
		}

		[Browsable(false)]
		[XmlElement("ErrLog")]
		public clSystemParametersLogFilesErrLog ErrLog
		{
			get{return m_ErrLog;}
			set{m_ErrLog = value;}
		}

		[Browsable(false)]
		[XmlElement("DbgLog")]
		public clSystemParametersLogFilesDbgLog DbgLog
		{
			get{return m_DbgLog;}
			set{m_DbgLog = value;}
		}
	}

	/// <summary>
	/// Every int property defaults to 0 and FileName to null when its element is missing, since
	/// XmlSerializer then never calls the setter.
	/// </summary>
	public class clSystemParametersLogFilesComLog
	{
		private int m_Status;
		private string m_FileName;
		private int m_Format;
		private int m_WrapMode;
		/// <summary>
		/// Unlike the other two logs, MaxFileSize here is unsigned, so it accepts 0 to 4294967295
		/// but a negative value in the XML fails deserialisation.
		/// </summary>
		private uint m_MaxFileSize;
		private int m_Services;
		private int m_SrvDataInXml;
		private int m_SrvDataOutXml;
		private int m_SrvDataInMval;
		private int m_SrvDataOutMval;
		private int m_RouterTrans;
		private int m_RespTrans;
		private int m_ReqTrans;
		private int m_AdrRes;
		private int m_ConnIn;
		private int m_ConnOut;
		private int m_LowLvlIn;
		private int m_LowLvlOut;
		private int m_IpSock;
		private int m_Log1394;

		/// <summary>
		/// Status is stored as given; the class assigns no meaning to particular numbers.
		/// </summary>
		[XmlElement("Status")]
		public int Status
		{
			get{return m_Status;}
			set{m_Status = value;}
		}

		/// <summary>
		/// A null FileName is left out of the serialised output, whereas each int property is
		/// always written, even when 0.
		/// </summary>
		[XmlElement("FileName")]
		public string FileName
		{
			get{return m_FileName;}
			set{m_FileName = value;}
		}

		[XmlElement("Format")]
		public int Format
		{
			get{return m_Format;}
			set{m_Format = value;}
		}

		[XmlElement("WrapMode")]
		public int WrapMode
		{
			get{return m_WrapMode;}
			set{m_WrapMode = value;}
		}

		[XmlElement("MaxFileSize")]
		public uint MaxFileSize
		{
			get{return m_MaxFileSize;}
			set{m_MaxFileSize = value;}
		}

		[XmlElement("Services")]
		public int Services
		{
			get{return m_Services;}
			set{m_Services = value;}
		}

		[XmlElement("SrvDataInXml")]
		public int SrvDataInXml
		{
			get{return m_SrvDataInXml;}
			set{m_SrvDataInXml = value;}
		}

		[XmlElement("SrvDataOutXml")]
		public int SrvDataOutXml
		{
			get{return m_SrvDataOutXml;}
			set{m_SrvDataOutXml = value;}
		}

		[XmlElement("SrvDataInMval")]
		public int SrvDataInMval
		{
			get{return m_SrvDataInMval;}
			set{m_SrvDataInMval = value;}
		}

		[XmlElement("SrvDataOutMval")]
		public int SrvDataOutMval
		{
			get{return m_SrvDataOutMval;}
			set{m_SrvDataOutMval = value;}
		}

		[XmlElement("RouterTrans")]
		public int RouterTrans
		{
			get{return m_RouterTrans;}
			set{m_RouterTrans = value;}
		}

		[XmlElement("RespTrans")]
		public int RespTrans
		{
			get{return m_RespTrans;}
			set{m_RespTrans = value;}
		}

		[XmlElement("ReqTrans")]
		public int ReqTrans
		{
			get{return m_ReqTrans;}
			set{m_ReqTrans = value;}
		}

		[XmlElement("AdrRes")]
		public int AdrRes
		{
			get{return m_AdrRes;}
			set{m_AdrRes = value;}
		}

		[XmlElement("ConnIn")]
		public int ConnIn
		{
			get{return m_ConnIn;}
			set{m_ConnIn = value;}
		}

		[XmlElement("ConnOut")]
		public int ConnOut
		{
			get{return m_ConnOut;}
			set{m_ConnOut = value;}
		}

		[XmlElement("LowLvlIn")]
		public int LowLvlIn
		{
			get{return m_LowLvlIn;}
			set{m_LowLvlIn = value;}
		}

		[XmlElement("LowLvlOut")]
		public int LowLvlOut
		{
			get{return m_LowLvlOut;}
			set{m_LowLvlOut = value;}
		}

		[XmlElement("IpSock")]
		public int IpSock
		{
			get{return m_IpSock;}
			set{m_IpSock = value;}
		}

		[XmlElement("Log1394")]
		public int Log1394
		{
			get{return m_Log1394;}
			set{m_Log1394 = value;}
		}
	}
	/// <summary>
	/// Shares the first five members with the other logs but carries its own set of integer
	/// settings from Debug to Measuring.
	/// </summary>
	public class clSystemParametersLogFilesErrLog
	{
		private int m_Status;
		private string m_FileName;
		private int m_Format;
		private int m_WrapMode;
		/// <summary>
		/// Signed here, so a MaxFileSize above 2147483647, which ComLog would accept, makes
		/// deserialisation fail with an overflow.
		/// </summary>
		private int m_MaxFileSize;
		private int m_Debug;
		private int m_Communication;
		private int m_Services;
		private int m_Methods;
		private int m_Hal;
		private int m_Daq;
		private int m_Param;
		private int m_Memory;
		private int m_TEDs;
		private int m_Measuring;

		[XmlElement("Status")]
		public int Status
		{
			get{return m_Status;}
			set{m_Status = value;}
		}

		[XmlElement("FileName")]
		public string FileName
		{
			get{return m_FileName;}
			set{m_FileName = value;}
		}

		[XmlElement("Format")]
		public int Format
		{
			get{return m_Format;}
			set{m_Format = value;}
		}

		[XmlElement("WrapMode")]
		public int WrapMode
		{
			get{return m_WrapMode;}
			set{m_WrapMode = value;}
		}

		[XmlElement("MaxFileSize")]
		public int MaxFileSize
		{
			get{return m_MaxFileSize;}
			set{m_MaxFileSize = value;}
		}

		[XmlElement("Debug")]
		public int Debug
		{
			get{return m_Debug;}
			set{m_Debug = value;}
		}

		[XmlElement("Communication")]
		public int Communication
		{
			get{return m_Communication;}
			set{m_Communication = value;}
		}

		[XmlElement("Services")]
		public int Services
		{
			get{return m_Services;}
			set{m_Services = value;}
		}

		[XmlElement("Methods")]
		public int Methods
		{
			get{return m_Methods;}
			set{m_Methods = value;}
		}

		/// <summary>
		/// Hal appears in both ErrLog and DbgLog as separate elements under each log; setting one
		/// does not change the other.
		/// </summary>
		[XmlElement("Hal")]
		public int Hal
		{
			get{return m_Hal;}
			set{m_Hal = value;}
		}

		[XmlElement("Daq")]
		public int Daq
		{
			get{return m_Daq;}
			set{m_Daq = value;}
		}

		[XmlElement("Param")]
		public int Param
		{
			get{return m_Param;}
			set{m_Param = value;}
		}

		[XmlElement("Memory")]
		public int Memory
		{
			get{return m_Memory;}
			set{m_Memory = value;}
		}

		/// <summary>
		/// Element names are case-sensitive, so an element spelled differently, e.g. Teds, is not
		/// bound and this property stays 0.
		/// </summary>
		[XmlElement("TEDs")]
		public int TEDs
		{
			get{return m_TEDs;}
			set{m_TEDs = value;}
		}

		[XmlElement("Measuring")]
		public int Measuring
		{
			get{return m_Measuring;}
			set{m_Measuring = value;}
		}
	}

	/// <summary>
	/// Same leading five members as the other logs, then its own integer settings from Mutexes to
	/// Threads.
	/// </summary>
	public class clSystemParametersLogFilesDbgLog
	{
		private int m_Status;
		private string m_FileName;
		private int m_Format;
		private int m_WrapMode;
		/// <summary>
		/// As in ErrLog, MaxFileSize is a signed int, range -2147483648 to 2147483647.
		/// </summary>
		private int m_MaxFileSize;
		private int m_Mutexes;
		private int m_MemFixAlloc;
		private int m_MemDynAlloc;
		private int m_StlAlloc;
		private int m_ComMsgHndlr;
		private int m_Hal;
		private int m_SystemLog;
		private int m_Threads;

		[XmlElement("Status")]
		public int Status
		{
			get{return m_Status;}
			set{m_Status = value;}
		}

		[XmlElement("FileName")]
		public string FileName
		{
			get{return m_FileName;}
			set{m_FileName = value;}
		}

		[XmlElement("Format")]
		public int Format
		{
			get{return m_Format;}
			set{m_Format = value;}
		}

		[XmlElement("WrapMode")]
		public int WrapMode
		{
			get{return m_WrapMode;}
			set{m_WrapMode = value;}
		}

		[XmlElement("MaxFileSize")]
		public int MaxFileSize
		{
			get{return m_MaxFileSize;}
			set{m_MaxFileSize = value;}
		}

		/// <summary>
		/// Like the other setting properties, Mutexes has no range check; any int, including
		/// negatives, is stored and written back as read.
		/// </summary>
		[XmlElement("Mutexes")]
		public int Mutexes
		{
			get{return m_Mutexes;}
			set{m_Mutexes = value;}
		}

		[XmlElement("MemFixAlloc")]
		public int MemFixAlloc
		{
			get{return m_MemFixAlloc;}
			set{m_MemFixAlloc = value;}
		}

		[XmlElement("MemDynAlloc")]
		public int MemDynAlloc
		{
			get{return m_MemDynAlloc;}
			set{m_MemDynAlloc = value;}
		}

		[XmlElement("StlAlloc")]
		public int StlAlloc
		{
			get{return m_StlAlloc;}
			set{m_StlAlloc = value;}
		}

		[XmlElement("ComMsgHndlr")]
		public int ComMsgHndlr
		{
			get{return m_ComMsgHndlr;}
			set{m_ComMsgHndlr = value;}
		}

		[XmlElement("Hal")]
		public int Hal
		{
			get{return m_Hal;}
			set{m_Hal = value;}
		}

		[XmlElement("SystemLog")]
		public int SystemLog
		{
			get{return m_SystemLog;}
			set{m_SystemLog = value;}
		}

		[XmlElement("Threads")]
		public int Threads
		{
			get{return m_Threads;}
			set{m_Threads = value;}
		}
	}
}

/*
 * Data classes that XmlSerializer maps to device system information and that a property grid shows
 * through their category, display name, description and order attributes. QxSystemInfo holds the
 * fields common to both derived types, including a serial number it normalises from hex. Its
 * XmlAnyElement catch-all keeps unrecognised child elements so they are written back on
 * serialisation. QxSystemParametersPlatform adds firmware, FPGA and hardware identification and
 * derives a System.Version from the firmware string. QxSystemConnector adds an address read from
 * an XML attribute, and both derived types appear as expandable objects through their
 * TypeConverter.
 */
using System.Xml.Serialization;
using System.Xml;
using SELDAVIK.Modules;
using System.ComponentModel;

namespace SELDAVIK.XUpdater.Data
{
	public class QxSystemInfo
	{
		private string m_SerialNumber;
		private string m_HardwareRevision;
		private string m_CtrlLoaderVersion;
		private string m_CtrlLoaderDate;
		private string m_CtrlApplVersion;
		private string m_CtrlApplDate;
		private XmlElement[] m_AnyElements;

		[LocalizedCategory("clSystemParametersConnector")]
		[XmlElement("SerialNumber")]
		[SELDAVIKPropertyOrder(0)]
		[LocalizedDisplayName("QxSystemInfo.SerialNumber.DisplayName")]
		[LocalizedDescription("QxSystemInfo.SerialNumber.Description")]
		public string SerialNumber
		{
			get { return m_SerialNumber; }
			set
			{
				// evtl. hexadeziamal kommt? passiert bei der Nullserie
				System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"^0[xX]([A-Fa-f0-9]*)$");
				// Only a value with a 0x or 0X prefix followed solely by hex digits matches;
				// anything else, such as a plain decimal string, is stored unchanged. A null value
				// makes Regex.Match throw ArgumentNullException.
				System.Text.RegularExpressions.Match match = regex.Match(value);

				if (match.Success)
				{
					string strHex = match.Groups[1].Value;
					// The hex digits are stored as a decimal string, e.g. 0x1A gives 26. A bare 0x
					// matches with an empty group and long.Parse throws FormatException, and more
					// than 16 digits throw OverflowException. Sixteen digits with the top bit set
					// parse as a negative number, e.g. FFFFFFFFFFFFFFFF gives -1.
					m_SerialNumber = long.Parse(strHex, System.Globalization.NumberStyles.AllowHexSpecifier).ToString();
					return;
				}
				m_SerialNumber = value;
			}
		}

		[LocalizedCategory("clSystemParametersConnector")]
		[XmlElement("HardwareRevision")]
		[SELDAVIKPropertyOrder(10)]
		[LocalizedDisplayName("QxSystemInfo.HardwareRevision.DisplayName")]
		[LocalizedDescription("QxSystemInfo.HardwareRevision.Description")]
		public string HardwareRevision
		{
			get { return m_HardwareRevision; }
			set { m_HardwareRevision = value; }
		}

		[LocalizedCategory("clSystemParametersConnector")]
		[XmlElement("CtrlLoaderVersion")]
		[SELDAVIKPropertyOrder(11)]
		[LocalizedDisplayName("QxSystemInfo.CtrlLoaderVersion.DisplayName")]
		[LocalizedDescription("QxSystemInfo.CtrlLoaderVersion.Description")]
		public string CtrlLoaderVersion
		{
			get { return m_CtrlLoaderVersion; }
			set { m_CtrlLoaderVersion = value; }
		}

		[LocalizedCategory("clSystemParametersConnector")]
		[XmlElement("CtrlLoaderDate")]
		[SELDAVIKPropertyOrder(12)]
		[LocalizedDisplayName("QxSystemInfo.CtrlLoaderDate.DisplayName")]
		[LocalizedDescription("QxSystemInfo.CtrlLoaderDate.Description")]
		public string CtrlLoaderDate
		{
			get { return m_CtrlLoaderDate; }
			set { m_CtrlLoaderDate = value; }
		}

		[LocalizedCategory("clSystemParametersConnector")]
		[XmlElement("CtrlApplVersion")]
		[SELDAVIKPropertyOrder(13)]
		[LocalizedDisplayName("QxSystemInfo.CtrlApplVersion.DisplayName")]
		[LocalizedDescription("QxSystemInfo.CtrlApplVersion.Description")]
		public string CtrlApplVersion
		{
			get { return m_CtrlApplVersion; }
			set { m_CtrlApplVersion = value; }
		}

		[LocalizedCategory("clSystemParametersConnector")]
		[XmlElement("CtrlApplDate")]
		[SELDAVIKPropertyOrder(14)]
		[LocalizedDisplayName("QxSystemInfo.CtrlApplDate.DisplayName")]
		[LocalizedDescription("QxSystemInfo.CtrlApplDate.Description")]
		public string CtrlApplDate
		{
			get { return m_CtrlApplDate; }
			set { m_CtrlApplDate = value; }
		}

		/// <summary>
		/// Receives every child element that no other property maps, and is hidden from the grid.
		/// </summary>
		[XmlAnyElement]
		[Browsable(false)]
		public XmlElement[] AnyElements
		{
			get { return m_AnyElements; }
			set { m_AnyElements = value; }
		}
	}

	[TypeConverter(typeof(SELDAVIKExpandableObjectConverter<QxSystemParametersPlatform>))]
	public class QxSystemParametersPlatform : QxSystemInfo
	{
		private string m_FirmwareVersion;
		private string m_FPGAVersion;
		private string m_HardwareIdentification;

		[LocalizedCategory("clSystemParametersConnector")]
		[XmlElement("FirmwareVersion")]
		[SELDAVIKPropertyOrder(2)]
		[LocalizedDisplayName("QxSystemParametersPlatform.FirmwareVersion.DisplayName")]
		[LocalizedDescription("QxSystemParametersPlatform.FirmwareVersion.Description")]
		public string FirmwareVersion
		{
			get { return m_FirmwareVersion; }
			set 
			{
				m_FirmwareVersion = value;
			}
		}

		[Browsable(false)]
		public System.Version Version
		{
			get
			{
				try
				{
					// Turns firmware strings such as 1.2-r3 into 1.2.3 before parsing, giving
					// Version 1.2.3.
					System.Version v = new System.Version(m_FirmwareVersion.Replace("-r", "."));
					return v;
				}
				catch
				{
				}
				// A null firmware string, or one that System.Version cannot parse (e.g. a single
				// part or a non-numeric part), ends here and yields null rather than an exception.
				return null;
			}
		}

		[XmlElement("FPGAVersion")]
		[SELDAVIKPropertyOrder(3)]
		public string FPGAVersion
		{
			get { return m_FPGAVersion; }
			set { m_FPGAVersion = value; }
		}

		[LocalizedCategory("clSystemParametersConnector")]
		[XmlElement("HardwareIdentification")]
		[SELDAVIKPropertyOrder(3)]
		[LocalizedDisplayName("QxSystemParametersPlatform.HardwareIdentification.DisplayName")]
		[LocalizedDescription("QxSystemParametersPlatform.HardwareIdentification.Description")]
		public string HardwareIdentification
		{
			get { return m_HardwareIdentification; }
			set { m_HardwareIdentification = value; }
		}

	}

	[TypeConverter(typeof(SELDAVIKExpandableObjectConverter<QxSystemConnector>))]
	public class QxSystemConnector : QxSystemInfo
	{
		/// <summary>
		/// Starts as an empty string, so a connector without an address attribute reads as empty,
		/// not null.
		/// </summary>
		private string m_address = string.Empty;

		[Browsable(false)]
		[XmlAttribute("address")]
		public string address
		{
			get { return m_address; }
			set { m_address = value; }
		}
	}
}

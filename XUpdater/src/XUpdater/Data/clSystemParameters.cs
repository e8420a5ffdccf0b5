/*
 * Holds one device's system description as an XML-serializable object tree whose root element is
 * System. The tree has a platform block, CAN and analog input and output connector arrays,
 * identity strings and log-file data. Each connector array setter rebuilds a matching collection
 * object, and the property grid shows that collection instead of the raw array. ToXML serializes
 * the current state to a string and getValueFromXPath queries that string, so lookups always
 * reflect current property values. The firmware checks compare platform versions against three
 * fixed thresholds, and getDifferent compares two instances field by field into a dictionary keyed
 * by localization keys.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Xml;
using SELDAVIK.Modules;

namespace SELDAVIK.XUpdater.Data
{
    /// <summary>
    /// The whole class is marked read-only for property-grid editing, and its root element name
    /// System is where XPath queries against ToXML output must start, for example
    /// /System/ModuleName.
    /// </summary>
    [XmlRoot("System")]
    [ReadOnly(true)]
    public class clSystemParameters : xmlParse<clSystemParameters>
    {
        public enum eModuleName
        {
            QXLDR
        }

        #region "Enums"
        // Quantum X
        [TypeConverter(typeof(LocalizedEnumConverter<eModuleType>))]
        public enum eModuleType
        {
            /// <summary>
            /// UNKNOWN is 0, so a default-initialized field of this type reads as UNKNOWN.
            /// </summary>
            UNKNOWN = 0,
            /// <summary>
            /// Only CX27 has an explicit value, and each following member takes the previous value
            /// plus one (MX840 = 2, MX840A = 3, and so on up to MX1615 = 16), so inserting or
            /// reordering a member renumbers everything after it.
            /// </summary>
            CX27 = 1, 
            MX840, 
            MX840A, 
            MX403, 
            MX410, 
            MX411, 
            MX430, 
            MX440A,
            MX460, 
            MX471, 
            MX590, 
            MX878, 
            MX879, 
            MX1601, 
            MX1609, 
            MX1615, 
            /// <summary>
            /// Pinned at Int32.MaxValue so it stays above every consecutively numbered member no
            /// matter how many are added.
            /// </summary>
            UNACHIEVABLE = Int32.MaxValue
        }

        #endregion

        #region "Fields"

        /// <summary>
        /// Target for major-version-1 platforms in isFirmwareTerrorUpdatableVersion: a 1.x version
        /// below this value gets this value returned as its target.
        /// </summary>
        public static readonly Version updatableModulVersion = new Version("1.21.64.0");
        /// <summary>
        /// Same role as the value above, for major-version-2 platforms.
        /// </summary>
        public static readonly Version updatableModulVersionA = new Version("2.21.64.0");
        /// <summary>
        /// A firmware version strictly greater than this makes isFirmwareNotUpdatableVersion return
        /// true, while an exactly equal version does not.
        /// </summary>
        public static readonly Version newModulVersionBegin = new Version("3.0.0.0");



        private clSystemParametersLogFiles m_LogFiles;

        /// <summary>
        /// ToString dereferences this without a null check, whereas isFirmwareNotUpdatableVersion
        /// and getDifferent test it for null first.
        /// </summary>
        private QxSystemParametersPlatform m_Platform;
        /// <summary>
        /// Raw connector arrays as read from or written to XML, each mirrored by a collection below
        /// that is kept in step only through the property setters.
        /// </summary>
        private QxSystemConnector[] m_Can;
        private QxSystemConnector[] m_AnalogIn;
        private QxSystemConnector[] m_AnalogOut;

        /// <summary>
        /// Excluded from the XML and hidden from the grid, so its value is lost on a serialize and
        /// deserialize round trip.
        /// </summary>
        private string m_IPAddress;

        private string m_ModuleName;       // Modul-Name

        private string m_ModuleType;        // Modul-Type
        private string m_ModuleFamily;
        private string m_Extension;
        private string m_Selection;
        private string m_Revision;

        private string m_SpecialVersion;
        private string m_SpecialFw;

        /// <summary>
        /// The three mirror collections are created once with their connector type and never
        /// replaced, because the array setters only clear and refill them; references handed out by
        /// the ...Connector properties therefore stay valid.
        /// </summary>
        clSystemParametersConnectorCollection m_CanCollection = 
                        new clSystemParametersConnectorCollection(clSystemParametersConnectorCollection.eConnectorType.Can);
        clSystemParametersConnectorCollection m_AnalogInCollection  = 
                        new clSystemParametersConnectorCollection(clSystemParametersConnectorCollection.eConnectorType.AnalogIn);
        clSystemParametersConnectorCollection m_AnalogOutCollection = 
                        new clSystemParametersConnectorCollection(clSystemParametersConnectorCollection.eConnectorType.AnalogOut);

        private string m_Housing;
        private string m_SyncStatus;
        private XmlElement[] m_AnyElements;



        #endregion

        #region "Constructor"
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create instances while
        /// reading XML.
        /// </summary>
        public clSystemParameters()
            : base()
        {
        }
        #endregion

        #region "Methoden"

        /// <summary>
        /// getValueFromXPath builds on this output, so the element names written here define the
        /// paths a lookup can use.
        /// </summary>
        public string ToXML()
        {
            #region "obj to xml"
            // Uses the runtime type, so an instance of a derived class is serialized with its own
            // members as well.
            XmlSerializer s = new XmlSerializer(this.GetType());
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            // UTF8Encoding(false) writes no byte-order mark, so the decoded string does not begin
            // with an invisible BOM character that would upset later parsing or comparison.
            XmlTextWriter w = new XmlTextWriter(ms, new System.Text.UTF8Encoding(false));
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace keeps the serializer from adding the
            // default xsi and xsd namespace declarations to the root element.
            ns.Add("", "");
            s.Serialize(w, this, ns);

            // Closing the writer flushes its buffer into the memory stream; reading ms.ToArray
            // before this could return incomplete XML.
            w.Close();
            string result = System.Text.Encoding.UTF8.GetString(ms.ToArray()).Trim();
            #endregion
            return result;
        }

        /// <summary>
        /// Serializes the current state, runs the XPath expression over it and returns the string
        /// value of the first matching node, or an empty string when nothing matches. For example,
        /// /System/ModuleName returns the ModuleName text. A property that is null is not written
        /// as an element, so asking for it also gives an empty string. The matched name and value
        /// are echoed to the console.
        /// </summary>
        public string getValueFromXPath(string XPath)
        {
            string s = string.Empty;
            using (System.IO.StringReader re = new System.IO.StringReader(this.ToXML()))
            {
                System.Xml.XPath.XPathDocument doc = new System.Xml.XPath.XPathDocument(re);
                System.Xml.XPath.XPathNavigator nav = doc.CreateNavigator();
                System.Xml.XPath.XPathNodeIterator it = nav.Select(XPath);
                // Moving once places the iterator on the first match, and the clone keeps that
                // position for reading Current.
                it.MoveNext();

                System.Xml.XPath.XPathNodeIterator it2 = it.Clone();
                // Count is the number of nodes the expression selects, used here only as a test
                // for any match; with no match, s stays empty.
                if (it2.Count > 0)
                {
                    Console.WriteLine(it2.Current.Name + ":" + it2.Current.Value);
                    s = it2.Current.Value;
                }
            }

            return s;
        }
        #endregion

        #region "Accessor"

        /// <summary>
        /// Platform data appears in the grid with order 900, after the identity strings that use
        /// orders 2 to 10.
        /// </summary>
        [LocalizedDisplayName("clSystemParameters.Platform.DisplayName")]
        [SELDAVIKPropertyOrder(900)]
        [LocalizedCategory("clSystemParameters.Category")]
        [LocalizedDescription("clSystemParameters.Platform.Description")]
        [XmlElement("Platform")]
        public QxSystemParametersPlatform Platform
        {
            get { return m_Platform; }
            set { m_Platform = value; }
        }

        /// <summary>
        /// Hidden from the grid; CanConnector is the displayed view of the same entries.
        /// </summary>
        [Browsable(false)]
        [XmlElement("Can")]
        public QxSystemConnector[] Can
        {
            get { return m_Can; }
            set 
            { 
                m_Can = value;
                // The collection is cleared and refilled only in this setter, so assign a whole
                // new array to keep the two in step; replacing one element of the returned array
                // leaves the collection stale. A null array leaves the collection empty. When
                // reading XML, the serializer assigns arrays through this setter, which is how the
                // collection gets filled after deserialization.
                m_CanCollection.Clear();
                if (value != null)
                    for (int i = 0; i < this.m_Can.Length; i++)
                        this.m_CanCollection.Add(value[i]);
            }
        }

        /// <summary>
        /// Read-only grid view of Can, the same instance for the object's whole lifetime.
        /// </summary>
        [LocalizedDescription("CollectionCanConnector.Description")]
        [SELDAVIKPropertyOrder(1000)]
        [LocalizedDisplayName("CollectionCanConnector.DisplayName")]
        [LocalizedCategory("clSystemParametersConnector")]
        public clSystemParametersConnectorCollection CanConnector
        {
            get { return m_CanCollection; }
        }

        /// <summary>
        /// Follows the Can pattern: the setter rebuilds AnalogInConnector, and null leaves it
        /// empty.
        /// </summary>
        [Browsable(false)]
        [XmlElement("AnalogIn")]
        public QxSystemConnector[] AnalogIn
        {
            get { return m_AnalogIn; }
            set { 
                m_AnalogIn = value;
                m_AnalogInCollection.Clear();
                if (value != null)
                    for (int i = 0; i < this.m_AnalogIn.Length; i++)
                        this.m_AnalogInCollection.Add(value[i]);
            }
        }
        [LocalizedDescription("CollectionAnalogInConnector.Description")]
        [SELDAVIKPropertyOrder(1000)]
        [LocalizedDisplayName("CollectionAnalogInConnector.DisplayName")]
        [LocalizedCategory("clSystemParametersConnector")]
        public clSystemParametersConnectorCollection AnalogInConnector
        {
            get { return m_AnalogInCollection; }
        }

        /// <summary>
        /// Follows the Can pattern: the setter rebuilds AnalogOutConnector, and null leaves it
        /// empty.
        /// </summary>
        [Browsable(false)]
        [XmlElement("AnalogOut")]
        public QxSystemConnector[] AnalogOut
        {
            get { return m_AnalogOut; }
            set { 
                m_AnalogOut = value;
                m_AnalogOutCollection.Clear();
                if (value != null)
                    for (int i = 0; i < this.m_AnalogOut.Length; i++)
                        this.m_AnalogOutCollection.Add(value[i]);
            }
        }
        [LocalizedDescription("CollectionAnalogOutConnector.Description")]
        [SELDAVIKPropertyOrder(1000)]
        [LocalizedDisplayName("CollectionAnalogOutConnector.DisplayName")]
        [LocalizedCategory("clSystemParametersConnector")]
        public clSystemParametersConnectorCollection AnalogOutConnector
        {
            get { return m_AnalogOutCollection; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public string IpAddress
        {
            get { return m_IPAddress; }
            set { m_IPAddress = value; }
        }

        [LocalizedDescription("clSystemParameters.ModuleName.Description")]
        [SELDAVIKPropertyOrder(2)]
        [LocalizedDisplayName("clSystemParameters.ModuleName.DisplayName")]
        [LocalizedCategory("clSystemParameters.Category")]
        [XmlElement("ModuleName")]
        public string ModuleName
        {
            get { return m_ModuleName; }
            set { m_ModuleName = value; }
        }



        [LocalizedDescription("clSystemParameters.ModuleType.Description")]
        [SELDAVIKPropertyOrder(3)]
        [LocalizedDisplayName("clSystemParameters.ModuleType.DisplayName")]
        [LocalizedCategory("clSystemParameters.Category")]
        [XmlElement("ModuleType")]
        public string ModuleType
        {
            get { return m_ModuleType; }
            set { m_ModuleType = value; }
        }

        [Browsable(false)]
        [XmlElement("ModuleFamily")]
        public string ModuleFamily
        {
            get { return m_ModuleFamily; }
            set { m_ModuleFamily = value; }
        }

        [LocalizedDescription("clSystemParameters.Extension.Description")]
        [SELDAVIKPropertyOrder(4)]
        [LocalizedDisplayName("clSystemParameters.Extension.DisplayName")]
        [LocalizedCategory("clSystemParameters.Category")]
        [XmlElement("Extension")]
        public string Extension
        {
            get { return m_Extension; }
            set { m_Extension = value; }
        }

        [LocalizedDescription("clSystemParameters.Selection.Description")]
        [SELDAVIKPropertyOrder(5)]
        [LocalizedDisplayName("clSystemParameters.Selection.DisplayName")]
        [LocalizedCategory("clSystemParameters.Category")]
        [XmlElement("Selection")]
        public string Selection
        {
            get { return m_Selection; }
            set { m_Selection = value; }
        }

        [LocalizedDescription("clSystemParameters.Revision.Description")]
        [SELDAVIKPropertyOrder(6)]
        [LocalizedDisplayName("clSystemParameters.Revision.DisplayName")]
        [LocalizedCategory("clSystemParameters.Category")]
        [XmlElement("Revision")]
        public string Revision
        {
            get { 
                // A null value is replaced with an empty string and stored, so Revision never
                // returns null and the serializer always writes a Revision element, possibly an
                // empty one.
                if (string.IsNullOrEmpty(m_Revision))
                    m_Revision = "";
                return m_Revision; 
            }
            set { m_Revision = value; }
        }



        [LocalizedDescription("clSystemParameters.SpecialVersion.Description")]
        [SELDAVIKPropertyOrder(7)]
        [LocalizedDisplayName("clSystemParameters.SpecialVersion.DisplayName")]
        [LocalizedCategory("clSystemParameters.Category")]
        [XmlElement("SpecialVersion")]
        public string SpecialVersion
        {
            get { return m_SpecialVersion; }
            set { m_SpecialVersion = value; }
        }

        [LocalizedDescription("clSystemParameters.SpecialFw.Description")]
        [SELDAVIKPropertyOrder(8)]
        [LocalizedDisplayName("clSystemParameters.SpecialFw.DisplayName")]
        [LocalizedCategory("clSystemParameters.Category")]
        [XmlElement("SpecialFw")]
        public string SpecialFw
        {
            get { return m_SpecialFw; }
            set { m_SpecialFw = value; }
        }

        [LocalizedDescription("clSystemParameters.Housing.Description")]
        [SELDAVIKPropertyOrder(2)]
        [LocalizedDisplayName("clSystemParameters.Housing.DisplayName")]
        [LocalizedCategory("clSystemParameters.Category")]
        [XmlElement("Housing")]
        public string Housing
        {
            get { return m_Housing; }
            set { m_Housing = value; }
        }

        [LocalizedDescription("clSystemParameters.SyncStatus.Description")]
        [SELDAVIKPropertyOrder(10)]
        [LocalizedDisplayName("clSystemParameters.SyncStatus.DisplayName")]
        [LocalizedCategory("clSystemParameters.Category")]
        [XmlElement("SyncStatus")]
        public string SyncStatus
        {
            get { return m_SyncStatus; }
            set { m_SyncStatus = value; }
        }

        /// <summary>
        /// XmlAnyElement collects child elements of System that match no other property when
        /// reading, and writes them back when serializing, so unknown data survives a round trip
        /// through this class.
        /// </summary>
        [Browsable(false)]
        [XmlAnyElement()]
        public XmlElement[] AnyElements
        {
            get { return m_AnyElements; }
            set { m_AnyElements = value; }
        }

        [XmlElement("LogFiles")]
        public clSystemParametersLogFiles LogFiles
        {
            get { return m_LogFiles; }
            set { m_LogFiles = value; }
        }
        #endregion

        #region Overrides, Object
        /// <summary>
        /// Builds one pipe-separated string of alternating localized label and value,
        /// label|value|label|value, from the serial number to the hardware identification. It
        /// dereferences Platform, so Platform must be set. A null value becomes an empty segment,
        /// which keeps labels and values in their positions.
        /// </summary>
        [Browsable(false)]
        public override string ToString()
        {
            char separator = '|';
            string allInfo = Info.GetLocalizedString("clSystemParameters.SerialNumber.DisplayName") + separator + this.Platform.SerialNumber + separator +
                             Info.GetLocalizedString("clSystemParameters.ModuleName.DisplayName") + separator + this.ModuleName + separator +
                             Info.GetLocalizedString("clSystemParameters.ModuleType.DisplayName") + separator + this.ModuleType + separator +
                             Info.GetLocalizedString("clSystemParameters.PFFirmwareVersion.DisplayName") + separator + this.Platform.FirmwareVersion + separator +
                             Info.GetLocalizedString("clSystemParameters.HardwareRevision.DisplayName") + separator + this.Platform.HardwareRevision + separator +
                             Info.GetLocalizedString("clSystemParameters.MspLoaderVersion.DisplayName") + separator + this.Platform.CtrlLoaderVersion + separator +
                             Info.GetLocalizedString("clSystemParameters.MspApplVersion.DisplayName") + separator + this.Platform.CtrlApplVersion + separator +
                             Info.GetLocalizedString("clSystemParameters.HardwareIdentification.DisplayName") + separator + this.Platform.HardwareIdentification + "";

            return allInfo;
        }
        /// <summary>
        /// Delegates to the base class, so this class adds no field comparison; getDifferent is the
        /// content comparison.
        /// </summary>
        [Browsable(false)]
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        [Browsable(false)]
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        [Browsable(false)]
        public Version isFirmwareTerrorUpdatableVersion()
        {
            if (!this.isFirmwareNotUpdatableVersion())
            {
                Version currentVersion = this.Platform.Version;
                if (currentVersion != null)
                {
                    if (currentVersion.Major == 1 && currentVersion < clSystemParameters.updatableModulVersion)
                    {
                        return clSystemParameters.updatableModulVersion;
                    }
                    if (currentVersion.Major == 2 && currentVersion < clSystemParameters.updatableModulVersionA)
                    {
                        return clSystemParameters.updatableModulVersionA;
                    }
                }
            }

            return null;
        }

        [Browsable(false)]
        public bool isFirmwareNotUpdatableVersion()
        {
            try
            {
                if (this.Platform != null)
                {
                    Version currentVersion = new Version(this.Platform.FirmwareVersion);
                    if (clSystemParameters.newModulVersionBegin < currentVersion)
                    {
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Compares this instance with sp and returns only the values that differ. Each entry is a
        /// two-item list with this instance's value first and sp's second, keyed by a localization
        /// key. A field is compared only when both sides are non-null, using ordinal string
        /// inequality.
        /// </summary>
        [Browsable(false)]
        public Dictionary<string, LinkedList<string>> getDifferent(clSystemParameters sp)
        {
            Dictionary<string, LinkedList<string>> dif = new Dictionary<string, LinkedList<string>>();
            try
            {
                // With no platform on either side, or no sp at all, the result is an empty
                // dictionary.
                if (this.Platform == null || sp == null || sp.Platform == null)
                    return dif;

                if (this.Platform.FirmwareVersion != null && sp.Platform.FirmwareVersion != null)
                {
                    LinkedList<string> list = new LinkedList<string>();
                    // For example, "1.2" here and "1.3" in sp give the key
                    // clSystemParameters.PFFirmwareVersion.DisplayName with the list "1.2", "1.3".
                    // The list built for matching values is simply dropped.
                    if (this.Platform.FirmwareVersion != sp.Platform.FirmwareVersion)
                    {
                        list.AddFirst(this.Platform.FirmwareVersion);
                        list.AddLast(sp.Platform.FirmwareVersion);
                        dif.Add("clSystemParameters.PFFirmwareVersion.DisplayName", list);
                    }
                }

                if (this.Platform.HardwareRevision != null && sp.Platform.HardwareRevision != null)
                {
                    LinkedList<string> list = new LinkedList<string>();
                    if (this.Platform.HardwareRevision != sp.Platform.HardwareRevision)
                    {
                        list.AddFirst(this.Platform.HardwareRevision);
                        list.AddLast(sp.Platform.HardwareRevision);
                        dif.Add("clSystemParameters.HardwareRevision.DisplayName", list);
                    }
                }
                if (this.Platform.FPGAVersion != null && sp.Platform.FPGAVersion != null)
                {
                    LinkedList<string> list = new LinkedList<string>();
                    if (this.Platform.FPGAVersion != sp.Platform.FPGAVersion)
                    {
                        list.AddFirst(this.Platform.FPGAVersion);
                        list.AddLast(sp.Platform.FPGAVersion);
                        dif.Add("clSystemParameters.FPGAVersion.DisplayName", list);
                    }
                }


                // Platform values are read through the QxSystemInfo type so the same two variables
                // can be reused for the connector entries below.
                QxSystemInfo a = this.Platform;
                QxSystemInfo b = sp.Platform;

                if (a.CtrlLoaderVersion != null && b.CtrlLoaderVersion != null)
                {
                    LinkedList<string> list = new LinkedList<string>();
                    if (a.CtrlLoaderVersion != b.CtrlLoaderVersion)
                    {
                        list.AddFirst(a.CtrlLoaderVersion);
                        list.AddLast(b.CtrlLoaderVersion);
                        dif.Add("clSystemParameters.MspLoaderVersion.DisplayName", list);
                    }
                }
                if (a.CtrlApplVersion != null && b.CtrlApplVersion != null)
                {
                    LinkedList<string> list = new LinkedList<string>();
                    if (a.CtrlApplVersion != b.CtrlApplVersion)
                    {
                        list.AddFirst(a.CtrlApplVersion);
                        list.AddLast(b.CtrlApplVersion);
                        dif.Add("clSystemParameters.MspApplVersion.DisplayName", list);
                    }
                }
                if (this.Platform.HardwareIdentification != null && sp.Platform.HardwareIdentification != null)
                {
                    LinkedList<string> list = new LinkedList<string>();
                    if (this.Platform.HardwareIdentification != sp.Platform.HardwareIdentification)
                    {
                        list.AddFirst(this.Platform.HardwareIdentification);
                        list.AddLast(sp.Platform.HardwareIdentification);
                        dif.Add("clSystemParameters.HardwareIdentification.DisplayName", list);
                    }
                }


                // Connector entries are paired by position, and sp's arrays are indexed with this
                // instance's lengths. Keys join the connector key, a 1-based index and the field
                // key with semicolons. For example, a different loader version on the first analog
                // input gives
                // "CollectionAnalogInConnector.DisplayName;1;clSystemParameters.MspLoaderVersion.DisplayName".
                // Only loader and application versions are compared per connector.
                if (this.AnalogIn != null)
                {
                    for (int i = 0; i < this.AnalogIn.Length; i++)
                    {
                        a = this.AnalogIn[i];
                        b = sp.AnalogIn[i];

                        if (a.CtrlLoaderVersion != null && b.CtrlLoaderVersion != null)
                        {
                            LinkedList<string> list = new LinkedList<string>();
                            if (a.CtrlLoaderVersion != b.CtrlLoaderVersion)
                            {
                                list.AddFirst(a.CtrlLoaderVersion);
                                list.AddLast(b.CtrlLoaderVersion);
                                dif.Add("CollectionAnalogInConnector.DisplayName;" + (i+1) + ";clSystemParameters.MspLoaderVersion.DisplayName", list);
                            }
                        }
                        if (a.CtrlApplVersion != null && b.CtrlApplVersion != null)
                        {
                            LinkedList<string> list = new LinkedList<string>();
                            if (a.CtrlApplVersion != b.CtrlApplVersion)
                            {
                                list.AddFirst(a.CtrlApplVersion);
                                list.AddLast(b.CtrlApplVersion);
                                dif.Add("CollectionAnalogInConnector.DisplayName;" + (i + 1) + ";clSystemParameters.MspApplVersion.DisplayName", list);
                            }
                        }
                    }
                }
                // Same position-based pairing and key layout for the analog outputs.
                if (this.AnalogOut != null)
                {
                    for (int i = 0; i < this.AnalogOut.Length; i++)
                    {
                        a = this.AnalogOut[i];
                        b = sp.AnalogOut[i];

                        if (a.CtrlLoaderVersion != null && b.CtrlLoaderVersion != null)
                        {
                            LinkedList<string> list = new LinkedList<string>();
                            if (a.CtrlLoaderVersion != b.CtrlLoaderVersion)
                            {
                                list.AddFirst(a.CtrlLoaderVersion);
                                list.AddLast(b.CtrlLoaderVersion);
                                dif.Add("CollectionAnalogOutConnector.DisplayName;" + (i + 1) + ";clSystemParameters.MspLoaderVersion.DisplayName", list);
                            }
                        }
                        if (a.CtrlApplVersion != null && b.CtrlApplVersion != null)
                        {
                            LinkedList<string> list = new LinkedList<string>();
                            if (a.CtrlApplVersion != b.CtrlApplVersion)
                            {
                                list.AddFirst(a.CtrlApplVersion);
                                list.AddLast(b.CtrlApplVersion);
                                dif.Add("CollectionAnalogOutConnector.DisplayName;" + (i + 1) + ";clSystemParameters.MspApplVersion.DisplayName", list);
                            }
                        }
                    }
                }
                // Same position-based pairing and key layout for the CAN connectors.
                if (this.Can != null)
                {
                    for (int i = 0; i < Can.Length; i++)
                    {
                        a = this.Can[i];
                        b = sp.Can[i];

                        if (a.CtrlLoaderVersion != null && b.CtrlLoaderVersion != null)
                        {
                            LinkedList<string> list = new LinkedList<string>();
                            if (a.CtrlLoaderVersion != b.CtrlLoaderVersion)
                            {
                                list.AddFirst(a.CtrlLoaderVersion);
                                list.AddLast(b.CtrlLoaderVersion);
                                dif.Add("CollectionCanConnector.DisplayName;" + (i + 1) + ";clSystemParameters.MspLoaderVersion.DisplayName", list);
                            }
                        }
                        if (a.CtrlApplVersion != null && b.CtrlApplVersion != null)
                        {
                            LinkedList<string> list = new LinkedList<string>();
                            if (a.CtrlApplVersion != b.CtrlApplVersion)
                            {
                                list.AddFirst(a.CtrlApplVersion);
                                list.AddLast(b.CtrlApplVersion);
                                dif.Add("CollectionCanConnector.DisplayName;" + (i + 1) + ";clSystemParameters.MspApplVersion.DisplayName", list);
                            }
                        }
                    }
                }
            }
            catch { dif.Clear(); }
            // Any exception during the comparison, for instance from a shorter or null connector
            // array in sp, is caught and clears the dictionary. Callers therefore get either the
            // full set of differences or an empty one, never a partial list.
            return dif;
        }
        #endregion
    }
    #region "Connector"
    /// <summary>
    /// Grid-expandable connector entry made of an address attribute and one Amplifier element.
    /// </summary>
    [TypeConverter(typeof(SELDAVIKExpandableObjectConverter<clSystemParametersConnector>))]
    public class clSystemParametersConnector
    {
        clSystemParametersController m_Amplifier;
        /// <summary>
        /// Starts as an empty string, so an unset address is written as address="" rather than left
        /// out.
        /// </summary>
        string m_address = string.Empty;

        public clSystemParametersConnector()
        {
        }


        [Browsable(false)]
        [XmlAttribute("address")]
        public string address
        {
            get { return m_address; }
            set { m_address = value; }
        }

        [XmlElement("Amplifier")]
        [LocalizedDescription("clSystemParametersConnector.Amplifier.Description")]
        [LocalizedCategory("clSystemParametersConnector")]
        [LocalizedDisplayName("clSystemParametersConnector.Amplifier.DisplayName")]
        public clSystemParametersController Amplifier
        {
            get { return m_Amplifier; }
            set { m_Amplifier = value; }
        }
    }
    #endregion

    #region "Controller"
    /// <summary>
    /// Per-amplifier identification and controller version strings, all plain pass-through
    /// properties.
    /// </summary>
    [TypeConverter(typeof(SELDAVIKExpandableObjectConverter<clSystemParametersController>))]
    public class clSystemParametersController
    {
        private string m_SerialNumber;
        private string m_HardwareRevision;
        private string m_MspLoaderVersion;
        private string m_MspApplVersion;
        private string m_MspLoaderVersionDate;
        private string m_MspApplVersionDate;

        public clSystemParametersController()
        {
        }

        [LocalizedDescription("clSystemParametersController.SerialNumber.Description")]
        [SELDAVIKPropertyOrder(1)]
        [LocalizedDisplayName("clSystemParametersController.SerialNumber.DisplayName")]
        [LocalizedCategory("clSystemParametersConnector")]
        [XmlElement("SerialNumber")]
        public string SerialNumber
        {
            get { return m_SerialNumber; }
            set { m_SerialNumber = value; }
        }

        [LocalizedDescription("clSystemParametersController.HardwareRevision.Description")]
        [SELDAVIKPropertyOrder(2)]
        [LocalizedDisplayName("clSystemParametersController.HardwareRevision.DisplayName")]
        [LocalizedCategory("clSystemParametersConnector")]
        [XmlElement("HardwareRevision")]
        public string HardwareRevision
        {
            get { return m_HardwareRevision; }
            set { m_HardwareRevision = value; }
        }


        [LocalizedDescription("clSystemParametersController.MspLoaderVersion.Description")]
        [SELDAVIKPropertyOrder(4)]
        [LocalizedDisplayName("clSystemParametersController.MspLoaderVersion.DisplayName")]
        [LocalizedCategory("clSystemParametersConnector")]
        [XmlElement("MspLoaderVersion")]
        public string MspLoaderVersion
        {
            get { return m_MspLoaderVersion; }
            set { m_MspLoaderVersion = value; }
        }

        [LocalizedDescription("clSystemParametersController.MspLoaderVersionDate.Description")]
        [SELDAVIKPropertyOrder(4)]
        [LocalizedDisplayName("clSystemParametersController.MspLoaderVersionDate.DisplayName")]
        [LocalizedCategory("clSystemParameters.Category")]
        [XmlElement("MspLoaderVersionDate")]
        public string MspLoaderVersionDate
        {
            get { return m_MspLoaderVersionDate; }
            set { m_MspLoaderVersionDate = value; }
        }

        [LocalizedDescription("clSystemParametersController.MspApplVersion.Description")]
        [SELDAVIKPropertyOrder(3)]
        [LocalizedDisplayName("clSystemParametersController.MspApplVersion.DisplayName")]
        [LocalizedCategory("clSystemParametersConnector")]
        [XmlElement("MspApplVersion")]
        public string MspApplVersion
        {
            get { return m_MspApplVersion; }
            set { m_MspApplVersion = value; }
        }

        [LocalizedDescription("clSystemParametersController.MspApplVersionDate.Description")]
        [SELDAVIKPropertyOrder(3)]
        [LocalizedDisplayName("clSystemParametersController.MspApplVersionDate.DisplayName")]
        [LocalizedCategory("clSystemParameters.Category")]
        [XmlElement("MspApplVersionDate")]
        public string MspApplVersionDate
        {
            get { return m_MspApplVersionDate; }
            set { m_MspApplVersionDate = value; }
        }

        /// <summary>
        /// Produces one "label: value" line per field, each ending with a newline; the two date
        /// fields are not included.
        /// </summary>
        [Browsable(false)]
        public override string ToString()
        {
            string result = "SerialNumber: " + this.SerialNumber + Environment.NewLine +
                            "HardwareRevision: " + this.HardwareRevision + Environment.NewLine +
                            "MspLoaderVersion: " + this.MspLoaderVersion + Environment.NewLine +
                            "MspApplVersion: " + this.MspApplVersion + Environment.NewLine;

            return result;
        }


    }
    #endregion


}

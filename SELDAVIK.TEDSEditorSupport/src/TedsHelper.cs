/*
 * Bridges host code and the external TEDS editor server. An entry point loads TEDS bytes from XML
 * (the hex text of a TEDS-Code element), a hex string or a byte array into m_BinTeds. EditTeds
 * then registers the TEDS with the editor and passes this object as its callback target. The
 * editor's calls arrive through ITedsHelperInterface and are routed to the public delegate fields,
 * or to built-in defaults when a delegate is unset. After editing, the XML and hex paths convert
 * whatever m_BinTeds then holds, which WriteTEDS replaces, back into their own format.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using TEDS_Editor_Server;

namespace SELDAVIK.TEDSEditorSupport
{
    /// <summary>
    /// <para>
    /// Useful functions for editing TEDS.
    /// </para>
    /// <para>
    /// Use it in a COM project to handle callback/events for editing TEDS.
    /// </para>
    /// </summary>
    [ComSourceInterfaces(typeof(ITedsHelperEvents))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("5ef5e638-a635-489e-b54b-14826c153f73")]
    public class TedsHelper : ITedsHelperInterface
    {
        #region --- delegates ---

        /// <summary>
        /// Signatures the host assigns to the public callback fields. The explicit interface
        /// methods adapt the COM-style arguments to these.
        /// </summary>
        public delegate int ActivateTedsDelegate(out String errString, out String warnString);

        public delegate double GetSimpleMVAReadingDelegate(Int16 channelIndex, ref Boolean canceled);

        public delegate byte[] ReadTedsDelegate();

        public delegate void WriteTedsDelegate(byte[] binTeds);

        #endregion

        #region --- private members ---

        #region XML members

        /// <summary>
        /// Set only by the XML entry points and cleared by the other entry points. When null, TID
        /// falls back to m_Tid, and GetXmlFromBinTeds throws.
        /// </summary>
        private XmlDocument m_XmlDocument = null;

        #endregion

        #region binary TEDS byte array

        /// <summary>
        /// Current binary TEDS. Each entry point fills it, each WriteTEDS replaces it, and ReadTEDS
        /// serves it when no ReadTeds callback is set.
        /// </summary>
        byte[] m_BinTeds;

        #endregion

        /// <summary>
        /// Identifier passed in by the hex, byte-array and tid overloads. The XML loaders set it
        /// empty so that the document's ID wins.
        /// </summary>
        string m_Tid;

        #endregion

        #region --- public callbacks ---

        /// <summary>
        /// Optional host callbacks. When any of them is null, the matching Do* method supplies a
        /// default.
        /// </summary>
        public ReadTedsDelegate ReadTeds;
        public WriteTedsDelegate WriteTeds;
        public ActivateTedsDelegate ActivateTeds;
        public GetSimpleMVAReadingDelegate GetSimpleMVAReading;

        #endregion

        #region --- constructors ---

        public TedsHelper()
        {
        }

        #endregion

        #region --- public properties ---

        /// <summary>
        /// Prefers the ID attribute of the root TEDS element. A missing ID attribute throws
        /// NullReferenceException.
        /// </summary>
        public string TID
        {
            get
            {
                if (m_XmlDocument == null)
                    return m_Tid;

                XmlNode selectSingleNode = m_XmlDocument.SelectSingleNode("/TEDS");

                if (selectSingleNode == null)
                    return m_Tid;

                return selectSingleNode.Attributes["ID"].Value;
            }
        }

        #endregion

        #region --- ITedsHelperInterface interface implementation ---

        /// <summary>
        /// channelIndex is not consulted. The data is copied into a new array for the COM caller, a
        /// null result becomes an empty array, and the return value is the byte count.
        /// </summary>
        int ITedsHelperInterface.ReadTEDS(Int16 channelIndex, ref Byte[] byteBuf)
        {
			Byte[] readTeds = DoReadTeds();
            if (null == readTeds)
                readTeds = new Byte[0];

			byteBuf = new Byte[readTeds.Length];
			Buffer.BlockCopy(readTeds, 0, byteBuf, 0, readTeds.Length);

            return byteBuf.Length;
        }

        /// <summary>
        /// Copies the whole array into m_BinTeds before forwarding it, so later reads and
        /// conversions see the written bytes. Always returns 0.
        /// </summary>
        int ITedsHelperInterface.WriteTEDS(Int16 channelIndex, ref Byte[] byteBuf, Int32 byteBufSize)
        {
            m_BinTeds = new Byte[byteBuf.Length];
            Buffer.BlockCopy(byteBuf, 0, m_BinTeds, 0, byteBuf.Length);

			DoWriteTeds(m_BinTeds);
            return 0;
        }

        int ITedsHelperInterface.ActivateTEDS(Int16 channelIndex, 
            ref String errString, ref String warnString)
        {
            int ret = DoActivateTeds(out errString, out warnString);
            return ret;
        }

        Double ITedsHelperInterface.GetSimpleMVAReading(Int16 channelIndex, 
            ref Int16 canceled)
        {
            // Starts as true, so a callback that never clears it reports a cancel. The result maps
            // to the COM boolean convention: true becomes -1, false becomes 0.
            Boolean cancel = true;
            Double calness = DoGetSimpleMVAReading(channelIndex, ref cancel);

            canceled = cancel ? (Int16)(-1) : (Int16)0;
            return calness;
        }

        Int16 ITedsHelperInterface.GetAdvancedMVAReading(Int16 channelIndex, 
            Int16 calculationType, Int16 duration, ref Double measValue, ref Double stdDeviation)
        {

            //  -1 abgebrochen, es wird mit GetSimpleMVAReading kalibriert
            //  -2 nicht implementierteberechnung angefordert

            Int32 ret = -2;
            measValue = 0;
            stdDeviation = 0;

            // Only calculation type 1 (mean with standard deviation) is handled. Any other type
            // returns -2 with both outputs left at 0.
            switch (calculationType)
            {
                case 1:
                    ret = GetMeanMVAReading(channelIndex, duration, ref measValue, ref stdDeviation);
                    break;
            }

            return (Int16)ret;
        }

        #endregion

        #region --- public methods ---

        #region TEDS editing

        /// <summary>
        /// Loads the file, edits its TEDS-Code content and saves the result back over the same
        /// file. A null XmlResolver stops external resources from being resolved while loading.
        /// </summary>
        public void EditTedsFromXmlFile(String xmlFilename, String errString, String warnString)
        {
            m_Tid = String.Empty;

            m_XmlDocument = new XmlDocument();
            m_XmlDocument.XmlResolver = null;
            m_XmlDocument.Load(xmlFilename);

            m_BinTeds = GetBinTedsFromXml();

            EditTeds(errString, warnString);

            GetXmlFromBinTeds();
            m_XmlDocument.Save(xmlFilename);
        }

        public String EditTedsFromXml(String xml, String errString, String warnString)
        {
            m_Tid = String.Empty;

            m_XmlDocument = new XmlDocument();
            m_XmlDocument.XmlResolver = null;
            m_XmlDocument.LoadXml(xml);

            m_BinTeds = GetBinTedsFromXml();

            EditTeds(errString, warnString);

            GetXmlFromBinTeds();
            return m_XmlDocument.OuterXml;
        }

        /// <summary>
        /// Clears the XML so that TID returns the tid argument. Returns the edited bytes as
        /// uppercase hex.
        /// </summary>
        public String EditTedsFromHexString(String hexString, String tid, String errString, String warnString)
        {
			// assume a TEDS-Editor hex string
			m_XmlDocument = null;
			m_Tid = tid;

			m_BinTeds = GetBinTedsFromHexString(hexString);

			EditTeds(errString, warnString);

			hexString = GetHexStringFromBinTeds();
			return hexString;
		}

		/// <summary>
		/// The edited result is not returned here: it reaches the host through WriteTeds and stays
		/// in m_BinTeds.
		/// </summary>
		public void EditTedsFromBin(Byte[] byteBuf, String tid, String errString, String warnString)
		{
			m_XmlDocument = null;
			m_Tid  = tid;
			m_BinTeds = new Byte[byteBuf.Length];
			Buffer.BlockCopy(byteBuf, 0, m_BinTeds, 0, byteBuf.Length);

			EditTeds(errString, warnString);
        }

        #endregion

        #region static members

        /*
         * Returns TEDS
         *
         * @param hexString [in] String containing TEDS TEC code as described in TEDS-Editor file format.
         * 
         * @return TEDS TEC binary data.
         */
        public static byte[] GetBinTedsFromHexString(String hexString)
        {
			// Two hex characters make one byte, so "0A1F" gives {0x0A, 0x1F}. An odd trailing
			// character is ignored, and non-hex text throws FormatException.
			int len = hexString.Length / 2;
			var bin = new Byte[len];

			for (int i = 0; i < len; i++)
				bin[i] = Byte.Parse(hexString.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);

			return bin;
		}

        #endregion

        #endregion

        #region --- internal methods ---

        #region conversion

        byte[] GetBinTedsFromXml()
        {
            if (m_XmlDocument == null)
                throw new ArgumentNullException("m_XmlDocument");

            // Takes the first TEDS-Code element anywhere in the document and throws if there is
            // none.
            XmlNode tedsDataNode = m_XmlDocument.SelectSingleNode("//TEDS-Code");

            if (tedsDataNode == null)
                throw new NullReferenceException("No tag <TEDS-Code> found!");

            // The length attribute must be present and be an integer, or loading fails.
            int length = Int32.Parse(tedsDataNode.Attributes["length"].Value);

            string hexString = tedsDataNode.InnerText;


            byte[] binTeds = GetBinTedsFromHexString(hexString);

            return binTeds;
        }

        /// <summary>
        /// Writes the hex text and the new byte count back into the TEDS-Code element, which must
        /// still exist.
        /// </summary>
        void GetXmlFromBinTeds()
        {
            if (m_XmlDocument == null)
                throw new ArgumentNullException("m_XmlDocument");

            string hexString = GetHexStringFromBinTeds();

            XmlNode tedsDataNode = m_XmlDocument.SelectSingleNode("//TEDS-Code");
            tedsDataNode.InnerText = hexString;
            tedsDataNode.Attributes["length"].Value = m_BinTeds.Length.ToString();
        }

        String GetHexStringFromBinTeds()
        {
            // Emits two uppercase hex digits per byte, e.g. {0x0A, 0xFF} gives "0AFF", the form
            // GetBinTedsFromHexString reads back.
            StringBuilder sb = new StringBuilder(m_BinTeds.Length * 2);

			for (int i = 0; i < m_BinTeds.Length; i++)
				sb.Append(m_BinTeds[i].ToString("X2"));

			return sb.ToString();
		}

		#endregion

		public void EditTeds(String tid, String errString, String warnString)
		{
			EditTeds(tid, errString, warnString, false);
        }

        /// <summary>
        /// Clears the XML so that the editor is given the tid argument as the identifier.
        /// </summary>
        public void EditTeds(String tid, String errString, String warnString, Boolean isReadOnly)
        {
            m_XmlDocument = null;
            m_Tid = tid;

            EditTeds(errString, warnString, isReadOnly);
        }

        public void EditTeds(String errString, String warnString)
		{
			EditTeds(errString, warnString, false);
		}

		/// <summary>
		/// Always edits channel 0. editType is 1 normally and 4 when read-only.
		/// </summary>
		public void EditTeds(String errString, String warnString, Boolean isReadOnly)
		{
			int channelIndex = 0;
			int editType = 1;
            String tid = TID;
            String filename = String.Empty;

			if (isReadOnly)
				editType = 4;

            TEDS_Editor_Server.clsTEDSEditorClass editor = new clsTEDSEditorClass();
            // Registers the TEDS with the editor under the current TID before editing starts.
            editor.AddTEDS(channelIndex, tid, ref filename, editType, errString,
                warnString);

			object tedsHelperObject = this;
			if (tedsHelperObject == null)
				throw new ArgumentNullException("tedsHelperObject");
			// Hands this object to the editor as its callback target, so the editor reaches
			// ReadTEDS, WriteTEDS and the other interface methods.
			editor.EditTEDS(ref tedsHelperObject);
		}

        /// <summary>
        /// Samples repeatedly until duration seconds have passed, returning -1 on any cancel. It
        /// needs at least two samples and uses the sample standard deviation. For readings 1, 2, 3:
        /// mean 2, squared deviations 1+0+1=2, divided by 3-1 gives 1, so stdDeviation is 1.
        /// </summary>
        private short GetMeanMVAReading(Int16 channelIndex, Int16 duration, 
            ref Double measValue, ref Double stdDeviation)
        {
            //  -1: cancelled, calibrate with GetSimpleMVAReading

            if(duration <= 0)
                return -1;

            List<double> values = new List<double>();
            double sum = 0;
            double mean, calness;
            bool cancelMeanRead = true;

            System.Diagnostics.Stopwatch time
                = System.Diagnostics.Stopwatch.StartNew();

            do
            {
                // Without a GetSimpleMVAReading callback the default sets canceled, so the very
                // first sample makes this return -1.
                calness = DoGetSimpleMVAReading(channelIndex, ref cancelMeanRead);

                if(cancelMeanRead)
                    return -1;

                values.Add(calness);
                sum += calness;
            }
            while(time.Elapsed.TotalSeconds < duration);

            time.Stop();

            // One sample leaves no n-1 divisor, so the result is treated like a cancel.
            if(values.Count <= 1)
            {
                stdDeviation = 0;
                measValue = 0;
                return -1;
            }

            mean = sum / values.Count;

            sum = 0.0;

            for(int i = 0; i < values.Count; ++i)
            {
                calness = values[i] - mean;
                sum += calness * calness;
            }

            stdDeviation = Math.Sqrt(sum / (values.Count - 1));
            measValue = mean;
            return 0;
        }

        #endregion

        #region --- callback methods ---

        /// <summary>
        /// Falls back to the stored bytes when no ReadTeds callback is set.
        /// </summary>
        internal byte[] DoReadTeds()
		{
			if (ReadTeds != null) return ReadTeds();

			return m_BinTeds;
		}

		/// <summary>
		/// Does nothing when no WriteTeds callback is set; m_BinTeds still holds the bytes.
		/// </summary>
		protected void DoWriteTeds(byte[] binTeds)
		{
			if (WriteTeds != null) WriteTeds(binTeds);
		}

		/// <summary>
		/// Without a callback, activation succeeds with 0 and empty messages.
		/// </summary>
		protected Int32 DoActivateTeds(out String errString, out String warnString)
		{
			if (ActivateTeds != null) return ActivateTeds(out errString, out warnString);

			errString = warnString = String.Empty;
			return 0;
		}

		/// <summary>
		/// Without a callback this reports a cancel with a reading of 0.
		/// </summary>
		Double DoGetSimpleMVAReading(Int16 channelIndex, ref Boolean canceled)
		{
			if (GetSimpleMVAReading != null) return GetSimpleMVAReading(channelIndex, ref canceled);

			canceled = true;
			return 0;
		}

		#endregion
	}
}

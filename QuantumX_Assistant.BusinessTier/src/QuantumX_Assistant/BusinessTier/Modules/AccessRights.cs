/*
 * Holds three permission flags and converts them to and from XML text through one shared
 * XmlSerializer. Failures in either direction are logged and yield null instead of throwing.
 */
namespace SELDAVIK.QuantumX_Assistant.BusinessTier.Modules
{
	using System;
	using System.IO;
	using System.Text;
	using System.Xml.Serialization;

	#region AccessRights

	/// <summary/>
	[Serializable()]
	public class AccessRights
	{
		#region cCtor

		/// <summary/>
		public AccessRights()
		{
		}

		#endregion cCtor

		/// <summary>
		/// Each flag defaults to false, so a new instance grants none of these rights until they
		/// are set.
		/// </summary>
		private bool m_EditModule;
		private bool m_EditTeds;
		private bool m_WriteToDB;

        /// <summary/>
        public bool EditModule
        {
            get { return m_EditModule; }
            set { m_EditModule = value; }
        }

		/// <summary/>
		public bool EditTeds
		{
			get { return m_EditTeds; }
			set { m_EditTeds = value; }
		}

		/// <summary/>
		public bool WriteToDB
		{
			get { return m_WriteToDB; }
			set { m_WriteToDB = value; }
		}

		/// <summary/>
		public string Serialize()
		{
			// Stays null if serialization throws, so callers receive null rather than an
			// exception.
			string sAccessRights = null;

			try
			{
				StringBuilder sb = new StringBuilder();
				using (TextWriter tw = new StringWriter(sb))
				{
					ms_Serializer.Serialize(tw, this);
					tw.Flush();
				}
				sAccessRights = sb.ToString();
			}
			catch (Exception oError)
			{
				CUtil.WriteLog(CUtil.eTraceType.Error, 0, "Unable to serialize the access rights: {0}", CUtil.BuildExceptionString(oError));
			}

			return sAccessRights;
		}

		/// <summary/>
		public static AccessRights DeSerialize(string xml)
		{
			// Null or empty input returns null without calling the serializer, the same result as
			// malformed XML.
			if (string.IsNullOrEmpty(xml))
			{
				return null;
			}

			try
			{
				return ms_Serializer.Deserialize(new StringReader(xml)) as AccessRights;
			}
			catch (Exception oError)
			{
				CUtil.WriteLog(CUtil.eTraceType.Error, 0, "Unable to deserialize the access rights: {0}", CUtil.BuildExceptionString(oError));
			}

			// Reached only after a deserialization exception has been logged.
			return null;
		}

		/// <summary/>
		private static XmlSerializer ms_Serializer = new XmlSerializer(typeof(AccessRights));
	}

	#endregion AccessRights
}

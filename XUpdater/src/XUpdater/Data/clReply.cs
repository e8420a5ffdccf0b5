using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using SELDAVIK.XUpdater.XAPI.Enums;

namespace SELDAVIK.XUpdater.Data
{
    /// <summary>
    /// Reply of a module or of the updater itself: a list of messages, each with type, id and text.
    /// Parsed from "&lt;Reply&gt;&lt;Message Type=".." Id=".."&gt;text&lt;/Message&gt;&lt;/Reply&gt;", e.g. the
    /// background flash result.
    /// </summary>
    [XmlRoot("Reply")]
    public class clReply : xmlParse<clReply>
    {
        private List<clReplyMessage> m_Message = new List<clReplyMessage>();

        public clReply()
        {
            // Xml Serialization Infrastructure
        }

        [XmlElement("Message")]
        public List<clReplyMessage> Message
        {
            get { return m_Message; }
            set { m_Message = value; }
        }

        /// <summary>
        /// Get message count
        /// </summary>
        [XmlIgnore]
        public int CountMessage
        {
            get { return m_Message.Count; }
        }

        public void Add(clReplyMessage message)
        {
            m_Message.Add(message);
        }

        public void AddRange(IEnumerable<clReplyMessage> messages)
        {
            m_Message.AddRange(messages);
        }

        public void Clear()
        {
            m_Message.Clear();
        }

        /// <summary>
        /// One message; the element text is the message text.
        /// </summary>
        public class clReplyMessage
        {
            private enReplyType m_Type = enReplyType.error;
            private int m_Id;
            private string m_Value = string.Empty;

            public clReplyMessage()
            {
                // Xml Serialization Infrastructure
            }

            public clReplyMessage(enReplyType type, int id, string text)
            {
                m_Type = type;
                m_Id = id;
                m_Value = text;
            }

            [XmlAttribute("Type")]
            public enReplyType Type
            {
                get { return m_Type; }
                set { m_Type = value; }
            }

            [XmlAttribute("Id")]
            public int Id
            {
                get { return m_Id; }
                set { m_Id = value; }
            }

            [XmlText]
            public string Value
            {
                get { return m_Value; }
                set { m_Value = value; }
            }

            /// <summary>
            /// The message text (same as Value).
            /// </summary>
            [XmlIgnore]
            public string Text
            {
                get { return m_Value; }
            }

            public override string ToString()
            {
                return String.Format("{0} ({1}): {2}", m_Type, m_Id, m_Value);
            }
        }
    }
}

/*
 * Holds a list of status records, one per reported result, and builds each record from raw numbers
 * plus an XML reply string. The two-argument-free Add overload creates a clStatus, fills its
 * numbers and parses the reply with xmlParse<clReply>.Parse before appending it. Setting a
 * record's ErrorCode also fills its read-only ErrorText. It does this by asking the native
 * framework for the message text. Count, Clear and both Add overloads all act on whichever list
 * the Status property last received, so a list assigned through Status is shared with the caller
 * that supplied it.
 */
using System;
using System.Xml.Serialization;

namespace SELDAVIK.XUpdater.Data
{
    public class clErrorStatus
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        public clErrorStatus()
        {
        }

        /// <summary>
        /// Get/Sets publish status
        /// </summary>
        public System.Collections.Generic.List<clStatus> Status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }

        /// <summary>
        /// Get status count
        /// </summary>
        public int Count
        {
            get { return m_Status.Count; }
        }

        /// <summary>
        /// Remove all items
        /// </summary>
        public void Clear()
        {
            m_Status.Clear();
        }

        /// <summary>
        /// Add an item (Generic)
        /// </summary>
        /// <param name="s"></param>
        public void Add(clStatus s)
        {
            m_Status.Add(s);
        }

        /// <summary>
        /// Add an item
        /// </summary>
        /// <param name="platform_number"></param>
        /// <param name="amplifier_number"></param>
        /// <param name="modus"></param>
        /// <param name="error_code"></param>
        /// <param name="ReplyString"></param>
        public void Add(int platform_number, int amplifier_number, int modus, int error_code, string ReplyString)
        {
            // The fields are set one by one and the record is appended only at the end, so a parse
            // exception leaves the list unchanged.
            clStatus s= new clStatus();
            s.PlatformNumber = platform_number;
            s.AmplifierNumber = amplifier_number;
            s.Modus = modus;
            s.ErrorCode = error_code;
            s.Reply = xmlParse<clReply>.Parse(ReplyString);
            m_Status.Add(s);
        }

        /// <summary>
        /// One result record; ErrorText has no setter and is only ever derived inside the ErrorCode
        /// setter.
        /// </summary>
        public class clStatus
        {
            private int m_PlatformNumber;
            private int m_AmplifierNumber;
            private int m_ErrorCode;
            private string m_ErrorText;

            private int m_Modus;
            private clReply m_Reply;

            /// <summary>
            /// Get/Set PlatformNumber
            /// </summary>
            public int PlatformNumber
            {
                get { return m_PlatformNumber; }
                set
                {
                    m_PlatformNumber = value;
                }
            }

            /// <summary>
            /// Get/Set AmplifierNumber
            /// </summary>
            public int AmplifierNumber
            {
                get { return m_AmplifierNumber; }
                set { m_AmplifierNumber = value; }
            }

            /// <summary>
            /// Get/Set Modus
            /// </summary>
            public int Modus
            {
                get { return m_Modus; }
                set { m_Modus = value; }
            }

            /// <summary>
            /// Get/Set ErrorCode
            /// </summary>
            public int ErrorCode
            {
                get { return m_ErrorCode; }
                set
                {
                    //Set Text
                    m_ErrorCode = value;
                    // The text is reset first so a record reused with a new code never keeps the
                    // message of the previous one.
                    m_ErrorText = String.Empty;
                    
                    // The cast accepts any int, including values with no named enError member.
                    XAPI.QXFramework.enError thve = (XAPI.QXFramework.enError)m_ErrorCode;

                    // This one code takes its text from the sync requester's last error data
                    // instead of the general text table.
                    if(thve == XAPI.QXFramework.enError.ERR_SRV_MTHDOUT_TOOMUCH)
                    {
                        //SyncRequester Error Info
                        IntPtr ptr = IntPtr.Zero;
                        uint count = 0;
                        // The native call fills ptr and count by reference; count is the text
                        // length used below.
                        XAPI.QXFramework.SELDAVIK_XCOM_GetSyncReqrSrvLastErrDat(ref ptr, ref count);
                        // Reading exactly count bytes means the buffer need not be
                        // null-terminated.
                        m_ErrorText = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ptr, (int)count);
                        // Returning here skips the general lookup below, so only the sync
                        // requester text is used for this code.
                        return;
                    }

                    // A code of 0 leaves ErrorText empty, e.g. ErrorCode = 0 gives no message,
                    // while any other value is looked up through SELDAVIK_XUTIL_GetText.
                    if ((int)thve != 0)
                        m_ErrorText = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(XAPI.QXFramework.SELDAVIK_XUTIL_GetText((int)thve));
                }
            }

            /// <summary>
            /// Get ErrorText
            /// </summary>
            public string ErrorText
            {
                get { return m_ErrorText; }
            }

            /// <summary>
            /// Get/Set Reply
            /// </summary>
            public clReply Reply
            {
                get { return m_Reply; }
                set { m_Reply = value; }
            }
        }


        #region member variables
        System.Collections.Generic.List<clStatus> m_Status = new System.Collections.Generic.List<clStatus>();
        #endregion
    }
}

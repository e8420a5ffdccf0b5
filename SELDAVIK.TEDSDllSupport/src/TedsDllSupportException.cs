/*
 * Defines an application exception that carries an optional integer error code beside the usual
 * message and inner exception; ErrorCode exposes that code read-only.
 */
using System;
using System.Runtime.Serialization;

namespace SELDAVIK.TEDSDllSupport
{
    [Serializable()]
    public class TedsDllSupportException:System.ApplicationException
    {

        /// <summary>
        /// Stays 0 when a constructor takes no code argument.
        /// </summary>
        private int m_ErrorCode;

        public TedsDllSupportException()
        {
        }

        /// <summary>
        /// Sets only the code, so the message is the base class default.
        /// </summary>
        public TedsDllSupportException(int errorCode)
        {
            this.m_ErrorCode = errorCode;
        }

        public TedsDllSupportException(string message):base(message)
        {
        }

        public TedsDllSupportException(string message, int errorCode):base(message)
        {
            this.m_ErrorCode = errorCode;
        }

        public TedsDllSupportException(string message, System.Exception inner):base(message, inner)
        {
        }

        public TedsDllSupportException(string message, int errorCode, System.Exception inner):base(message, inner)
        {
            this.m_ErrorCode = errorCode;
        }

        /// <summary>
        /// Used by the runtime to rebuild a serialized instance.
        /// </summary>
        protected TedsDllSupportException(SerializationInfo info, StreamingContext context):base(info, context)        //Deserialization Constructor
        {
        }

        public int ErrorCode
        {
            get { return this.m_ErrorCode; }
        }
    }
}

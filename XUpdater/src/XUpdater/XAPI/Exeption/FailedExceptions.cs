using System;

namespace SELDAVIK.XUpdater.XAPI.Exeption
{
    /// <summary>
    /// Reading parameters from a module failed; the message names the framework error.
    /// </summary>
    public class ReadFailedException : Exception
    {
        public ReadFailedException(string message)
            : base(message)
        {
        }

        public ReadFailedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Writing parameters to a module failed; the message names the framework error.
    /// </summary>
    public class AssignFailedException : Exception
    {
        public AssignFailedException(string message)
            : base(message)
        {
        }

        public AssignFailedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}

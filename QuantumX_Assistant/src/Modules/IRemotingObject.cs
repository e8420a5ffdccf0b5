/*
 * Declares a single-method contract for objects that receive an array of strings.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;



namespace SELDAVIK.Modules
{
    internal interface IRemotingObject
    {
        void DoReceive(string[] s);
    }

}

/*
 * Enforces a single running instance with named mutexes and forwards later launches' arguments to
 * the first one over a .NET Remoting IPC channel. The first caller of IsFirstInstance takes the
 * mutex named after the product, opens a server channel and registers this type as a SingleCall
 * service. A later instance calls Send, which opens a temporary client channel and invokes
 * DoReceive on the remote object. DoReceive passes the arguments to the receiver delegate that is
 * stored statically. Cleanup releases the mutexes and the server channel.
 */
using SELDAVIK.QuantumX.Assistant.Framework;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

namespace SELDAVIK.Modules
{
	/// <summary>
	/// Under SingleCall activation each remote call gets a new object, which is why the receiver
	/// and all state are static.
	/// </summary>
	[Serializable]
	public class SingleAppInstanceController : MarshalByRefObject, IRemotingObject
	{
		public delegate void ReceiveDelegate(string[] args);
		private delegate void VoidDelegate();

		static string m_Uri;
		static string m_PortName;
		static string m_Url;

		static IpcServerChannel m_IpcServerChannel;
		static Mutex m_Mutex;
		static Mutex m_OldMutex;
		static ReceiveDelegate m_Receiver;

		static SingleAppInstanceController()
		{
			m_Uri = Application.ProductName.Replace(' ', '_');
			m_Uri += "_Streaming";
			m_PortName = m_Uri;  
			m_Url = string.Format("ipc://{0}/{1}", m_PortName, m_Uri); // lower case: Mono takes only "ipc://"
		}

		void IRemotingObject.DoReceive(string[] s)
		{
			if (m_Receiver != null)
				m_Receiver(s);
		}

		static void CreateInstanceChannel(string portName, string uri)
		{
			try
			{
				var itm = new Hashtable();
				itm.Add("name", string.Empty);
				itm.Add("portName", portName);
				using (var identity = WindowsIdentity.GetCurrent())
				{
					// Limits channel access to the group named by the current Windows identity's
					// name.
					itm.Add("authorizedGroup", identity.Name);
				}
				if (portName == uri)
				{
					itm.Add("exclusiveAddressUse", false);
				} 

				var ipcServerChannel = new IpcServerChannel(itm, null);
				if (portName == uri)
				{
					// Only the main-port channel is kept, so Cleanup stops and unregisters just
					// that one.
					m_IpcServerChannel = ipcServerChannel;
				}
				ChannelServices.RegisterChannel(ipcServerChannel, false);
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(SingleAppInstanceController), uri, WellKnownObjectMode.SingleCall);
            }
			catch (Exception e)
			{
				// Any failure to open the channel ends the process after showing the message.
				MessageBox.Show(e.Message, "Single instance", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Environment.Exit(0);
			}
		}

		public static bool IsFirstInstance(ReceiveDelegate receiver)
		{
			if (IsFirstInstance())
			{
				m_Receiver = receiver;
				return true;
			}
			else
			{
				return false;
			}
		}

		public static bool IsFirstInstance()
		{
			// A repeat call after a successful one returns true at once without touching the
			// mutexes again.
			if (m_IpcServerChannel != null)
			{
				return true;
			}

			string mutexName = m_Uri;
			string fName = Assembly.GetExecutingAssembly().GetName(false).CodeBase;
			string name = fName.Replace("\\", "_").ToLower();

			var processes = new List<Process>();
			processes.AddRange(Process.GetProcessesByName(Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location)));
			processes.AddRange(Process.GetProcessesByName(Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location) + ".vshost"));
			if (processes.Count > 1)
				name = "file:///" + processes[0].MainModule.FileName.Replace("\\", "/").ToLower();
			
			m_OldMutex = new Mutex(false, name);
			// The wait lasts 10 ms; holding the mutex afterwards leaves it in m_OldMutex until
			// Cleanup.
			if (m_OldMutex.WaitOne(10, true))
			{
                // Mono's IPC channel serves one port per process: there only the port Send uses is opened.
                if (Type.GetType("Mono.Runtime") == null)
                    CreateInstanceChannel("localhost:9091", Application.ProductName.Replace(' ', '_'));
            }
            else
            {
                m_OldMutex.Close();
                m_OldMutex = null;
                // The process exits with a warning only when the mutex is taken and the name
                // derived from the other process differs from this assembly's own name; otherwise
                // it continues to the main mutex check.
                if (name != fName.Replace("\\", "_").ToLower())
                {
                    MessageBox.Show("There appears another " + Application.ProductName + " to be running.\nPlease close that first.", "Single instance", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Environment.Exit(0);
                    return false;
                }
            }

			// The mutex stays held in the static field for the process lifetime; failing to get it
			// within 10 ms marks this as a secondary instance.
			m_Mutex = new Mutex(false, mutexName);
			if (m_Mutex.WaitOne(10, true))
			{
				CreateInstanceChannel(m_PortName, m_Uri);
				return true;
			}
			else
			{
				m_Mutex.Close();
				m_Mutex = null;
				return false;
			}
		}

		public static void Cleanup()
		{
			if (m_Mutex != null)
			{
				m_Mutex.Close();
				m_Mutex = null;
			}
			if (m_OldMutex != null)
			{
				m_OldMutex.Close();
				m_OldMutex = null;
			}
			if (m_IpcServerChannel != null)
			{
				m_IpcServerChannel.StopListening(null);
				ChannelServices.UnregisterChannel(m_IpcServerChannel);
				m_IpcServerChannel = null;
			}
		}

		/// <summary>
		/// The client port name adds "_client", so it cannot collide with the server port. The
		/// channel is unregistered in finally, so it exists only for this call even when the call
		/// fails.
		/// </summary>
		public static void Send(string[] s)
		{
			System.Runtime.Remoting.Channels.Ipc.IpcClientChannel channel = null;
			try
			{
				var itm = new Hashtable();
				itm.Add("name", string.Empty);
				itm.Add("portName", m_PortName + "_client");
				if (m_PortName == m_Uri)
				{
					itm.Add("exclusiveAddressUse", false);
				}
				channel = new IpcClientChannel(itm, null);
				ChannelServices.RegisterChannel(channel, false);
				IRemotingObject xoapReceiver = Activator.GetObject(typeof(IRemotingObject), m_Url) as IRemotingObject;
				if (xoapReceiver != null)
				{
					xoapReceiver.DoReceive(s);
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(string.Format("Send(): {0} - {1}", e.Message, e.GetType().Name), "SingleAppInstanceController",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				if (channel != null)
				{
					ChannelServices.UnregisterChannel(channel);
					channel = null;
				}
			}
		}

		public static void ShowFirstInstance()
		{
			if (Application.OpenForms.Count > 0)
			{
				// Invoke delegate as soon as I enter the message loop all shown forms should be created
				var form = Application.OpenForms[Application.OpenForms.Count - 1];
                if (form.InvokeRequired)
				{
					// Re-enters this method on the form's UI thread, where the restore and
					// activate branch then runs.
					form.Invoke(new VoidDelegate(ShowFirstInstance));
				}
				else
				{
					if (form.WindowState == FormWindowState.Minimized)
					{
						form.WindowState = FormWindowState.Normal;
					}

					form.Activate();
				}
			}
		}
	}
}

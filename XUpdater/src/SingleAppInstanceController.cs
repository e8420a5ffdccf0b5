/*
 * Keeps one copy of the program running and passes the arguments of any later copy to the first
 * one. Every process must call IsFirstInstance before Send, because it fills the static port name
 * and URI that both use; the first copy owns a named mutex and serves this class over an IPC
 * channel. A later copy's Send reaches Receive in the first copy through a remoting proxy, and
 * Receive hands the arguments to the static Receiver delegate.
 */
namespace SELDAVIK
{
	using System;
    using System.Runtime.Remoting.Channels.Ipc;
    using System.Runtime.Remoting.Channels;
    using System.Net.Sockets;
    using System.Threading;
    using System.Windows.Forms;

	    [Serializable]
		internal class SingleAppInstanceController : MarshalByRefObject
		{
			private static String m_URI;
			private static String m_PortName;
            private static IpcChannel m_IpcChannel;
			private static Mutex m_Mutex;
			/// <summary>
			/// Static so that each fresh single-call object created for a remote call reaches the
			/// delegate set in the first instance.
			/// </summary>
			private static ReceiveDelegate m_Receive;

			public delegate void ReceiveDelegate(String[] args);

			private delegate void VoidDelegate();

			public static ReceiveDelegate Receiver
			{
				get { return m_Receive; }
				set { m_Receive = value; }
			}

			public static bool IsFirstInstance(ReceiveDelegate r)
			{
				if (IsFirstInstance())
				{
					Receiver += r;
					return true;
				}
				else return false;
			}

			public static bool IsFirstInstance()
			{
				String calling_executable = System.Reflection.Assembly.GetExecutingAssembly().GetName(false).CodeBase;
				// A backslash in a mutex name would be read as a namespace prefix, so each one
				// becomes an underscore; lower case makes differences in path case count as the
				// same program.
				String unique_identifier = calling_executable.Replace("\\", "_").ToLower();
				m_URI = System.Windows.Forms.Application.ProductName.Replace(' ', '_');

                m_PortName = "localhost:9092";

				m_Mutex = new Mutex(false, unique_identifier);
				// IsPortTaken runs only once the mutex is owned; when either test fails the mutex
				// is closed and the field nulled, so Cleanup later skips it.
				if (m_Mutex.WaitOne(10, true) && !IsPortTaken())
				{
					CreateInstanceChannel();
					return true;
				}
				else
				{
					m_Mutex.Close();
					m_Mutex = null;
					return false;
				}
			}

			/// <summary>
			/// Under Mono a named mutex is not seen by other processes, so a running first instance is
			/// recognized by the socket file of its channel, which answers; a socket file left by an
			/// instance that ended is removed.
			/// </summary>
			private static bool IsPortTaken()
			{
				String socketFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), m_PortName);
				if (!System.IO.File.Exists(socketFile))
					return false;
				using (Socket socket = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.IP))
				{
					try
					{
						socket.Connect(new Mono.Unix.UnixEndPoint(socketFile));
						return true;
					}
					catch (SocketException)
					{
						System.IO.File.Delete(socketFile);
						return false;
					}
				}
			}

			private static void CreateInstanceChannel()
			{
				try
				{
                    m_IpcChannel = new IpcChannel(m_PortName);
					ChannelServices.RegisterChannel(m_IpcChannel, false);
					System.Runtime.Remoting.RemotingConfiguration.ApplicationName = Application.ProductName;
                    System.Runtime.Remoting.RemotingConfiguration.RegisterWellKnownServiceType(typeof(SingleAppInstanceController), m_URI, System.Runtime.Remoting.WellKnownObjectMode.SingleCall);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "Single instance", MessageBoxButtons.OK, MessageBoxIcon.Error);
					// A channel that cannot be opened or registered ends the process with exit
					// code 0 once the message is closed.
					System.Environment.Exit(0);
				}
			}

			public static void Cleanup()
			{
				if (m_Mutex != null) m_Mutex.Close();
                if (m_IpcChannel != null) m_IpcChannel.StopListening(null);
				m_Mutex = null;
                m_IpcChannel = null;
			}

			public static void Send(String[] s)
			{
                IpcChannel clientChannel = new IpcChannel();
				ChannelServices.RegisterChannel(clientChannel, false);
				SingleAppInstanceController sa;
				try
				{
                    String path = String.Format("ipc://{0}/{1}", m_PortName, m_URI);   // Mono knows the scheme in lower case only
                    // GetObject only builds a proxy; the first instance is first contacted by the
                    // Receive call below, so a failure to reach it is thrown there, outside this
                    // try.
                    sa = Activator.GetObject(typeof(SingleAppInstanceController), path) as SingleAppInstanceController;
				}
				catch (Exception ex)
				{
					Console.WriteLine("Exception: " + ex.Message);
					throw;
				}
				if (sa != null)
					sa.Receive(s);
			}

			public static void ShowFirstInstance()
			{
				if (Application.OpenForms.Count > 0)
				{
					if (Application.OpenForms[0].InvokeRequired)
					{
						// Receive runs on a remoting thread, so the call is posted to the thread
						// that owns the form.
						Application.OpenForms[0].BeginInvoke(new VoidDelegate(ShowFirstInstance));
					}
					else
					{
						if (Application.OpenForms[Application.OpenForms.Count - 1].WindowState == FormWindowState.Minimized)
							Application.OpenForms[Application.OpenForms.Count - 1].WindowState = FormWindowState.Normal;
						Application.OpenForms[Application.OpenForms.Count - 1].Activate();
					}
				}
			}
			public void Receive(String[] s)
			{
				if (m_Receive != null)
					m_Receive(s);
			}
		}
	}

// Stand-in for what Windows does between two programs and that this machine lacks: WM_COPYDATA sent from one
// process to a window of another, named shared memory, and bringing another process's window to the front.
// Each process that publishes a window listens on a loopback port named in a file of the messaging folder; a
// message for a window handle is offered to every listening process, and the one that owns the window runs it
// through the window's procedure on its UI thread, as Windows would.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace WindowsShim
{
    public static class Messaging
    {
        private const int ActivateMessage = -1;
        private static TcpListener listener;

        /// <summary>The folder shared by the processes of this user; MESSAGING_FOLDER moves it (tests).</summary>
        public static string Folder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("MESSAGING_FOLDER");
                if (string.IsNullOrEmpty(folder))
                    folder = Path.Combine(Path.GetTempPath(), "windows-messaging-" + Environment.UserName);
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        /// <summary>Starts this process's listener once, so that other processes can reach its windows; its port is named
        /// in the messaging folder of the moment (a process that moved MESSAGING_FOLDER is found in the new one).</summary>
        public static void Listen()
        {
            lock (typeof(Messaging))
            {
                if (listener == null)
                {
                    listener = new TcpListener(IPAddress.Loopback, 0);
                    listener.Start();
                    Thread thread = new Thread(Serve) { IsBackground = true, Name = "WindowsShim.Messaging" };
                    thread.Start();
                }
                File.WriteAllText(PortFile(System.Diagnostics.Process.GetCurrentProcess().Id),
                    ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
            }
        }

        /// <summary>Sends a WM_COPYDATA text to a window of any process; returns the window procedure's result, 0 when no process has it.</summary>
        public static int SendCopyData(int hWnd, int msg, string text)
        {
            int result;
            return Offer(hWnd, msg, text, out result) ? result : 0;
        }

        /// <summary>Brings a window of any process to the front; false when no process has it.</summary>
        public static bool Activate(int hWnd)
        {
            int result;
            return Offer(hWnd, ActivateMessage, "", out result);
        }

        /// <summary>Whether a window with this handle lives in some process.</summary>
        public static bool IsWindow(int hWnd)
        {
            int result;
            return hWnd != 0 && Offer(hWnd, 0, "", out result);
        }

        #region named shared memory
        public static void WriteBlock(string name, byte[] data, int length)
        {
            using (FileStream stream = new FileStream(Path.Combine(Folder, "block-" + name), FileMode.Create))
                stream.Write(data, 0, length);
        }

        public static byte[] ReadBlock(string name)
        {
            string path = Path.Combine(Folder, "block-" + name);
            return File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
        }
        #endregion

        private static string PortFile(int processId)
        {
            return Path.Combine(Folder, processId + ".port");
        }

        private static bool Offer(int hWnd, int msg, string text, out int result)
        {
            result = 0;
            foreach (string file in Directory.GetFiles(Folder, "*.port"))
            {
                int port;
                if (!int.TryParse(File.ReadAllText(file), out port))
                    continue;
                try
                {
                    using (TcpClient client = new TcpClient())
                    {
                        client.Connect(IPAddress.Loopback, port);
                        NetworkStream stream = client.GetStream();
                        BinaryWriter writer = new BinaryWriter(stream, Encoding.UTF8);
                        writer.Write(hWnd);
                        writer.Write(msg);
                        writer.Write(text);
                        writer.Flush();
                        BinaryReader reader = new BinaryReader(stream, Encoding.UTF8);
                        if (reader.ReadBoolean())
                        {
                            result = reader.ReadInt32();
                            return true;
                        }
                    }
                }
                catch (SocketException)
                {
                    File.Delete(file);      // the process that wrote it is gone
                }
                catch (IOException)
                {
                }
            }
            return false;
        }

        private static void Serve()
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                ThreadPool.QueueUserWorkItem(delegate { Answer(client); });
            }
        }

        private static void Answer(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                BinaryReader reader = new BinaryReader(stream, Encoding.UTF8);
                int hWnd = reader.ReadInt32();
                int msg = reader.ReadInt32();
                string text = reader.ReadString();
                Control window = Control.FromHandle(new IntPtr(hWnd));
                BinaryWriter writer = new BinaryWriter(stream, Encoding.UTF8);
                if (window == null || window.IsDisposed)
                {
                    writer.Write(false);
                    return;
                }
                int result = 0;
                if (msg == ActivateMessage)
                    window.Invoke((MethodInvoker)delegate
                    {
                        Form form = window.FindForm() ?? window as Form;
                        if (form.WindowState == FormWindowState.Minimized)
                            form.WindowState = FormWindowState.Normal;
                        form.Activate();
                        form.BringToFront();
                    });
                else if (msg != 0)
                    window.Invoke((MethodInvoker)delegate { result = Deliver(window, msg, text); });
                writer.Write(true);
                writer.Write(result);
            }
        }

        /// <summary>Runs the message through the window's procedure with a COPYDATASTRUCT in LParam.</summary>
        private static int Deliver(Control window, int msg, string text)
        {
            IntPtr textPointer = Marshal.StringToHGlobalAnsi(text);
            IntPtr data = Marshal.AllocHGlobal(IntPtr.Size * 3);
            try
            {
                Marshal.WriteIntPtr(data, 0, new IntPtr(100));
                Marshal.WriteInt32(data, IntPtr.Size, Encoding.Default.GetByteCount(text) + 1);
                Marshal.WriteIntPtr(data, IntPtr.Size * 2, textPointer);
                Message m = Message.Create(window.Handle, msg, IntPtr.Zero, data);
                object[] args = new object[] { m };
                typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(window, args);
                return ((Message)args[0]).Result.ToInt32();
            }
            finally
            {
                Marshal.FreeHGlobal(data);
                Marshal.FreeHGlobal(textPointer);
            }
        }
    }
}

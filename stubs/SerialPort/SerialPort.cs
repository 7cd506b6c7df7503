// Stand-in for System.IO.Ports.SerialPort (System.dll). Mono's own port never raises DataReceived,
// on which every serial module here (section module, master/flow, switch box, GPS antenna) waits,
// and its Open fails on a pseudo-terminal (it sets RTS by an ioctl a pty refuses). This one opens
// the device named by PortName through Mono's own serial helper library (MonoPosixHelper), sets
// speed, 8N1 and handshake, and raises DataReceived from a reader thread while bytes wait.
// Members the program calls only.
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;

namespace System.IO.Ports
{
    public class SerialPort : Component
    {
        [DllImport("MonoPosixHelper", SetLastError = true)]
        static extern int open_serial(string portName);
        [DllImport("MonoPosixHelper", SetLastError = true)]
        static extern int close_serial(int fd);
        [DllImport("MonoPosixHelper", SetLastError = true)]
        static extern int read_serial(int fd, byte[] buffer, int offset, int count);
        [DllImport("MonoPosixHelper", SetLastError = true)]
        static extern int write_serial(int fd, byte[] buffer, int offset, int count, int timeout);
        [DllImport("MonoPosixHelper", SetLastError = true)]
        static extern bool poll_serial(int fd, out int error, int timeout);
        [DllImport("MonoPosixHelper", SetLastError = true)]
        static extern bool set_attributes(int fd, int baudRate, Parity parity, int dataBits, StopBits stopBits, Handshake handshake);
        [DllImport("MonoPosixHelper", SetLastError = true)]
        static extern int get_bytes_in_buffer(int fd, int input);
        [DllImport("MonoPosixHelper", SetLastError = true)]
        static extern int discard_buffer(int fd, bool inputBuffer);

        int fd = -1;

        public string PortName = "COM1";
        /// <summary>
        /// These are plain fields that only Open reads, so changing BaudRate or Handshake on an
        /// open port has no effect here; .NET applies such a change to the open port at once.
        /// </summary>
        public int BaudRate = 9600;
        public Handshake Handshake = Handshake.None;
        public int ReadTimeout = -1;
        public int WriteTimeout = -1;

        public event SerialDataReceivedEventHandler DataReceived;

        public SerialPort() { }

        public SerialPort(IContainer container) { container.Add(this); }

        public bool IsOpen { get { return fd >= 0; } }

        public void Open()
        {
            if (fd >= 0) throw new InvalidOperationException("Port is already open");
            int f = open_serial(PortName);
            if (f < 0) throw new IOException("Cannot open " + PortName);
            // Parity, data bits and stop bits are fixed at None, 8 and One, while .NET takes them
            // from properties that default to these values.
            if (!set_attributes(f, BaudRate, Parity.None, 8, StopBits.One, Handshake))
            {
                close_serial(f);
                throw new IOException("Cannot set " + PortName);
            }
            fd = f;
            new Thread(Watch) { IsBackground = true }.Start(f);
        }

        // Raises DataReceived while bytes wait, until this descriptor is closed.
        void Watch(object state)
        {
            int f = (int)state, error;
            var args = (SerialDataReceivedEventArgs)Activator.CreateInstance(typeof(SerialDataReceivedEventArgs),
                Reflection.BindingFlags.Instance | Reflection.BindingFlags.NonPublic, null, new object[] { SerialData.Chars }, null);
            while (fd == f)
            {
                if (poll_serial(f, out error, 100) && fd == f && DataReceived != null && get_bytes_in_buffer(f, 1) > 0)
                    DataReceived(this, args);
                if (fd == f && get_bytes_in_buffer(f, 1) > 0) Thread.Sleep(20);
            }
        }

        public void Close()
        {
            int f = fd;
            fd = -1;
            if (f >= 0) close_serial(f);
        }

        int Fd { get { if (fd < 0) throw new InvalidOperationException("Port is closed"); return fd; } }

        public int BytesToRead { get { return get_bytes_in_buffer(Fd, 1); } }

        public int Read(byte[] buffer, int offset, int count)
        {
            if (count == 0) return 0;
            int error;
            if (!poll_serial(Fd, out error, ReadTimeout)) throw new TimeoutException();
            int n = read_serial(fd, buffer, offset, count);
            if (n < 0) throw new IOException("Read error on " + PortName);
            return n;
        }

        public int ReadByte()
        {
            byte[] b = new byte[1];
            return Read(b, 0, 1) == 1 ? b[0] : -1;
        }

        public void Write(string text)
        {
            // The encoding is always ASCII, while .NET uses its Encoding property, which defaults
            // to ASCII.
            byte[] b = Text.Encoding.ASCII.GetBytes(text);
            Write(b, 0, b.Length);
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            if (write_serial(Fd, buffer, offset, count, WriteTimeout) < 0) throw new IOException("Write error on " + PortName);
        }

        public void DiscardInBuffer() { discard_buffer(Fd, true); }

        public void DiscardOutBuffer() { discard_buffer(Fd, false); }

        protected override void Dispose(bool disposing)
        {
            Close();
            base.Dispose(disposing);
        }
    }
}

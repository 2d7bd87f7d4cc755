/*
 * Holds the settings the printer chooser fills in and the two IPort classes that PortUtility picks
 * between. LPT settings give a write-only file stream on the path, and the baud rate is ignored.
 * Other settings give a serial port. A port is opened before data is written. ComPort passes
 * serial errors on through Error, while LptPort never raises Error and reads nothing.
 */
using System;
using System.IO;
using System.IO.Ports;

namespace BRITETO.EntLib.Ports
{
    public enum PortType
    {
        COM,
        LPT
    }

    public interface IPortSettings
    {
        PortType PortType { get; }
        /// <summary>A serial port name, or the device or file path of a parallel port.</summary>
        string PortName { get; }
        int BaudRate { get; }
    }

    public class PortSettings : IPortSettings
    {
        public PortType PortType { get; set; }
        public string PortName { get; set; }
        public int BaudRate { get; set; }
    }

    public class DataReceivedEventArgs : EventArgs
    {
        public byte[] BytesReceived { get; set; }
    }

    public interface IPort
    {
        bool IsOpen { get; }
        int ReadTimeout { get; set; }
        bool ReceiveDataAsync { get; set; }
        event EventHandler Error;
        void OpenPort();
        void ClosePort();
        int WriteData(byte[] data, int count);
        /// <summary>Reads up to count bytes within ReadTimeout and returns how many came.</summary>
        int ReadData(byte[] buffer, int offset, int count);
    }

    public static class PortUtility
    {
        /// <summary>
        /// PortType LPT gives an LptPort. COM, or any other value, gives a ComPort with the name
        /// and baud rate.
        /// </summary>
        public static IPort CreatePortObjectFromPortSettins(IPortSettings portSettings)
        {
            if (portSettings.PortType == PortType.LPT)
            {
                return new LptPort(portSettings.PortName);
            }
            return new ComPort(portSettings.PortName, portSettings.BaudRate);
        }
    }

    /// <summary>
    /// A two-way serial port.
    /// </summary>
    public class ComPort : IPort
    {
        private SerialPort serialPort;

        public ComPort(string portName, int baudRate)
        {
            serialPort = new SerialPort(portName, baudRate);
            // The handler raises Error with the ComPort as sender and the serial error arguments
            // unchanged.
            serialPort.ErrorReceived += delegate(object sender, SerialErrorReceivedEventArgs e)
            {
                if (Error != null)
                {
                    Error(this, e);
                }
            };
        }

        public event EventHandler Error;

        public bool ReceiveDataAsync { get; set; }

        public bool IsOpen
        {
            get { return serialPort.IsOpen; }
        }

        public int ReadTimeout
        {
            get { return serialPort.ReadTimeout; }
            set { serialPort.ReadTimeout = value; }
        }

        public void OpenPort()
        {
            serialPort.Open();
        }

        public void ClosePort()
        {
            serialPort.Close();
        }

        public int WriteData(byte[] data, int count)
        {
            serialPort.Write(data, 0, count);
            // SerialPort.Write returns nothing, so count is returned as given.
            return count;
        }

        public int ReadData(byte[] buffer, int offset, int count)
        {
            int total = 0;
            try
            {
                // Read can return fewer bytes than asked, so the offset moves on until count bytes
                // have arrived. A TimeoutException after ReadTimeout ends the loop, and the bytes
                // received so far are returned. For example, asking for 16, getting 5 and then
                // timing out returns 5.
                while (total < count)
                {
                    total += serialPort.Read(buffer, offset + total, count - total);
                }
            }
            catch (TimeoutException)
            {
            }
            return total;
        }
    }

    /// <summary>
    /// A one-way parallel port: the data is written to a device or file path.
    /// </summary>
    public class LptPort : IPort
    {
        private string path;
        private FileStream stream;

        public LptPort(string path)
        {
            this.path = path;
        }

        public event EventHandler Error;

        public bool ReceiveDataAsync { get; set; }

        public int ReadTimeout { get; set; }

        public bool IsOpen
        {
            // The port counts as open while a stream is held. ClosePort clears the stream.
            get { return stream != null; }
        }

        public void OpenPort()
        {
            // FileMode.Create creates the path, or truncates it, on each open.
            stream = new FileStream(path, FileMode.Create, FileAccess.Write);
        }

        public void ClosePort()
        {
            // Closing twice, or before opening, does nothing.
            if (stream != null)
            {
                stream.Close();
                stream = null;
            }
        }

        public int WriteData(byte[] data, int count)
        {
            stream.Write(data, 0, count);
            // Flushing after each write pushes the bytes to the device before returning.
            stream.Flush();
            return count;
        }

        public int ReadData(byte[] buffer, int offset, int count)
        {
            // This always reports zero bytes, which BasePrinter.IsESCProtocol reads as no answer
            // (-1).
            return 0;
        }
    }
}

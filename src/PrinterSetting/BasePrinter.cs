using System;
using System.Text;

using BRITETO.EntLib.Ports;

namespace BRITETO.PrinterSetting
{
    public enum Command
    {
        PRINTERID,
        PRINTERSN
    }

    /// <summary>
    /// Comma-terminated model lists; a model is looked up as its name followed by a comma.
    /// </summary>
    public static class GlobalConst
    {
        public const string TSC_DFU_Command = "KM-118,KM-100S,HLP106B,JT888,LPG4,G42D,";
        public const string HaveTwoProtocol = "KM-118,HLP106B,ELP-108ES,ELP-168ES,Q56C,";
        public const string TSC_GetJourney_Command = "KM-100,KM-100S,KM-118,HLP106B,JT888,LPG4,G42D,";
        public const string TSC_GetVersion_Command = "KM-100,KM-100S,KM-118,HLP106B,ELP-108ES,ELP-168ES,JT888,LPG4,G42D,";
    }

    public static class PrinterUtility
    {
        /// <summary>Makes the printer object for a printer type of the list: TSC or ESC.</summary>
        public static BasePrinter CreatePrinterObject(string printerType)
        {
            return new BasePrinter(printerType);
        }
    }

    /// <summary>
    /// A printer on one port. Vendor commands are ZZZ and a word, ended by \n\r; replies are raw
    /// bytes.
    /// </summary>
    public class BasePrinter
    {
        private string printerType;
        private IPortSettings portSettings;
        private IPort port;

        public BasePrinter(string printerType)
        {
            this.printerType = printerType;
        }

        /// <summary>1 for a TSC (label) printer, 0 for an ESC (receipt) printer.</summary>
        public int TSC_Protocol
        {
            get { return printerType == "TSC" ? 1 : 0; }
        }

        public void SetPortsettings(IPortSettings portSettings)
        {
            this.portSettings = portSettings;
            this.port = PortUtility.CreatePortObjectFromPortSettins(portSettings);
        }

        public int ReadTimeout
        {
            get { return port.ReadTimeout; }
            set { port.ReadTimeout = value; }
        }

        /// <summary>Only a COM port reads the printer's answers.</summary>
        public bool SupportBidi
        {
            get { return portSettings.PortType == PortType.COM; }
        }

        public bool CanClaimPort
        {
            get
            {
                if (port.IsOpen)
                {
                    return true;
                }
                try
                {
                    port.OpenPort();
                    port.ClosePort();
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public bool IsPortOpen
        {
            get { return port.IsOpen; }
        }

        public void OpenPort()
        {
            if (!port.IsOpen)
            {
                port.OpenPort();
            }
        }

        public void ClosePort()
        {
            port.ClosePort();
        }

        public int WriteData(byte[] data, int count)
        {
            return port.WriteData(data, count);
        }

        public int ReadData(ref byte[] buffer, int offset, int count)
        {
            return port.ReadData(buffer, offset, count);
        }

        /// <summary>Opens the port when it is closed and sends ZZZ, the command and \n\r.</summary>
        public void SendCommand(string command)
        {
            OpenPort();
            byte[] cmd = Encoding.ASCII.GetBytes("ZZZ" + command + "\n\r");
            WriteData(cmd, cmd.Length);
        }

        /// <summary>1 when the printer answers that it is in ESC mode, 0 in TSC mode, -1 with no answer.</summary>
        public int IsESCProtocol()
        {
            SendCommand("GETPROTOCOL");
            byte[] reply = new byte[1];
            if (ReadData(ref reply, 0, 1) == 0)
            {
                return -1;
            }
            return reply[0] == 1 ? 1 : 0;
        }

        /// <summary>The printer's answer to ZZZGET and the command: ASCII, NUL-padded to 16 bytes.</summary>
        public string GetPrinterAnyInfo(Command command)
        {
            SendCommand("GET" + command);
            byte[] reply = new byte[16];
            int count = ReadData(ref reply, 0, 16);
            return Encoding.ASCII.GetString(reply, 0, count);
        }
    }
}

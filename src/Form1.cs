/*
 * A Windows Forms test window that works with a printer chosen in an embedded printer-list
 * control. It builds a printer object from the selected type and port settings, sends raw command
 * bytes, opens per-feature setting dialogs, and reads back driver, firmware, print-length and
 * production-date details. When the selection changes, PrinterListChanged stores a
 * comma-terminated name key and sets portChanged. When portChanged is set, each action rebuilds
 * the printer, checks that its port can be claimed, does its work and closes the port in a finally
 * block. Caught exceptions go to the handler held in CurrentProvider, and menu items switch the
 * thread culture, open a per-culture help file or show the about box.
 */
using System;
using System.Data;
using System.Threading;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;

using BRITETO.PrinterSetting;
using BRITETO.ProvideBase;
using BRITETO.EntLib.Ports;

namespace BRITETO.Printer.FunctionSimple
{
    /// <summary>
    /// Static holder for the logger, profile and exception handler, each created when the class is
    /// first used; every catch block in the form reports through ExceptionHandler. The fields are
    /// public and writable, so other code can replace an implementation.
    /// </summary>
    public static class CurrentProvider
    {
        public static ILogger Logger = new BaseLogger();

        public static IProfile Profile = new BaseProfile();

        public static IExceptionHandler ExceptionHandler = new CurrentExceptionHandler();
    }

    public partial class FormFunctionTest : Form
    {
       
        [DllImport("kernel32.dll")]
        public static extern int WinExec(string exeName, int operType);

        /// <summary>
        /// StringBuilder parameters are marshalled as strings; the final argument is the Win32
        /// show-window command, and callers pass 1 for a normal window.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern int ShellExecute(IntPtr hwnd,
            StringBuilder lpszOp, StringBuilder lpszFile,
            StringBuilder lpszParams, StringBuilder lpszDir, int FsShowCmd);



        /// <summary>
        /// Set by CapESC before each button action: -1 for printers outside the two-protocol list,
        /// otherwise whatever the printer reports; the print-text dialog receives a copy.
        /// </summary>
        public int IsESC = -1;
        
        private BasePrinter printer;
        private int intBtnHight=46;
        private int intTop=10;
        private int intLeft = 27;
        private int intTwoLeft = 240;

        private int intBtnTestIdx = 0;
        private int intBtnSettingIdx = 0;
        private string strPrinterName="";
        private bool isCustomer = true;

        private bool isFactory;
        private bool isDealer;
        private bool isTechnical;
        private bool isRAD;

        /// <summary>
        /// Starts true so the first action builds a printer object; PrinterListChanged sets it
        /// again, and only SetCurrentPort clears it.
        /// </summary>
        private bool portChanged = true;
        private bool isSupportBidi;

        public FormFunctionTest()
        {
            InitializeComponent();
            // Keeps strPrinterName and portChanged in step with the list, so the next action
            // rebuilds the printer for the new entry.
            ucPrinterListWithConfigure1.PrinterListChanged += new EventHandler(this.PrinterListChanged);
            // Reset on start and set to true only by CurrentCulture just before closing, so the
            // flag is true after this form closes only when a language switch closed it.
            Program.isRun = false;
            this.Text = this.Text + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        public FormFunctionTest(string[] args) : this()
        {
            if (args != null && args.Length > 0)
            {
                // The role flags are compared only when arguments were passed; otherwise both stay
                // false, and the factory-only and dealer-only buttons stay hidden on Load.
                this.isFactory = Program.ProgramType == "-Factory";
                this.isDealer = Program.ProgramType == "-Dealer";
            }
        }

        /// <summary>
        /// Shared by SetCurrentPort, DataReceivedAction and the finally block of Do; dataReceived
        /// accumulates bytes from currentPort and is cleared whenever a new port is made.
        /// </summary>
        IPort currentPort = null;
        byte[] dataReceived = null;

        /// <summary>
        /// Shared Click handler for the six action buttons on the settings tab; the sender picks
        /// the branch. Common steps run first: require a selection, rebuild the printer if stale,
        /// probe the protocol, then dispatch. The finally block closes whichever ports are still
        /// open, even after an early return.
        /// </summary>
        private void Do(object sender, EventArgs e)
        {
            try
            {
                if (!ucPrinterListWithConfigure1.SelectedPrinter())
                {
                    MessageBox.Show(MyResources.choicePrinter);
                    return;
                }
                if (portChanged)
                {
                    this.SetCurrentPrinter();
                }

                string strSelectedPrinter = ucPrinterListWithConfigure1.lstPrinter.SelectedValue.ToString().Trim();
                // Apostrophes in the ID are doubled so the DataTable filter expression stays well
                // formed; if no row matches, indexing [0] throws and the catch below reports it.
                DataRow selectedPrinterRow = this.ucPrinterListWithConfigure1.dtPrinters.Select("ID='" + strSelectedPrinter.Replace("'", "''") + "'")[0];

                isSupportBidi = this.printer.SupportBidi;

                // Every branch below depends on the port being claimable, so this check runs
                // before CapESC talks to the printer.
                if (!this.printer.CanClaimPort)
                {
                    MessageBox.Show(MyResources.choiceCom);
                    return;
                }
                else
                {
                    // Runs before dispatch so IsESC is current for the configuration-print branch
                    // and for the print-text dialog.
                    CapESC();

                    if (sender == this.btnPrintConfigInfo)
                    {
                        if (!this.printer.IsPortOpen)
                        {
                            this.printer.OpenPort();
                        }
                        byte[] cmd = null;
                        // CapESC sets IsESC: 1 only for a dual-protocol printer that answers ESC
                        // mode. Only the value 1 selects the first sequence; any other value
                        // sends the second.
                        if (IsESC == 1)
                        {
                            cmd = new byte[] { 0x1d, 0x28, 0x41, 0x02, 0x00, 0x00, 0x02 };
                        }
                        else
                        {
                            cmd = new byte[] { 0x53, 0x45, 0x4C, 0x46, 0x54, 0x45, 0x53, 0x54, 0x0d, 0x0A };
                        }
                        this.printer.WriteData(cmd, cmd.Length);
                    }
                    else if (sender == this.btnIDSN)
                    {

                        // Reading the ID and serial number needs two-way communication, so
                        // printers without bidirectional support are turned away here.
                        if (!isSupportBidi)
                        {
                            MessageBox.Show(MyResources.JustSupportComPort);
                            return;
                        }

                        FormSetingIDSN_Dealer frmIDSN = new FormSetingIDSN_Dealer();
                        frmIDSN.SetPrinter(this.printer);
                        // Any of the three roles unlocks dealer mode in the dialog, not just the
                        // dealer flag.
                        frmIDSN.IsDealer = this.isDealer || this.isFactory || this.isRAD; 
                        // The read runs before ShowDialog, so the printer is queried before the
                        // dialog appears.
                        frmIDSN.DoAction(FormSetingIDSN_Dealer.Action.Read);
                        frmIDSN.ShowDialog();
                    }

                    else if (sender == this.btnPrintText)
                    {
                        FormPrintTextTest frmPrintText = new FormPrintTextTest();
                        frmPrintText.IsESC = this.IsESC;
                        frmPrintText.SetPrinter(this.printer);
                        frmPrintText.ShowDialog();
                    }
                    else if (sender == this.btnCLSLearnFlag)
                    {
                        FormCLSLearnFlag frmCLSLearnFlag = new FormCLSLearnFlag();
                        frmCLSLearnFlag.SetPrinter(this.printer);
                        frmCLSLearnFlag.ShowDialog();
                    }
                    else if (sender == this.btnStartLearn)
                    {
                        if (!this.printer.IsPortOpen)
                        {
                            this.printer.OpenPort();
                        }
                        // A fixed command sent as-is, without the protocol probe result affecting
                        // it.
                        byte[] cmd = new byte[] { 0x5A, 0x5A, 0x5A, 0x4C, 0x45, 0x41, 0x52, 0x4E, 0x0d, 0x0A };
                        this.printer.WriteData(cmd, cmd.Length);
                    }
                    else if (sender == this.btnParameterSetting)
                    {
                       
                        // Models are matched by substring of the name key, and the first list
                        // wins, so a name containing a substring from this list never reaches the
                        // second list.
                        if (this.strPrinterName.IndexOf("KM-100") != -1 ||
                            this.strPrinterName.IndexOf("KM-100S") != -1 ||
                            this.strPrinterName.IndexOf("HLP106A") != -1 ||
                            this.strPrinterName.IndexOf("HLP106B") != -1 ||
                            this.strPrinterName.IndexOf("HLP106D") != -1 ||
                            this.strPrinterName.IndexOf("HLP106E") != -1 ||
                            this.strPrinterName.IndexOf("KD-100") != -1 ||
                            this.strPrinterName.IndexOf("LW-888") != -1 ||
                            this.strPrinterName.IndexOf("QR-580") != -1 ||
                            this.strPrinterName.IndexOf("SP2430") != -1 ||
                            this.strPrinterName.IndexOf("L-5") != -1 ||
                            this.strPrinterName.IndexOf("TP-44") != -1 ||
                            this.strPrinterName.IndexOf("HTP-108K") != -1 ||
                            this.strPrinterName.IndexOf("ELP-108ES") != -1)
                        {
                            FormSetting_106B frmParameterSetting = new FormSetting_106B();
                            frmParameterSetting.IsFactory = isFactory;
                            // Both specialised dialogs get the printer's protocol and the factory
                            // flag before SetPrinter; the generic dialog below gets neither.
                            frmParameterSetting.WhichProtocol = printer.TSC_Protocol;
                            frmParameterSetting.SetPrinter(printer);
                            frmParameterSetting.ShowDialog();
                        }
                        else if (this.strPrinterName.IndexOf("KM-118") != -1 ||
                                this.strPrinterName.IndexOf("ELP-168ES") != -1 ||
                                this.strPrinterName.IndexOf("LPG4") != -1 ||
                                this.strPrinterName.IndexOf("JT888") != -1 ||
                                this.strPrinterName.IndexOf("G42D") != -1 ||
                                this.strPrinterName.IndexOf("Q56C") != -1)
                        {
                            FormSetting_118 frmParameterSetting = new FormSetting_118();
                            frmParameterSetting.WhichProtocol = printer.TSC_Protocol;
                            frmParameterSetting.IsFactory = isFactory;
                            frmParameterSetting.SetPrinter(printer);
                            frmParameterSetting.ShowDialog();
                        }
                        else
                        {
                            FormSetting frmParameterSetting = new FormSetting();
                            frmParameterSetting.SetPrinter(printer);
                            frmParameterSetting.ShowDialog();
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                CurrentProvider.ExceptionHandler.ProcessException(this, ex);
            }
            finally
            {
                // ShowDialog is modal, so by the time this runs every dialog has returned and the
                // port can be closed no matter which branch opened it.
                if (this.printer != null && printer.IsPortOpen) 
                { 
                    printer.ClosePort();
                }
                if (this.currentPort != null)
                {
                    if (this.currentPort.IsOpen)
                    {
                        this.currentPort.ClosePort();
                    }
                    // Asynchronous receiving is switched off even when the port was already
                    // closed.
                    this.currentPort.ReceiveDataAsync = false;
                }
            }
        }

        private void SetButtonStatus(bool enabled)
        {
            tabPrinter.Enabled = enabled;
        }

        /// <summary>
        /// Builds a separate IPort from the same settings as the printer, empties the receive
        /// buffer and hooks the error handler; each new port object gets its own subscription.
        /// </summary>
        private void SetCurrentPort()
        {
            IPortSettings portSettings = this.ucPrinterListWithConfigure1.GetCurrentPortSettings();

            this.currentPort = PortUtility.CreatePortObjectFromPortSettins(portSettings);

            this.dataReceived = null;
            this.currentPort.Error += new EventHandler(this.port_ErrorReceived);
            this.portChanged = false;
        }

        private void PrinterListChanged(object sender, EventArgs e)
        {
            try
            {
                this.portChanged = true;
                // The key is the text before the first '|' of the list entry, trimmed and followed
                // by a comma, so an entry "X | rest" yields "X,". The comma is part of what the
                // GlobalConst lookups search for.
                strPrinterName = this.ucPrinterListWithConfigure1.lstPrinter.Text.Split('|')[0].Trim() + ",";
            }
            catch (Exception ex)
            {
                CurrentProvider.ExceptionHandler.ProcessException(this, ex);
            }
        }

        /// <summary>
        /// Creates a fresh printer object each time it is called; it does not clear portChanged.
        /// </summary>
        private void SetCurrentPrinter()
        {
            this.printer = PrinterUtility.CreatePrinterObject(this.ucPrinterListWithConfigure1.GetCurrentPrinterType());
            this.printer.SetPortsettings(this.ucPrinterListWithConfigure1.GetCurrentPortSettings());
            // Every newly built printer gets the same read timeout before any command is sent.
            this.printer.ReadTimeout = 300;
        }

        private void printerDataReceived(DataReceivedEventArgs args)
        {
            // Invoke runs the handler on the UI thread and blocks the caller until it finishes;
            // any control of the form would serve, btnQuit is simply the one used.
            this.btnQuit.Invoke((MethodInvoker)delegate { DataReceivedAction(args.BytesReceived); });
        }

        /// <summary>
        /// Appends incoming bytes to dataReceived. If the event carries no bytes, up to 16 are read
        /// from currentPort instead. Example: 3 stored bytes plus 2 new ones produce a 5-byte array
        /// with the new bytes at indexes 3 and 4.
        /// </summary>
        private void DataReceivedAction(byte[] data)
        {
            byte[] temp = new byte[16];
           
            if (data == null || data.Length == 0)
            {
                int len = this.currentPort.ReadData(temp, 0, 16);
                data = new byte[len];
                for (int i = 0; i < len; i++)
                {
                    data[i] = temp[i];
                }
            }

            if (this.dataReceived == null)
            {
                this.dataReceived = data;
            }
            else
            {
                byte[] temp1 = new byte[this.dataReceived.Length + data.Length];
                for (int i = 0; i < dataReceived.Length; i++)
                {
                    temp1[i] = dataReceived[i];
                }
                for (int i = 0; i < data.Length; i++)
                {
                    temp1[dataReceived.Length + i] = data[i];
                }
                this.dataReceived = temp1;
            }
        }

        private void port_ErrorReceived(object sender, EventArgs e)
        {
            // Port errors come from the port's own thread and are marshalled to the UI thread the
            // same way as received data.
            this.btnQuit.Invoke((MethodInvoker)delegate { portErrorAction(e); });
        }

        private void portErrorAction(EventArgs e)
        {
            // MessageAndExit is passed to the handler; unless the argument type overrides
            // ToString, the message ends with the type name of e.
            CurrentProvider.ExceptionHandler.ProcessException(this,
                    new ExceptionData(new Exception(), MyResources.communicate + e.ToString(), ExceptionAction.MessageAndExit));
        }

        #region events processing
        private void btnQuit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Changes both formatting and resource culture on the UI thread, then closes the form with
        /// Program.isRun set.
        /// </summary>
        private void CurrentCulture(string culture)
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            this.Refresh();
           
            Program.isRun = true;
            Close();

        }

        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CurrentCulture("en-US");
        }

        private void chineseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CurrentCulture("zh-CN");
        }

        private void helpDocumentationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String strCurrCultureName = Thread.CurrentThread.CurrentUICulture.Name;
            // The help documents sit in the Help folder beside the program, one per culture.
            string strHelpDir = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help");
            // Falls back to the English file when no help file exists for the current UI culture
            // name.
            if (!System.IO.File.Exists(System.IO.Path.Combine(strHelpDir, strCurrCultureName + ".txt")))
            {
                strCurrCultureName = "en-US";
            }
            // The file name is relative and the Help folder is passed as the working directory, so
            // the shell resolves the file inside that folder.
            ShellExecute(IntPtr.Zero, new StringBuilder("Open"),
                new StringBuilder(strCurrCultureName + ".txt"),
                new StringBuilder(""),
                new StringBuilder(strHelpDir), 1);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormPrinterTestAbout frmAbout = new FormPrinterTestAbout();
            frmAbout.Show();
        }

        #endregion

        private void FormFunctionTest_Load(object sender, EventArgs e)
        {
            // Role-only buttons are shown here; the name key is also set from the entry shown at
            // start, before any list change.
            this.btnCLSLearnFlag.Visible = this.isFactory;
            this.btnIDSN.Visible = this.isDealer;
            strPrinterName = this.ucPrinterListWithConfigure1.lstPrinter.Text.Split('|')[0].Trim() + ",";
        }

        /// <summary>
        /// Launches the firmware update tool, but only for printers with bidirectional support.
        /// Printers listed for DFU first receive a mode-switch command. The tool is looked up under
        /// the process's current directory, not the program folder used for help.
        /// </summary>
        private void btnFWUpdate_Click(object sender, EventArgs e)
        {
             
            try
            {
                if (this.portChanged)
                {
                    this.SetCurrentPrinter();
                }
                isSupportBidi = this.printer.SupportBidi;

                if (!isSupportBidi)
                {
                    MessageBox.Show(MyResources.JustSupportComPort);
                    return;
                }

                byte[] cmd = null;
                // Looked up with the comma-terminated key, as with the other GlobalConst lists.
                if (GlobalConst.TSC_DFU_Command.IndexOf(strPrinterName) != -1)
                {
                    cmd = System.Text.Encoding.GetEncoding("ASCII").GetBytes("ZZZDFUMODE\n\r");
                    this.printer.OpenPort();
                    this.printer.WriteData(cmd, cmd.Length);
                    //启动DFU Update程序
                    ShellExecute(IntPtr.Zero, new StringBuilder("Open"),
                        new StringBuilder("Dfu Update Tool"),
                        new StringBuilder(""),
                        new StringBuilder(Environment.CurrentDirectory + "\\FWUpdate\\"), 1);

                }
                else
                {
                    ShellExecute(IntPtr.Zero, new StringBuilder("Open"),
                       new StringBuilder("Dfu Update Tool"),
                       new StringBuilder(""),
                       new StringBuilder(Environment.CurrentDirectory + "\\FWUpdate\\"), 1);
                }
            }
            catch (Exception ex)
            {
                CurrentProvider.ExceptionHandler.ProcessException(this, ex);
            }
            finally
            {
                if (this.printer != null && printer.IsPortOpen)
                {
                    printer.ClosePort();
                }
            }
        }

        /// <summary>
        /// Only printers in the two-protocol list are asked which protocol is active; every other
        /// printer gets -1 with no port traffic. The result is both stored in IsESC and returned.
        /// </summary>
        private int CapESC()
        {
            if (GlobalConst.HaveTwoProtocol.IndexOf(strPrinterName) != -1)
            {
                IsESC = this.printer.IsESCProtocol();
            }
            else
            {
                IsESC = -1;
            }
            return IsESC;
        }


        /// <summary>
        /// Clears the info labels on every tab change and lines each value label up just right of
        /// its caption. Only the second page, the info tab, triggers registry and printer queries.
        /// </summary>
        private void tabPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                lblPrintLength.Text = "";
                lblDriverVer.Text = "";
                lblFirmwareVer.Text = "";
                // The logo is shown for any name key containing this substring.
                if (strPrinterName.Contains("KM"))
                {
                    picLogo.Visible = true;
                }
                else
                {
                    picLogo.Visible = false;
                }

                lblPrintLength.Left = lblPrintLengthText.Left + lblPrintLengthText.Width;
                lblDriverVer.Left = lblDriverVerText.Left + lblDriverVerText.Width;
                lblFirmwareVer.Left = lblFirmwareVerText.Left + lblFirmwareVerText.Width;
 

                if (tabPrinter.SelectedIndex == 1)
                {
                  
                    // Preset to the error text, which stays when no matching registry key exists.
                    lblDriverVer.Text = MyResources.ReciveDataError;
                    Microsoft.Win32.RegistryKey regLocalMachine = Microsoft.Win32.Registry.LocalMachine;
                    // The driver key is chosen by model under HKEY_LOCAL_MACHINE\SOFTWARE, with a
                    // shared default key for every other name.
                    Microsoft.Win32.RegistryKey regSoft = regLocalMachine.OpenSubKey("SOFTWARE");
                    Microsoft.Win32.RegistryKey regKmDrivers=null;
                    if (strPrinterName.Contains("JT888"))
                    {
                        regKmDrivers = regSoft.OpenSubKey("DALNERIX_JT888");
                    }
                    else if (strPrinterName.Contains("LPG4"))
                    {
                        regKmDrivers = regSoft.OpenSubKey("DALNERIX_LPG");
                    }
                    else if (strPrinterName.Contains("G42D"))
                    {
                        regKmDrivers = regSoft.OpenSubKey("DALNERIX_G42D");
                    }
                    else
                    {
                        regKmDrivers = regSoft.OpenSubKey("Printer Utility Tool");
                    }

                    // Closing the parent does not affect the subkey already opened from it.
                    regSoft.Close();
                    if (regKmDrivers != null)
                    {
                        lblDriverVer.Text = regKmDrivers.GetValue("Version").ToString();
                        regKmDrivers.Close();
                    }

                    if (this.portChanged)
                    {
                        this.SetCurrentPrinter();
                    }
                    isSupportBidi = this.printer.SupportBidi;

                    if (!this.printer.CanClaimPort)
                    {
                        MessageBox.Show(MyResources.choiceCom);
                        return;
                    }


                    if (!isSupportBidi)
                    {
                        MessageBox.Show(MyResources.JustSupportComPort);
                        return;
                    }

                    // Needs the bidirectional checks above, because the printer ID has to be read
                    // back.
                    lblProduceDate.Text = GetProduceDate();

                    //print length
                    byte[] cmd = null;
                    if (GlobalConst.TSC_GetJourney_Command.IndexOf(strPrinterName) != -1)
                    {
                        cmd = Encoding.GetEncoding("ASCII").GetBytes("ZZZGETJOURNEY\n\r");
                        this.printer.OpenPort();
                        this.printer.WriteData(cmd, cmd.Length);
                        // Gives the printer a short pause to answer before the read, which is then
                        // bounded by the read timeout.
                        Thread.Sleep(20);
                        byte[] readBytes = new byte[4];
                        if (this.printer.ReadData(ref readBytes, 0, 4) > 0)
                        {
                            // The four bytes form one number, most significant first; for example,
                            // bytes 00 00 03 ED give 3*256+237 = 1005. Any positive read count is
                            // accepted, and bytes not filled stay zero.
                            long intLen = readBytes[0] * 256 * 256 * 256 + readBytes[1] * 256 * 256 + readBytes[2] * 256 + readBytes[3];
                            // The count is scaled by 3 before the integer division, so 1005 gives
                            // 301 and the label then shows 301 / 100 = 3.01.
                            intLen = intLen * 3 / 10;
                            // Division by a float gives a fractional text; the unit label is then
                            // placed right after the value.
                            lblPrintLength.Text = (intLen / 100f).ToString();
                            this.lblM.Visible = true;
                            // Positioned after the text is set, so it follows the label's new
                            // width.
                            this.lblM.Left = this.lblPrintLength.Left + this.lblPrintLength.Width;
                        }
                        else
                        {
                            this.lblM.Visible = false;
                            lblPrintLength.Text = MyResources.ReciveDataError;
                        }

                    }

                    //firmware
                    byte[] cmdVersion = null;
                    if (GlobalConst.TSC_GetVersion_Command.IndexOf(strPrinterName) != -1)
                    {
                        cmdVersion = Encoding.GetEncoding("ASCII").GetBytes("ZZZGETVERSION\n\r");
                        this.printer.OpenPort();
                        this.printer.WriteData(cmdVersion, cmdVersion.Length);
                        Thread.Sleep(20);
                        byte[] readBytes = new byte[4];
                        // Three bytes give major.minor.patch, and a fourth nonzero byte adds a
                        // suffix to the version text. Up to four bytes are read.
                        int intReturn = this.printer.ReadData(ref readBytes, 0, 4);
                        // Any other count, including zero or a failed read, shows the error text.
                        if (intReturn == 3)
                        {
                            lblFirmwareVer.Text = "V " + readBytes[0] + "." + readBytes[1] + "." + readBytes[2];
                        }
                        else if (intReturn == 4)
                        {
                            lblFirmwareVer.Text = "V " + readBytes[0] + "." + readBytes[1] + "." + readBytes[2];
                            if (readBytes[3] != 0)
                            {
                                lblFirmwareVer.Text = lblFirmwareVer.Text + " Bate";
                            }
                        }
                        else
                        {
                            lblFirmwareVer.Text = MyResources.ReciveDataError;
                        }
                    }


                }
            }
            catch (Exception ex)
            {
                CurrentProvider.ExceptionHandler.ProcessException(this, ex);
            }
            finally
            {
                if (this.printer != null && printer.IsPortOpen)
                {
                    printer.ClosePort();
                }
            }
        }

        /// <summary>
        /// Derives a production date from the last eight characters of the printer ID after NUL
        /// characters are removed. Character 1 is the last digit of the year, and characters 2–3
        /// are the week number. The year is the current year's first three digits followed by that
        /// digit. A non-numeric week makes int.Parse throw, and the caller's catch handles it.
        /// </summary>
        private string GetProduceDate()
        {
            string printerId = this.printer.GetPrinterAnyInfo(Command.PRINTERID).Replace("\0", "");
            if (printerId.Length < 8)
            {
                return MyResources.ReciveDataError;
            }
            else
            {
                printerId = printerId.Substring(printerId.Length - 8);
                string strWeek = printerId.Substring(2, 2);
                string year = DateTime.Now.Year.ToString().Substring(0, 3) + printerId.Substring(1, 1);

                // Week 1 always maps to January 1 of that year.
                if (int.Parse(strWeek) == 1)
                {
                    return year + "-01-01";
                }
                else
                {
                    // Week n starts from January 1 plus (n-1)*7 days, so week 10 is 63 days later,
                    // which falls on the same weekday as January 1.
                    var dt = DateTime.Parse(year + "-01-01").AddDays((int.Parse(strWeek) - 1) * 7);
                    var dayOfWeek = dt.DayOfWeek.ToString();
                    var addDay = 0;
                    // Steps back to the Monday of that week: a Sunday moves back 6 days, and a
                    // Monday stays put.
                    switch (dayOfWeek)
                    {
                        case "Monday":
                            addDay = 0;
                            break;
                        case "Tuesday":
                            addDay = 1;
                            break;
                        case "Wednesday":
                            addDay = 2;
                            break;
                        case "Thursday":
                            addDay = 3;
                            break;
                        case "Friday":
                            addDay = 4;
                            break;
                        case "Saturday":
                            addDay = 5;
                            break;
                        case "Sunday":
                            addDay = 6;
                            break;
                    }
                    dt = dt.AddDays(-addDay);
                    return dt.ToString("yyyy-MM-dd");
                }

            }
        }
    }
}

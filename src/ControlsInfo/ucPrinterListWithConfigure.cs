/*
 * Reads Printers.csv from the program's base folder into a table of ID, Name and Type, and binds
 * the printer list to it, showing names and keeping IDs as values. The constructor restores the
 * printer, port type, port name and baud rate from the profile before it attaches the change
 * handlers, so the restore neither writes back nor raises PrinterListChanged. After that, any
 * change in one of the four boxes saves all four values and raises the event. Callers then read
 * the choices through GetCurrentPrinterType and GetCurrentPortSettings.
 */
using System;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;

using BRITETO.EntLib.Ports;
using BRITETO.Printer.FunctionSimple;

namespace BRITETO.ControlsInfo.Res
{
    /// <summary>
    /// The printer models of Printers.csv beside the program, and the port of the chosen one. The
    /// choice is kept in the profile.
    /// </summary>
    public class ucPrinterListWithConfigure : UserControl
    {
        public ComboBox lstPrinter;
        public DataTable dtPrinters = new DataTable();

        private Label lblPrinter;
        private Label lblPort;
        private ComboBox cboPortType;
        private ComboBox cboPortName;
        private Label lblBaudRate;
        private ComboBox cboBaudRate;

        public event EventHandler PrinterListChanged;

        public ucPrinterListWithConfigure()
        {
            InitializeComponent();
            dtPrinters.Columns.Add("ID");
            dtPrinters.Columns.Add("Name");
            dtPrinters.Columns.Add("Type");
            string[] lines = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Printers.csv"));
            for (int i = 1; i < lines.Length; i++)
            {
                dtPrinters.Rows.Add(lines[i].Split(','));
            }
            lstPrinter.DisplayMember = "Name";
            lstPrinter.ValueMember = "ID";
            lstPrinter.DataSource = dtPrinters;
            cboPortName.Items.AddRange(SerialPort.GetPortNames());

            lstPrinter.SelectedValue = CurrentProvider.Profile.GetValue("Printer", "");
            // When the stored ID matches no row, the index is forced to -1, so no printer shows
            // and SelectedPrinter returns false.
            if (lstPrinter.SelectedValue == null)
            {
                lstPrinter.SelectedIndex = -1;
            }
            // Only a stored "LPT" selects index 1. Any other value, including empty, selects COM.
            // Changed stores the item text, so the two values match.
            cboPortType.SelectedIndex = CurrentProvider.Profile.GetValue("PortType", "COM") == "LPT" ? 1 : 0;
            cboPortName.Text = CurrentProvider.Profile.GetValue("PortName", "");
            cboBaudRate.Text = CurrentProvider.Profile.GetValue("BaudRate", "9600");
            // The baud rate applies only to COM at index 0, because an LPT port is built from its
            // path alone.
            cboBaudRate.Enabled = cboPortType.SelectedIndex == 0;

            // Port name listens to TextChanged because its box is editable, so typed names are
            // saved too.
            lstPrinter.SelectedIndexChanged += new EventHandler(this.Changed);
            cboPortType.SelectedIndexChanged += new EventHandler(this.Changed);
            cboPortName.TextChanged += new EventHandler(this.Changed);
            cboBaudRate.SelectedIndexChanged += new EventHandler(this.Changed);
        }

        public bool SelectedPrinter()
        {
            return lstPrinter.SelectedIndex != -1;
        }

        /// <summary>TSC or ESC, as the printer list gives it.</summary>
        public string GetCurrentPrinterType()
        {
            return ((DataRowView)lstPrinter.SelectedItem)["Type"].ToString();
        }

        public IPortSettings GetCurrentPortSettings()
        {
            PortSettings portSettings = new PortSettings();
            // Index 1 is LPT, following the item order COM, LPT. A baud text of "19200" parses to
            // 19200.
            portSettings.PortType = cboPortType.SelectedIndex == 1 ? PortType.LPT : PortType.COM;
            portSettings.PortName = cboPortName.Text.Trim();
            portSettings.BaudRate = int.Parse(cboBaudRate.Text);
            return portSettings;
        }

        private void Changed(object sender, EventArgs e)
        {
            cboBaudRate.Enabled = cboPortType.SelectedIndex == 0;
            // The printer is saved only while one is selected, so an empty choice keeps the stored
            // ID.
            if (lstPrinter.SelectedValue != null)
            {
                CurrentProvider.Profile.SetValue("Printer", lstPrinter.SelectedValue.ToString());
            }
            CurrentProvider.Profile.SetValue("PortType", cboPortType.Text);
            CurrentProvider.Profile.SetValue("PortName", cboPortName.Text.Trim());
            CurrentProvider.Profile.SetValue("BaudRate", cboBaudRate.Text);
            if (PrinterListChanged != null)
            {
                PrinterListChanged(this, e);
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucPrinterListWithConfigure));
            this.lblPrinter = new Label();
            this.lstPrinter = new ComboBox();
            this.lblPort = new Label();
            this.cboPortType = new ComboBox();
            this.cboPortName = new ComboBox();
            this.lblBaudRate = new Label();
            this.cboBaudRate = new ComboBox();
            this.SuspendLayout();
            // 
            // lblPrinter
            // 
            this.lblPrinter.Location = new System.Drawing.Point(0, 6);
            this.lblPrinter.Name = "lblPrinter";
            this.lblPrinter.Size = new System.Drawing.Size(85, 20);
            resources.ApplyResources(this.lblPrinter, "lblPrinter");
            // 
            // lstPrinter
            // 
            this.lstPrinter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lstPrinter.Location = new System.Drawing.Point(90, 3);
            this.lstPrinter.Name = "lstPrinter";
            this.lstPrinter.Size = new System.Drawing.Size(355, 21);
            // 
            // lblPort
            // 
            this.lblPort.Location = new System.Drawing.Point(0, 38);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(85, 20);
            resources.ApplyResources(this.lblPort, "lblPort");
            // 
            // cboPortType
            // 
            this.cboPortType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboPortType.Items.AddRange(new object[] { "COM", "LPT" });
            this.cboPortType.Location = new System.Drawing.Point(90, 35);
            this.cboPortType.Name = "cboPortType";
            this.cboPortType.Size = new System.Drawing.Size(70, 21);
            // 
            // cboPortName
            // 
            this.cboPortName.Location = new System.Drawing.Point(170, 35);
            this.cboPortName.Name = "cboPortName";
            this.cboPortName.Size = new System.Drawing.Size(275, 21);
            // 
            // lblBaudRate
            // 
            this.lblBaudRate.Location = new System.Drawing.Point(0, 70);
            this.lblBaudRate.Name = "lblBaudRate";
            this.lblBaudRate.Size = new System.Drawing.Size(85, 20);
            resources.ApplyResources(this.lblBaudRate, "lblBaudRate");
            // 
            // cboBaudRate
            // 
            this.cboBaudRate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboBaudRate.Items.AddRange(new object[] { "9600", "19200", "38400", "57600", "115200" });
            this.cboBaudRate.Location = new System.Drawing.Point(90, 67);
            this.cboBaudRate.Name = "cboBaudRate";
            this.cboBaudRate.Size = new System.Drawing.Size(100, 21);
            // 
            // ucPrinterListWithConfigure
            // 
            this.Controls.Add(this.lblPrinter);
            this.Controls.Add(this.lstPrinter);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.cboPortType);
            this.Controls.Add(this.cboPortName);
            this.Controls.Add(this.lblBaudRate);
            this.Controls.Add(this.cboBaudRate);
            this.Name = "ucPrinterListWithConfigure";
            this.Size = new System.Drawing.Size(450, 92);
            this.ResumeLayout(false);
        }
    }
}

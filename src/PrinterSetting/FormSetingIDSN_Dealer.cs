/*
 * Reads the printer's ID and SN, and writes them when IsDealer is set. Both buttons go through
 * DoAction. IsDealer must be set before the form loads, because the Load handler enables Write
 * from it.
 */
using System;
using System.Windows.Forms;

namespace BRITETO.PrinterSetting
{
    /// <summary>
    /// Reads the printer's ID and SN, and in dealer mode writes them.
    /// </summary>
    public class FormSetingIDSN_Dealer : Form
    {
        public enum Action
        {
            Read,
            Write
        }

        public bool IsDealer;

        private BasePrinter printer;
        private Label lblID;
        private TextBox txtID;
        private Label lblSN;
        private TextBox txtSN;
        private Button btnRead;
        private Button btnWrite;

        public FormSetingIDSN_Dealer()
        {
            InitializeComponent();
        }

        public void SetPrinter(BasePrinter printer)
        {
            this.printer = printer;
        }

        /// <summary>Write sends the two boxes to the printer; both actions end by reading them back.</summary>
        public void DoAction(Action action)
        {
            if (action == Action.Write)
            {
                // The value follows the command word directly, so ID A1 sends
                // ZZZSETPRINTERIDA1\n\r.
                printer.SendCommand("SETPRINTERID" + txtID.Text);
                printer.SendCommand("SETPRINTERSN" + txtSN.Text);
            }
            // Replies are NUL-padded up to 16 bytes, so the NULs are removed; the boxes also hold
            // at most 16 characters. With no reply, the box becomes empty.
            txtID.Text = printer.GetPrinterAnyInfo(Command.PRINTERID).Replace("\0", "");
            txtSN.Text = printer.GetPrinterAnyInfo(Command.PRINTERSN).Replace("\0", "");
        }

        private void FormSetingIDSN_Dealer_Load(object sender, EventArgs e)
        {
            btnWrite.Enabled = IsDealer;
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            DoAction(Action.Read);
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            DoAction(Action.Write);
        }

        private void InitializeComponent()
        {
            this.lblID = new Label();
            this.txtID = new TextBox();
            this.lblSN = new Label();
            this.txtSN = new TextBox();
            this.btnRead = new Button();
            this.btnWrite = new Button();
            this.SuspendLayout();
            // 
            // lblID
            // 
            this.lblID.Location = new System.Drawing.Point(12, 15);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(40, 20);
            this.lblID.Text = "ID:";
            // 
            // txtID
            // 
            this.txtID.Location = new System.Drawing.Point(60, 12);
            this.txtID.MaxLength = 16;
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(200, 20);
            // 
            // lblSN
            // 
            this.lblSN.Location = new System.Drawing.Point(12, 50);
            this.lblSN.Name = "lblSN";
            this.lblSN.Size = new System.Drawing.Size(40, 20);
            this.lblSN.Text = "SN:";
            // 
            // txtSN
            // 
            this.txtSN.Location = new System.Drawing.Point(60, 47);
            this.txtSN.MaxLength = 16;
            this.txtSN.Name = "txtSN";
            this.txtSN.Size = new System.Drawing.Size(200, 20);
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(60, 85);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(95, 30);
            this.btnRead.Text = "Read";
            this.btnRead.Click += new EventHandler(this.btnRead_Click);
            // 
            // btnWrite
            // 
            this.btnWrite.Location = new System.Drawing.Point(165, 85);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(95, 30);
            this.btnWrite.Text = "Write";
            this.btnWrite.Click += new EventHandler(this.btnWrite_Click);
            // 
            // FormSetingIDSN_Dealer
            // 
            this.ClientSize = new System.Drawing.Size(274, 127);
            this.Controls.Add(this.lblID);
            this.Controls.Add(this.txtID);
            this.Controls.Add(this.lblSN);
            this.Controls.Add(this.txtSN);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.btnWrite);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetingIDSN_Dealer";
            this.Text = "ID/SN";
            this.Load += new EventHandler(this.FormSetingIDSN_Dealer_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

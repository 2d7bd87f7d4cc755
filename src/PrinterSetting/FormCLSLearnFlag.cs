/*
 * A dialog whose button sends CLSLEARN through the printer given by SetPrinter, which must be
 * called first.
 */
using System;
using System.Windows.Forms;

namespace BRITETO.PrinterSetting
{
    /// <summary>
    /// Clears the printer's paper learning flag.
    /// </summary>
    public class FormCLSLearnFlag : Form
    {
        private BasePrinter printer;
        private Button btnClear;
        private Label lblResult;

        public FormCLSLearnFlag()
        {
            InitializeComponent();
        }

        public void SetPrinter(BasePrinter printer)
        {
            this.printer = printer;
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            printer.SendCommand("CLSLEARN");
            // No reply is read, so this text confirms only that the command was sent.
            lblResult.Text = "The clear learn flag command was sent.";
        }

        private void InitializeComponent()
        {
            this.btnClear = new Button();
            this.lblResult = new Label();
            this.SuspendLayout();
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(12, 12);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(260, 40);
            this.btnClear.Text = "Clear learn flag";
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // lblResult
            // 
            this.lblResult.Location = new System.Drawing.Point(12, 62);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(260, 20);
            // 
            // FormCLSLearnFlag
            // 
            this.ClientSize = new System.Drawing.Size(284, 94);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.lblResult);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCLSLearnFlag";
            this.Text = "Clear learn flag";
            this.ResumeLayout(false);
        }
    }
}

/*
 * Sends density and speed as vendor commands, and in factory mode the protocol as well. IsFactory
 * and WhichProtocol must be set before the form loads, because Load reads them. The 106B and 118
 * forms change only the title.
 */
using System;
using System.Windows.Forms;

namespace BRITETO.PrinterSetting
{
    /// <summary>
    /// Sets print density and speed. In factory mode it also sets the printer's protocol, preset
    /// from WhichProtocol (1 TSC, 0 ESC).
    /// </summary>
    public class FormSetting : Form
    {
        public bool IsFactory;
        public int WhichProtocol;

        private BasePrinter printer;
        private Label lblDensity;
        private NumericUpDown numDensity;
        private Label lblSpeed;
        private NumericUpDown numSpeed;
        private Label lblProtocol;
        private ComboBox cboProtocol;
        private Button btnSet;

        public FormSetting()
        {
            InitializeComponent();
        }

        public void SetPrinter(BasePrinter printer)
        {
            this.printer = printer;
        }

        private void FormSetting_Load(object sender, EventArgs e)
        {
            // Outside factory mode, the protocol row is hidden and is never sent.
            lblProtocol.Visible = IsFactory;
            cboProtocol.Visible = IsFactory;
            // The items are TSC, ESC, the order of the printer's own code: 0 TSC mode, 1 ESC mode.
            cboProtocol.SelectedIndex = WhichProtocol == 1 ? 0 : 1;
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            // Values go out as plain decimals, so density 8 sends ZZZSETDENSITY8. Density ranges
            // from 0 to 15 and speed from 1 to 10.
            printer.SendCommand("SETDENSITY" + numDensity.Value);
            printer.SendCommand("SETSPEED" + numSpeed.Value);
            if (IsFactory)
            {
                // The index itself is the code sent. WhichProtocol 1 preselects index 0, which
                // sends SETPROTOCOL0.
                printer.SendCommand("SETPROTOCOL" + cboProtocol.SelectedIndex);
            }
        }

        private void InitializeComponent()
        {
            this.lblDensity = new Label();
            this.numDensity = new NumericUpDown();
            this.lblSpeed = new Label();
            this.numSpeed = new NumericUpDown();
            this.lblProtocol = new Label();
            this.cboProtocol = new ComboBox();
            this.btnSet = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.numDensity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSpeed)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDensity
            // 
            this.lblDensity.Location = new System.Drawing.Point(12, 15);
            this.lblDensity.Name = "lblDensity";
            this.lblDensity.Size = new System.Drawing.Size(100, 20);
            this.lblDensity.Text = "Density:";
            // 
            // numDensity
            // 
            this.numDensity.Location = new System.Drawing.Point(120, 12);
            this.numDensity.Maximum = 15;
            this.numDensity.Name = "numDensity";
            this.numDensity.Value = 8;
            // 
            // lblSpeed
            // 
            this.lblSpeed.Location = new System.Drawing.Point(12, 50);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(100, 20);
            this.lblSpeed.Text = "Speed:";
            // 
            // numSpeed
            // 
            this.numSpeed.Location = new System.Drawing.Point(120, 47);
            this.numSpeed.Maximum = 10;
            this.numSpeed.Minimum = 1;
            this.numSpeed.Name = "numSpeed";
            this.numSpeed.Value = 4;
            // 
            // lblProtocol
            // 
            this.lblProtocol.Location = new System.Drawing.Point(12, 85);
            this.lblProtocol.Name = "lblProtocol";
            this.lblProtocol.Size = new System.Drawing.Size(100, 20);
            this.lblProtocol.Text = "Protocol:";
            // 
            // cboProtocol
            // 
            this.cboProtocol.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboProtocol.Items.AddRange(new object[] { "TSC", "ESC" });
            this.cboProtocol.Location = new System.Drawing.Point(120, 82);
            this.cboProtocol.Name = "cboProtocol";
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(140, 120);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(100, 30);
            this.btnSet.Text = "Set";
            this.btnSet.Click += new EventHandler(this.btnSet_Click);
            // 
            // FormSetting
            // 
            this.ClientSize = new System.Drawing.Size(252, 162);
            this.Controls.Add(this.lblDensity);
            this.Controls.Add(this.numDensity);
            this.Controls.Add(this.lblSpeed);
            this.Controls.Add(this.numSpeed);
            this.Controls.Add(this.lblProtocol);
            this.Controls.Add(this.cboProtocol);
            this.Controls.Add(this.btnSet);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetting";
            this.Text = "Parameter setting";
            this.Load += new EventHandler(this.FormSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numDensity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSpeed)).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>The parameter setting of the 106B family.</summary>
    public class FormSetting_106B : FormSetting
    {
        public FormSetting_106B()
        {
            // Only the title differs; everything else comes from FormSetting.
            this.Text = "Parameter setting (106B)";
        }
    }

    /// <summary>The parameter setting of the 118 family.</summary>
    public class FormSetting_118 : FormSetting
    {
        public FormSetting_118()
        {
            this.Text = "Parameter setting (118)";
        }
    }
}

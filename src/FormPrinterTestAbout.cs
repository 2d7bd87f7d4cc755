/*
 * An About dialog whose label shows the product name, " V" and the executing assembly's version.
 * OK closes it.
 */
using System;
using System.Windows.Forms;

namespace BRITETO.Printer.FunctionSimple
{
    /// <summary>
    /// Shows the program's name and version.
    /// </summary>
    public class FormPrinterTestAbout : Form
    {
        private Label lblProduct;
        private Button btnOK;

        public FormPrinterTestAbout()
        {
            InitializeComponent();
            lblProduct.Text = Application.ProductName + " V" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblProduct = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();
            // 
            // lblProduct
            // 
            this.lblProduct.Location = new System.Drawing.Point(12, 20);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(260, 20);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(172, 55);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 30);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // FormPrinterTestAbout
            // 
            this.ClientSize = new System.Drawing.Size(284, 97);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPrinterTestAbout";
            this.Text = "About";
            this.ResumeLayout(false);
        }
    }
}

/*
 * Sends the text box's lines as one print job to the printer given by SetPrinter. IsESC, set by
 * the caller beforehand, picks the command language.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace BRITETO.PrinterSetting
{
    /// <summary>
    /// Prints the typed text: ESC/POS when IsESC is 1, TSPL otherwise.
    /// </summary>
    public class FormPrintTextTest : Form
    {
        /// <summary>
        /// -1, like any value other than 1, takes the TSPL branch.
        /// </summary>
        public int IsESC = -1;

        private BasePrinter printer;
        private TextBox txtText;
        private Button btnPrint;

        public FormPrintTextTest()
        {
            InitializeComponent();
        }

        public void SetPrinter(BasePrinter printer)
        {
            this.printer = printer;
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            StringBuilder data = new StringBuilder();
            if (IsESC == 1)
            {
                // ESC @ resets the printer. The lines are then joined by newlines, with one more
                // newline at the end.
                data.Append("\x1b@").Append(string.Join("\n", txtText.Lines)).Append("\n");
            }
            else
            {
                data.Append("CLS\r\n");
                for (int i = 0; i < txtText.Lines.Length; i++)
                {
                    // Each line becomes a TEXT command at x 10, with rows 30 dots apart. The third
                    // line (i 2), for example, goes to y 70.
                    data.Append("TEXT 10," + (10 + i * 30) + ",\"3\",0,1,1,\"" + txtText.Lines[i] + "\"\r\n");
                }
                data.Append("PRINT 1\r\n");
            }
            // The text is encoded with the system's default encoding.
            byte[] bytes = Encoding.Default.GetBytes(data.ToString());
            // The port is opened when it is closed, and it stays open after writing.
            printer.OpenPort();
            printer.WriteData(bytes, bytes.Length);
        }

        private void InitializeComponent()
        {
            this.txtText = new TextBox();
            this.btnPrint = new Button();
            this.SuspendLayout();
            // 
            // txtText
            // 
            this.txtText.Location = new System.Drawing.Point(12, 12);
            this.txtText.Multiline = true;
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(300, 120);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(212, 140);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(100, 30);
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            // 
            // FormPrintTextTest
            // 
            this.ClientSize = new System.Drawing.Size(324, 182);
            this.Controls.Add(this.txtText);
            this.Controls.Add(this.btnPrint);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPrintTextTest";
            this.Text = "Print text";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

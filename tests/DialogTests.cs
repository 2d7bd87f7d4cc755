/*
 * Drives each secondary dialog of the main window against the stub printer and checks what reaches
 * it. Most tests go through Ui.LogOfClick, which starts a stub, opens the window with a role,
 * picks a model on the stub's COM link, clicks a button and returns the stub's log. The delegate
 * acts on the modal dialog before the harness closes it, and the assertions then look for the
 * commands or data the stub logged.
 */
using System;
using System.Windows.Forms;

using BRITETO.Printer.FunctionSimple;
using BRITETO.PrinterSetting;
using Xunit;

public class DialogTests
{
    /// <summary>
    /// Types two lines into the print dialog and prints; expected is the log fragment that the
    /// model's protocol should produce.
    /// </summary>
    private static void PrintText(string model, string options, string expected)
    {
        Assert.Contains(expected, Ui.LogOfClick(null, options, model, "btnPrintText", delegate(Form dialog)
        {
            Ui.Find<TextBox>(dialog, "txtText").Text = "Hello\r\nWorld";
            Ui.Find<Button>(dialog, "btnPrint").PerformClick();
        }));
    }

    [Fact]
    public void PrintTextInTscMode()
    {
        // In this mode each line becomes its own TEXT command, and the second line's y coordinate
        // is 30 more than the first (10, then 40); CLS comes before them and PRINT 1 after them.
        PrintText("KM-100", "", "DATA b'CLS\\r\\nTEXT 10,10,\"3\",0,1,1,\"Hello\"\\r\\nTEXT 10,40,\"3\",0,1,1,\"World\"\\r\\nPRINT 1\\r\\n'");
    }

    [Fact]
    public void PrintTextInEscMode()
    {
        // When the stub reports the esc protocol, the lines go out as plain text, each ended by a
        // newline, after a leading escape sequence.
        PrintText("KM-118", "--protocol esc", "DATA b'\\x1b@Hello\\nWorld\\n'");
    }

    [Fact]
    public void ParameterSettingOpensTheModelsDialog()
    {
        using (Printer printer = new Printer())
        using (FormFunctionTest form = Ui.Open())
        {
            // The ternary below pairs each dialog type with a model; one window and one stub serve
            // all three rounds, and only the chosen model changes.
            foreach (Type type in new Type[] { typeof(FormSetting_106B), typeof(FormSetting_118), typeof(FormSetting) })
            {
                string model = type == typeof(FormSetting_106B) ? "HLP106B" : type == typeof(FormSetting_118) ? "G42D" : "POS-80";
                Ui.Choose(form, model, "COM", printer.Link);
                Type opened = null;
                Ui.Click(form, "btnParameterSetting", delegate(Form dialog) { opened = dialog.GetType(); });
                Assert.Equal(type, opened);
            }
        }
    }

    [Fact]
    public void ParameterSettingSendsDensitySpeedAndFactoryProtocol()
    {
        // Runs once with the factory role and once with none; the protocol box is expected to be
        // visible, and its choice to be sent, only for the factory role.
        foreach (string role in new string[] { "-Factory", null })
        {
            string log = Ui.LogOfClick(role, "", "HLP106B", "btnParameterSetting", delegate(Form dialog)
            {
                Assert.Equal(role != null, Ui.Find<ComboBox>(dialog, "cboProtocol").Visible);
                Assert.Equal("TSC", Ui.Find<ComboBox>(dialog, "cboProtocol").Text);
                // Index 1 is chosen even when the box is hidden, so the last assertion shows that
                // a hidden box sends nothing.
                Ui.Find<ComboBox>(dialog, "cboProtocol").SelectedIndex = 1;
                Ui.Find<NumericUpDown>(dialog, "numDensity").Value = 12;
                Ui.Find<NumericUpDown>(dialog, "numSpeed").Value = 6;
                Ui.Find<Button>(dialog, "btnSet").PerformClick();
            });
            Assert.Contains("CMD SETDENSITY12\nCMD SETSPEED6\n", log);
            Assert.Equal(role != null, log.Contains("CMD SETPROTOCOL1\n"));
        }
    }

    [Fact]
    public void ClearLearnFlag()
    {
        string result = null;
        // The factory role is the role that shows this button.
        Assert.Contains("CMD CLSLEARN", Ui.LogOfClick("-Factory", "", "KM-100", "btnCLSLearnFlag", delegate(Form dialog)
        {
            Ui.Find<Button>(dialog, "btnClear").PerformClick();
            // The label is read inside the delegate because the harness closes the dialog once the
            // delegate returns.
            result = Ui.Find<Label>(dialog, "lblResult").Text;
        }));
        Assert.Equal("The clear learn flag command was sent.", result);
    }

    [Fact]
    public void IdAndSnAreReadAndWritten()
    {
        // The stub starts with a known ID and serial, so the dialog's first text shows what it
        // read from the printer.
        using (Printer printer = new Printer("--id ID000001A6120001 --sn SN01"))
        using (FormFunctionTest form = Ui.Open("-Dealer"))
        {
            Ui.Choose(form, "KM-100", "COM", printer.Link);
            string read = null, written = null;
            Ui.Click(form, "btnIDSN", delegate(Form dialog)
            {
                TextBox id = Ui.Find<TextBox>(dialog, "txtID"), sn = Ui.Find<TextBox>(dialog, "txtSN");
                read = id.Text + " " + sn.Text;
                id.Text = "ID000002A6130002";
                sn.Text = "SN02";
                Ui.Find<Button>(dialog, "btnWrite").PerformClick();
                // Read again after the write, so the assertion also covers what the dialog shows
                // once writing is done.
                written = id.Text + " " + sn.Text;
            });
            Assert.Equal("ID000001A6120001 SN01", read);
            Assert.Equal("ID000002A6130002 SN02", written);
            Assert.Contains("CMD SETPRINTERIDID000002A6130002\nCMD SETPRINTERSNSN02\n", printer.Log);

            // Switching the same model to an LPT path turns the button into the COM-only message
            // instead of the dialog.
            Ui.Choose(form, "KM-100", "LPT", "/tmp/lpt-idsn");
            Assert.Equal("This function supports COM ports only.\n",
                Ui.Messages(delegate { Ui.Find<Button>(form, "btnIDSN").PerformClick(); }));
        }
    }

    [Fact]
    public void AboutShowsNameAndVersion()
    {
        using (FormFunctionTest form = Ui.Open())
        {
            // Help menu, second item: the about window opens without blocking, so the test takes
            // it from the open forms by name rather than through Drive.
            Ui.Menu(form, 1, 1);
            FormPrinterTestAbout about = (FormPrinterTestAbout)Application.OpenForms["FormPrinterTestAbout"];
            Assert.Equal("Printer Utility Tool V1.0.0.0", Ui.Find<Label>(about, "lblProduct").Text);
            Ui.Find<Button>(about, "btnOK").PerformClick();
            Assert.True(about.IsDisposed);
        }
    }
}

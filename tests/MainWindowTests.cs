/*
 * Checks the main window's own behavior: the buttons each role shows, the printer and port
 * restored when the window reopens, the self-test and learn commands, language switching, quitting
 * and error messages. Parallel runs are turned off for the whole assembly because the tests share
 * Program's static fields, the thread cultures, the settings and log files, the registry and the
 * process environment.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using BRITETO.ControlsInfo.Res;
using BRITETO.Printer.FunctionSimple;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MainWindowTests
{
    [Fact]
    public void RolesShowTheirButtons()
    {
        // With no role neither special button shows, and each of the two roles shows only its own.
        foreach (string role in new string[] { null, "-Factory", "-Dealer" })
        {
            using (FormFunctionTest form = Ui.Open(role))
            {
                Assert.Equal("Printer Utility Tool V1.0.0.0", form.Text);
                Assert.Equal("Print configuration info", Ui.Find<Button>(form, "btnPrintConfigInfo").Text);
                Assert.Equal(role == "-Factory", Ui.Find<Button>(form, "btnCLSLearnFlag").Visible);
                Assert.Equal(role == "-Dealer", Ui.Find<Button>(form, "btnIDSN").Visible);
            }
        }
    }

    [Fact]
    public void ChoiceSurvivesRestart()
    {
        using (FormFunctionTest form = Ui.Open())
        {
            // The second window must show what was chosen in the first window, which is already
            // disposed.
            Ui.Choose(form, "HLP106B", "LPT", "/tmp/lpt-choice");
        }
        using (FormFunctionTest form = Ui.Open())
        {
            ucPrinterListWithConfigure list = Ui.Find<ucPrinterListWithConfigure>(form, "ucPrinterListWithConfigure1");
            Assert.Equal("HLP106B", list.lstPrinter.Text);
            Assert.Equal(BRITETO.EntLib.Ports.PortType.LPT, list.GetCurrentPortSettings().PortType);
            Assert.Equal("/tmp/lpt-choice", list.GetCurrentPortSettings().PortName);
        }
    }

    [Fact]
    public void SelfTestOnTscPrinter()
    {
        // Here the self-test goes out as text ending in CR LF.
        Assert.Contains("DATA b'SELFTEST\\r\\n'", Ui.LogOfClick(null, "", "KM-100", "btnPrintConfigInfo"));
    }

    [Fact]
    public void SelfTestOnDualProtocolPrinterInEscMode()
    {
        // For the dual-protocol model the window first asks the stub for its protocol, and on esc
        // it sends a binary sequence in place of the text command.
        Assert.Contains("CMD GETPROTOCOL\nDATA b'\\x1d(A\\x02\\x00\\x00\\x02'",
            Ui.LogOfClick(null, "--protocol esc", "KM-118", "btnPrintConfigInfo"));
    }

    [Fact]
    public void SelfTestOnLptWritesThePath()
    {
        string path = Path.GetTempFileName();
        using (FormFunctionTest form = Ui.Open())
        {
            // The LPT port name is used as a file path, so the bytes written can be read straight
            // back.
            Ui.Choose(form, "KM-100", "LPT", path);
            Ui.Click(form, "btnPrintConfigInfo");
        }
        Assert.Equal("SELFTEST\r\n", File.ReadAllText(path));
    }

    [Fact]
    public void StartLearn()
    {
        Assert.Contains("CMD LEARN", Ui.LogOfClick(null, "", "KM-100", "btnStartLearn"));
    }

    [Fact]
    public void LanguageReopensTheWindow()
    {
        try
        {
            FormFunctionTest form = Ui.Open();
            // Language menu, second item: sets isRun and closes the window, which is what makes
            // Main's loop open it again.
            Ui.Menu(form, 0, 1);
            Assert.True(Program.isRun);
            Assert.True(form.IsDisposed);
            using (form = Ui.Open())
            {
                // The reopened window uses the new culture's texts; Menu(form, 0, 0) then switches
                // back.
                Assert.Equal("退出", Ui.Find<Button>(form, "btnQuit").Text);
                Assert.Equal("打印机：", Ui.Find<Label>(form, "lblPrinter").Text);
                Ui.Menu(form, 0, 0);
            }
            using (form = Ui.Open())
            {
                Assert.Equal("Quit", Ui.Find<Button>(form, "btnQuit").Text);
            }
        }
        finally
        {
            // Resets the cultures so that later tests see the default texts again.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
        }
    }

    [Fact]
    public void QuitClosesTheProgram()
    {
        FormFunctionTest form = Ui.Open();
        Ui.Click(form, "btnQuit");
        Assert.True(form.IsDisposed);
        // Quitting leaves isRun false, so Main's loop ends.
        Assert.False(Program.isRun);
    }

    [Fact]
    public void MistakesAreShown()
    {
        using (FormFunctionTest form = Ui.Open())
        {
            // Nothing exists at this path, so opening the port fails and a message box reports it.
            Ui.Choose(form, "KM-100", "COM", "/tmp/no-such-port");
            Assert.Equal("The port cannot be opened. Please choose another port.\n",
                Ui.Messages(delegate { Ui.Find<Button>(form, "btnStartLearn").PerformClick(); }));
            // With no printer selected the same button gives a different message.
            Ui.Find<ucPrinterListWithConfigure>(form, "ucPrinterListWithConfigure1").lstPrinter.SelectedIndex = -1;
            Assert.Equal("Please choose a printer.\n",
                Ui.Messages(delegate { Ui.Find<Button>(form, "btnStartLearn").PerformClick(); }));
        }
    }

    [Fact]
    public void ExceptionIsShownAndLogged()
    {
        using (Printer printer = new Printer("--id IDXXXXXXXX"))
        using (FormFunctionTest form = Ui.Open())
        {
            Ui.Choose(form, "KM-100", "COM", printer.Link);
            // The malformed ID makes the info tab throw FormatException, which is expected both in
            // a message box and in the log file.
            string messages = Ui.Messages(delegate { Ui.Find<TabControl>(form, "tabPrinter").SelectedIndex = 1; });
            Assert.Contains("Input string was not in a correct format.", messages);
            // A new BaseLogger gives the same error.log path that the program writes to.
            Assert.Contains("System.FormatException", File.ReadAllText(new BRITETO.ProvideBase.BaseLogger().FileName));
        }
    }
}

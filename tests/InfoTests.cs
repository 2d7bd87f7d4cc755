/*
 * Checks the printer information tab, the firmware update and the help menu. Selecting tab index 1
 * makes the window read from the printer, and the tests compare the labels it fills with values
 * set through stub options or through the driver registry key. ShellLog collects what a shell stub
 * records through the SHELL32_LOG variable, so the launch of an outside tool or document can be
 * checked without running it.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using BRITETO.Printer.FunctionSimple;
using Microsoft.Win32;
using Xunit;

public class InfoTests
{
    /// <summary>
    /// The key under LocalMachine whose Version value the tab shows as the driver version.
    /// </summary>
    private const string DriverKey = @"SOFTWARE\Printer Utility Tool";

    /// <summary>Opens the printer information tab for the model on the stand-in's port.</summary>
    private static FormFunctionTest OpenInfo(Printer printer, string model)
    {
        FormFunctionTest form = Ui.Open();
        Ui.Choose(form, model, "COM", printer.Link);
        // Selecting this tab is what makes the window read from the printer.
        Ui.Find<TabControl>(form, "tabPrinter").SelectedIndex = 1;
        return form;
    }

    private static string Text(Form form, string label)
    {
        return Ui.Find<Label>(form, label).Text;
    }

    [Fact]
    public void InfoTabShowsDriverLengthFirmwareAndLogo()
    {
        // Writes to the machine-wide hive; the next test deletes the same key.
        Registry.LocalMachine.CreateSubKey(DriverKey).SetValue("Version", "2.0.1");
        using (Printer printer = new Printer("--journey 1005 --version 1.2.3"))
        using (FormFunctionTest form = OpenInfo(printer, "KM-118"))
        {
            Assert.Equal("2.0.1", Text(form, "lblDriverVer"));
            // A journey option of 1005 is expected to show as 3.01, with lblM visible.
            Assert.Equal("3.01", Text(form, "lblPrintLength"));
            Assert.True(Ui.Find<Label>(form, "lblM").Visible);
            Assert.Equal("V 1.2.3", Text(form, "lblFirmwareVer"));
            Assert.True(Ui.Find<PictureBox>(form, "picLogo").Visible);
        }
    }

    [Fact]
    public void InfoTabShowsBetaFirmwareAndMissingDriver()
    {
        // The false argument means no exception if the key is absent; the driver label then shows
        // the error text.
        Registry.LocalMachine.OpenSubKey("SOFTWARE", true).DeleteSubKeyTree("Printer Utility Tool", false);
        using (Printer printer = new Printer("--version 1.2.3.1"))
        using (FormFunctionTest form = OpenInfo(printer, "HLP106B"))
        {
            Assert.Equal("Receive data error", Text(form, "lblDriverVer"));
            // A four-part version shows its first three parts followed by the word Bate.
            Assert.Equal("V 1.2.3 Bate", Text(form, "lblFirmwareVer"));
            Assert.False(Ui.Find<PictureBox>(form, "picLogo").Visible);
        }
    }

    [Fact]
    public void InfoTabOnLptShowsComOnly()
    {
        using (FormFunctionTest form = Ui.Open())
        {
            Ui.Choose(form, "KM-118", "LPT", "/tmp/lpt-info");
            Assert.Equal("This function supports COM ports only.\n",
                Ui.Messages(delegate { Ui.Find<TabControl>(form, "tabPrinter").SelectedIndex = 1; }));
        }
    }

    [Fact]
    public void ProductionDateRules()
    {
        int year = DateTime.Now.Year;
        string digit = (year % 10).ToString();
        // Adding eleven weeks keeps the weekday, and (DayOfWeek + 6) % 7 counts the days since
        // Monday. If January 1 is a Wednesday, 3 + 6 = 9 and 9 % 7 = 2, so the expected date is
        // two days earlier, on a Monday.
        DateTime week12 = new DateTime(year, 1, 1).AddDays(11 * 7);
        string monday = week12.AddDays(-(((int)week12.DayOfWeek + 6) % 7)).ToString("yyyy-MM-dd");
        // The IDs use the last digit of the current year, so the expected dates fall in this year;
        // the short third ID must give the error text.
        string[,] cases = { { "ID000001A" + digit + "010001", year + "-01-01" }, { "ID000001A" + digit + "120001", monday }, { "A6120", "Receive data error" } };
        for (int i = 0; i < cases.GetLength(0); i++)
        {
            // Each case gets a new stub and window, because the ID is fixed by the stub's options.
            using (Printer printer = new Printer("--id " + cases[i, 0]))
            using (FormFunctionTest form = OpenInfo(printer, "KM-118"))
            {
                Assert.Equal(cases[i, 1], Text(form, "lblProduceDate"));
            }
        }
    }

    private static string ShellLog(Action action)
    {
        string log = Path.GetTempFileName();
        Environment.SetEnvironmentVariable("SHELL32_LOG", log);
        // Running from the stubs folder makes the firmware tool's path resolve under
        // stubs/FWUpdate.
        Environment.CurrentDirectory = Printer.Repo + "/stubs";
        action();
        // Waits up to 40 × 50 ms, about 2 seconds, only while the log names the tool but does not
        // yet say it started; the help log never names the tool, so that call returns at once.
        for (int i = 0; i < 40 && !File.ReadAllText(log).Contains("started") && File.ReadAllText(log).Contains("Dfu"); i++)
        {
            Thread.Sleep(50);
        }
        return File.ReadAllText(log);
    }

    [Fact]
    public void FirmwareUpdate()
    {
        foreach (string model in new string[] { "KM-118", "KM-100" })
        {
            using (Printer printer = new Printer())
            using (FormFunctionTest form = Ui.Open())
            {
                Ui.Choose(form, model, "COM", printer.Link);
                string log = ShellLog(delegate { Ui.Click(form, "btnFWUpdate"); });
                Assert.Contains("ShellExecute Open \"" + Printer.Repo + "/stubs/FWUpdate/Dfu Update Tool\"", log);
                Assert.Contains("Dfu Update Tool started", log);
                Thread.Sleep(300);
                // Both models launch the tool, but only the first also sends the DFU mode command;
                // the sleep lets that command reach the log.
                Assert.Equal(model == "KM-118", printer.Log.Contains("CMD DFUMODE"));
            }
        }
        using (FormFunctionTest form = Ui.Open())
        {
            Ui.Choose(form, "KM-118", "LPT", "/tmp/lpt-fw");
            Assert.Equal("This function supports COM ports only.\n",
                Ui.Messages(delegate { Ui.Find<Button>(form, "btnFWUpdate").PerformClick(); }));
        }
    }

    [Fact]
    public void HelpOpensTheCulturesDocument()
    {
        try
        {
            foreach (string culture in new string[] { "en-US", "zh-CN" })
            {
                using (FormFunctionTest form = Ui.Open())
                {
                    string log = ShellLog(delegate { Ui.Menu(form, 1, 0); });
                    string document = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help", culture + ".txt");
                    // Compared exactly, so the stub's whole recorded line must match, including
                    // the trailing space and newline.
                    Assert.Equal("ShellExecute Open \"" + document + "\" \n", log);
                    Assert.True(File.Exists(document));
                    // Language menu, second item: switches the language, so the next round expects
                    // the second culture's document.
                    Ui.Menu(form, 0, 1);
                }
            }
        }
        finally
        {
            // The language switch changes the thread cultures; resetting them keeps later tests on
            // the default texts.
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.InvariantCulture;
        }
    }
}

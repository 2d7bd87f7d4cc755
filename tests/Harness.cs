/*
 * Provides the shared test harness. Printer starts a python3 stub that serves a pseudo-terminal at
 * a new link path and logs what it receives, and Ui opens the main window and acts on it as a user
 * would. Drive handles modal windows: its timer runs on the UI thread while the action's modal
 * loop pumps messages, and it rethrows any failure from those windows after the action returns.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using BRITETO.ControlsInfo.Res;
using BRITETO.Printer.FunctionSimple;

/// <summary>
/// The printer stand-in on a pseudo-terminal, with its log.
/// </summary>
public class Printer : IDisposable
{
    /// <summary>
    /// Four directory levels above the test output directory; the stub paths are built from it.
    /// </summary>
    public static readonly string Repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
    private static int count;
    /// <summary>
    /// The static counter gives each stub its own link path, so no two stubs in one run share a
    /// path.
    /// </summary>
    public readonly string Link = "/tmp/ttyTest" + (++count);
    public readonly string LogFile = Path.GetTempFileName();
    private Process process;

    public Printer(string options = "")
    {
        process = Process.Start(new ProcessStartInfo("python3",
            Repo + "/stubs/printer.py " + Link + " --log " + LogFile + " " + options) { UseShellExecute = false });
        // Polls the log up to 100 times at 50 ms, about 5 seconds, for the READY line; if the line
        // never comes, the constructor returns anyway.
        for (int i = 0; i < 100 && !Log.Contains("READY"); i++)
        {
            Thread.Sleep(50);
        }
    }

    public string Log
    {
        // The file is re-read on every access, so each read sees what the stub has written so far.
        get { return File.ReadAllText(LogFile); }
    }

    public void Dispose()
    {
        process.Kill();
        process.WaitForExit();
    }
}

/// <summary>
/// The main window as the program opens it, and what a person does with it.
/// </summary>
public static class Ui
{
    public static FormFunctionTest Open(string role = null)
    {
        // Main takes the role from args[0], and Main is not run here, so the test sets the role
        // itself.
        Program.ProgramType = role ?? "";
        FormFunctionTest form = new FormFunctionTest(role == null ? new string[0] : new string[] { role });
        form.Show();
        // Lets the window finish loading before the test looks at its controls.
        Application.DoEvents();
        return form;
    }

    public static T Find<T>(Control parent, string name) where T : Control
    {
        // Searches nested controls too; an unknown name leaves an empty result, so [0] throws
        // IndexOutOfRangeException.
        return (T)parent.Controls.Find(name, true)[0];
    }

    public static void Choose(Form form, string model, string portType, string portName)
    {
        ucPrinterListWithConfigure list = Find<ucPrinterListWithConfigure>(form, "ucPrinterListWithConfigure1");
        // FindStringExact returns -1 for an unknown model, and that leaves no printer selected.
        list.lstPrinter.SelectedIndex = list.lstPrinter.FindStringExact(model);
        Find<ComboBox>(list, "cboPortType").SelectedItem = portType;
        Find<ComboBox>(list, "cboPortName").Text = portName;
    }

    /// <summary>
    /// Runs the action; each modal window that it opens is handed to onModal, then closed.
    /// </summary>
    public static void Drive(Action action, Action<Form> onModal)
    {
        Exception failure = null;
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        timer.Interval = 100;
        // Ticks only come while a message loop runs, such as the modal loop of a dialog opened by
        // the action.
        timer.Tick += delegate
        {
            foreach (Form form in Application.OpenForms)
            {
                if (form.Modal && form.Visible)
                {
                    try
                    {
                        onModal(form);
                    }
                    catch (Exception e)
                    {
                        // Keeps only the first failure; throwing here would surface inside the
                        // modal loop and not in the test.
                        failure = failure ?? e;
                    }
                    form.Close();
                    // Handles at most one modal window per tick, so a window opened after that is
                    // handled about 100 ms later.
                    return;
                }
            }
        };
        timer.Start();
        action();
        // Reached only after action returns, that is, after its modal windows have closed.
        timer.Dispose();
        if (failure != null)
        {
            throw new Exception("in a modal window", failure);
        }
    }

    public static void Click(Form form, string button, Action<Form> onModal = null)
    {
        Drive(delegate { Find<Button>(form, button).PerformClick(); }, onModal ?? delegate { });
    }

    /// <summary>
    /// Clicks the button with the model chosen on a new stand-in's port; returns the stand-in's log.
    /// </summary>
    public static string LogOfClick(string role, string options, string model, string button, Action<Form> onModal = null)
    {
        using (Printer printer = new Printer(options))
        using (FormFunctionTest form = Open(role))
        {
            Choose(form, model, "COM", printer.Link);
            Click(form, button, onModal);
            // Gives the stub time to log what it received before the log is read.
            Thread.Sleep(300);
            return printer.Log;
        }
    }

    /// <summary>Clicks item of the menu, Language (0) or Help (1).</summary>
    public static void Menu(Form form, int menu, int item)
    {
        ((ToolStripMenuItem)form.MainMenuStrip.Items[menu]).DropDownItems[item].PerformClick();
    }

    /// <summary>The text of a message box.</summary>
    public static string Message(Form box)
    {
        FieldInfo field = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
        // Reads a non-public instance field by name; a form without that field gives null, which
        // Messages adds as an empty line.
        return field == null ? null : (string)field.GetValue(box);
    }

    /// <summary>Every message box that the action shows.</summary>
    public static string Messages(Action action)
    {
        string messages = "";
        Drive(action, delegate(Form box) { messages += Message(box) + "\n"; });
        return messages;
    }
}

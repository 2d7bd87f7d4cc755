using System;
using System.Windows.Forms;

using BRITETO.ProvideBase;

namespace BRITETO.Printer.FunctionSimple
{
    public static class Program
    {
        /// <summary>
        /// Set by the language switch before the main window closes, so that it opens again.
        /// </summary>
        public static bool isRun = false;

        /// <summary>
        /// The role given as the first argument: -Factory or -Dealer.
        /// </summary>
        public static string ProgramType = "";

        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                ProgramType = args[0];
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            do
            {
                Application.Run(new FormFunctionTest(args));
            } while (isRun);
        }
    }

    public class CurrentExceptionHandler : IExceptionHandler
    {
        public void ProcessException(object sender, Exception exception)
        {
            CurrentProvider.Logger.Log(exception.ToString());
            MessageBox.Show(exception.Message);
            ExceptionData data = exception as ExceptionData;
            if (data != null && data.Action == ExceptionAction.MessageAndExit)
            {
                Application.Exit();
            }
        }
    }
}

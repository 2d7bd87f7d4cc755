/*
 * Defines the logging, settings and error-handling contracts, with a logger and a settings store
 * that both keep their file in the program's base directory. An ExceptionData carries an
 * ExceptionAction, which tells a handler whether to only show the message or also end the program.
 * The settings store keeps no cache, so every read and every write goes back to the file.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace BRITETO.ProvideBase
{
    public interface ILogger
    {
        void Log(string message);
    }

    public interface IProfile
    {
        string GetValue(string key, string defaultValue);
        void SetValue(string key, string value);
    }

    public interface IExceptionHandler
    {
        void ProcessException(object sender, Exception exception);
    }

    public enum ExceptionAction
    {
        Message,
        MessageAndExit
    }

    public class ExceptionData : Exception
    {
        public ExceptionData(Exception innerException, string message, ExceptionAction action)
            : base(message, innerException)
        {
            this.Action = action;
        }

        /// <summary>
        /// Set only by the constructor; the program's handler exits only on MessageAndExit.
        /// </summary>
        public ExceptionAction Action { get; private set; }
    }

    /// <summary>
    /// Appends each message with its time to a log file beside the program.
    /// </summary>
    public class BaseLogger : ILogger
    {
        public string FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "error.log");

        public void Log(string message)
        {
            // Each call opens, appends to and closes the file; the local-time stamp ends in a
            // space, which separates it from the message.
            File.AppendAllText(FileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + message + Environment.NewLine);
        }
    }

    /// <summary>
    /// Keeps key=value lines in a settings file beside the program.
    /// </summary>
    public class BaseProfile : IProfile
    {
        public string FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.ini");

        public string GetValue(string key, string defaultValue)
        {
            string value;
            // The whole file is read on every call; a missing file or missing key gives
            // defaultValue.
            return Read().TryGetValue(key, out value) ? value : defaultValue;
        }

        public void SetValue(string key, string value)
        {
            Dictionary<string, string> values = Read();
            values[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            // The whole file is rewritten from the merged dictionary, so lines without a key are
            // dropped and duplicate keys collapse to one line.
            File.WriteAllLines(FileName, lines);
        }

        private Dictionary<string, string> Read()
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            if (File.Exists(FileName))
            {
                foreach (string line in File.ReadAllLines(FileName))
                {
                    // Splits at the first '=', so "a=b=c" gives key "a" and value "b=c"; an index
                    // of 0 or -1 skips the line, and a later duplicate key overwrites an earlier
                    // one.
                    int index = line.IndexOf('=');
                    if (index > 0)
                    {
                        values[line.Substring(0, index)] = line.Substring(index + 1);
                    }
                }
            }
            return values;
        }
    }
}

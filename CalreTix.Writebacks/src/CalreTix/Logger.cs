/*
 * Writes diagnostic text to a log file under the common application data folder, and also to the
 * console when the static UseConsole flag selects ConsoleLogger. GetLogger turns output on from
 * the product template's EnableLogging property. Error, String and PlainString format their text
 * and pass it to the virtual Write, which ConsoleLogger extends. Nothing is formatted or written
 * while EnableLogging is false.
 */
using md.Schema.Product;
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;

using md;
using CalreTix.Writebacks;
using System.Collections.Generic;

namespace CalreTix
{
    public class Logger
    {
        public static bool UseConsole { get; set; }

        public static Logger GetLogger(Item product)
        {
            Logger logger = UseConsole ?
                new ConsoleLogger() :
                new Logger();
            // Convert.ToBoolean accepts only "true" or "false" in any letter case, so any other
            // property text throws here.
            logger.EnableLogging = Convert.ToBoolean(product.GetTemplate().GetPropertyValue("EnableLogging", "false"));
            return logger;
        }

        private string m_logFileName;

        public bool EnableLogging { get; set; }
        public string Prefix { get; set; }

        public void Error(Exception ex, string message, params object[] args)
        {
            PlainString("---------------");
            String(message, args);
            PlainString("Exception: {0}", ex.Message);
            PlainString("Stack trace\r\n{0}", ex.StackTrace);
            PlainString("---------------");
        }

        public void String(string logText, params object[] args)
        {
            // The text is formatted once here and then passed as the argument of "{0}", so braces
            // in Prefix or in the result are not read as format items a second time.
            PlainString("{0}", Prefix + string.Format(logText, args));
        }

        public void PlainString(string logText, params object[] args)
        {
            if (EnableLogging)
                Write(string.Format(logText, args));
        }

        /// <summary>
        /// The file name is fixed at the first write of each instance, so every later line from
        /// that logger goes to the same file.
        /// </summary>
        protected virtual void Write(string text)
        {
            // Create log file name if not created already
            if (string.IsNullOrEmpty(m_logFileName))
                m_logFileName = string.Format("SharperLight Connection Log {0:yyyyMMdd hhmmss}.txt", DateTime.Now);

            // Create and get Directory for logs
            string dirPath = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Example Vendor");

            // Create if necessary
            if (!Directory.Exists(dirPath))
                Directory.CreateDirectory(dirPath);
            // Create Full Path
            string fullFilePath = System.IO.Path.Combine(dirPath, m_logFileName);
            
            // Save for us
            File.AppendAllText(fullFilePath, text + Environment.NewLine);
        }
    }

    public class ConsoleLogger : Logger
    {
        protected override void Write(string text)
        {
            // The file is still written; console output is added to it.
            base.Write(text);
            Console.WriteLine(text);
        }
    }
}

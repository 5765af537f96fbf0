/*
 * Appends one line to the file named by Program.GuiLogFile, made of a local timestamp and the
 * formatted message. The file is opened and closed on every call.
 */
using System;
using System.IO;

namespace lannera
{
    static public class Log
    {
        static public void Write(string fmt, params Object[] args)
        {
            string s = String.Format(fmt, args);
            string date = DateTime.Now.ToString("yyyyMMdd HHmmss",
                        System.Globalization.CultureInfo.InvariantCulture);

            StreamWriter outputFile = null;
            try
            {
                // If the file cannot be opened, the message is dropped without notice. A failed
                // write is likewise ignored, and the file is still closed.
                outputFile = new StreamWriter(Program.GuiLogFile, true);
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                outputFile.WriteLine(date + " " + s);
                outputFile.Flush();
            }
            catch (IOException)
            {}
            outputFile.Close();
            outputFile.Dispose();
        }

        static public void LogTimerCall(string function)
        {
        }

        static public void LogEvent(string function)
        {
        }
    }
}

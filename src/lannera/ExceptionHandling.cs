using System;
using System.Windows.Forms;

namespace lannera
{
    public static class ExceptionHandling
    {
        public enum ExceptionType
        {
            ACTIVEX
        }

        /// <summary>
        /// Logs the failure and tells the user, with the error lines the engine reported
        /// before it.
        /// </summary>
        public static void HandleException(ExceptionType type, string function, Exception ex, string pendingErrors)
        {
            string message = function + ": " + ex.Message;
            if (!String.IsNullOrEmpty(pendingErrors))
            {
                message += "\n" + pendingErrors;
            }
            Log.Write("{0} exception in {1}: {2}", type, function, ex);
            MessageBox.Show(message, "引擎错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}

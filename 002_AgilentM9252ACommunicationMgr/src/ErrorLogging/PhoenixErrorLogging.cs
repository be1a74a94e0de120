#region "Using Directives"

using System;
using System.IO;

#endregion

namespace Phoenix.Utilities.ErrorLogging
{
    /// <summary>
    /// Writes the errors of the Phoenix libraries to a log file beside the program
    /// </summary>
    public static class PhoenixErrorLogging
    {
        #region Variables

        /// <summary>
        /// Name of the log file in the program's folder
        /// </summary>
        public const string STR_LOG_FILE_NAME = "PhoenixErrorLog.txt";

        private static readonly object m_objLock = new object();

        #endregion

        #region Public Methods

        /// <summary>
        /// Appends a timestamped line with the message, the inner message and the source of the exception to the log file
        /// </summary>
        /// <param name="p_bIsShowToUser">True when the caller also shows the error; the routine itself only logs</param>
        /// <param name="p_objException">The error</param>
        /// <returns>True when the line was written</returns>
        public static bool ErrorRoutine(bool p_bIsShowToUser, PhoenixUserDefinedExceptions p_objException)
        {
            string strInnerMessage = p_objException.InnerException == null ? string.Empty : p_objException.InnerException.Message;
            string strLine = string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}\t{3}", DateTime.Now, p_objException.Message,
                                           strInnerMessage, p_objException.Source);
            try
            {
                lock (m_objLock)
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, STR_LOG_FILE_NAME), strLine + Environment.NewLine);
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        #endregion
    }
}

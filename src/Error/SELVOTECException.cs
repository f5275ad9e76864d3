/*
 * Appends formatted exception reports to a text log file for each day, under the application's
 * base directory. WriteErrorLog asks getLogFilePath for the current file. That method creates the
 * Error folder if needed, and getLogFileName creates an empty file named by the date if it is
 * missing. The report is then built in one static StringBuilder held under a lock, so concurrent
 * callers write whole reports one at a time. Any failure along this path is caught and seen by the
 * caller only as a false return, and SendMail returns true without doing anything else.
 */
using System;
using System.Text;
using System.IO;
using System.Net.Mail;

namespace CYLEDOR.Web.Error
{
    public class SELVOTECException
    {
        /// <summary>
        /// Write  Error.log File here
        /// </summary>
        /// <param name="objException"></param>
        /// <returns></returns>
        public static bool WriteErrorLog(System.Exception objException, string UserName)
        {
            string _LogFilePath = string.Empty;
            bool retValue = false;
            try
            {
                _LogFilePath = getLogFilePath();

                // The lock covers both the clearing of the shared buffer and the file append, so
                // one thread's report cannot be cleared by, or mixed into, another thread's
                // report.
                lock (_ErrorContent)
                {
                    _ErrorContent.Clear();
                    // Source, TargetSite and StackTrace are read without null checks; an exception
                    // object that was never thrown has no TargetSite or StackTrace, so these lines
                    // throw, the catch runs and nothing is written.
                    _ErrorContent.AppendLine(string.Format("Source        : {0}", objException.Source.Trim()));
                    _ErrorContent.AppendLine(string.Format("Source Name   : {0}", objException.TargetSite.DeclaringType.FullName.Trim()));
                    _ErrorContent.AppendLine(string.Format("Method        : {0}", objException.TargetSite.Name));
                    _ErrorContent.AppendLine(string.Format("Date          : {0}", DateTime.Now.ToShortDateString()));
                    _ErrorContent.AppendLine(string.Format("Time          : {0}", DateTime.Now.ToLongTimeString()));
                    _ErrorContent.AppendLine(string.Format("Username      : {0}", UserName));
                    _ErrorContent.AppendLine(string.Format("Error         : {0}", objException.Message));
                    _ErrorContent.AppendLine(string.Format("Stack Trace   : {0}", objException.StackTrace.Trim()));
                    // The separator closes each report so consecutive reports in the same day's
                    // file can be told apart.
                    _ErrorContent.AppendLine("^^-------------------------------------------------------------------^^");

                    File.AppendAllText(_LogFilePath, _ErrorContent.ToString());
                }
                retValue = true;
            }
            catch (Exception ex)
            {
                // Every exception, including a failed folder or file creation in getLogFilePath,
                // ends here; callers learn of it only through the false return.
                retValue = false;
            }
            return retValue;
        }

        public static bool SendMail(System.Exception objException, string UserName)
        {
            return true;
        }

        /// <summary>
        /// Check error log file path exist or not if not create a path.
        /// </summary>
        /// <returns></returns>
        public static string getLogFilePath()
        {
            string vDirectoryPath = AppDomain.CurrentDomain.BaseDirectory + "Error/";
            // Both branches build the same file name; CreateDirectory is reached only when the
            // folder is absent.
            if (Directory.Exists(vDirectoryPath))
            {
                return getLogFileName(vDirectoryPath);
            }
            else
            {
                Directory.CreateDirectory(vDirectoryPath);
                return getLogFileName(vDirectoryPath);
            }
        }

        /// <summary>
        /// Find the file name of exist time 
        /// </summary>
        /// <param name="DirectoryPath"></param>
        /// <returns></returns>
        static string getLogFileName(string DirectoryPath)
        {
            try
            {
                // The format gives a two-digit day, the culture's abbreviated month name and a
                // four-digit year, taken from local time, so all reports from one calendar day
                // share a file and a new file starts at midnight.
                string _LogFileName = string.Format("{0}{1:dd-MMM-yyyy}.txt", DirectoryPath, DateTime.Now);
                if (File.Exists(_LogFileName) == false)
                {
                    // Opening with OpenOrCreate and closing at once leaves an empty file, so the
                    // returned path names an existing file.
                    FileStream fs = new FileStream(_LogFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    fs.Close();
                }
                return _LogFileName;
            }
            catch (System.Exception Ex)
            {
                // The error travels through getLogFilePath to the catch in WriteErrorLog.
                throw Ex;
            }
        }//getLogFileName()
        #region PrivateMethods
        /// <summary>
        /// One buffer is shared by every call to WriteErrorLog, which is why it is cleared and
        /// locked for each report.
        /// </summary>
        private static StringBuilder _ErrorContent = new StringBuilder();
        #endregion
    }//end class
}

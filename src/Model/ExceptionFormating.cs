using System;
using System.IO;
using CYLEDOR.Web.Error;

namespace Model
{
    public static class ExceptionFormating
    {
        /// <summary>
        /// Appends the error text to the day's error log.
        /// </summary>
        public static void SendException(string vException)
        {
            File.AppendAllText(SELVOTECException.getLogFilePath(), vException + Environment.NewLine);
        }
    }
}

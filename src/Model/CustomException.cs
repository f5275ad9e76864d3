/*
 * Wraps an error in an exception that also carries a modException built from the same data, so a
 * handler can read the message, a header and an ExceptionType from FaultContract.
 */
using System;
using System.Data.Common;
using Model.Settings;

namespace Model
{
    /// <summary>
    /// An error that carries the fault detail sent back to the user.
    /// </summary>
    [Serializable]
    public class CustomException : Exception
    {
        /// <summary>
        /// Only the constructors assign it, so it stays fixed after construction.
        /// </summary>
        public modException FaultContract { get; private set; }

        public CustomException(string vMessage, string vHeader, ExceptionType vExceptionType)
            : base(vMessage)
        {
            FaultContract = new modException { Message = vMessage, Header = vHeader, ExceptionType = vExceptionType };
        }

        /// <summary>
        /// A null vException fails while the base call reads its Message.
        /// </summary>
        public CustomException(Exception vException)
            : base(vException.Message, vException)
        {
            // Any DbException, including subclasses, maps to SqlError and every other exception
            // maps to Application; the header is always "Default".
            FaultContract = new modException
            {
                Message = vException.Message,
                Header = "Default",
                ExceptionType = vException is DbException ? ExceptionType.SqlError : ExceptionType.Application
            };
        }
    }
}

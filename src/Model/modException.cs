using System;
using Model.Settings;

namespace Model
{
    /// <summary>
    /// The fault detail every service answers with.
    /// </summary>
    [Serializable]
    public class modException
    {
        public string Header { get; set; }
        public string Message { get; set; }
        public ExceptionType ExceptionType { get; set; }
        public string LogError { get; set; }
    }
}

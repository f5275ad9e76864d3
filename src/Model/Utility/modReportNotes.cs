/*
 * Serializable holder of a report name and its notes text.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class modReportNotes
    {
        public string CREPORTNAME { get; set; }
        public string CNOTES { get; set; }
    }
}

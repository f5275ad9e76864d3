/*
 * Serializable reply naming a FileName and a NotesFileName, a ReportIdentity, and an IsInNewTab
 * flag that is false by default.
 */
using System;
using Model.Settings;

namespace Model.MainReports
{
    [Serializable]
    public class ReportServiceReponse
    {
        public string FileName { get; set; }
        public ReportIdentity Identity { get; set; }
        public bool IsInNewTab { get; set; }
        public string NotesFileName { get; set; }
    }
}

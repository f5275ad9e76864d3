/*
 * Serializable base carrying a FromClientCode to ToClientCode range and a ReportType from
 * Model.Settings.
 */
using System;
using Model.Settings;

namespace Model.MainReports
{
    [Serializable]
    public class ReportBase
    {
        public string FromClientCode { get; set; }
        public ReportType ReportType { get; set; }
        public string ToClientCode { get; set; }
    }
}

/*
 * ReportBase fields plus IsPrintClientList, which is false unless set.
 */
using System;

namespace Model.MainReports
{
    [Serializable]
    public class HoldingReportParam : ReportBase
    {
        public bool IsPrintClientList { get; set; }
    }
}

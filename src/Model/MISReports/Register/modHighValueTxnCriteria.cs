/*
 * Adds NMINVALUE, a non-nullable double that stays 0 unless set.
 */
using System;

namespace Model.MISReports.Register
{
    [Serializable]
    public class modHighValueTxnCriteria : modReportCriteria
    {
        public double NMINVALUE { get; set; }
    }
}

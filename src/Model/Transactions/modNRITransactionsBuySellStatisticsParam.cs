/*
 * Report criteria from modReportCriteria, reused with no fields added.
 */
using System;

namespace Model.Transactions
{
    [Serializable]
    public class modNRITransactionsBuySellStatisticsParam : MISReports.modReportCriteria
    {
    }
}

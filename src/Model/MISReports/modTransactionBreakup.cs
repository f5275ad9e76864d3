/*
 * Empty, like TransactionBreakupParam: inherited report filters only.
 */
using System;

namespace Model.MISReports
{
    [Serializable]
    public class modTransactionBreakup : modReportCriteria
    {
    }
}

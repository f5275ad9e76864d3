/*
 * Empty subclass; only the inherited modReportCriteria filters apply here.
 */
using System;

namespace Model.MISReports
{
    [Serializable]
    public class modPMLAIncomeValueTranParam : modReportCriteria
    {
    }
}

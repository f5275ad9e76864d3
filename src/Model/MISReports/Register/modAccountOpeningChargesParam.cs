/*
 * Empty subclass; only the inherited modReportCriteria filters apply here.
 */
using System;

namespace Model.MISReports.Register
{
    [Serializable]
    public class modAccountOpeningChargesParam : modReportCriteria
    {
    }
}

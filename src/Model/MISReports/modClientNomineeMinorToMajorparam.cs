/*
 * Declares nothing itself; only the inherited modReportCriteria filters apply.
 */
using System;

namespace Model.MISReports
{
    [Serializable]
    public class modClientNomineeMinorToMajorparam : modReportCriteria
    {
    }
}

/*
 * Lists a period's instructions that were not rejected and were made on accounts opened shortly
 * before them.
 */
using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllExceptionalReport : bllBase
    {
        public bllExceptionalReport(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// julianday differences can be fractional. With NDAYS at 7, an instruction made 7 days
        /// after opening is kept, while one made 7.5 days after is not.
        /// </summary>
        public modZipClass getExceptionalReport(modExceptionalCriteria vmodExceptionalCriteria1)
        {
            // The period's instructions on accounts opened at most NDAYS days before them.
            return Report(InstructionRows + " WHERE i.CSTATUS <> 'Rejected'", "DEXECUTIONDATE", vmodExceptionalCriteria1,
                "{0} AND julianday(DEXECUTIONDATE) - julianday(DOPENINGDATE) <= ? ORDER BY DEXECUTIONDATE", vmodExceptionalCriteria1.NDAYS);
        }
    }
}

/*
 * Counts a period's instructions, with how many were verified, rejected and exported, per month or
 * per instruction type.
 */
using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllDPPerformance : bllBase
    {
        public bllDPPerformance(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// Both queries share this tail, which follows the first selected column; GROUP BY 1 and
        /// ORDER BY 1 refer to that column. Each SUM of a comparison counts the rows that match.
        /// </summary>
        private const string Counts = "COUNT(*) AS NINSTRUCTIONS, SUM(CSTATUS = 'Verified') AS NVERIFIED, SUM(CSTATUS = 'Rejected') AS NREJECTED, SUM(NBATCHNO IS NOT NULL) AS NEXPORTED FROM ({0}) GROUP BY 1 ORDER BY 1";

        public modZipClass getDPPerReport(modDPPerformanceCriteria vmodDPPerformanceCriteria1)
        {
            // Here the first column is the year-month of execution.
            return Report(InstructionRows, "DEXECUTIONDATE", vmodDPPerformanceCriteria1, "SELECT strftime('%Y-%m', DEXECUTIONDATE) AS CMONTH, " + Counts);
        }

        public modZipClass getDPPerformanceZoom(modDPPerformanceCriteria vmodDPPerformanceCriteria1)
        {
            // Here the first column is the instruction type.
            return Report(InstructionRows, "DEXECUTIONDATE", vmodDPPerformanceCriteria1, "SELECT NINSTRUCTIONTYPE, " + Counts);
        }
    }
}

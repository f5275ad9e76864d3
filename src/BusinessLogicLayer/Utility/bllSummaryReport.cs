/*
 * Reads the change history kept for client master rows: the saves of one account in a date range,
 * then chosen columns of one saved snapshot. The snapshots are the JSON rows that Audit in the
 * base class writes to History.
 */
using System;
using System.Collections.Generic;
using Model.Settings;
using Model.User;
using Model.Utility;
using System.Linq;

namespace BusinessLogicLayer.Utility
{
    public class bllSummaryReport : bllBase
    {
        public bllSummaryReport(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getClientInfo(modSummaryReportparam vmodSummaryReportparam)
        {
            // The end date becomes the next midnight, exclusive, so the whole last day is
            // included.
            return ZipQuery("SELECT NID, CTABLENAME, DMODIFIEDDATE, CMODIFIEDBY FROM History WHERE CTABLENAME = 'ClientMaster' AND CKEY = ? AND DMODIFIEDDATE >= ? AND DMODIFIEDDATE < ? ORDER BY NID",
                vmodSummaryReportparam.CCLIENTBOID, vmodSummaryReportparam.DFROMDATE.Date, vmodSummaryReportparam.DTODATE.Date.AddDays(1));
        }

        public modZipClass getRowDetails(string vClientCode, string vModifiedDate, string vTableName, string vColumns)
        {
            // The columns named (with commas between) of the account's row as it was saved at that moment.
            string[] vNames = vColumns.Split(',').Select(c => c.Trim()).ToArray();
            HashSet<string> vKnown = Columns(vTableName);
            // The column names go into the SQL text, so each must be a real column of the table;
            // any other name refuses the call.
            if (vNames.Any(c => !vKnown.Contains(c)))
                throw Refuse(vTableName + " has no column among " + vColumns);
            // json_extract reads each column from the stored JSON, and several saves at the same
            // moment come newest first by NID.
            return ZipQuery("SELECT " + string.Join(", ", vNames.Select(c => "json_extract(CROW, '$." + c + "') AS " + c)) + " FROM History WHERE CKEY = ? AND CTABLENAME = ? AND datetime(DMODIFIEDDATE) = datetime(?) ORDER BY NID DESC",
                vClientCode, vTableName, vModifiedDate);
        }
    }
}

/*
 * Lists holdings with a positive balance in a chosen balance column, and lists which columns can
 * be chosen.
 */
using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllClientWiseHoldingPattern : bllBase
    {
        public bllClientWiseHoldingPattern(modUsers vUser)
            : base(vUser)
        {
        }

        private const string HoldingTypes = "SELECT name AS CHOLDINGTYPE FROM pragma_table_info('Holding') WHERE name LIKE 'N%BALANCE'";

        public modZipClass getClientWiseHoldingPattern(modClientWiseHoldingPattern vmodClientWiseHoldingPattern)
        {
            // The holdings with a balance of the type chosen (one of getHoldingType's).
            if (GetDataTable(HoldingTypes + " AND name = ?", vmodClientWiseHoldingPattern.CHOLDINGTYPE).Rows.Count == 0)
                throw Refuse("There is no holding type " + vmodClientWiseHoldingPattern.CHOLDINGTYPE);
            // The chosen type is pasted into the SQL as a column name, which is why it is first
            // checked against HoldingTypes through a bound ?. An unknown name makes the method
            // throw what Refuse returns.
            return Report(HoldingRows, null, vmodClientWiseHoldingPattern, "{0} AND " + vmodClientWiseHoldingPattern.CHOLDINGTYPE + " > 0 ORDER BY CCLIENTBOID, CISINCODE");
        }

        public modZipClass getHoldingType()
        {
            // The list that callers choose CHOLDINGTYPE from, one row per balance column.
            return ZipQuery(HoldingTypes);
        }
    }
}

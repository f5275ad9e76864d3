/*
 * Lists financial years by start date and adds a new one only if it ends after it starts and
 * shares no day with an existing year.
 */
using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllCreateFinancialYear : bllBase
    {
        public bllCreateFinancialYear(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getFinancialList()
        {
            return ZipQuery("SELECT * FROM FinancialYear ORDER BY DSTARTDATE");
        }

        public string InsertFinancialYear(modCreateFinancialYear vfinancial)
        {
            if (vfinancial.DENDDATE <= vfinancial.DSTARTDATE)
                throw Refuse("A financial year ends after it starts");
            // Two ranges overlap when each starts on or before the other's end; a new year
            // starting on the day an existing one ends counts as overlapping, and the first such
            // year's name is reported.
            object vOverlap = ExecuteScalar("SELECT CFINANCIALYEAR FROM FinancialYear WHERE DSTARTDATE <= ? AND DENDDATE >= ?", vfinancial.DENDDATE, vfinancial.DSTARTDATE);
            if (vOverlap != null)
                throw Refuse("The dates overlap financial year " + vOverlap);
            return SaveRecord("FinancialYear", "CFINANCIALYEAR", vfinancial, Model.Settings.Action.Add);
        }
    }
}

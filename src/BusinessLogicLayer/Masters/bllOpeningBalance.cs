/*
 * Reads and saves opening balances per financial year. The read joins client names and can filter
 * to one branch. The save checks and fills every row before writing any of them, then returns the
 * refreshed list.
 */
using System;
using System.Collections.Generic;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllOpeningBalance : bllBase
    {
        public bllOpeningBalance(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getOpeningBalanceDetails(modBranchwiseOpeningBalance vmodBranchwiseOpeningBalance)
        {
            return ZipQuery("SELECT o.*, c.CCLIENTNAME FROM OpeningBalance o LEFT JOIN ClientMaster c ON c.CCLIENTBOID = o.CCLIENTBOID WHERE o.CFINANCIALYEAR = ? AND IFNULL(?, '') IN ('', o.CBRANCHCODE)",
                vmodBranchwiseOpeningBalance.CFINANCIALYEAR, vmodBranchwiseOpeningBalance.CBRANCHCODE);
        }

        public modZipClass saveOpeningbal(modBranchwiseOpeningBalance vmodBranchwiseOpeningBalance, List<modBranchwiseOpeningBalance> vlstmodBranchwiseOpeningBalance)
        {
            foreach (modBranchwiseOpeningBalance vBalance in vlstmodBranchwiseOpeningBalance)
            {
                ClientStatus(vBalance.CCLIENTBOID);
                // Zero on both sides passes. A row with amounts on both sides is refused, and
                // because writing waits for the second loop, no row is written in that case.
                if (vBalance.NDEBIT != 0 && vBalance.NCREDIT != 0)
                    throw Refuse("The opening balance of " + vBalance.CCLIENTBOID + " is a debit or a credit, not both");
                vBalance.CFINANCIALYEAR = vmodBranchwiseOpeningBalance.CFINANCIALYEAR;
                // A row keeps its own branch; only a null branch takes the header's branch.
                vBalance.CBRANCHCODE = vBalance.CBRANCHCODE ?? vmodBranchwiseOpeningBalance.CBRANCHCODE;
            }
            vlstmodBranchwiseOpeningBalance.ForEach(vBalance => WriteRecord("OpeningBalance", vBalance));
            return getOpeningBalanceDetails(vmodBranchwiseOpeningBalance);
        }
    }
}

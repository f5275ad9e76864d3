/*
 * Reports client-master accounts with their status, both as counts per branch and status and as
 * the account rows behind those counts. Both methods hand the same Accounts query to Report with
 * DOPENINGDATE as the date column; only the outer query differs.
 */
using System;
using Model.MISReports.ClientStatus;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.ClientStatus
{
    public class bllClientAccountStatus : bllBase
    {
        public bllClientAccountStatus(modUsers vUser)
            : base(vUser)
        {
        }

        private const string Accounts = "SELECT CCLIENTBOID, CCLIENTNAME, CBRANCHCODE, CACCOUNTSTATUS, DOPENINGDATE FROM ClientMaster";

        public modZipClass getClientAccountStatus(modClientAccountStatus vModel)
        {
            // {0} stands for Accounts as Report prepares it, and the outer query counts its rows
            // per branch and status.
            return Report(Accounts, "DOPENINGDATE", vModel, "SELECT CBRANCHCODE, CACCOUNTSTATUS, COUNT(*) AS NACCOUNTS FROM ({0}) GROUP BY CBRANCHCODE, CACCOUNTSTATUS");
        }

        public modZipClass getClientAccountStatusZoom(modClientAccountStatus vModel)
        {
            // The zoom returns the same accounts as the counts, listed by account id.
            return Report(Accounts, "DOPENINGDATE", vModel, "{0} ORDER BY CCLIENTBOID");
        }
    }
}

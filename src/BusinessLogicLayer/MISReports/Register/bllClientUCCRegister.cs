/*
 * Lists each account's UCC rows with the account's name, branch and PAN.
 */
using System;
using Model.MISReports.Register;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.Register
{
    public class bllClientUCCRegister : bllBase
    {
        public bllClientUCCRegister(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getClientUCCRegister(modClientUCCRegisterParam vmodClientUCCRegisterParam)
        {
            // The inner JOIN drops UCC rows whose account is not in ClientMaster. No date column
            // is passed, and rows are sorted by account, then by exchange id.
            return Report("SELECT u.*, c.CCLIENTNAME, c.CBRANCHCODE, c.CPAN FROM ClientUCC u JOIN ClientMaster c ON c.CCLIENTBOID = u.CCLIENTBOID", null, vmodClientUCCRegisterParam, "{0} ORDER BY CCLIENTBOID, CEXCHANGEID");
        }
    }
}

/*
 * Lists the accounts' POA links with account and POA details, ordered by account, then by POA id.
 */
using System;
using Model.MISReports.Register;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.Register
{
    public class bllPOARegister : bllBase
    {
        public bllPOARegister(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getPOARegisterDetails(modPOARegisterReportParam vmodPOARegisterReportParam)
        {
            // DEFFECTIVEFROM is the date column. A link whose POA id is not in POA stays, with a
            // null name and type, while a link whose account is missing from ClientMaster is
            // dropped.
            return Report("SELECT p.*, c.CCLIENTNAME, c.CBRANCHCODE, o.CPOANAME, o.CPOATYPE FROM ClientPOA p JOIN ClientMaster c ON c.CCLIENTBOID = p.CCLIENTBOID LEFT JOIN POA o ON o.CPOAID = p.CPOAID",
                "DEFFECTIVEFROM", vmodPOARegisterReportParam, "{0} ORDER BY CCLIENTBOID, CPOAID");
        }
    }
}

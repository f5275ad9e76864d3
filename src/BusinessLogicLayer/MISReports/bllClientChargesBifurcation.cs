using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllClientChargesBifurcation : bllBase
    {
        public bllClientChargesBifurcation(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getClientChargesBifurcation(ClientChargesBifurcationParam vModel)
        {
            // Each account's bills of the period split into charges and GST, half central and half state.
            return Report(BillRows, "DBILLDATE", vModel, "SELECT CCLIENTBOID, CCLIENTNAME, SUM(NAMOUNT) AS NAMOUNT, SUM(NTAXABLE) AS NTAXABLE, SUM(NAMOUNT - NTAXABLE) / 2 AS NCGST, "
                + "SUM(NAMOUNT - NTAXABLE) / 2 AS NSGST FROM ({0}) GROUP BY CCLIENTBOID ORDER BY CCLIENTBOID");
        }
    }
}

using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllDetailReportZoom : bllBase
    {
        public bllDetailReportZoom(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getDetailReportZoomDetails(string vcboOption, modDetailReport vcurrentrow)
        {
            // A row of the detail report opens on the account's bills or, by default, its ledger entries in the period.
            return ZipQuery(vcboOption == "Bill" ? "SELECT * FROM Bill WHERE CCLIENTBOID = ? AND DBILLDATE >= ? AND DBILLDATE < ? ORDER BY DBILLDATE"
                : "SELECT * FROM Ledger WHERE CCLIENTBOID = ? AND DENTRYDATE >= ? AND DENTRYDATE < ? ORDER BY DENTRYDATE", vcurrentrow.CCLIENTBOID, vcurrentrow.DFROMDATE.Date, vcurrentrow.DTODATE.Date.AddDays(1));
        }
    }
}

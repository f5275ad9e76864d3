/*
 * Lists holdings from HoldingRows, narrowed by the criteria given, ordered by ISIN and then by
 * account.
 */
using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllActiveInactiveISINHolder : bllBase
    {
        public bllActiveInactiveISINHolder(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getActiveInActiveISINHolderDetails(modActiceInactiveISINHolder vmodActiveInActiveISINHolderParam)
        {
            // No date column is passed to Report.
            return Report(HoldingRows, null, vmodActiveInActiveISINHolderParam, "{0} ORDER BY CISINCODE, CCLIENTBOID");
        }
    }
}

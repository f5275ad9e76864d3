/*
 * Lists the dormant accounts of a period by account, reusing bllDormantAccount.Dormant.
 */
using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllDormantAccountReport : bllBase
    {
        public bllDormantAccountReport(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// The first ? gets the day after DTODATE, so instructions at any time on the last day fall
        /// before the bound. The appended AND works because {0} ends inside Dormant's outer WHERE.
        /// </summary>
        public modZipClass getDormantAccountReport(DormantAccountParamReport vDormantAccountParam, bool vflag)
        {
            // The flag keeps only the accounts that hold securities.
            return Report(bllDormantAccount.Dormant, null, vDormantAccountParam, "{0}" + (vflag ? " AND NISINS > 0" : "") + " ORDER BY CCLIENTBOID",
                vDormantAccountParam.DTODATE.Date.AddDays(1), vDormantAccountParam.DFROMDATE.Date);
        }
    }
}

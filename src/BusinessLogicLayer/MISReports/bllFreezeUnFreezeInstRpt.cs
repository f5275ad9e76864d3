/*
 * Reports instructions of types 14 and 15 with DEXECUTIONDATE as the report's date column. Rows
 * are sorted by that date and then by NINSTRUCTIONID, so rows that share a date keep a fixed
 * order.
 */
using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllFreezeUnFreezeInstRpt : bllBase
    {
        public bllFreezeUnFreezeInstRpt(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getFrUFInstDetails(modFrezUnFrzeInstRptParam vparam)
        {
            return Report(InstructionRows + " WHERE i.NINSTRUCTIONTYPE IN (14, 15)", "DEXECUTIONDATE", vparam, "{0} ORDER BY DEXECUTIONDATE, NINSTRUCTIONID");
        }
    }
}

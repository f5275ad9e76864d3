/*
 * Lists a financial year's holidays in date order and saves a holiday, refusing a date that
 * another entry code already holds.
 */
using System;
using System.Collections.Generic;
using Model.Masters;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllHolidayMaster : bllBase
    {
        public bllHolidayMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public List<modHolidayMaster> GetHolidayMaster(string vFinancialYear)
        {
            return GetList<modHolidayMaster>("SELECT * FROM Holiday WHERE CFINANCIALYEAR = ? ORDER BY DHOLIDAYDATE", vFinancialYear);
        }

        public string ConfigurationHolidayMaster(string vEntryCode, string vFinancialYear, DateTime vHolidayDate, string vHolidayDescription)
        {
            // Only the date part is stored and compared, so 10:00 and 18:00 on the same day
            // collide; the refusal shows the date as dd-MMM-yyyy.
            if (Convert.ToInt64(ExecuteScalar("SELECT COUNT(*) FROM Holiday WHERE DHOLIDAYDATE = ? AND NENTRYCODE <> ?", vHolidayDate.Date, vEntryCode ?? "")) > 0)
                throw Refuse(vHolidayDate.ToString("dd-MMM-yyyy") + " is already a holiday");
            var vRecord = new { NENTRYCODE = vEntryCode, CFINANCIALYEAR = vFinancialYear, DHOLIDAYDATE = vHolidayDate.Date, CHOLIDAYDESCRIPTION = vHolidayDescription };
            // A null or blank entry code makes the save an Add, otherwise a Modify.
            return SaveRecord("Holiday", "NENTRYCODE", vRecord, string.IsNullOrWhiteSpace(vEntryCode) ? Model.Settings.Action.Add : Model.Settings.Action.Modify, "CFINANCIALYEAR", "CHOLIDAYDESCRIPTION");
        }
    }
}

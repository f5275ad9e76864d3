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
            throw new NotImplementedException();
        }

        public string ConfigurationHolidayMaster(string vEntryCode, string vFinancialYear, DateTime vHolidayDate, string vHolidayDescription)
        {
            throw new NotImplementedException();
        }
    }
}

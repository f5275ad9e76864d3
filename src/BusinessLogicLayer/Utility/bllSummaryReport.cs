using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllSummaryReport : bllBase
    {
        public bllSummaryReport(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getClientInfo(modSummaryReportparam vmodSummaryReportparam)
        {
            throw new NotImplementedException();
        }

        public modZipClass getRowDetails(string vClientCode, string vModifiedDate, string vTableName, string vColumns)
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllFileImportExportReport : bllBase
    {
        public bllFileImportExportReport(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getFileImportExportReportDetails(modFileImportExportReport vmodParam)
        {
            throw new NotImplementedException();
        }
    }
}

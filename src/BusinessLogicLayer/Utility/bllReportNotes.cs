using System;
using System.Collections.Generic;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllReportNotes : bllBase
    {
        public bllReportNotes(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getReportsNotes()
        {
            throw new NotImplementedException();
        }

        public string UpdateReportNotes(List<modReportNotes> vmodReportNotes)
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllGeneratePledgeInstructionsOutFile : bllBase
    {
        public bllGeneratePledgeInstructionsOutFile(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getimpbatchno(int vfileType, DateTime vtrandate)
        {
            throw new NotImplementedException();
        }

        public string getexportoutfiledata(modGeneratePledgeInstructionsOutFile vparam)
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using Model;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Utility
{
    public class bllBranchFamilyChange : bllBase
    {
        public bllBranchFamilyChange(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getRecords(Package vpackage, DateTime vStartDate, DateTime vEndDate, string vBOID)
        {
            throw new NotImplementedException();
        }

        public modZipClass SetBranchFamily(string vcFileName, string vcAction)
        {
            throw new NotImplementedException();
        }
    }
}

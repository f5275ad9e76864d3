using System;
using System.Collections.Generic;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllBranchCodeMismatch : bllBase
    {
        public bllBranchCodeMismatch(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getBranchCodeMismatchDetails()
        {
            throw new NotImplementedException();
        }

        public modZipClass RectifyBranchCodeMismatch(List<modBranchCodeMismatch> vlist)
        {
            throw new NotImplementedException();
        }
    }
}

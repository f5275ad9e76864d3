using System;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllUploadCMMarginPledgeBoAcc950 : bllBase
    {
        public bllUploadCMMarginPledgeBoAcc950(modUsers vUser)
            : base(vUser)
        {
        }

        public string getBatchNumber()
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using Model.Settings;
using Model.User;
using Model.Utility.Addon;

namespace BusinessLogicLayer.Utility.Addon
{
    public class bllUnmarkFinTransferFlag : bllBase
    {
        public bllUnmarkFinTransferFlag(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getUnmarkFinTransferFlag(UnmarkFinTransferFlagParam vmodUnmarkFinTransferFlag)
        {
            throw new NotImplementedException();
        }

        public string setUnmarkFinTransferFlag(UnmarkFinTransferFlagParam vmodUnmarkFinTransferFlag)
        {
            throw new NotImplementedException();
        }
    }
}

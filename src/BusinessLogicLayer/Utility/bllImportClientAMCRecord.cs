using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllImportClientAMCRecord : bllBase
    {
        public bllImportClientAMCRecord(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass SaveAMCRecord(modImportClientAMCRecord vlist)
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using Model.Files;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllMarginPledgeInstDet : bllBase
    {
        public bllMarginPledgeInstDet(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass InsertMarginPledge(modImportFiles voImportFile)
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllBulkBSDAEligModifiFileGen : bllBase
    {
        public bllBulkBSDAEligModifiFileGen(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass uploadBulkBSDA(string vFileName)
        {
            throw new NotImplementedException();
        }

        public string getBulkBSDAExport(string vOption, string vBoid, string vuserRemark)
        {
            throw new NotImplementedException();
        }
    }
}

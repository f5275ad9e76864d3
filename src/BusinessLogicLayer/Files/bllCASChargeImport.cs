using System;
using System.Collections.Generic;
using Model.Files;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllCASChargeImport : bllBase
    {
        public bllCASChargeImport(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass uploadCASCharge(modCASChargeImportParam vmmod)
        {
            throw new NotImplementedException();
        }

        public string SaveCAS(List<modCASChargeImport> vList, DateTime vDate, string vnarration)
        {
            throw new NotImplementedException();
        }
    }
}

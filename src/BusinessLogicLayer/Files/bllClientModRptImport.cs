using System;
using System.Collections.Generic;
using Model.Files;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllClientModRptImport : bllBase
    {
        public bllClientModRptImport(modUsers vUser)
            : base(vUser)
        {
        }

        public string UpdateClientModRpt(List<modClientModRptImpt> vlistmod)
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using System.Collections.Generic;
using Model.Files;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllClientDataBulkImport : bllBase
    {
        public bllClientDataBulkImport(modUsers vUser)
            : base(vUser)
        {
        }

        public string ImportClientData(List<modBulkImportFlag> vlistmodBulkImportFlag1, string vOption1)
        {
            throw new NotImplementedException();
        }
    }
}

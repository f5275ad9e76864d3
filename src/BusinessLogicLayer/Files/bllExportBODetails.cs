using System;
using Model.Files;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllExportBODetails : bllBase
    {
        public bllExportBODetails(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getExportBODetails(modExportBODetails vomodExportBODetails)
        {
            throw new NotImplementedException();
        }

        public modZipClass getBoClientDetail(string vboID)
        {
            throw new NotImplementedException();
        }

        public string ExportBODetailList(modExportBODetails voExpInfo)
        {
            throw new NotImplementedException();
        }
    }
}

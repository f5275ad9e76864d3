using System;
using Model.Files;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllExportPOAClientMapping : bllBase
    {
        public bllExportPOAClientMapping(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getExportPOAClientMappingDetails(modExportPOAClientMapping vomodExportPOAClientMapping)
        {
            throw new NotImplementedException();
        }

        public modZipClass getSignature(string vpoaIDchk, string vboIDchk)
        {
            throw new NotImplementedException();
        }

        public string getExportPOAClientMappingList(modExportPOAClientMapping vomodExportPOAClientMapping)
        {
            throw new NotImplementedException();
        }
    }
}

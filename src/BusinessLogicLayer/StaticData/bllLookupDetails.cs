using System;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.StaticData
{
    public class bllLookupDetails : bllBase
    {
        public bllLookupDetails(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getLookupDetails(Lookuptype vLookuptype)
        {
            throw new NotImplementedException();
        }

        public string SaveLookupDetails(modLookupDetailsParam vmodLookupDetailsParam)
        {
            throw new NotImplementedException();
        }

        public int getDocumentCode()
        {
            throw new NotImplementedException();
        }

        public int getStatusID()
        {
            throw new NotImplementedException();
        }
    }
}

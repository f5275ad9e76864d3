using System;
using System.Collections.Generic;
using Model.Settings;
using Model.Settings.SpiceGeneric.Debarred_Master;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllSpicePOAReg : bllBase
    {
        public bllSpicePOAReg(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getCMBPID()
        {
            throw new NotImplementedException();
        }

        public modZipClass getSpicePOADetails(modSpicePOARegParam vmodSpicePOARegParam)
        {
            throw new NotImplementedException();
        }

        public string getBatchNo()
        {
            throw new NotImplementedException();
        }

        public string UpdateSpicePOAReg(List<modSpicePOAReg> vExportList)
        {
            throw new NotImplementedException();
        }

        public string SpicePOARegResponse(List<modSpicePOAReg> vExportList)
        {
            throw new NotImplementedException();
        }
    }
}

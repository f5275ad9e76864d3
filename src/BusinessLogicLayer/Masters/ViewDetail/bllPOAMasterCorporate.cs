using System;
using System.Collections.Generic;
using Model.Masters.ViewDetails;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.ViewDetail
{
    public class bllPOAMasterCorporate : bllBase
    {
        public bllPOAMasterCorporate(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAllPOADetails(modPOAMasterCorporate vmodPOAMasterCorporate)
        {
            throw new NotImplementedException();
        }

        public modPOAMasterCorporate getPOADetails(modPOAMasterCorporate vmodPOAMasterCorporate)
        {
            throw new NotImplementedException();
        }

        public List<modPOAMasterCorporate> getSinatureDetail(modPOAMasterCorporate vmodPOAMasterCorporate)
        {
            throw new NotImplementedException();
        }

        public string SavePOAMasterCorporate(modPOAMasterCorporate vmodPOAMasterCorporate)
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using System.Collections.Generic;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllBSDAMaster : bllBase
    {
        public bllBSDAMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getBSDAFeesDescription()
        {
            throw new NotImplementedException();
        }

        public modZipClass getValuationDetails(string vfeesCode)
        {
            throw new NotImplementedException();
        }

        public modZipClass UpdateBSDAValuation(modFeesCodes vmodFeescodes, List<modBSDAMaster> vlistmodBSDAMaster)
        {
            throw new NotImplementedException();
        }

        public modZipClass saveBSDAValuationdata(List<modFeesCodes> vlistmodFeescodes, List<modBSDAMaster> vlistmodBSDAMaster)
        {
            throw new NotImplementedException();
        }
    }
}

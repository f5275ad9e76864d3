using System;
using System.Collections.Generic;
using Model.Files;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllBulkAdditionalCharges : bllBase
    {
        public bllBulkAdditionalCharges(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getChargesDetails()
        {
            throw new NotImplementedException();
        }

        public string saveAdditionalChargesDetails(int vNFeescode, DateTime vDTransactionDate, List<modAdditionalCharges> vList)
        {
            throw new NotImplementedException();
        }
    }
}

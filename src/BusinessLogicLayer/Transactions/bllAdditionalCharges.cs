using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllAdditionalCharges : bllBase
    {
        public bllAdditionalCharges(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAdditionalChargesDetails(DateTime vTransDate)
        {
            throw new NotImplementedException();
        }

        public void getClientName(string vBOID, ref string vName)
        {
            throw new NotImplementedException();
        }

        public string SaveDetails(DateTime vTransDate, string vFileName)
        {
            throw new NotImplementedException();
        }
    }
}

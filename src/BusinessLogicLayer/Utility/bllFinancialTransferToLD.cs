using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllFinancialTransferToLD : bllBase
    {
        public bllFinancialTransferToLD(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getJVDetails(string vLDString)
        {
            throw new NotImplementedException();
        }

        public string saveFinancialDetails(modFinancialTransferToLD vmodParam)
        {
            throw new NotImplementedException();
        }

        public modFinancialTransferToLD getAccountCode(string vAccountCode)
        {
            throw new NotImplementedException();
        }

        public modFinancialTransferToLD getLDAccountCodeDetails(string vLDCODE, string vLDFirmNumber)
        {
            throw new NotImplementedException();
        }

        public modZipClass getAccountStatus()
        {
            throw new NotImplementedException();
        }
    }
}

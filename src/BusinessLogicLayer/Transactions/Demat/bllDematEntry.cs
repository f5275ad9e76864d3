using System;
using Model.Settings;
using Model.Transactions.Demat;
using Model.User;

namespace BusinessLogicLayer.Transactions.Demat
{
    public class bllDematEntry : bllBase
    {
        public bllDematEntry(modUsers vUser)
            : base(vUser)
        {
        }

        public bool getCheckDRFNumber(string vDRF, string vAct)
        {
            throw new NotImplementedException();
        }

        public modZipClass getClientHolderDetails(string vClientDetails)
        {
            throw new NotImplementedException();
        }

        public modZipClass getISINDetails(string vISINDeatail, int vSecurityType)
        {
            throw new NotImplementedException();
        }

        public string SetDematEntry(modDematEntry vEntry)
        {
            throw new NotImplementedException();
        }

        public modZipClass getDematDetails(string vDRF, string vActn)
        {
            throw new NotImplementedException();
        }

        public modZipClass getAMCmutualFund()
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using Model.Masters.SetupAccounts.BoAccounts;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.SetupAccounts.BoAccounts
{
    public class bllClientModification : bllBase
    {
        public bllClientModification(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetClientModification(int vRequestNo, string vClientBOID)
        {
            throw new NotImplementedException();
        }

        public modZipClass GetClientModificationOnAdd(string vClientBOID)
        {
            throw new NotImplementedException();
        }

        public modZipClass GetClientModify()
        {
            throw new NotImplementedException();
        }

        public modZipClass GetClientModifyAccID(string vCLIENTBOID, int vRequestNo)
        {
            throw new NotImplementedException();
        }

        public modZipClass getClModifyValidation(modClModifyvalidaton vmodClModifyvalidaton)
        {
            throw new NotImplementedException();
        }

        public string ConfigClientModification(modClientModofication vmodClientModofications)
        {
            throw new NotImplementedException();
        }

        public bool GetExistRequestNo(string vRequestNoS)
        {
            throw new NotImplementedException();
        }

        public modZipClass GetClosureReasonType(string vReasonType)
        {
            throw new NotImplementedException();
        }

        public modZipClass GetNameChangeReasonCode()
        {
            throw new NotImplementedException();
        }

        public modZipClass GetChangeOfKartaReason()
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllBillDeletion : bllBase
    {
        public bllBillDeletion(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getBillDate()
        {
            throw new NotImplementedException();
        }

        public modZipClass getTransDate(modBillDeletion vmodBillDeletion)
        {
            throw new NotImplementedException();
        }

        public void getBillNo(modBillDeletion vmodBillDeletion)
        {
            throw new NotImplementedException();
        }

        public void getClientBOID(modBillDeletion vmodBillDeletion)
        {
            throw new NotImplementedException();
        }

        public modZipClass getClientDetails(modBillDeletion vmodBillDeletion)
        {
            throw new NotImplementedException();
        }

        public string SetBillProcedure(modBillDeletion vmodBillDeletion)
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using Model.Masters.POA;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.POA
{
    public class bllPOAVerifyUnverify : bllBase
    {
        public bllPOAVerifyUnverify(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getVerifyUnverifyRecords(ApproveType vtype)
        {
            throw new NotImplementedException();
        }

        public string SavePOAVerifyUnverify(modPOAVerify vmodPOAVerify)
        {
            throw new NotImplementedException();
        }
    }
}

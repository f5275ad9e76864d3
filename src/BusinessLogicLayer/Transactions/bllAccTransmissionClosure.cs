using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllAccTransmissionClosure : bllBase
    {
        public bllAccTransmissionClosure(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAccTransClosureDetails(modAccTransmissionClosure vmodParam)
        {
            throw new NotImplementedException();
        }
    }
}

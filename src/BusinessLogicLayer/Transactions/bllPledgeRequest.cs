using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllPledgeRequest : bllBase
    {
        public bllPledgeRequest(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAllDetail(modPledgeRequest vmodPledgeRequest)
        {
            throw new NotImplementedException();
        }

        public modZipClass getAllRequriedDetail(modPledgeRequest vmodPledgeRequest)
        {
            throw new NotImplementedException();
        }

        public string savePledgeRequest(modPledgeRequest vmodPledgeRequest)
        {
            throw new NotImplementedException();
        }

        public modZipClass getPledgeHoldingDetail(modPledgeRequest vmodPledgeRequest)
        {
            throw new NotImplementedException();
        }

        public modZipClass getAllPledgeRequest(int vFileType)
        {
            throw new NotImplementedException();
        }

        public modZipClass getCustStatusCode(string vboid)
        {
            throw new NotImplementedException();
        }

        public modZipClass getPledgeeDPName(string vdpid)
        {
            throw new NotImplementedException();
        }

        public modZipClass getBoid(string vboid)
        {
            throw new NotImplementedException();
        }

        public modZipClass getRePledgeDetail(modPledgeConfirmation vmodPledgeConfirmation)
        {
            throw new NotImplementedException();
        }

        public string saveRePledgeRequest(modPledgeConfirmation vmodPledgeConfirmation)
        {
            throw new NotImplementedException();
        }

        public modZipClass getDPDetail(string vdpid)
        {
            throw new NotImplementedException();
        }

        public modZipClass getClientDetail(string vclid)
        {
            throw new NotImplementedException();
        }
    }
}

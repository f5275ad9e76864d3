using System;
using Model.Masters.Slipbook;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.Slipbook
{
    public class bllSlipbookInward : bllBase
    {
        public bllSlipbookInward(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getSlipbookDetails(string vbookType, long? vStartSlipNo, string vPerfix)
        {
            throw new NotImplementedException();
        }

        public modZipClass getAllSlipBookRecords()
        {
            throw new NotImplementedException();
        }

        public string InsertUpdateSlipbookInward(modSlipbookInward vmod)
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllClientCombinedInstructions : bllBase
    {
        public bllClientCombinedInstructions(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAllSerialDetail(modClientCombinedInstructions vmodClientCombinedInstructions, out string vStatus)
        {
            throw new NotImplementedException();
        }

        public modZipClass getMarketType(bool vinterdepository)
        {
            throw new NotImplementedException();
        }

        public string saveClientCombinedInstruction(modClientCombinedInstructions vmodClientCombinedInstructions)
        {
            throw new NotImplementedException();
        }
    }
}

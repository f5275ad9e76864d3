using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllClientInstruction : bllBase
    {
        public bllClientInstruction(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAllSerialDetail(modClientInstruction vmodClientInstruction, out string vStatus)
        {
            throw new NotImplementedException();
        }

        public string saveClientInstruction(modClientInstruction vclientInstruction)
        {
            throw new NotImplementedException();
        }

        public string getSettlement(string vmarketcode, string vcccid, DateTime vexecutiondate, out string vSettlement)
        {
            throw new NotImplementedException();
        }

        public modZipClass getMarketType(modUsers vCurrentUser)
        {
            throw new NotImplementedException();
        }

        public modZipClass getModeOfPayment()
        {
            throw new NotImplementedException();
        }
    }
}

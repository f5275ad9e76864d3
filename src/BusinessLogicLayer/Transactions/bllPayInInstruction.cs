using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllPayInInstruction : bllBase
    {
        public bllPayInInstruction(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getSerialNoDetail(long? vSLIPNO, string vSlipbookTag, Model.Settings.Action vAction, string vLDCONNECTION, string vPerfix, out string vCorrespondingBpId, out string vStatus)
        {
            throw new NotImplementedException();
        }

        public modZipClass GetExchangeSegmentList()
        {
            throw new NotImplementedException();
        }

        public string SavePayinInst(modPayInInstruction vmodPayInInstruction, Model.Settings.Action vAction)
        {
            throw new NotImplementedException();
        }

        public string SavePayOutInst(modPayInInstruction vmodPayInInstruction, Model.Settings.Action vAction)
        {
            throw new NotImplementedException();
        }

        public string SaveInterSettelment(modPayInInstruction vmodPayInInstruction, Model.Settings.Action vAction)
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using Model.Masters.Slipbook;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.Slipbook
{
    public class bllAssignSlip : bllBase
    {
        public bllAssignSlip(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getClientSlipDetails(string vBOID, string vType, out string vAccountStatus)
        {
            throw new NotImplementedException();
        }

        public string SaveAssignSlipBook(modAssignSlip vmodAssignSlip)
        {
            throw new NotImplementedException();
        }

        public modZipClass getBookDetails(long vBookno, string vSlipBookTag, string vDisFormat)
        {
            throw new NotImplementedException();
        }

        public modZipClass getBooknoHelp(string vSlipbookTag, string vDisFormat)
        {
            throw new NotImplementedException();
        }
    }
}

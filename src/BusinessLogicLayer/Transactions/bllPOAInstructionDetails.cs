using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllPOAInstructionDetails : bllBase
    {
        public bllPOAInstructionDetails(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAllSerialDetail(modPOAInstructionParam vmodPOA, out int vCountPOA)
        {
            throw new NotImplementedException();
        }

        public string getSerialIsStop(modPOAInstructionParam vmodPOA, out string vmsg)
        {
            throw new NotImplementedException();
        }

        public void verifyclient(string vBoid)
        {
            throw new NotImplementedException();
        }

        public string savedetails(modPOAInstructionParam vmodParam)
        {
            throw new NotImplementedException();
        }

        public modZipClass getSerialDetailsforEdit(modPOAInstructionParam vmodParam)
        {
            throw new NotImplementedException();
        }

        public modZipClass instructiondetails(modPOAInstructionParam vmodParam)
        {
            throw new NotImplementedException();
        }

        public modZipClass getBOIDDetails(DateTime vExecutionDate, string vPoaId, string vClientid)
        {
            throw new NotImplementedException();
        }
    }
}

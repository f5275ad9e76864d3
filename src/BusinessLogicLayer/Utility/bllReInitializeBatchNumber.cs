using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Utility
{
    public class bllReInitializeBatchNumber : bllBase
    {
        public bllReInitializeBatchNumber(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getBatchNo(int vInstructionType, DateTime vExecutionDate)
        {
            throw new NotImplementedException();
        }

        public modZipClass getInstructionDetail(int vInstructionType, DateTime vExecutionDate, int vBatchno)
        {
            throw new NotImplementedException();
        }

        public string SaveBatchReInitial(int vInstructionType, DateTime vExecutionDate, int vBatchno)
        {
            throw new NotImplementedException();
        }
    }
}

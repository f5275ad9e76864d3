using System;
using Model.Files;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllTranscationHoldingComparison : bllBase
    {
        public bllTranscationHoldingComparison(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getReconcileData(modTranscationHoldingComparison vmodTranscationHoldingComparison)
        {
            throw new NotImplementedException();
        }

        public string getLastRecoDate()
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllChangeExecutionDate : bllBase
    {
        public bllChangeExecutionDate(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getChangeExecutionDate(ChangeExecutionDateparam vmodChangeExecutionDate)
        {
            throw new NotImplementedException();
        }

        public string SetProcedure(ChangeExecutionDateparam vmodChangeExecutionDate)
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllStateMaster : bllBase
    {
        public bllStateMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getStateMasterDetails()
        {
            throw new NotImplementedException();
        }

        public string SaveStateMasterDetails(modStateMaster vmodStateMaster)
        {
            throw new NotImplementedException();
        }
    }
}

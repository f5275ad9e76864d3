using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllImpDebarredMaster : bllBase
    {
        public bllImpDebarredMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public string ImportDebarredMaster(modZipClass vmodLIST)
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using Model.Masters.Slipbook;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.Slipbook
{
    public class bllDestroySlips : bllBase
    {
        public bllDestroySlips(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getDestroySlips(modDestroySlips vmodDestroySlips)
        {
            throw new NotImplementedException();
        }

        public string SaveDestroySlip(modDestroySlips vmodDestroySlips)
        {
            throw new NotImplementedException();
        }
    }
}

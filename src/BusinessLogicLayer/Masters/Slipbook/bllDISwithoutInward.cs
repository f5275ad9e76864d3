using System;
using System.Collections.Generic;
using Model.Masters.Slipbook;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.Slipbook
{
    public class bllDISwithoutInward : bllBase
    {
        public bllDISwithoutInward(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getWithoutInBook(int vLeaves, string vSlipBookTag, string vpfx)
        {
            throw new NotImplementedException();
        }

        public string SaveDISwithout(List<modAssignSlip> vmodlstWithoutIn)
        {
            throw new NotImplementedException();
        }

        public modZipClass getNewAccWithoutIn(DateTime? vfrdt, DateTime? vOpeningdt)
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using Model.Masters.Slipbook;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.Slipbook
{
    public class bllPrintDISbook : bllBase
    {
        public bllPrintDISbook(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getPDISBookDetails(modPrintDISBookParam vmmod)
        {
            throw new NotImplementedException();
        }
    }
}

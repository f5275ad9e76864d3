using System;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllSetAutoMail : bllBase
    {
        public bllSetAutoMail(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getSetAutoMail(string vBOID)
        {
            throw new NotImplementedException();
        }

        public string SaveSetAutoMail(modSetAutoMail vmodSetAutoMail)
        {
            throw new NotImplementedException();
        }
    }
}

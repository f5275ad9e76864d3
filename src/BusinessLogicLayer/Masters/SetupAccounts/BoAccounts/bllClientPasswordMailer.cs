using System;
using Model.Masters.SetupAccounts.BoAccounts;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.SetupAccounts.BoAccounts
{
    public class bllClientPasswordMailer : bllBase
    {
        public bllClientPasswordMailer(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getClPassMailerDetails(modClientPasswordMailerparam voRepParam)
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Utility
{
    public class bllCreateUser : bllBase
    {
        public bllCreateUser(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getRecordsOnLoaded(string vUser)
        {
            throw new NotImplementedException();
        }

        public modZipClass getUserRecords(string vusername)
        {
            throw new NotImplementedException();
        }

        public string InsertUpdateUser(modCreateUser vmodCreateUser, modMenu vmodMenu)
        {
            throw new NotImplementedException();
        }

        public string InsertUpdateMenu(modMenu vmodMenu)
        {
            throw new NotImplementedException();
        }

        public modZipClass getMenubyUser(string vusername, bool vIsForProfile)
        {
            throw new NotImplementedException();
        }

        public modZipClass getUser()
        {
            throw new NotImplementedException();
        }
    }
}

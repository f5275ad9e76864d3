using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Utility
{
    public class bllMultiCastMenu : bllBase
    {
        public bllMultiCastMenu(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getRecordsOnLoad(string vUser)
        {
            throw new NotImplementedException();
        }

        public modZipClass getUserRecord(string vusername)
        {
            throw new NotImplementedException();
        }

        public string InsertUpdateUserDetails(modMultiCastMenu vmodCreateUser, modMenu vmodMenu)
        {
            throw new NotImplementedException();
        }

        public string InsertUpdateMenuDetails(modMenu vmodMenu)
        {
            throw new NotImplementedException();
        }

        public modZipClass getMenuByUserDetails(string vusername, bool vIsForProfile)
        {
            throw new NotImplementedException();
        }

        public modZipClass getAllUserDetail()
        {
            throw new NotImplementedException();
        }
    }
}

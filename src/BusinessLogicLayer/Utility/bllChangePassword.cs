using System;
using Model.User;

namespace BusinessLogicLayer.Utility
{
    public class bllChangePassword : bllBase
    {
        public bllChangePassword(modUsers vUser)
            : base(vUser)
        {
        }

        public void ChangePassword(string vpassword)
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Utility
{
    public class bllChangeFeesDescription : bllBase
    {
        public bllChangeFeesDescription(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass bllGetFeesDescription()
        {
            throw new NotImplementedException();
        }

        public string bllSaveDescription(string vFileName)
        {
            throw new NotImplementedException();
        }
    }
}

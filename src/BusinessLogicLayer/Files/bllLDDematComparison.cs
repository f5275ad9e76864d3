using System;
using Model.Files;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllLDDematComparison : bllBase
    {
        public bllLDDematComparison(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getLDDematDetails(modLDDematComparison vparam)
        {
            throw new NotImplementedException();
        }
    }
}

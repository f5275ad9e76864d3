using System;
using System.Collections.Generic;
using Model.User;

namespace BusinessLogicLayer.Utility
{
    public class bllSetupQuickLaunch : bllBase
    {
        public bllSetupQuickLaunch(modUsers vUser)
            : base(vUser)
        {
        }

        public string UpdateQuickLaunchOption(List<modMenu> vmQuickLaunchlist)
        {
            throw new NotImplementedException();
        }
    }
}

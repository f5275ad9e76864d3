using System;
using System.Collections.Generic;
using Model.Masters;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllRemissierMaster : bllBase
    {
        public bllRemissierMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public List<modRemissier> GetRemissierMaster()
        {
            throw new NotImplementedException();
        }

        public string SetRemissierMaster(modRemissierMaster vmmod)
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using System.Collections.Generic;
using Model.Masters;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllCourierMaster : bllBase
    {
        public bllCourierMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public List<modCourierMaster> GetCourierMaster()
        {
            throw new NotImplementedException();
        }

        public string ConfigurationCourierMaster(modCourierMaster vmmod)
        {
            throw new NotImplementedException();
        }
    }
}

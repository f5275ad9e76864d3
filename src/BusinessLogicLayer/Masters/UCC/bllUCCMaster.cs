using System;
using System.Collections.Generic;
using Model.Files;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.UCC
{
    public class bllUCCMaster : bllBase
    {
        public bllUCCMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getClientDetails(string vBOID)
        {
            throw new NotImplementedException();
        }

        public string SaveUCCMaster(List<modClientUCCDetails> vmodClientUCCDetails)
        {
            throw new NotImplementedException();
        }
    }
}

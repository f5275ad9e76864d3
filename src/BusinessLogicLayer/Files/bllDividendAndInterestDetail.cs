using System;
using System.Collections.Generic;
using Model.Files;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllDividendAndInterestDetail : bllBase
    {
        public bllDividendAndInterestDetail(modUsers vUser)
            : base(vUser)
        {
        }

        public string insertValuation(List<modDividendAndInterestDetails> vFileName1)
        {
            throw new NotImplementedException();
        }
    }
}

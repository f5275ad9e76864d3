using System;
using Model.Settings;
using Model.Transactions.BillDataGeneration;
using Model.User;

namespace BusinessLogicLayer.Transactions.BillDataGeneration
{
    public class bllReBillGeneration : bllBase
    {
        public bllReBillGeneration(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetReBillGenerationDetails(ReBillPreparationParam vReBillPreparationParam)
        {
            throw new NotImplementedException();
        }

        public modZipClass SetReBillGenerationDetails(ReBillPreparationParam vReBillPreparationParam)
        {
            throw new NotImplementedException();
        }
    }
}

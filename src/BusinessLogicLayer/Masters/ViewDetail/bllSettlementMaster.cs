using System;
using Model.Masters.ViewDetails;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.ViewDetail
{
    public class bllSettlementMaster : bllBase
    {
        public bllSettlementMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAllSettlementDetail(modSettlementMaster vmodSettlementMaster)
        {
            throw new NotImplementedException();
        }

        public modSettlementMaster getSettlementDetail(modSettlementMaster vmodSettlementMaster)
        {
            throw new NotImplementedException();
        }
    }
}

/*
 * Searches settlements by criteria or reads one settlement.
 */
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
            return ZipWithSerialization(Match("Settlement", vmodSettlementMaster));
        }

        public modSettlementMaster getSettlementDetail(modSettlementMaster vmodSettlementMaster)
        {
            // A settlement is found by market type and number together, so the same number under
            // another market type is another row.
            return GetRecord<modSettlementMaster>("Settlement " + vmodSettlementMaster.CSETTLEMENTNO + " does not exist", "SELECT * FROM Settlement WHERE CMARKETTYPE = ? AND CSETTLEMENTNO = ?",
                vmodSettlementMaster.CMARKETTYPE, vmodSettlementMaster.CSETTLEMENTNO);
        }
    }
}

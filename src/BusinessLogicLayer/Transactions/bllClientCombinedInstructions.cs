/*
 * Loads a slip's details, lists market types and saves combined client instructions, which may be
 * off-market, on-market or inter-depository.
 */
using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllClientCombinedInstructions : bllBase
    {
        public bllClientCombinedInstructions(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAllSerialDetail(modClientCombinedInstructions vmodClientCombinedInstructions, out string vStatus)
        {
            return SlipDetail(vmodClientCombinedInstructions, out vStatus);
        }

        public modZipClass getMarketType(bool vinterdepository)
        {
            return MarketTypes();
        }

        public string saveClientCombinedInstruction(modClientCombinedInstructions vmodClientCombinedInstructions)
        {
            // Passes three instruction types to SaveSlip, where bllClientInstruction's save passes
            // only off-market and on-market.
            return SaveSlip(vmodClientCombinedInstructions, vmodClientCombinedInstructions.Action, Model.InstructionType.OffMarket, Model.InstructionType.OnMarket, Model.InstructionType.InterDepository);
        }
    }
}

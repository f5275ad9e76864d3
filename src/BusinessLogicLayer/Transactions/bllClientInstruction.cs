/*
 * Backs the client instruction screen: slip details, saving off-market and on-market instructions,
 * resolving a clearing member to its business partner id together with a settlement number, and
 * lookup lists of market types and payment modes.
 */
using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllClientInstruction : bllBase
    {
        public bllClientInstruction(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAllSerialDetail(modClientInstruction vmodClientInstruction, out string vStatus)
        {
            return SlipDetail(vmodClientInstruction, out vStatus);
        }

        public string saveClientInstruction(modClientInstruction vclientInstruction)
        {
            return SaveSlip(vclientInstruction, vclientInstruction.Action, Model.InstructionType.OffMarket, Model.InstructionType.OnMarket);
        }

        public string getSettlement(string vmarketcode, string vcccid, DateTime vexecutiondate, out string vSettlement)
        {
            // The id is matched against both CCMID and CBPID, so the caller may give either the
            // clearing member id or the partner id. A null scalar means no row, and the call is
            // refused before any settlement number is worked out.
            object vBPID = ExecuteScalar("SELECT CBPID FROM BP WHERE ? IN (CCMID, CBPID)", vcccid);
            if (vBPID == null)
                throw Refuse("There is no clearing member " + vcccid);
            vSettlement = SettlementNo(vmarketcode, vexecutiondate);
            // The partner id is the return value, while the settlement number leaves through the
            // out parameter.
            return (string)vBPID;
        }

        public modZipClass getMarketType(modUsers vCurrentUser)
        {
            return MarketTypes();
        }

        public modZipClass getModeOfPayment()
        {
            return ZipQuery("SELECT CCODE, CDESCRIPTION FROM Lookup WHERE CLOOKUPTYPE = 'PaymentMode'");
        }
    }
}

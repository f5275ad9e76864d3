/*
 * Backs the inter-depository instruction screen: it loads a slip, or the slip's inter-depository
 * instructions when editing, saves them, and supplies a settlement number, market types and
 * instruction modes.
 */
using System;
using System.Data;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllInterDepositoryInstructions : bllBase
    {
        public bllInterDepositoryInstructions(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getSerialNoList(modInterDepositoryInstructions vListInterDeposit, bool vIsedit, out string vStatus)
        {
            // The slip is found by number, book tag and prefix. Its first row supplies the account
            // used for the edit lookup.
            DataTable dt = Slip(vListInterDeposit.NSLIPNO, vListInterDeposit.CSLIPBOOKTAG, vListInterDeposit.CPREFIX, out vStatus);
            // Edit mode lists the slip's InterDepository instructions for that account, passing
            // null for the prefix. Otherwise the slip row itself is returned.
            return vIsedit ? SlipInstructions(vListInterDeposit.NSLIPNO, (string)dt.Rows[0]["CCLIENTBOID"], null, Model.InstructionType.InterDepository) : ZipWithSerialization(dt);
        }

        public modZipClass getSerailDetailEdit(modInterDepositoryInstructions vListInterDeposit, bool vIsedit, out string vStatus)
        {
            // Returns exactly what getSerialNoList returns for the same arguments.
            return getSerialNoList(vListInterDeposit, vIsedit, out vStatus);
        }

        public string InterDepository(modInterDepositoryInstructions vmodInterDepositoryInstructionsD)
        {
            return SaveSlip(vmodInterDepositoryInstructionsD, vmodInterDepositoryInstructionsD.Action, Model.InstructionType.InterDepository);
        }

        public string getSettlement(string vmarketcode, DateTime vexecutiondate)
        {
            // The settlement number is derived from the market code and the execution date alone.
            return SettlementNo(vmarketcode, vexecutiondate);
        }

        public modZipClass getMarketType(modUsers vCurrentUser)
        {
            return MarketTypes();
        }

        public modZipClass getInstructionMode()
        {
            return ZipQuery("SELECT CCODE, CDESCRIPTION FROM Lookup WHERE CLOOKUPTYPE = 'InstructionMode'");
        }
    }
}

/*
 * Serves the pay-in, pay-out and inter-settlement slips. A slip lookup also offers the clearing
 * member BP the slip's account last used, and the exchange segments are listed. The three saves
 * differ only in the instruction type they hand to SaveSlip.
 */
using System;
using System.Data;
using Model;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllPayInInstruction : bllBase
    {
        public bllPayInInstruction(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// The slip with its status, and the clearing member's BP that the slip's account last delivered through.
        /// </summary>
        public modZipClass getSerialNoDetail(long? vSLIPNO, string vSlipbookTag, Model.Settings.Action vAction, string vLDCONNECTION, string vPerfix, out string vCorrespondingBpId, out string vStatus)
        {
            DataTable dt = Slip(vSLIPNO, vSlipbookTag, vPerfix, out vStatus);
            // The newest instruction of the account that names a CM BP gives the default, and none
            // gives an empty string through Convert.ToString. Reading Rows[0] needs Slip to return
            // at least one row.
            vCorrespondingBpId = Convert.ToString(ExecuteScalar("SELECT CCMBPID FROM Instruction WHERE CCLIENTBOID = ? AND CCMBPID IS NOT NULL ORDER BY NINSTRUCTIONID DESC LIMIT 1", dt.Rows[0]["CCLIENTBOID"]));
            return ZipWithSerialization(dt);
        }

        public modZipClass GetExchangeSegmentList()
        {
            return ZipQuery("SELECT CCODE, CDESCRIPTION FROM Lookup WHERE CLOOKUPTYPE = 'ExchangeSegment'");
        }

        public string SavePayinInst(modPayInInstruction vmodPayInInstruction, Model.Settings.Action vAction)
        {
            return SaveSlip(vmodPayInInstruction, vAction, InstructionType.PayIn);
        }

        public string SavePayOutInst(modPayInInstruction vmodPayInInstruction, Model.Settings.Action vAction)
        {
            return SaveSlip(vmodPayInInstruction, vAction, InstructionType.PayOut);
        }

        public string SaveInterSettelment(modPayInInstruction vmodPayInInstruction, Model.Settings.Action vAction)
        {
            return SaveSlip(vmodPayInInstruction, vAction, InstructionType.InterSettlement);
        }
    }
}

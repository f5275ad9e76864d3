using System;
using System.Data;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllPOAInstructionDetails : bllBase
    {
        public bllPOAInstructionDetails(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// The unused slips of the account's books (of the book type, where given), and their count; the account must be mapped to the POA.
        /// </summary>
        public modZipClass getAllSerialDetail(modPOAInstructionParam vmodPOA, out int vCountPOA)
        {
            Mapped(vmodPOA.CCLIENTBOID, vmodPOA.CPOAID);
            DataTable dt = GetDataTable("SELECT * FROM SlipDetail WHERE CCLIENTBOID = ? AND IFNULL(?, '') IN ('', CSLIPBOOKTAG) AND CSTATUS = 'Unused' ORDER BY NSLIPNO", vmodPOA.CCLIENTBOID, vmodPOA.CSLIPBOOKTAG);
            vCountPOA = dt.Rows.Count;
            return ZipWithSerialization(dt);
        }

        public string getSerialIsStop(modPOAInstructionParam vmodPOA, out string vmsg)
        {
            string vStatus;
            Slip(vmodPOA.NSLIPNO, vmodPOA.CSLIPBOOKTAG, vmodPOA.CPREFIX, out vStatus);
            vmsg = vStatus == "Unused" ? "" : "Slip " + vmodPOA.CPREFIX + vmodPOA.NSLIPNO + " is " + vStatus.ToLower();
            return vStatus;
        }

        public void verifyclient(string vBoid)
        {
            ClientStatus(vBoid);
            Mapped(vBoid, null);
        }

        /// <summary>
        /// Adds, modifies or deletes the instructions the POA gives on an account's slip; each account must be mapped to the POA.
        /// </summary>
        public string savedetails(modPOAInstructionParam vmodParam)
        {
            foreach (modInstruction r in vmodParam.INSTRUCTIONS ?? new System.Collections.Generic.List<modInstruction>())
            {
                Mapped(r.CCLIENTBOID, vmodParam.CPOAID ?? "");
                r.CPOAID = vmodParam.CPOAID;
            }
            return SaveInstructions(vmodParam.INSTRUCTIONS, vmodParam.Action);
        }

        public modZipClass getSerialDetailsforEdit(modPOAInstructionParam vmodParam)
        {
            return ZipWithSerialization(Match("InstructionDetail", vmodParam, "CPOAID IS NOT NULL AND CSTATUS = 'Entered'"));
        }

        public modZipClass instructiondetails(modPOAInstructionParam vmodParam)
        {
            return ZipWithSerialization(Match("InstructionDetail", vmodParam, "CPOAID IS NOT NULL"));
        }

        /// <summary>
        /// The accounts mapped to the POA (or the one given) whose verified mapping is in effect on the date.
        /// </summary>
        public modZipClass getBOIDDetails(DateTime vExecutionDate, string vPoaId, string vClientid)
        {
            return ZipQuery("SELECT p.*, c.CCLIENTNAME, c.CACCOUNTSTATUS FROM ClientPOA p JOIN ClientMaster c ON c.CCLIENTBOID = p.CCLIENTBOID WHERE p.CPOAID = ? AND IFNULL(?, '') IN ('', p.CCLIENTBOID) "
                + "AND p.CVERIFIED = 'Y' AND date(IFNULL(p.DEFFECTIVEFROM, '0001-01-01')) <= date(?) ORDER BY p.CCLIENTBOID", vPoaId, vClientid, vExecutionDate);
        }

        /// <summary>
        /// Refuses an account without a verified mapping to the POA (to any POA where none is given).
        /// </summary>
        private void Mapped(string vBOID, string vPOAID)
        {
            if (Convert.ToInt64(ExecuteScalar("SELECT COUNT(*) FROM ClientPOA WHERE CCLIENTBOID = ? AND IFNULL(?, CPOAID) = CPOAID AND CVERIFIED = 'Y'", vBOID, vPOAID)) == 0)
                throw Refuse("Account " + vBOID + " has no verified mapping to a POA " + vPOAID);
        }
    }
}

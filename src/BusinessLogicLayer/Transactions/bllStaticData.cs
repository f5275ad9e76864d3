/*
 * Provides lookups that the instruction and master screens share: slip instructions by type
 * through SlipInstructions, lists of ISINs, BPs, rejection codes, couriers and lookup codes,
 * branches and families, paged client lists, and a count of today's instructions by status. Most
 * methods are a single query with ? parameters.
 */
using System;
using System.Data;
using Model;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllStaticData : bllBase
    {
        public bllStaticData(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getPoolToPoolInst(long? vslipno, string vCnlId)
        {
            return SlipInstructions(vslipno, vCnlId, null, InstructionType.PoolToPool);
        }

        public modZipClass getInterdepoInst(long? vslipno, string vCnlId)
        {
            return SlipInstructions(vslipno, vCnlId, null, InstructionType.InterDepository);
        }

        public modZipClass getClientInst(long? vslipno, string vCnlId)
        {
            // Client instructions cover the off-market and on-market types; getClientCombinedInst
            // adds inter-depository ones.
            return SlipInstructions(vslipno, vCnlId, null, InstructionType.OffMarket, InstructionType.OnMarket);
        }

        public modZipClass getClientInstRef(long? vslipno, string vCnlId)
        {
            // Same types as getClientInst, but only the columns named.
            return SlipInstructions(vslipno, vCnlId, "i.NINSTRUCTIONID, i.CISINCODE, i.CREASONCODE, i.CPAYMENTMODE, i.NCONSIDERATION, i.CREFERENCENO", InstructionType.OffMarket, InstructionType.OnMarket);
        }

        public string showInstructionDetail()
        {
            // Counts today's instructions per status into one text, such as 3 Entered, 2 Verified.
            object vDetail = ExecuteScalar("SELECT group_concat(n || ' ' || CSTATUS, ', ') FROM (SELECT CSTATUS, COUNT(*) AS n FROM Instruction WHERE DENTRYDATE >= ? GROUP BY CSTATUS)", DateTime.Today);
            // With no rows, group_concat gives NULL, which comes back as DBNull, and the call is
            // refused.
            if (vDetail is DBNull)
                throw Refuse("No instruction is entered today");
            return "Instructions entered today: " + vDetail;
        }

        public modZipClass getAllIsinId()
        {
            // An empty name makes the pattern '%' and lists every ISIN that has a name.
            return getParticularIsinId("", false);
        }

        public modZipClass getParticularIsinId(string visinname, bool vISPOA)
        {
            // The text matches a name prefix or an exact code; vISPOA true leaves out ISINs listed
            // in BannedPoor.
            return ZipQuery("SELECT CISINCODE, CISINNAME, CSTATUS FROM ISIN WHERE (CISINNAME LIKE ? || '%' OR CISINCODE = ?) AND (? = 0 OR CISINCODE NOT IN (SELECT CISINCODE FROM BannedPoor)) ORDER BY CISINNAME",
                visinname, visinname, vISPOA ? 1 : 0);
        }

        public modZipClass getAllBPID(modUsers vCurrentUser, bool vIsCMId)
        {
            // An empty name lists every BP, or with vIsCMId only those with a CM ID.
            return getParticularBPID("", vIsCMId);
        }

        public modZipClass getParticularBPID(string vcompanyname, bool vIsCMId)
        {
            return ZipQuery("SELECT * FROM BP WHERE CBPNAME LIKE ? || '%' AND (? = 0 OR IFNULL(CCMID, '') <> '') ORDER BY CBPNAME", vcompanyname, vIsCMId ? 1 : 0);
        }

        public modZipClass getRejctionCode(string vRejectionCode)
        {
            // A null or empty code lists the whole rejection master.
            return ZipQuery("SELECT * FROM Rejection WHERE IFNULL(?, '') IN ('', CREJECTIONCODE)", vRejectionCode);
        }

        public modZipClass getTranferReason(InstructionType vInstructionType)
        {
            // Account closures read closure reasons, and every other type reads transfer reasons.
            return ZipQuery("SELECT CCODE, CDESCRIPTION FROM Lookup WHERE CLOOKUPTYPE = ? ORDER BY CCODE", vInstructionType == InstructionType.AccountClosure ? "ClosureReason" : "TransferReason");
        }

        public modZipClass getClientCombinedInst(long? vslipno, string vCnlId)
        {
            return SlipInstructions(vslipno, vCnlId, null, InstructionType.OffMarket, InstructionType.OnMarket, InstructionType.InterDepository);
        }

        public modZipClass getPledgeRefrence(long? vslipno, string vCnlId)
        {
            return SlipInstructions(vslipno, vCnlId, null, InstructionType.Pledge, InstructionType.Unpledge, InstructionType.Invocation);
        }

        public modZipClass getCourierMasterCode(string vCourierCode)
        {
            return ZipQuery("SELECT * FROM Courier WHERE IFNULL(?, '') IN ('', CCOURIERCODE)", vCourierCode);
        }

        public DataTable getLockInCode(int? vLockInCode)
        {
            // A null code lists every lock-in code; the value is passed twice for its two ? marks.
            return GetDataTable("SELECT CCODE, CDESCRIPTION FROM Lookup WHERE CLOOKUPTYPE = 'LockIn' AND (? IS NULL OR CCODE = ?)", vLockInCode, vLockInCode);
        }

        public modZipClass getInterSettlement(long? vSlipno, string vCnlId)
        {
            return SlipInstructions(vSlipno, vCnlId, null, InstructionType.InterSettlement);
        }

        public modZipClass getPayInInst(long? vslipno, string vCnlId)
        {
            return SlipInstructions(vslipno, vCnlId, null, InstructionType.PayIn, InstructionType.PayOut);
        }

        public modZipClass getRecords(Package vpackage)
        {
            // Packages count from 0: package 2 of size 100 skips 200 clients and returns the next
            // 100 in BOID order.
            return ZipQuery("SELECT CCLIENTBOID, CCLIENTNAME, CPAN, CBRANCHCODE, CACCOUNTSTATUS FROM ClientMaster ORDER BY CCLIENTBOID LIMIT ? OFFSET ?",
                vpackage.NPACKAGESIZE, vpackage.NPACKAGENO * vpackage.NPACKAGESIZE);
        }

        public DataTable GetBranchMasterCode()
        {
            return GetDataTable("SELECT CBRANCHCODE, CBRANCHNAME FROM Branch ORDER BY CBRANCHCODE");
        }

        public DataTable GetFamilyMasterCode(string vBranchCode)
        {
            // A null or empty branch lists every family.
            return GetDataTable("SELECT CFAMILYCODE, CFAMILYNAME FROM Family WHERE IFNULL(?, '') IN ('', CBRANCHCODE) ORDER BY CFAMILYCODE", vBranchCode);
        }

        public modZipClass GetBranches()
        {
            return ZipQuery("SELECT * FROM Branch ORDER BY CBRANCHCODE");
        }

        public modZipClass GetFamily()
        {
            return ZipQuery("SELECT * FROM Family ORDER BY CFAMILYCODE");
        }

        public modZipClass getDispatchMode()
        {
            return ZipQuery("SELECT CCODE, CDESCRIPTION FROM Lookup WHERE CLOOKUPTYPE = 'DispatchMode'");
        }

        public modZipClass getExecutionDateLock()
        {
            return ZipQuery("SELECT DLOCKEDUPTO FROM DataLock WHERE CDATATYPE = 'Instruction'");
        }

        /// <summary>
        /// The AutoMail column is C followed by the upper-cased report name, so each report needs a
        /// matching column. Paging works as in getRecords.
        /// </summary>
        public modZipClass getUDSClients(Package vPackage, ReportName vReportName)
        {
            // The clients who get the report by mail (their auto mail settings), a package at a time.
            return ZipQuery("SELECT c.CCLIENTBOID, c.CCLIENTNAME, c.CEMAILID, a.CFREQUENCY FROM AutoMail a JOIN ClientMaster c ON c.CCLIENTBOID = a.CCLIENTBOID WHERE a.C" + vReportName.ToString().ToUpper()
                + " = 'Y' ORDER BY c.CCLIENTBOID LIMIT ? OFFSET ?", vPackage.NPACKAGESIZE, vPackage.NPACKAGENO * vPackage.NPACKAGESIZE);
        }

        public string getEmailID(string vBOID)
        {
            // ClientStatus runs before the email is read. Convert.ToString turns a missing email
            // into an empty string.
            ClientStatus(vBOID);
            return Convert.ToString(ExecuteScalar("SELECT CEMAILID FROM ClientMaster WHERE CCLIENTBOID = ?", vBOID));
        }
    }
}

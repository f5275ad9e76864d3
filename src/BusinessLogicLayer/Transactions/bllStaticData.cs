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
            throw new NotImplementedException();
        }

        public modZipClass getInterdepoInst(long? vslipno, string vCnlId)
        {
            throw new NotImplementedException();
        }

        public modZipClass getClientInst(long? vslipno, string vCnlId)
        {
            throw new NotImplementedException();
        }

        public modZipClass getClientInstRef(long? vslipno, string vCnlId)
        {
            throw new NotImplementedException();
        }

        public string showInstructionDetail()
        {
            throw new NotImplementedException();
        }

        public modZipClass getAllIsinId()
        {
            throw new NotImplementedException();
        }

        public modZipClass getParticularIsinId(string visinname, bool vISPOA)
        {
            throw new NotImplementedException();
        }

        public modZipClass getAllBPID(modUsers vCurrentUser, bool vIsCMId)
        {
            throw new NotImplementedException();
        }

        public modZipClass getParticularBPID(string vcompanyname, bool vIsCMId)
        {
            throw new NotImplementedException();
        }

        public modZipClass getRejctionCode(string vcompanyname)
        {
            throw new NotImplementedException();
        }

        public modZipClass getTranferReason(InstructionType vInstructionType)
        {
            throw new NotImplementedException();
        }

        public modZipClass getClientCombinedInst(long? vslipno, string vCnlId)
        {
            throw new NotImplementedException();
        }

        public modZipClass getPledgeRefrence(long? vslipno, string vCnlId)
        {
            throw new NotImplementedException();
        }

        public modZipClass getCourierMasterCode(string vCourierCode)
        {
            return ZipQuery("SELECT * FROM Courier WHERE IFNULL(?, '') IN ('', CCOURIERCODE)", vCourierCode);
        }

        public DataTable getLockInCode(int? vLockInCode)
        {
            return GetDataTable("SELECT CCODE, CDESCRIPTION FROM Lookup WHERE CLOOKUPTYPE = 'LockIn' AND (? IS NULL OR CCODE = ?)", vLockInCode, vLockInCode);
        }

        public modZipClass getInterSettlement(long? vSlipno, string vCnlId)
        {
            throw new NotImplementedException();
        }

        public modZipClass getPayInInst(long? vslipno, string vCnlId)
        {
            throw new NotImplementedException();
        }

        public modZipClass getRecords(Package vpackage)
        {
            return ZipQuery("SELECT CCLIENTBOID, CCLIENTNAME, CPAN, CBRANCHCODE, CACCOUNTSTATUS FROM ClientMaster ORDER BY CCLIENTBOID LIMIT ? OFFSET ?",
                vpackage.NPACKAGESIZE, vpackage.NPACKAGENO * vpackage.NPACKAGESIZE);
        }

        public DataTable GetBranchMasterCode()
        {
            return GetDataTable("SELECT CBRANCHCODE, CBRANCHNAME FROM Branch ORDER BY CBRANCHCODE");
        }

        public DataTable GetFamilyMasterCode(string vBranchCode)
        {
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

        public modZipClass getUDSClients(Package vPackage, ReportName vReportName)
        {
            // The clients who get the report by mail (their auto mail settings), a package at a time.
            return ZipQuery("SELECT c.CCLIENTBOID, c.CCLIENTNAME, c.CEMAILID, a.CFREQUENCY FROM AutoMail a JOIN ClientMaster c ON c.CCLIENTBOID = a.CCLIENTBOID WHERE a.C" + vReportName.ToString().ToUpper()
                + " = 'Y' ORDER BY c.CCLIENTBOID LIMIT ? OFFSET ?", vPackage.NPACKAGESIZE, vPackage.NPACKAGENO * vPackage.NPACKAGESIZE);
        }

        public string getEmailID(string vBOID)
        {
            ClientStatus(vBOID);
            return Convert.ToString(ExecuteScalar("SELECT CEMAILID FROM ClientMaster WHERE CCLIENTBOID = ?", vBOID));
        }
    }
}

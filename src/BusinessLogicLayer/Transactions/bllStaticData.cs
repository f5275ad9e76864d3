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
            throw new NotImplementedException();
        }

        public DataTable GetBranchMasterCode()
        {
            throw new NotImplementedException();
        }

        public DataTable GetFamilyMasterCode(string vBranchCode)
        {
            throw new NotImplementedException();
        }

        public modZipClass GetBranches()
        {
            throw new NotImplementedException();
        }

        public modZipClass GetFamily()
        {
            throw new NotImplementedException();
        }

        public modZipClass getDispatchMode()
        {
            throw new NotImplementedException();
        }

        public modZipClass getExecutionDateLock()
        {
            throw new NotImplementedException();
        }

        public modZipClass getUDSClients(Package vPackage, ReportName vReportName)
        {
            throw new NotImplementedException();
        }

        public string getEmailID(string vBOID)
        {
            throw new NotImplementedException();
        }
    }
}

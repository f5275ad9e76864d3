using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllInstructionsScan : bllBase
    {
        public bllInstructionsScan(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetInstrutionsDetails(InstructionsScanParam vInstructionsScanParam)
        {
            return ZipQuery("SELECT i.*, s.CSTATUS, s.CREASON, s.CFILENAME FROM (SELECT DISTINCT CCLIENTBOID, IFNULL(CPREFIX, '') || NSLIPNO CSERIALNO FROM Instruction WHERE NSLIPNO > 0 AND date(DEXECUTIONDATE) = date(?)) i "
                + "LEFT JOIN InstructionScan s ON s.CSERIALNO = i.CSERIALNO", vInstructionsScanParam.DEXECUTIONDATE);
        }

        public modZipClass SetInstrutionsDetails(InstructionsScanParam vInstructionsScanParam)
        {
            return Atomic(() =>
            {
                foreach (modInstructionsScan r in vInstructionsScanParam.INSTRUCTIONLIST)
                {
                    if (ExecuteScalar("SELECT 1 FROM Instruction WHERE IFNULL(CPREFIX, '') || NSLIPNO = ?", r.CSERIALNO) == null)
                        throw Refuse("Slip " + r.CSERIALNO + " holds no instruction");
                    r.CREASON = r.CSTATUS == null ? "No scanned page" : r.CREASON;
                    r.CSTATUS = r.CSTATUS ?? "Failed";
                    WriteRecord("InstructionScan", r);
                }
                return ZipWithSerialization(vInstructionsScanParam.INSTRUCTIONLIST);
            });
        }
    }
}

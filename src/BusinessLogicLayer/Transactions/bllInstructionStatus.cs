/*
 * Report queries on instruction status: instructions of one type within an execution date range
 * matched against the model's criteria, a paged list of branches with their regions, and the users
 * who have entered instructions.
 */
using System;
using Model;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllInstructionStatus : bllBase
    {
        public bllInstructionStatus(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getInstructionStatus(modInstructionStatus vmodInstructionStatus, InstructionType vInstructionType)
        {
            // Both dates are compared through date(), so the range covers the whole of the first
            // and last days.
            return ZipWithSerialization(Match("InstructionDetail", vmodInstructionStatus, "NINSTRUCTIONTYPE = ? AND date(DEXECUTIONDATE) BETWEEN date(?) AND date(?)",
                (int)vInstructionType, vmodInstructionStatus.DFROMDATE, vmodInstructionStatus.DTODATE));
        }

        public modZipClass getBranchandRegion(Package vPackage)
        {
            // Package numbers count from zero: a size of 50 with package 2 skips 100 rows and
            // returns rows 101 to 150. Ordering by branch code keeps the pages consistent between
            // calls.
            return ZipQuery("SELECT b.CBRANCHCODE, b.CBRANCHNAME, b.CREGIONCODE, r.CREGIONNAME FROM Branch b LEFT JOIN Region r ON r.CREGIONCODE = b.CREGIONCODE ORDER BY b.CBRANCHCODE LIMIT ? OFFSET ?",
                vPackage.NPACKAGESIZE, vPackage.NPACKAGENO * vPackage.NPACKAGESIZE);
        }

        public modZipClass getMakerDetails()
        {
            // Only users who appear as the maker of at least one instruction are listed.
            return ZipQuery("SELECT CLOGINNAME, CUSERNAME FROM Users WHERE CLOGINNAME IN (SELECT CENTEREDBY FROM Instruction) ORDER BY CLOGINNAME");
        }
    }
}

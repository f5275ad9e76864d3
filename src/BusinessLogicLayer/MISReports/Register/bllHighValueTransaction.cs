/*
 * Lists a period's instructions whose value reaches a minimum, largest first.
 */
using System;
using Model.MISReports.Register;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.Register
{
    public class bllHighValueTransaction : bllBase
    {
        public bllHighValueTransaction(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getHighValueTxnReport(modHighValueTxnCriteria vmodHighValueTxnCriteria1)
        {
            // Rejected rows are left out. NMINVALUE binds to the ? after {0}, and since the test
            // is >=, an instruction worth 100 is kept when the minimum is 100.
            return Report(InstructionRows + " WHERE i.CSTATUS <> 'Rejected'", "DEXECUTIONDATE", vmodHighValueTxnCriteria1, "{0} AND NVALUE >= ? ORDER BY NVALUE DESC", vmodHighValueTxnCriteria1.NMINVALUE);
        }
    }
}

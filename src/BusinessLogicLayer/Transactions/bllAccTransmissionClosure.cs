using System;
using Model;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllAccTransmissionClosure : bllBase
    {
        public bllAccTransmissionClosure(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// The account closures of the period, with the account their holdings went to.
        /// </summary>
        public modZipClass getAccTransClosureDetails(modAccTransmissionClosure vmodParam)
        {
            return ZipWithSerialization(Match("InstructionDetail", vmodParam, "NINSTRUCTIONTYPE = ? AND date(DEXECUTIONDATE) BETWEEN date(?) AND date(?)",
                (int)InstructionType.AccountClosure, vmodParam.DFROMDATE, vmodParam.DTODATE));
        }
    }
}

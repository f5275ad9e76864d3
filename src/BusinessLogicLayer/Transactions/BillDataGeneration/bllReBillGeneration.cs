/*
 * Regenerates a bill date's bills. It reads the bills first, deletes them with bllBillDeletion,
 * then prepares a bill again for each deleted row's own period and client.
 * GetBillPreparationDetails releases the deleted bills' charges and recomputes them. The rows must
 * be read before deletion, since they hold the periods.
 */
using System;
using System.Data;
using Model.Settings;
using Model.Transactions.BillDataGeneration;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Transactions.BillDataGeneration
{
    public class bllReBillGeneration : bllBillPrepartion
    {
        public bllReBillGeneration(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetReBillGenerationDetails(ReBillPreparationParam vReBillPreparationParam)
        {
            return Bills(vReBillPreparationParam.DBILLDATE, vReBillPreparationParam.CCLIENTBOID);
        }

        public modZipClass SetReBillGenerationDetails(ReBillPreparationParam vParam)
        {
            DataTable dt = GetDataTable("SELECT * FROM Bill WHERE DBILLDATE = ? AND IFNULL(?, '') IN ('', CCLIENTBOID)", vParam.DBILLDATE, vParam.CCLIENTBOID);
            // With no bill of that date, nothing is deleted.
            if (dt.Rows.Count == 0)
                throw Refuse("There is no bill of " + vParam.DBILLDATE.ToString("dd-MMM-yyyy"));
            using (var oDeletion = new Utility.bllBillDeletion(_CurrentUser))
                oDeletion.SetBillProcedure(new modBillDeletion { DBILLDATE = vParam.DBILLDATE, CCLIENTBOID = vParam.CCLIENTBOID });
            string vMessage;
            // Each call repeats the bill date, so the new numbers match the old ones; each call's
            // message is discarded.
            foreach (DataRow dr in dt.Rows)
                GetBillPreparationDetails(new BillPreparationParam { DBILLDATE = vParam.DBILLDATE, DFROMDATE = (DateTime)dr["DFROMDATE"], DTODATE = (DateTime)dr["DTODATE"], CCLIENTBOID = (string)dr["CCLIENTBOID"] }, out vMessage);
            return Bills(vParam.DBILLDATE, vParam.CCLIENTBOID);
        }
    }
}

using System;
using System.Data;
using Model.Settings;
using Model.Transactions.BillDataGeneration;
using Model.User;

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

        // Bills the period of the date's bills (of the account given) again, from the masters and instructions as they are now.
        public modZipClass SetReBillGenerationDetails(ReBillPreparationParam vParam)
        {
            const string vChosen = " FROM Bill WHERE DBILLDATE = ? AND IFNULL(?, '') IN ('', CCLIENTBOID)";
            DataTable dt = GetDataTable("SELECT *" + vChosen + " ORDER BY CFINTRANSFER DESC", vParam.DBILLDATE, vParam.CCLIENTBOID);
            if (dt.Rows.Count == 0 || (string)dt.Rows[0]["CFINTRANSFER"] == "Y")
                throw Refuse("There is no bill of " + vParam.DBILLDATE.ToString("dd-MMM-yyyy") + " or one is transferred to the accounts");
            string vMessage;
            return Atomic(() =>
            {
                ExecuteNonQuery("DELETE FROM Ledger WHERE CBILLNO IN (SELECT CBILLNO" + vChosen + "); DELETE" + vChosen, vParam.DBILLDATE, vParam.CCLIENTBOID, vParam.DBILLDATE, vParam.CCLIENTBOID);
                return GetBillPreparationDetails(new BillPreparationParam { DBILLDATE = vParam.DBILLDATE, DFROMDATE = (DateTime)dt.Rows[0]["DFROMDATE"], DTODATE = (DateTime)dt.Rows[0]["DTODATE"], CCLIENTBOID = vParam.CCLIENTBOID }, out vMessage);
            });
        }
    }
}

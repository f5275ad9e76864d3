/*
 * Amends the charges of bills not yet transferred to finance, from an uploaded file, and lists
 * bills and charges for that work. Each charge change is carried up to its bill's total and to the
 * bill's Bill ledger debit.
 */
using System;
using System.Globalization;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllManualBillAmendment : bllBase
    {
        public bllManualBillAmendment(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getISINCode()
        {
            return ZipQuery("SELECT CISINCODE, CISINNAME FROM ISIN ORDER BY CISINCODE");
        }

        // The text given starts the account, ISIN or charge code.
        public modZipClass getFiterData(string vCondition, DateTime vFromDate, DateTime vToDate)
        {
            // The CTE builds the prefix pattern once; a null text becomes '%' and matches every
            // charge billed in the period.
            return ZipQuery("WITH p AS (SELECT IFNULL(?, '') || '%' v) SELECT b.*, l.DBILLDATE, i.CISINCODE FROM p, BillCharge b JOIN Bill l ON l.CBILLNO = b.CBILLNO LEFT JOIN Instruction i ON i.NINSTRUCTIONID = b.NINSTRUCTIONID "
                + "WHERE date(l.DBILLDATE) BETWEEN date(?) AND date(?) AND (b.CCLIENTBOID LIKE v OR i.CISINCODE LIKE v OR b.CCHARGECODE LIKE v)", vCondition, vFromDate, vToDate);
        }

        public modZipClass getBillDetails(modManualBillamendments vmodparam)
        {
            return ZipQuery("SELECT * FROM BillCharge WHERE CBILLNO = ?", vmodparam.CBILLNO);
        }

        // Each line a charge's NCHARGEID and amount, before GST where CSTONNET is Y.
        public string saveManualBillAmendmentDetails(string vfilename, string vCSTONNET)
        {
            string vGst = BillDataGeneration.bllBillPrepartion.Gst;
            return EachLine(vfilename, f =>
            {
                // Only a bill with CFINTRANSFER = 'N' can be amended; a charge in no such bill
                // leaves vBill null and its line is refused.
                object vBill = ExecuteScalar("SELECT CBILLNO FROM Bill WHERE CFINTRANSFER = 'N' AND CBILLNO = (SELECT CBILLNO FROM BillCharge WHERE NCHARGEID = ?)", f[0]);
                if (vBill == null)
                    throw Refuse("charge " + f[0] + " is in no bill open to amendment");
                // Worked example, if Gst were 1.18 and CSTONNET not Y: an amount of 118 is stored
                // as ROUND(118 / 1.18, 2) = 100, the bill becomes its charges' sum times 1.18, and
                // its Bill ledger line takes that bill amount as NDEBIT.
                ExecuteNonQuery("UPDATE BillCharge SET NAMOUNT = ROUND(? / " + (vCSTONNET == "Y" ? "1" : vGst) + ", 2) WHERE NCHARGEID = ?; UPDATE Bill SET NAMOUNT = ROUND((SELECT SUM(NAMOUNT) FROM BillCharge WHERE CBILLNO = ?) * "
                    + vGst + ", 2) WHERE CBILLNO = ?; UPDATE Ledger SET NDEBIT = (SELECT NAMOUNT FROM Bill WHERE CBILLNO = ?) WHERE CBILLNO = ? AND CVOUCHERTYPE = 'Bill'", double.Parse(f[1], CultureInfo.InvariantCulture), f[0], vBill, vBill, vBill, vBill);
            }) + " charges amended";
        }
    }
}

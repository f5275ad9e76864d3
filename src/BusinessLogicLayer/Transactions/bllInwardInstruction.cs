/*
 * Records the inward receipt of slips. Receipt is the shared check: it finds the slip and reads
 * its SlipRecord row. For an Add it accepts only an Unused slip not yet received; for a Modify or
 * Delete it accepts only a slip that was received and is not reconciled. Both the lookup and the
 * save go through Receipt. The save then fills in book number, received date and maker before
 * writing SlipReceipt keyed by book and slip number.
 */
using System;
using System.Data;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllInwardInstruction : bllBase
    {
        public bllInwardInstruction(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// The slip with its receipt: for an Add one not yet inwarded nor used, for a Modify or Delete one inwarded and not reconciled.
        /// </summary>
        public modZipClass getSerialDetail(long? vSLIPNO, string vSlipbookTag, Model.Settings.Action vAction, string vPerfix)
        {
            return ZipWithSerialization(Receipt(vSLIPNO, vSlipbookTag, vPerfix, vAction));
        }

        public modZipClass getSearchDetails(DateTime vStartDate, DateTime vEndDate)
        {
            // Both dates cover whole days, and the results are ordered by received date.
            return ZipQuery("SELECT * FROM SlipRecord WHERE date(DRECEIVEDDATE) BETWEEN date(?) AND date(?) ORDER BY DRECEIVEDDATE", vStartDate, vEndDate);
        }

        public string SaveInwardInstruction(modInwardInstruction vmodInwardInstruction)
        {
            DataTable dt = Receipt(vmodInwardInstruction.NSLIPNO, vmodInwardInstruction.CSLIPBOOKTAG, vmodInwardInstruction.CPREFIX, vmodInwardInstruction.Action);
            // !(x > 0) is also true for a null count, so null, zero and negative counts are all
            // refused except on Delete.
            if (!(vmodInwardInstruction.NINSTRUCTIONS > 0) && vmodInwardInstruction.Action != Model.Settings.Action.Delete)
                throw Refuse("The number of instructions on the slip is required");
            // The book number is taken from the slip record, so the key matches the stored slip
            // rather than anything the caller sent.
            vmodInwardInstruction.NBOOKNO = (long)dt.Rows[0]["NBOOKNO"];
            // A received date the caller gives is kept; only a missing one becomes now.
            vmodInwardInstruction.DRECEIVEDDATE = vmodInwardInstruction.DRECEIVEDDATE ?? DateTime.Now;
            vmodInwardInstruction.CENTEREDBY = _CurrentUser.LoginName;
            return SaveRecord("SlipReceipt", "NBOOKNO, NSLIPNO", vmodInwardInstruction, vmodInwardInstruction.Action);
        }

        private DataTable Receipt(long? vSlipNo, string vTag, string vPrefix, Model.Settings.Action vAction)
        {
            string vStatus;
            DataRow d = Slip(vSlipNo, vTag, vPrefix, out vStatus).Rows[0];
            // The record is read by the slip's book and the caller's slip number, and its first
            // row is used for the checks.
            DataTable dt = GetDataTable("SELECT * FROM SlipRecord WHERE NBOOKNO = ? AND NSLIPNO = ?", d["NBOOKNO"], vSlipNo);
            DataRow r = dt.Rows[0];
            // For an Add, a used slip reads "Slip A12 is used", while an unused slip that has
            // already been received reads "already inwarded".
            if (vAction == Model.Settings.Action.Add && (vStatus != "Unused" || !(r["DRECEIVEDDATE"] is DBNull)))
                throw Refuse("Slip " + vPrefix + vSlipNo + " is " + (vStatus != "Unused" ? vStatus.ToLower() : "already inwarded"));
            // Modify and Delete need a received date and a CRECONCILED other than "Y".
            if (vAction != Model.Settings.Action.Add && (r["DRECEIVEDDATE"] is DBNull || (string)r["CRECONCILED"] == "Y"))
                throw Refuse("Slip " + vPrefix + vSlipNo + " is not inwarded or is reconciled");
            return dt;
        }
    }
}

/*
 * Lists demat requests by status, entry day and form, and approves uploaded request numbers. The
 * remat subclass reuses Requests and Approve but passes no dispatch date. Approve runs all lines
 * inside Atomic. It changes each found request from Entered to Verified and, when a dispatch date
 * is given, records an outward document for each request.
 */
using System;
using System.Linq;
using Model;
using Model.Settings;
using Model.Transactions.Demat;
using Model.User;

namespace BusinessLogicLayer.Transactions.Demat
{
    public class bllDematVerifyUnverifyReject : bllBase
    {
        public bllDematVerifyUnverifyReject(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getDematApprovalDetails(string vDpStatus, DateTime vEntryDate, FormType vReport)
        {
            return Requests(InstructionType.Demat, vDpStatus, vEntryDate, vReport);
        }

        public string SetDematApproval(DateTime vDispatchDate, string vFileName, FormType vReport)
        {
            return Approve(InstructionType.Demat, vFileName, vReport, vDispatchDate);
        }

        protected modZipClass Requests(InstructionType vType, string vStatus, DateTime vEntryDate, FormType vForm)
        {
            // The LIKE yields 1 for an ISIN starting INF and 0 otherwise, so the form's integer
            // value picks one side. A null ISIN matches neither.
            return ZipWithSerialization(Match("InstructionDetail", null, "NINSTRUCTIONTYPE = ? AND CSTATUS = ? AND date(DENTRYDATE) = date(?) AND (CISINCODE LIKE 'INF%') = ?", (int)vType, vStatus, vEntryDate, (int)vForm));
        }

        /// <summary>
        /// Approves (verifies) the entered requests of the form whose numbers an uploaded file lists, one a line; a dispatch date enters
        /// each request's dispatch to the registrar in the document register.
        /// </summary>
        protected string Approve(InstructionType vType, string vFileName, FormType vForm, DateTime? vDispatchDate)
        {
            int vCount = Atomic(() => ReadUpload(vFileName).Sum(f =>
            {
                // Only requests that Request finds for a Modify on that form qualify; finding none
                // refuses the line.
                var dt = Request(vType, f[0], "Modify", (int)vForm);
                if (dt.Rows.Count == 0)
                    throw Refuse("There is no entered " + vType.ToString().ToLower() + " request " + f[0] + " on a " + vForm + " form");
                SetInstructionStatus((long)dt.Rows[0]["NINSTRUCTIONID"], "Entered", "Verified");
                if (vDispatchDate != null)
                    WriteRecord("DocumentRegister", new { CDIRECTION = "Outward", DENTRYDATE = vDispatchDate, CCLIENTBOID = dt.Rows[0]["CCLIENTBOID"], CREFERENCENO = f[0], CREMARKS = vType + " request", CENTEREDBY = _CurrentUser.LoginName });
                // Each line counts 1, whatever SetInstructionStatus returns.
                return 1;
            }));
            return vCount + " " + vType.ToString().ToLower() + " requests approved";
        }
    }
}

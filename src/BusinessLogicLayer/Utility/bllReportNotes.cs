/*
 * Lists report notes and saves a list of them, one ReportNote row per report name.
 */
using System;
using System.Collections.Generic;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllReportNotes : bllBase
    {
        public bllReportNotes(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getReportsNotes()
        {
            return ZipQuery("SELECT * FROM ReportNote ORDER BY CREPORTNAME");
        }

        public string UpdateReportNotes(List<modReportNotes> vmodReportNotes)
        {
            // Every note is checked before any is written, so one without a report name stops the
            // whole list.
            if (vmodReportNotes.Exists(n => string.IsNullOrWhiteSpace(n.CREPORTNAME)))
                throw Refuse("Each note names its report");
            // Each note is inserted in place of a row with its key, and its empty text fields are
            // left out.
            vmodReportNotes.ForEach(vNote => WriteRecord("ReportNote", vNote));
            return vmodReportNotes.Count + " report notes saved";
        }
    }
}

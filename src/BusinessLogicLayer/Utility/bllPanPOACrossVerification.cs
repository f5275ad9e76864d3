using System;
using Model.Settings;
using Model.User;
using System.IO;
using System.Linq;

namespace BusinessLogicLayer.Utility
{
    public class bllPanPOACrossVerification : bllBase
    {
        public bllPanPOACrossVerification(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getDetails(string vdatetype, DateTime vFromDate, DateTime vToDate, string vLDFirmNumber, ReportName vreportName, string vcLDConnectString)
        {
            // The accounts whose date (the client master's column named) is in the range, where DP and LD disagree on the PAN or on the POA.
            if (!(vdatetype ?? "").StartsWith("D") || !Columns("ClientMaster").Contains(vdatetype))
                throw Refuse("The client master has no date " + vdatetype);
            AttachLD(vcLDConnectString);
            return ZipQuery("SELECT * FROM (SELECT c.CCLIENTBOID, c.CCLIENTNAME, c.CLDCODE, c.CPAN, a.CPAN AS CLDPAN, CASE WHEN EXISTS (SELECT 1 FROM ClientPOA p WHERE p.CCLIENTBOID = c.CCLIENTBOID) THEN 'Y' ELSE 'N' END AS CPOA, "
                + "a.CPOA AS CLDPOA FROM ClientMaster c JOIN LD.Account a ON a.CFIRMNUMBER = ? AND a.CACCOUNTCODE = c.CLDCODE WHERE c." + vdatetype + " >= ? AND c." + vdatetype + " < ?) WHERE "
                + (vreportName == ReportName.POA ? "CPOA <> IFNULL(CLDPOA, 'N')" : "IFNULL(CPAN, '') <> IFNULL(CLDPAN, '')"), vLDFirmNumber, vFromDate.Date, vToDate.Date.AddDays(1));
        }

        public string savePOADetails(string vldFirmNumber, string vFileName)
        {
            // The uploaded file has a line an LD account: its code, a comma and Y or N, whether it holds a POA.
            AttachLD(null);
            return File.ReadAllLines(_CurrentUser.DBFileDirectory + vFileName).Where(l => l.Contains(",")).Select(l => l.Split(',')).Sum(l => ExecuteNonQuery(
                "UPDATE LD.Account SET CPOA = ? WHERE CFIRMNUMBER = ? AND CACCOUNTCODE = ?", l[1].Trim(), vldFirmNumber, l[0].Trim())) + " LD accounts updated";
        }
    }
}

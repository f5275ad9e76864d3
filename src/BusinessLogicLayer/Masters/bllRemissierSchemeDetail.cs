/*
 * Maintains remissier scheme rows per scheme and fees code. It reads them all, by default flag or
 * by fees code. A save validates, writes, may set the default, returns the scheme's rows and puts
 * a message in the out parameter.
 */
using System;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllRemissierSchemeDetail : bllBase
    {
        public bllRemissierSchemeDetail(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getRemissierSchemeDetail()
        {
            return ZipQuery("SELECT * FROM RemissierScheme ORDER BY CSCHEMECODE, CFEESCODE");
        }

        public modZipClass getDefaultRemissierSchemeDetail()
        {
            return ZipQuery("SELECT * FROM RemissierScheme WHERE CDEFAULT = 'Y'");
        }

        public modZipClass getRemissierChargesDetail(string vFeesCode)
        {
            return ZipQuery("SELECT * FROM RemissierScheme WHERE CFEESCODE = ?", vFeesCode);
        }

        public modZipClass setRemissierSchemeDetail(modRemissierSchemeDetail vmodRemissierSchemeDetail, out string vReturn)
        {
            // Both bounds are inclusive, so 0 and 100 pass and 100.5 fails; the negated form also
            // refuses a value for which the comparisons are false.
            if (string.IsNullOrWhiteSpace(vmodRemissierSchemeDetail.CSCHEMECODE) || string.IsNullOrWhiteSpace(vmodRemissierSchemeDetail.CFEESCODE) || !(vmodRemissierSchemeDetail.NSHAREPERCENT >= 0 && vmodRemissierSchemeDetail.NSHAREPERCENT <= 100))
                throw Refuse("A scheme code, a fees code and a share from 0 to 100 percent are required");
            WriteRecord("RemissierScheme", vmodRemissierSchemeDetail);
            // The default is set by scheme code, so if scheme S1 has rows for fees codes F1 and
            // F2, both become Y and every other scheme's rows become N.
            if (vmodRemissierSchemeDetail.CDEFAULT == "Y")
                ExecuteNonQuery("UPDATE RemissierScheme SET CDEFAULT = CASE WHEN CSCHEMECODE = ? THEN 'Y' ELSE 'N' END", vmodRemissierSchemeDetail.CSCHEMECODE);
            vReturn = "Scheme " + vmodRemissierSchemeDetail.CSCHEMECODE + " saved successfully";
            return ZipQuery("SELECT * FROM RemissierScheme WHERE CSCHEMECODE = ?", vmodRemissierSchemeDetail.CSCHEMECODE);
        }
    }
}

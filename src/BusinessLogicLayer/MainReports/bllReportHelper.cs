/*
 * Writes the current user's DP logo to the download path as a jpg named Logo, and refuses when
 * none is stored.
 */
using System;
using Model.User;
using System.IO;

namespace BusinessLogicLayer.MainReports
{
    public class bllReportHelper : bllBase
    {
        public bllReportHelper(modUsers vUser)
            : base(vUser)
        {
        }

        public void getLogo()
        {
            // The as byte[] cast turns a null or non-blob value into null for the check below.
            byte[] vLogo = ExecuteScalar("SELECT PLOGO FROM Company WHERE CDPID = ?", _CurrentUser.DPID) as byte[];
            if (vLogo == null)
                throw Refuse("No logo is set for DP " + _CurrentUser.DPID);
            File.WriteAllBytes(getDownloadPath("Logo", "jpg"), vLogo);
        }
    }
}

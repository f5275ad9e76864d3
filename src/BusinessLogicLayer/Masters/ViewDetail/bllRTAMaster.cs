/*
 * Searches the RTA master by criteria and lists the ISINs of one RTA code.
 */
using System;
using System.Data;
using Model.Masters.ViewDetails;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.ViewDetail
{
    public class bllRTAMaster : bllBase
    {
        public bllRTAMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAllRTADetail(modRTAMaster vmodRTAMaster)
        {
            return ZipWithSerialization(Match("RTA", vmodRTAMaster));
        }

        public DataTable getRTADetail(modRTAMaster vmodRTAMaster)
        {
            // Returns the ISIN rows that carry this RTA code, not the RTA row itself.
            return GetDataTable("SELECT * FROM ISIN WHERE CRTACODE = ?", vmodRTAMaster.CRTACODE);
        }
    }
}

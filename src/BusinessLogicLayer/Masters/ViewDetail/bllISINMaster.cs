/*
 * Searches the ISIN master by criteria, or reads one ISIN by its code.
 */
using System;
using Model.Masters.ViewDetails;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.ViewDetail
{
    public class bllISINMaster : bllBase
    {
        public bllISINMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAllIsinDetail(modISINMaster vmodISINMaster)
        {
            return ZipWithSerialization(Match("ISIN", vmodISINMaster));
        }

        public modISINMaster getIsinDetail(modISINMaster vmodISINMaster)
        {
            // The first argument is the message used when no ISIN has that code.
            return GetRecord<modISINMaster>("ISIN " + vmodISINMaster.CISINCODE + " does not exist", "SELECT * FROM ISIN WHERE CISINCODE = ?", vmodISINMaster.CISINCODE);
        }
    }
}

/*
 * Reads the ISIN table, either as a list built by Match from the filled fields of the given model
 * and serialized, or as the single row for one ISIN code.
 */
using System;
using Model.Files;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllCDSLISINMasterDetails : bllBase
    {
        public bllCDSLISINMasterDetails(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAllCDSLIsinDetail(modCDSLISINMaster vmodCDSLISINMaster)
        {
            return ZipWithSerialization(Match("ISIN", vmodCDSLISINMaster));
        }

        public modCDSLISINMaster getCDSLIsinDetail(modCDSLISINMaster vmodCDSLISINMaster)
        {
            // The first argument is the message used when no row has that code.
            return GetRecord<modCDSLISINMaster>("ISIN " + vmodCDSLISINMaster.CISINCODE + " does not exist", "SELECT * FROM ISIN WHERE CISINCODE = ?", vmodCDSLISINMaster.CISINCODE);
        }
    }
}

/*
 * Reads and saves document register entries through the inherited inward/outward logic. A save
 * always stamps the entry Outward, after checking its courier and any inward entry it refers to.
 */
using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllInwardOutwardRegister : bllInwardOutward
    {
        public bllInwardOutwardRegister(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// The register's entries of both directions that match the criteria, of the period given unless all are asked for.
        /// </summary>
        public modZipClass getInwardOutwardRegister(modInwardOutwardRegister vmodInwardOutward, bool vIsAll)
        {
            // vIsAll fills the first ?, so true skips the period test and both dates only fill the
            // other two placeholders.
            return ZipWithSerialization(Match("DocumentRegister", vmodInwardOutward, "(? OR date(DENTRYDATE) BETWEEN date(?) AND date(?))", vIsAll, vmodInwardOutward.DFROMDATE, vmodInwardOutward.DTODATE));
        }

        public string SaveInwardOutwardRegister(modInwardOutwardRegister vmodInwardOutward)
        {
            // A given NINWARDNO must name an Inward entry; a missing entry gives null, which is
            // not equal to Inward, and is refused.
            if (vmodInwardOutward.NINWARDNO != null && !Equals(ExecuteScalar("SELECT CDIRECTION FROM DocumentRegister WHERE NENTRYNO = ?", vmodInwardOutward.NINWARDNO), "Inward"))
                throw Refuse("There is no inward entry " + vmodInwardOutward.NINWARDNO);
            Require("Courier", "CCOURIERCODE", vmodInwardOutward.CCOURIERCODE);
            vmodInwardOutward.CDIRECTION = "Outward";
            return SaveEntry(vmodInwardOutward);
        }
    }
}

/*
 * Looks up clients by the fields of a filter model, by PAN or LD code, or to get the fees code of
 * one BOID.
 */
using System;
using Model;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllClientInformation : bllBase
    {
        public bllClientInformation(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetclientInfo(modClientInformation vmodClientInformation, Package vPk)
        {
            return ZipWithSerialization(Match("ClientMaster", vmodClientInformation));
        }

        public modZipClass getBOIDByLDcodePAN(string vPANLdCode, string vflag)
        {
            // PAN in any letter case searches CPAN; any other flag, null included, searches
            // CLDCODE. Only the column name enters the SQL text, and the value stays a parameter.
            return ZipQuery("SELECT CCLIENTBOID, CCLIENTNAME, CPAN, CLDCODE FROM ClientMaster WHERE " + (string.Equals(vflag, "PAN", StringComparison.OrdinalIgnoreCase) ? "CPAN" : "CLDCODE") + " = ?", vPANLdCode);
        }

        public modZipClass getFeesCode(string vBOID)
        {
            return ZipQuery("SELECT CCLIENTBOID, CFEESCODE FROM ClientMaster WHERE CCLIENTBOID = ?", vBOID);
        }
    }
}

/*
 * Handles lookup rows grouped by the member names of the Lookuptype enum. It reads a type's rows
 * in code order, saves a row only under a type the enum defines, and gives the next numeric code
 * for the document and courier status types.
 */
using System;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.StaticData
{
    public class bllLookupDetails : bllBase
    {
        public bllLookupDetails(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getLookupDetails(Lookuptype vLookuptype)
        {
            return ZipQuery("SELECT * FROM Lookup WHERE CLOOKUPTYPE = ? ORDER BY CCODE", vLookuptype.ToString());
        }

        public string SaveLookupDetails(modLookupDetailsParam vmodLookupDetailsParam)
        {
            // The type must match an enum member name exactly, letter case included; a null type
            // is tested as empty and refused.
            if (!Enum.IsDefined(typeof(Lookuptype), vmodLookupDetailsParam.CLOOKUPTYPE ?? ""))
                throw Refuse("There is no lookup type " + vmodLookupDetailsParam.CLOOKUPTYPE);
            return SaveRecord("Lookup", "CLOOKUPTYPE, CCODE", vmodLookupDetailsParam, vmodLookupDetailsParam.Action, "CDESCRIPTION");
        }

        public int getDocumentCode()
        {
            return NextCode(Lookuptype.Document);
        }

        public int getStatusID()
        {
            return NextCode(Lookuptype.CourierStatus);
        }

        /// <summary>
        /// The number that a new code of the lookup type takes.
        /// </summary>
        private int NextCode(Lookuptype vLookuptype)
        {
            // Codes 1, 2 and 7 give 8; with no rows IFNULL yields 0, so the result is 1.
            return Convert.ToInt32(ExecuteScalar("SELECT IFNULL(MAX(CAST(CCODE AS INTEGER)), 0) + 1 FROM Lookup WHERE CLOOKUPTYPE = ?", vLookuptype.ToString()));
        }
    }
}

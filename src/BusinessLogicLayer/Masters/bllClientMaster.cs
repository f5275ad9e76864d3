/*
 * Searches, exports and saves client rows while keeping the scanned signature out of most reads:
 * column lists from ColumnsWithoutSignature leave out PSIGNATURE unless the caller asks for it. A
 * save checks the BOID format first, then calls Require on the branch, family, subfamily and
 * remissier codes.
 */
using System;
using Model.Masters;
using Model.Settings;
using Model.User;
using System.Linq;

namespace BusinessLogicLayer.Masters
{
    public class bllClientMaster : bllBase
    {
        public bllClientMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetClientMaster(int vcurrentRow, string vconditionField, string vconditionString, string vcondotionValue, bool viewSignature, bool vonlyBoid)
        {
            // The BOID-only flag wins: both flags true gives CCLIENTBOID alone, only viewSignature
            // gives every column, and neither gives every column except PSIGNATURE.
            return Search("ClientMaster", vcurrentRow, vconditionField, vconditionString, vcondotionValue, vonlyBoid ? "CCLIENTBOID" : viewSignature ? "*" : ColumnsWithoutSignature());
        }

        public modZipClass getExcel(string vclientBOID)
        {
            return ZipWithSerialization(WriteCsv(GetDataTable("SELECT " + ColumnsWithoutSignature() + " FROM ClientMaster WHERE CCLIENTBOID = ?", vclientBOID)));
        }

        public string ConfigurationClientMaster(modClientMaster vclientMaster)
        {
            // Deletes skip the format check. Otherwise a null BOID is tested as empty and refused,
            // as are 1234 and a sixteen-character value containing a letter.
            if (vclientMaster.Action != Model.Settings.Action.Delete && !System.Text.RegularExpressions.Regex.IsMatch(vclientMaster.CCLIENTBOID ?? "", "^[0-9]{16}$"))
                throw Refuse("A BOID has 16 digits");
            Require("Branch", "CBRANCHCODE", vclientMaster.CBRANCHCODE);
            Require("Family", "CFAMILYCODE", vclientMaster.CFAMILYCODE);
            Require("SubFamily", "CSUBFAMILYCODE", vclientMaster.CSUBFAMILYCODE);
            Require("Remissier", "CREMISSIERCODE", vclientMaster.CREMISSIERCODE);
            return SaveRecord("ClientMaster", "CCLIENTBOID", vclientMaster, vclientMaster.Action, "CCLIENTNAME", "CBRANCHCODE");
        }

        public modZipClass getSearchClient(string vConditionfield, string vConditionvalue)
        {
            // Always starts at row 0 and always matches with LIKE.
            return Search("ClientMaster", 0, vConditionfield, "LIKE", vConditionvalue, "CCLIENTBOID, CCLIENTNAME, CPAN, CBRANCHCODE, CACCOUNTSTATUS");
        }

        public modZipClass getCBOComOperList()
        {
            return ZipQuery("SELECT * FROM Lookup WHERE CLOOKUPTYPE IN ('Communication', 'ModeOfOperation')");
        }

        private string ColumnsWithoutSignature()
        {
            return string.Join(", ", Columns("ClientMaster").Where(c => c != "PSIGNATURE"));
        }
    }
}

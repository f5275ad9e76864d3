/*
 * Lets each login pick which ClientMaster columns to show and stores the picks in ClientQueryField
 * under that login. It then lists clients over only the picked columns, either as a table or as
 * CSV. Field names are checked against the table's columns before they are stored or used as a
 * filter, since both the picked fields and the condition field are joined into the SQL text.
 */
using System;
using System.Collections.Generic;
using Model.Masters.SetupAccounts.BoAccounts;
using Model.Settings;
using Model.User;
using System.Data;
using System.Linq;

namespace BusinessLogicLayer.Masters.SetupAccounts.BoAccounts
{
    public class bllClientQuery : bllBase
    {
        public bllClientQuery(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getFieldName()
        {
            return ZipQuery("SELECT p.name AS CFIELDNAME, IFNULL(q.CSELECTED, 'N') AS CSELECTED FROM pragma_table_info('ClientMaster') p "
                + "LEFT JOIN ClientQueryField q ON q.CFIELDNAME = p.name AND q.CLOGINNAME = ? WHERE p.name <> 'PSIGNATURE'", _CurrentUser.LoginName);
        }

        public string UpdateFieldCQ(List<modClientQuery> vmyList)
        {
            HashSet<string> vColumns = Columns("ClientMaster");
            // Every name is checked before anything is deleted, so one unknown field leaves the
            // saved choices untouched; a null name is compared as an empty string.
            modClientQuery vUnknown = vmyList.FirstOrDefault(f => !vColumns.Contains(f.CFIELDNAME ?? ""));
            if (vUnknown != null)
                throw Refuse("The client master has no field " + vUnknown.CFIELDNAME);
            // The user's earlier choices are replaced as a whole, delete then one insert per
            // field, so the list must hold every field the user wants recorded.
            ExecuteNonQuery("DELETE FROM ClientQueryField WHERE CLOGINNAME = ?", _CurrentUser.LoginName);
            vmyList.ForEach(f => ExecuteNonQuery("INSERT INTO ClientQueryField VALUES (?, ?, ?)", _CurrentUser.LoginName, f.CFIELDNAME, f.CSELECTED));
            return vmyList.Count + " fields saved";
        }

        public modZipClass getFilteredData(modClientQueryparam vlstParams)
        {
            return ZipWithSerialization(Query(vlstParams));
        }

        public modZipClass getClientListData(modClientQueryparam vlstParams)
        {
            return ZipWithSerialization(WriteCsv(Query(vlstParams)));
        }

        /// <summary>
        /// The clients whose condition field starts with the value given, in the fields the user chose.
        /// </summary>
        private DataTable Query(modClientQueryparam vParams)
        {
            // Joins the selected field names with commas, e.g. CCLIENTBOID and CCLIENTNAME become
            // 'CCLIENTBOID, CCLIENTNAME'; no selection gives an empty string and is refused.
            string vFields = string.Join(", ", GetDataTable("SELECT CFIELDNAME FROM ClientQueryField WHERE CLOGINNAME = ? AND CSELECTED = 'Y'", _CurrentUser.LoginName).Rows.Cast<DataRow>().Select(r => r[0]));
            if (vFields == "")
                throw Refuse("Choose the fields to show first");
            if (string.IsNullOrWhiteSpace(vParams.CCONDITIONFIELD))
                return GetDataTable("SELECT " + vFields + " FROM ClientMaster");
            if (!Columns("ClientMaster").Contains(vParams.CCONDITIONFIELD))
                throw Refuse("The client master has no field " + vParams.CCONDITIONFIELD);
            // The value is matched as a prefix: 'AB' becomes the pattern 'AB%'.
            return GetDataTable("SELECT " + vFields + " FROM ClientMaster WHERE " + vParams.CCONDITIONFIELD + " LIKE ?", vParams.CCONDITIONVALUE + "%");
        }
    }
}

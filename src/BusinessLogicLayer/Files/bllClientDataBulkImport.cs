/*
 * Updates chosen client master fields from an uploaded file. It drops every column except the BOID
 * and the flagged field names, passes each account to ClientStatus, and stores the remaining
 * columns through StoreRows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Model.Files;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllClientDataBulkImport : bllBase
    {
        public bllClientDataBulkImport(modUsers vUser)
            : base(vUser)
        {
        }

        public string ImportClientData(List<modBulkImportFlag> vlistmodBulkImportFlag1, string vOption1)
        {
            // vOption1: the uploaded file of accounts headed by its ClientMaster columns; only the fields flagged are taken.
            DataTable dt = ReadTable(vOption1, "ClientMaster");
            // ToList copies the matching columns first, because removing from dt.Columns while
            // enumerating it would throw.
            foreach (DataColumn c in dt.Columns.Cast<DataColumn>().Where(c => c.ColumnName != "CCLIENTBOID" && !vlistmodBulkImportFlag1.Any(f => f.CFIELDNAME == c.ColumnName)).ToList())
                dt.Columns.Remove(c);
            // Fewer than two columns means only CCLIENTBOID is left, for example when no flagged
            // name matches a header of the file.
            if (dt.Columns.Count < 2)
                throw Refuse("Flag the fields of the file to import");
            foreach (DataRow dr in dt.Rows)
                ClientStatus(Convert.ToString(dr["CCLIENTBOID"]));
            return StoreRows(dt, vOption1).Rows.Count + " accounts updated";
        }
    }
}

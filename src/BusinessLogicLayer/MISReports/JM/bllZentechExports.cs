/*
 * Exports holdings with client, PAN, ISIN, balance, rate and value columns as a CSV file.
 * ReportRows fills the table from HoldingRows, WriteCsv writes it, and ZipWithSerialization zips
 * what WriteCsv returns.
 */
using System;
using Model.MISReports.JM;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports.JM
{
    public class bllZentechExports : bllBase
    {
        public bllZentechExports(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// No date column is passed, and rows come ordered by account, then by ISIN.
        /// </summary>
        public modZipClass getZentechExports(modZentechExportsPara vVmodZentechExportsPara)
        {
            // The holdings as a file for the client to fetch; answers its name.
            return ZipWithSerialization(WriteCsv(ReportRows(HoldingRows, null, vVmodZentechExportsPara, "SELECT CCLIENTBOID, CCLIENTNAME, CPAN, CISINCODE, CISINNAME, NFREEBALANCE, NPLEDGEBALANCE, NLOCKINBALANCE, NRATE, NVALUE "
                + "FROM ({0}) ORDER BY CCLIENTBOID, CISINCODE")));
        }
    }
}

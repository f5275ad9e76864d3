/*
 * Fetches an account's transaction statuses for a date range from the service at the
 * EDISServiceURL setting and turns its comma-separated reply into a table for the screen.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Net;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class blleDISTransactionStatus : bllBase
    {
        public blleDISTransactionStatus(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass geteDISTransactionStatus(modEDISTransactionStatusParam vParam)
        {
            ClientStatus(vParam.CCLIENTBOID);
            // Both dates go into the query string as yyyy-MM-dd, and the reply is split on newline
            // characters only.
            string[] vLines = new WebClient().DownloadString(ConfigurationManager.AppSettings["EDISServiceURL"] + "status?boid=" + vParam.CCLIENTBOID + "&from=" + vParam.DFROMDATE.ToString("yyyy-MM-dd")
                + "&to=" + vParam.DTODATE.ToString("yyyy-MM-dd")).Split('\n');
            DataTable dt = new DataTable();
            // The first line of the reply supplies the column names.
            foreach (string vColumn in vLines[0].Split(','))
                dt.Columns.Add(vColumn);
            // Each later line becomes a row; a line with more fields than the header makes
            // Rows.Add throw, and a trailing empty line becomes a row with an empty first value.
            foreach (string vLine in vLines.Skip(1))
                dt.Rows.Add(vLine.Split(','));
            return ZipWithSerialization(dt);
        }
    }
}

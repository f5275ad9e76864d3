/*
 * Finds accounts that share a mobile number, email id or PAN with another account. Each of the
 * three public methods passes one column name to Duplicates, which builds the query and hands it
 * to Report with no date column.
 */
using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllClientDuplicationValues : bllBase
    {
        public bllClientDuplicationValues(modUsers vUser)
            : base(vUser)
        {
        }

        /// <summary>
        /// Accounts that share their value in a column of the client master with another account.
        /// </summary>
        private modZipClass Duplicates(string vColumn, modClientDuplicationValues vCriteria)
        {
            // The column name is pasted into the SQL, so it must be a ClientMaster column. Null
            // and empty values are skipped, and d.CCLIENTBOID <> c.CCLIENTBOID stops an account
            // from matching itself. For example, two accounts with the same PAN both appear, while
            // an account with a unique PAN does not.
            return Report("SELECT CCLIENTBOID, CCLIENTNAME, CBRANCHCODE, CACCOUNTSTATUS, " + vColumn + " AS CVALUE FROM ClientMaster c WHERE IFNULL(" + vColumn + ", '') <> '' "
                + "AND EXISTS (SELECT 1 FROM ClientMaster d WHERE d." + vColumn + " = c." + vColumn + " AND d.CCLIENTBOID <> c.CCLIENTBOID)", null, vCriteria, "{0} ORDER BY CVALUE, CCLIENTBOID");
        }

        public modZipClass getClientDuplicationValuesDetails(modClientDuplicationValues vmodClientDuplicationValuesParam)
        {
            // Only CMOBILENO, CEMAILID and CPAN are passed in by the methods here.
            return Duplicates("CMOBILENO", vmodClientDuplicationValuesParam);
        }

        public modZipClass getClientDuplicationEmailDetails(modClientDuplicationValues vmodClientDuplicationValuesParam)
        {
            return Duplicates("CEMAILID", vmodClientDuplicationValuesParam);
        }

        public modZipClass getClientDuplicationPanNoDetails(modClientDuplicationValues vmodClientDuplicationValuesParam)
        {
            return Duplicates("CPAN", vmodClientDuplicationValuesParam);
        }
    }
}

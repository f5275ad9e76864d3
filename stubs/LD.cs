// Stand-in for LD, the separate accounting system that the financial transfer and the LD demat operations read and write:
// its own SQLite database, named by the setting LDDataString (a connection string that a caller passes is not used).
// It holds LD's firms, their accounts, the vouchers posted to them, their demat holdings and their outward deliveries.
using System.Configuration;
using Mono.Data.Sqlite;

namespace BusinessLogicLayer
{
    public partial class bllBase
    {
        /// <summary>
        /// Attaches LD's database to this connection under the name LD, making its tables where they are missing.
        /// </summary>
        protected void AttachLD(string vLDConnection)
        {
            ExecuteNonQuery("ATTACH DATABASE ? AS LD", new SqliteConnectionStringBuilder(ConfigurationManager.AppSettings["LDDataString"]).DataSource);
            ExecuteNonQuery("CREATE TABLE IF NOT EXISTS LD.Firm (CFIRMNUMBER TEXT PRIMARY KEY, CFIRMNAME TEXT);"
                + "CREATE TABLE IF NOT EXISTS LD.Account (CFIRMNUMBER TEXT, CACCOUNTCODE TEXT, CACCOUNTNAME TEXT, CPAN TEXT, CPOA TEXT DEFAULT 'N', PRIMARY KEY (CFIRMNUMBER, CACCOUNTCODE));"
                + "CREATE TABLE IF NOT EXISTS LD.Voucher (NID INTEGER PRIMARY KEY, CFIRMNUMBER TEXT, DVOUCHERDATE DATETIME, CACCOUNTCODE TEXT, NDEBIT DOUBLE, NCREDIT DOUBLE, CNARRATION TEXT);"
                + "CREATE TABLE IF NOT EXISTS LD.Demat (CFIRMNUMBER TEXT, CACCOUNTCODE TEXT, CISINCODE TEXT, NQUANTITY DOUBLE, DUPDATEDON DATETIME, PRIMARY KEY (CFIRMNUMBER, CACCOUNTCODE, CISINCODE));"
                + "CREATE TABLE IF NOT EXISTS LD.Outward (CFIRMNUMBER TEXT, CACCOUNTCODE TEXT, CISINCODE TEXT, NQUANTITY DOUBLE, DOUTWARDDATE DATETIME, CRESTRICTED TEXT DEFAULT 'N');");
        }
    }
}

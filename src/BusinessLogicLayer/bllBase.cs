using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Transactions;
using Ionic.Zlib;
using Model;
using Model.Settings;
using Model.Transactions;
using Model.User;
using Mono.Data.Sqlite;

namespace BusinessLogicLayer
{
    /// <summary>
    /// Base of every business class: the user of the call and the database named by its DataString.
    /// </summary>
    public partial class bllBase : IDisposable
    {
        private static readonly HashSet<string> _SchemaApplied = new HashSet<string>();
        protected modUsers _CurrentUser;
        private SqliteConnection _Connection;

        public bllBase(modUsers vUser)
        {
            _CurrentUser = vUser;
        }

        /// <summary>
        /// Rows of a query; the values fill its ? parameters in order.
        /// </summary>
        protected DataTable GetDataTable(string vQuery, params object[] vValues)
        {
            using (SqliteCommand oCommand = Command(vQuery, vValues))
            using (IDataReader oReader = oCommand.ExecuteReader())
            {
                // Filled row by row: DataTable.Load would add the keys of the tables read, which a join's rows repeat.
                DataTable dt = new DataTable();
                for (int i = 0; i < oReader.FieldCount; i++)
                    dt.Columns.Add(oReader.GetName(i), oReader.GetFieldType(i));
                object[] vRow = new object[oReader.FieldCount];
                while (oReader.Read())
                {
                    oReader.GetValues(vRow);
                    dt.Rows.Add(vRow);
                }
                return dt;
            }
        }

        protected int ExecuteNonQuery(string vQuery, params object[] vValues)
        {
            using (SqliteCommand oCommand = Command(vQuery, vValues))
                return oCommand.ExecuteNonQuery();
        }

        protected object ExecuteScalar(string vQuery, params object[] vValues)
        {
            using (SqliteCommand oCommand = Command(vQuery, vValues))
                return oCommand.ExecuteScalar();
        }

        /// <summary>
        /// A query's rows as the client reads them: serialized and zipped.
        /// </summary>
        protected modZipClass ZipQuery(string vQuery, params object[] vValues)
        {
            return ZipWithSerialization(GetDataTable(vQuery, vValues));
        }

        /// <summary>
        /// A query's rows as records whose property names are its columns.
        /// </summary>
        protected List<T> GetList<T>(string vQuery, params object[] vValues) where T : new()
        {
            return Records<T>(GetDataTable(vQuery, vValues));
        }

        /// <summary>
        /// Rows as records whose property names are their columns.
        /// </summary>
        protected static List<T> Records<T>(DataTable dt) where T : new()
        {
            List<T> vList = new List<T>();
            foreach (DataRow dr in dt.Rows)
            {
                T vRecord = new T();
                foreach (PropertyInfo p in typeof(T).GetProperties().Where(p => dr.Table.Columns.Contains(p.Name) && !(dr[p.Name] is DBNull)))
                {
                    Type vType = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                    p.SetValue(vRecord, vType.IsEnum ? Enum.ToObject(vType, dr[p.Name]) : Convert.ChangeType(dr[p.Name], vType), null);
                }
                vList.Add(vRecord);
            }
            return vList;
        }

        /// <summary>
        /// The one record a query finds; none is refused with the message given.
        /// </summary>
        protected T GetRecord<T>(string vMissing, string vQuery, params object[] vValues) where T : new()
        {
            T vRecord = GetList<T>(vQuery, vValues).FirstOrDefault();
            if (vRecord == null)
                throw Refuse(vMissing);
            return vRecord;
        }

        /// <summary>
        /// The fees codes (tariffs) with their descriptions, as every charges screen lists them.
        /// </summary>
        protected modZipClass FeesCodes()
        {
            return ZipQuery("SELECT CFEESCODE, CFEESDESCRIPTION FROM FeesCode ORDER BY CFEESCODE");
        }

        /// <summary>
        /// The account status of a BOID that the client master holds; an unknown BOID is refused.
        /// </summary>
        protected string ClientStatus(string vBOID)
        {
            object vStatus = ExecuteScalar("SELECT IFNULL(CACCOUNTSTATUS, '') FROM ClientMaster WHERE CCLIENTBOID = ?", vBOID);
            if (vStatus == null)
                throw Refuse("Account " + vBOID + " does not exist");
            return (string)vStatus;
        }

        protected HashSet<string> Columns(string vTable)
        {
            return new HashSet<string>(GetDataTable("PRAGMA table_info(" + vTable + ")").Rows.Cast<DataRow>().Select(dr => (string)dr["name"]), StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The record's properties that are columns of the table and hold a value; a null leaves its column as it is.
        /// </summary>
        private List<PropertyInfo> Fields(string vTable, object vRecord)
        {
            HashSet<string> vColumns = Columns(vTable);
            return vRecord.GetType().GetProperties().Where(p => vColumns.Contains(p.Name) && p.GetValue(vRecord, null) != null).ToList();
        }

        /// <summary>
        /// Inserts the record (in place of a row with its key), leaving out its empty texts, or with a condition updates the rows it names.
        /// </summary>
        protected int WriteRecord(string vTable, object vRecord, string vWhere = null, params object[] vWhereValues)
        {
            List<PropertyInfo> vFields = Fields(vTable, vRecord).Where(p => vWhere != null || !"".Equals(p.GetValue(vRecord, null))).ToList();
            List<object> vValues = vFields.Select(p => p.GetValue(vRecord, null)).Select(v => v.GetType().IsEnum ? Convert.ToInt32(v) : v).ToList();
            if (vFields.Count == 0)
                return 0;
            int vCount = vWhere == null
                ? ExecuteNonQuery("INSERT OR REPLACE INTO " + vTable + " (" + string.Join(", ", vFields.Select(p => p.Name)) + ") VALUES (" + string.Join(", ", vFields.Select(p => "?")) + ")", vValues.ToArray())
                : ExecuteNonQuery("UPDATE " + vTable + " SET " + string.Join(", ", vFields.Select(p => p.Name + " = ?")) + " WHERE " + vWhere, vValues.Concat(vWhereValues).ToArray());
            if (new[] { "ClientMaster", "Charges", "UserRights" }.Contains(vTable))
                Audit(vTable, vWhere ?? "ROWID = last_insert_rowid()", vWhere == null ? new object[0] : vWhereValues);
            return vCount;
        }

        /// <summary>
        /// Keeps the saved state of the rows that the condition names, as JSON (pictures left out), with who saved it and when.
        /// </summary>
        protected void Audit(string vTable, string vWhere, params object[] vValues)
        {
            string[] vColumns = GetDataTable("SELECT name FROM pragma_table_info(?) WHERE name NOT LIKE 'P%' ORDER BY cid", vTable).Rows.Cast<DataRow>().Select(dr => (string)dr[0]).ToArray();
            ExecuteNonQuery("INSERT INTO History (CTABLENAME, CKEY, DMODIFIEDDATE, CMODIFIEDBY, CROW) SELECT ?, " + vColumns[0] + ", ?, ?, json_object(" + string.Join(", ", vColumns.Select(c => "'" + c + "', " + c))
                + ") FROM " + vTable + " WHERE " + vWhere, new object[] { vTable, DateTime.Now, _CurrentUser.LoginName }.Concat(vValues).ToArray());
        }

        /// <summary>
        /// Writes the record's values into the row with the key given, making the row first where there is none.
        /// </summary>
        protected void Upsert(string vTable, string vKey, object vKeyValue, object vRecord)
        {
            ExecuteNonQuery("INSERT OR IGNORE INTO " + vTable + " (" + vKey + ") VALUES (?)", vKeyValue);
            WriteRecord(vTable, vRecord, vKey + " = ?", vKeyValue);
        }

        /// <summary>
        /// Adds, modifies or deletes a record found by its key columns (named with commas between); an Add with an empty or 0 integer key gets the table's next number.
        /// An Add or Modify needs a value in each required property.
        /// </summary>
        protected string SaveRecord(string vTable, string vKey, object vRecord, Model.Settings.Action vAction, params string[] vRequired)
        {
            foreach (string vName in vRequired)
                if (vAction != Model.Settings.Action.Delete && string.IsNullOrWhiteSpace(Convert.ToString(vRecord.GetType().GetProperty(vName).GetValue(vRecord, null))))
                    throw Refuse(vName + " is required");
            string[] vKeys = vKey.Split(',').Select(k => k.Trim()).ToArray();
            object[] vKeyValues = vKeys.Select(k => vRecord.GetType().GetProperty(k).GetValue(vRecord, null)).ToArray();
            string vWhere = string.Join(" AND ", vKeys.Select(k => k + " = ?"));
            bool vEmpty = vKeyValues.Any(v => string.IsNullOrWhiteSpace(Convert.ToString(v)) || Convert.ToString(v) == "0");
            if (vEmpty && !(vAction == Model.Settings.Action.Add && "INTEGER".Equals(ExecuteScalar("SELECT type FROM pragma_table_info(?) WHERE pk = 1", vTable))))
                throw Refuse(vKey + " is required");
            PropertyInfo p = vRecord.GetType().GetProperty(vKeys[0]);
            if (vEmpty && p.CanWrite)
                p.SetValue(vRecord, Convert.ChangeType(ExecuteScalar("SELECT IFNULL(MAX(" + vKeys[0] + "), 0) + 1 FROM " + vTable), Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType), null);
            bool vExists = !vEmpty && Convert.ToInt64(ExecuteScalar("SELECT COUNT(*) FROM " + vTable + " WHERE " + vWhere, vKeyValues)) > 0;
            if (vAction == Model.Settings.Action.Add && vExists)
                throw Refuse(vKey + " " + string.Join(" ", vKeyValues) + " already exists");
            if (vAction != Model.Settings.Action.Add && !vExists)
                throw Refuse(vKey + " " + string.Join(" ", vKeyValues) + " does not exist");
            if (vAction == Model.Settings.Action.Delete)
            {
                ExecuteNonQuery("DELETE FROM " + vTable + " WHERE " + vWhere, vKeyValues);
                return "Record deleted successfully";
            }
            WriteRecord(vTable, vRecord, vAction == Model.Settings.Action.Add ? null : vWhere, vKeyValues);
            return vAction == Model.Settings.Action.Add ? "Record saved successfully" : "Record updated successfully";
        }

        protected bool Exists(string vTable, string vColumn, object vValue)
        {
            return Convert.ToInt64(ExecuteScalar("SELECT COUNT(*) FROM " + vTable + " WHERE " + vColumn + " = ?", vValue)) > 0;
        }

        /// <summary>
        /// Refuses a code that is given but not held by the master table.
        /// </summary>
        protected void Require(string vTable, string vColumn, object vValue)
        {
            if (!string.IsNullOrWhiteSpace(Convert.ToString(vValue)) && !Exists(vTable, vColumn, vValue))
                throw Refuse(vColumn + " " + vValue + " does not exist in " + vTable);
        }

        /// <summary>
        /// A rule the record breaks, told to the user under the operation's heading.
        /// </summary>
        public static CustomException Refuse(string vMessage)
        {
            return new CustomException(vMessage, "Default", ExceptionType.SELVOTECException);
        }

        /// <summary>
        /// The masters' condition search: a column, an operator and a value, a page of 100 rows from the current row.
        /// </summary>
        protected modZipClass Search(string vTable, int vCurrentRowNo, string vField, string vCondition, string vValue, string vColumns = "*")
        {
            List<object> vValues = new List<object>();
            string vWhere = string.Empty;
            if (!string.IsNullOrWhiteSpace(vField))
            {
                vCondition = Convert.ToString(vCondition).Trim().ToUpper();
                if (!Columns(vTable).Contains(vField) || !new[] { "=", "<>", "<", ">", "<=", ">=", "LIKE" }.Contains(vCondition))
                    throw Refuse("Cannot search " + vTable + " by " + vField + " " + vCondition);
                vWhere = " WHERE " + vField + " " + vCondition + " ?";
                vValues.Add(vCondition == "LIKE" ? "%" + vValue + "%" : vValue);
            }
            vValues.Add(vCurrentRowNo);
            return ZipQuery("SELECT " + vColumns + " FROM " + vTable + vWhere + " ORDER BY ROWID LIMIT 100 OFFSET ?", vValues.ToArray());
        }

        /// <summary>
        /// Rows that match every value the criteria hold in the table's columns, and the condition given; text matches from its start.
        /// </summary>
        protected DataTable Match(string vTable, object vCriteria, string vCondition = "1 = 1", params object[] vValues)
        {
            List<PropertyInfo> vFields = vCriteria == null ? new List<PropertyInfo>() : Fields(vTable, vCriteria)
                .Where(p => !p.GetValue(vCriteria, null).Equals(p.PropertyType.IsValueType ? Activator.CreateInstance(p.PropertyType) : "")).ToList();
            return GetDataTable("SELECT * FROM " + vTable + " WHERE " + string.Join(" AND ", vFields.Select(p => p.Name + (p.PropertyType == typeof(string) ? " LIKE ?" : " = ?")).Concat(new[] { vCondition })),
                vFields.Select(p => p.PropertyType == typeof(string) ? p.GetValue(vCriteria, null) + "%" : p.GetValue(vCriteria, null)).Concat(vValues).ToArray());
        }

        /// <summary>
        /// Posts an uploaded file to the ledger under a voucher type: each line an account's BOID, an amount and a narration with commas between.
        /// The amount times the sign given is a debit where positive and a credit where negative. A bad line is refused,
        /// or where a list of errors is given, told there and left out. Answers the number of entries posted.
        /// </summary>
        protected int PostLedgerFile(string vFileName, string vVoucherType, string vAccountCode, DateTime vDate, int vSign, List<string> vErrors = null)
        {
            if (!Exists("VoucherSeries", "CVOUCHERTYPE", vVoucherType ?? ""))
                throw Refuse("There is no voucher series " + vVoucherType);
            var vEntries = new List<object[]>();
            string[] vLines = File.ReadAllLines(_CurrentUser.DBFileDirectory + vFileName);
            for (int i = 0; i < vLines.Length; i++)
            {
                string[] vFields = (vLines[i] + ",,").Split(',').Select(f => f.Trim()).ToArray();
                double vAmount = 0;
                string vError = !Exists("ClientMaster", "CCLIENTBOID", vFields[0]) ? "there is no account " + vFields[0]
                    : !double.TryParse(vFields[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out vAmount) || vAmount == 0 ? "there is no amount" : null;
                if (vError != null && vErrors == null)
                    throw Refuse("Line " + (i + 1) + ": " + vError);
                if (vError != null)
                    vErrors.Add("Line " + (i + 1) + ": " + vError);
                else
                    vEntries.Add(new object[] { vFields[0], vDate, Math.Max(vAmount * vSign, 0), Math.Max(-vAmount * vSign, 0), vFields[2], vVoucherType, vVoucherType, vAccountCode });
            }
            foreach (object[] vEntry in vEntries)
                ExecuteNonQuery("INSERT INTO Ledger (CCLIENTBOID, DENTRYDATE, NDEBIT, NCREDIT, CNARRATION, CVOUCHERTYPE, CVOUCHERNO, CACCOUNTCODE) "
                    + "SELECT ?, ?, ?, ?, ?, ?, IFNULL((SELECT CPREFIX FROM VoucherSeries WHERE CVOUCHERTYPE = ?), '') || (IFNULL(MAX(NENTRYID), 0) + 1), ? FROM Ledger", vEntry);
            return vEntries.Count;
        }

        /// <summary>
        /// Writes rows as a comma-separated file in the Downloads folder, which the client fetches; answers its name.
        /// </summary>
        public static string WriteCsv(DataTable dt, string vFileName = null)
        {
            vFileName = string.IsNullOrWhiteSpace(vFileName) ? getFileName() + ".csv" : Path.GetFileName(vFileName);
            var vLines = new List<string> { string.Join(",", dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName)) };
            vLines.AddRange(dt.Rows.Cast<DataRow>().Select(dr => string.Join(",", dr.ItemArray.Select(v => "\"" + Convert.ToString(v).Replace("\"", "\"\"") + "\""))));
            File.WriteAllLines(getDownloadPath(vFileName), vLines);
            return vFileName;
        }

        /// <summary>
        /// The non-blank lines of a file uploaded into the caller's DBFileDirectory, each as its comma-separated fields, trimmed;
        /// a field in double quotes (as WriteCsv writes them) may hold commas and doubled quotes.
        /// </summary>
        protected List<string[]> ReadUpload(string vFileName)
        {
            return File.ReadAllLines(_CurrentUser.DBFileDirectory + vFileName).Where(l => l.Trim() != "")
                .Select(l => Regex.Split(l, ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)").Select(f => Regex.Replace(f.Trim(), "^\"(.*)\"$", "$1").Replace("\"\"", "\"")).ToArray()).ToList();
        }

        /// <summary>
        /// Runs the work as one step on the database: a refusal or error on the way leaves the database as it was.
        /// </summary>
        protected T Atomic<T>(Func<T> vWork)
        {
            string vName = "s" + Guid.NewGuid().ToString("N");
            ExecuteNonQuery("SAVEPOINT " + vName);
            try
            {
                T vResult = vWork();
                ExecuteNonQuery("RELEASE " + vName);
                return vResult;
            }
            catch
            {
                ExecuteNonQuery("ROLLBACK TO " + vName);
                ExecuteNonQuery("RELEASE " + vName);
                throw;
            }
        }

        /// <summary>
        /// The slip of an assigned slip book, with its book, account and status; a book tag or prefix, where given, narrows the books.
        /// A slip that no book assigned to an account holds is refused.
        /// </summary>
        protected DataTable Slip(long? vSlipNo, string vBookTag, string vPrefix, out string vStatus)
        {
            DataTable dt = GetDataTable("SELECT d.*, c.CCLIENTNAME, c.CACCOUNTSTATUS FROM SlipDetail d JOIN ClientMaster c ON c.CCLIENTBOID = d.CCLIENTBOID "
                + "WHERE d.NSLIPNO = ? AND IFNULL(?, '') IN ('', d.CSLIPBOOKTAG) AND IFNULL(?, '') IN ('', d.CPREFIX)", vSlipNo, vBookTag, vPrefix);
            if (dt.Rows.Count == 0)
                throw Refuse("Slip " + vPrefix + vSlipNo + " is not in a slip book assigned to an account");
            vStatus = (string)dt.Rows[0]["CSTATUS"];
            return dt;
        }

        /// <summary>
        /// Adds, modifies or deletes instructions, each row carrying its type. Rows written on a slip are the slip's: an Add needs the account's unused slip
        /// and uses it; a Modify or Delete takes back the slip's instructions of the types given, or all (without a slip, the rows' own), refused once one is verified, rejected or exported.
        /// Each row needs an active account, an ISIN of the master, a quantity and an execution date after the instructions' lock.
        /// </summary>
        protected string SaveInstructions(List<modInstruction> vRows, Model.Settings.Action vAction, params InstructionType[] vTypes)
        {
            if (vRows == null || vRows.Count == 0)
                throw Refuse("There is no instruction to save");
            modInstruction vFirst = vRows[0];
            string vStatus;
            return Atomic(() =>
            {
                if (vAction != Model.Settings.Action.Add)
                {
                    string vWhere = (vFirst.NSLIPNO != null ? "CCLIENTBOID = ? AND NSLIPNO = ? AND IFNULL(CPREFIX, '') = ?" : "NINSTRUCTIONID IN (" + string.Join(", ", vRows.Select(r => Convert.ToInt64(r.NINSTRUCTIONID))) + ")")
                        + (vTypes.Length > 0 ? " AND NINSTRUCTIONTYPE IN (" + string.Join(", ", vTypes.Select(t => (int)t)) + ")" : "");
                    object[] vValues = vFirst.NSLIPNO != null ? new object[] { vFirst.CCLIENTBOID, vFirst.NSLIPNO, vFirst.CPREFIX ?? "" } : new object[0];
                    DataTable dt = GetDataTable("SELECT CSTATUS, NBATCHNO FROM Instruction WHERE " + vWhere, vValues);
                    if (dt.Rows.Count == 0)
                        throw Refuse(vFirst.NSLIPNO != null ? "Slip " + vFirst.CPREFIX + vFirst.NSLIPNO + " of account " + vFirst.CCLIENTBOID + " has no instruction" : "The instruction does not exist");
                    if (dt.Rows.Cast<DataRow>().Any(dr => (string)dr["CSTATUS"] != "Entered" || !(dr["NBATCHNO"] is DBNull)))
                        throw Refuse("The instruction is already verified, rejected or exported");
                    ExecuteNonQuery("DELETE FROM Instruction WHERE " + vWhere, vValues);
                    if (vFirst.NSLIPNO != null)
                        ExecuteNonQuery("UPDATE Slip SET CSTATUS = 'Unused', DSTATUSDATE = ? WHERE NSLIPNO = ? AND NBOOKNO IN (SELECT NBOOKNO FROM SlipBook WHERE CCLIENTBOID = ? AND IFNULL(CPREFIX, '') = ?)",
                            DateTime.Now, vFirst.NSLIPNO, vFirst.CCLIENTBOID, vFirst.CPREFIX ?? "");
                    if (vAction == Model.Settings.Action.Delete)
                        return "Record deleted successfully";
                }
                if (vFirst.NSLIPNO != null)
                {
                    DataTable dt = Slip(vFirst.NSLIPNO, null, vFirst.CPREFIX, out vStatus);
                    if ((string)dt.Rows[0]["CCLIENTBOID"] != vFirst.CCLIENTBOID)
                        throw Refuse("Slip " + vFirst.CPREFIX + vFirst.NSLIPNO + " is not a slip of account " + vFirst.CCLIENTBOID);
                    if (vStatus != "Unused")
                        throw Refuse("Slip " + vFirst.CPREFIX + vFirst.NSLIPNO + " is " + vStatus.ToLower());
                    ExecuteNonQuery("UPDATE Slip SET CSTATUS = 'Used', DSTATUSDATE = ? WHERE NBOOKNO = ? AND NSLIPNO = ?", DateTime.Now, dt.Rows[0]["NBOOKNO"], vFirst.NSLIPNO);
                }
                foreach (modInstruction r in vRows)
                {
                    if (r.NINSTRUCTIONTYPE == null)
                        throw Refuse("An instruction type is required");
                    if (ClientStatus(r.CCLIENTBOID) != "Active")
                        throw Refuse("Account " + r.CCLIENTBOID + " is " + ClientStatus(r.CCLIENTBOID).ToLower());
                    if (!Exists("ISIN", "CISINCODE", r.CISINCODE ?? ""))
                        throw Refuse("ISIN " + r.CISINCODE + " does not exist");
                    if (!(r.NQUANTITY > 0))
                        throw Refuse("A quantity is required");
                    if (r.DEXECUTIONDATE == null)
                        throw Refuse("An execution date is required");
                    if (Convert.ToInt64(ExecuteScalar("SELECT COUNT(*) FROM DataLock WHERE CDATATYPE = 'Instruction' AND DLOCKEDUPTO >= ?", r.DEXECUTIONDATE.Value.Date)) > 0)
                        throw Refuse("Instructions are locked on " + r.DEXECUTIONDATE.Value.ToString("dd-MMM-yyyy"));
                    r.NINSTRUCTIONID = null;
                    r.CSTATUS = "Entered";
                    r.CENTEREDBY = _CurrentUser.LoginName;
                    WriteRecord("Instruction", r);
                }
                return vAction == Model.Settings.Action.Add ? "Record saved successfully" : "Record updated successfully";
            });
        }

        /// <summary>
        /// The balances each instruction type moves its quantity between: the client's balance it leaves, and the client's balance it enters,
        /// or "Counter", the free balance of the counter account where that account is one of this DP's.
        /// </summary>
        private static readonly Dictionary<InstructionType, string[]> _Moves = new[] { InstructionType.OffMarket, InstructionType.OnMarket, InstructionType.InterDepository,
            InstructionType.CMPoolTransfer, InstructionType.PoolToPool, InstructionType.PayIn, InstructionType.PayOut, InstructionType.InterSettlement }
            .ToDictionary(t => t, t => new[] { "NFREEBALANCE", "Counter" })
            .Concat(new Dictionary<InstructionType, string[]> { { InstructionType.Pledge, new[] { "NFREEBALANCE", "NPLEDGEBALANCE" } }, { InstructionType.Unpledge, new[] { "NPLEDGEBALANCE", "NFREEBALANCE" } },
                { InstructionType.Invocation, new[] { "NPLEDGEBALANCE", "Counter" } }, { InstructionType.Demat, new[] { null, "NFREEBALANCE" } }, { InstructionType.Remat, new[] { "NFREEBALANCE", null } } })
            .ToDictionary(p => p.Key, p => p.Value);

        /// <summary>
        /// Moves one instruction from a status to the next, noting who verified or rejected it and when; entering or leaving Verified applies it
        /// to the holdings or takes it back. Answers 1, or 0 where the instruction is in another status or, exported in a batch, would go back to Entered.
        /// An instruction verified (again) leaves its batch, so that the next export takes it.
        /// </summary>
        protected int SetInstructionStatus(long vID, string vFromStatus, string vToStatus, string vRejectionCode = null)
        {
            int vCount = ExecuteNonQuery("UPDATE Instruction SET CSTATUS = ?, CVERIFIEDBY = NULLIF(?, ''), DVERIFIEDDATE = ?, CREJECTIONCODE = ?, NBATCHNO = CASE ? WHEN 'Verified' THEN NULL ELSE NBATCHNO END "
                + "WHERE NINSTRUCTIONID = ? AND CSTATUS = ? AND (? <> 'Entered' OR NBATCHNO IS NULL)",
                vToStatus, vToStatus == "Entered" ? "" : _CurrentUser.LoginName, vToStatus == "Entered" ? (DateTime?)null : DateTime.Now, vRejectionCode, vToStatus, vID, vFromStatus, vToStatus);
            if (vCount > 0 && (vToStatus == "Verified" || vFromStatus == "Verified"))
                MoveHolding(vID, vToStatus == "Verified" ? 1 : -1);
            return vCount;
        }

        /// <summary>
        /// Applies an instruction to the holdings (a sign of -1 takes it back); a balance that would fall below zero is refused.
        /// An account closure without transfers of its own moves the account's free holdings off market to the account it names; its transfers are
        /// verified with it and, unless exported, rejected when it is taken back. It closes the account, refused while the account holds securities.
        /// </summary>
        protected void MoveHolding(long vInstructionID, int vSign)
        {
            modInstruction r = GetList<modInstruction>("SELECT * FROM Instruction WHERE NINSTRUCTIONID = ?", vInstructionID).Single();
            string[] vMove;
            if (r.NINSTRUCTIONTYPE == InstructionType.AccountClosure)
            {
                if (vSign > 0 && !string.IsNullOrWhiteSpace(r.CCOUNTERBOID))
                    ExecuteNonQuery("INSERT INTO Instruction (NINSTRUCTIONTYPE, CCLIENTBOID, CISINCODE, NQUANTITY, CCOUNTERBOID, DEXECUTIONDATE, NREFINSTRUCTIONID, CENTEREDBY) "
                        + "SELECT ?, CCLIENTBOID, CISINCODE, NFREEBALANCE, ?, ?, ?, ? FROM Holding WHERE CCLIENTBOID = ? AND NFREEBALANCE > 0 AND NOT EXISTS (SELECT 1 FROM Instruction WHERE NREFINSTRUCTIONID = ? AND CSTATUS <> 'Rejected')",
                        (int)InstructionType.OffMarket, r.CCOUNTERBOID, DateTime.Today, vInstructionID, _CurrentUser.LoginName, r.CCLIENTBOID, vInstructionID);
                foreach (DataRow dr in GetDataTable("SELECT NINSTRUCTIONID FROM Instruction WHERE NREFINSTRUCTIONID = ? AND NINSTRUCTIONTYPE = ? AND CSTATUS = ? AND NBATCHNO IS NULL",
                    vInstructionID, (int)InstructionType.OffMarket, vSign > 0 ? "Entered" : "Verified").Rows)
                    SetInstructionStatus((long)dr[0], vSign > 0 ? "Entered" : "Verified", vSign > 0 ? "Verified" : "Rejected");
                if (vSign > 0 && Convert.ToDouble(ExecuteScalar("SELECT TOTAL(NFREEBALANCE) + TOTAL(NPLEDGEBALANCE) + TOTAL(NLOCKINBALANCE) FROM Holding WHERE CCLIENTBOID = ?", r.CCLIENTBOID)) > 0)
                    throw Refuse("Account " + r.CCLIENTBOID + " still holds securities");
                WriteRecord("ClientMaster", new { CACCOUNTSTATUS = vSign > 0 ? "Closed" : "Active" }, "CCLIENTBOID = ?", r.CCLIENTBOID);
            }
            if (r.NINSTRUCTIONTYPE == null || !_Moves.TryGetValue(r.NINSTRUCTIONTYPE.Value, out vMove))
                return;
            double vQuantity = (r.NQUANTITY ?? 0) * vSign;
            if (vMove[0] != null)
                AddBalance(r.CCLIENTBOID, r.CISINCODE, vMove[0], -vQuantity);
            if (vMove[1] == "Counter" && Exists("ClientMaster", "CCLIENTBOID", r.CCOUNTERBOID ?? ""))
                AddBalance(r.CCOUNTERBOID, r.CISINCODE, "NFREEBALANCE", vQuantity);
            else if (vMove[1] != null && vMove[1] != "Counter")
                AddBalance(r.CCLIENTBOID, r.CISINCODE, vMove[1], vQuantity);
        }

        private void AddBalance(string vBOID, string vISIN, string vBalance, double vQuantity)
        {
            ExecuteNonQuery("INSERT OR IGNORE INTO Holding (CCLIENTBOID, CISINCODE, NFREEBALANCE, NPLEDGEBALANCE, NLOCKINBALANCE) VALUES (?, ?, 0, 0, 0)", vBOID, vISIN);
            ExecuteNonQuery("UPDATE Holding SET " + vBalance + " = IFNULL(" + vBalance + ", 0) + ?, DHOLDINGDATE = ? WHERE CCLIENTBOID = ? AND CISINCODE = ?", vQuantity, DateTime.Today, vBOID, vISIN);
            if (Convert.ToDouble(ExecuteScalar("SELECT " + vBalance + " FROM Holding WHERE CCLIENTBOID = ? AND CISINCODE = ?", vBOID, vISIN)) < 0)
                throw Refuse("Account " + vBOID + " holds less than " + (-vQuantity) + " of ISIN " + vISIN + (vBalance == "NFREEBALANCE" ? " free" : " pledged"));
        }

        /// <summary>
        /// Instructions with their account's name, branch, fees code and opening date, their ISIN's name and their value at its closing rate.
        /// </summary>
        protected const string InstructionRows = "SELECT i.*, c.CCLIENTNAME, c.CBRANCHCODE, c.CFEESCODE, c.DOPENINGDATE, s.CISINNAME, i.NQUANTITY * IFNULL(s.NRATE, 0) AS NVALUE "
            + "FROM Instruction i JOIN ClientMaster c ON c.CCLIENTBOID = i.CCLIENTBOID LEFT JOIN ISIN s ON s.CISINCODE = i.CISINCODE";

        /// <summary>
        /// Holdings with a balance, with their account's name, branch and PAN, their ISIN's name, status and closing rate, and their value.
        /// </summary>
        protected const string HoldingRows = "SELECT h.*, c.CCLIENTNAME, c.CBRANCHCODE, c.CPAN, s.CISINNAME, s.CSTATUS AS CISINSTATUS, s.NRATE, "
            + "(IFNULL(h.NFREEBALANCE, 0) + IFNULL(h.NPLEDGEBALANCE, 0) + IFNULL(h.NLOCKINBALANCE, 0)) * IFNULL(s.NRATE, 0) AS NVALUE "
            + "FROM Holding h JOIN ClientMaster c ON c.CCLIENTBOID = h.CCLIENTBOID LEFT JOIN ISIN s ON s.CISINCODE = h.CISINCODE "
            + "WHERE IFNULL(h.NFREEBALANCE, 0) + IFNULL(h.NPLEDGEBALANCE, 0) + IFNULL(h.NLOCKINBALANCE, 0) > 0";

        /// <summary>
        /// Bills with their account's name, branch and fees code, and their amount before GST at the company's rate (NTAXABLE).
        /// </summary>
        protected const string BillRows = "SELECT b.*, c.CCLIENTNAME, c.CBRANCHCODE, c.CFEESCODE, b.NAMOUNT * 100 / (100 + IFNULL(p.NGSTPERCENT, 0)) AS NTAXABLE "
            + "FROM Bill b JOIN ClientMaster c ON c.CCLIENTBOID = b.CCLIENTBOID JOIN CompanyParameter p ON p.NID = 1";

        /// <summary>
        /// Deliveries (types up to InterSettlement, not rejected) as this DP's accounts see them: Dr where one delivers, Cr where one is the counter account; valued.
        /// </summary>
        protected static readonly string DeliveryRows = "SELECT t.*, c.CCLIENTNAME, c.CBRANCHCODE, t.NQUANTITY * IFNULL(s.NRATE, 0) AS NVALUE FROM (SELECT NINSTRUCTIONID, NINSTRUCTIONTYPE, CCLIENTBOID, "
            + "CCOUNTERBOID AS CCOUNTERID, 'Dr' AS CDRCR, CISINCODE, NQUANTITY, DEXECUTIONDATE, CSTATUS FROM Instruction UNION ALL SELECT NINSTRUCTIONID, NINSTRUCTIONTYPE, CCOUNTERBOID, CCLIENTBOID, 'Cr', "
            + "CISINCODE, NQUANTITY, DEXECUTIONDATE, CSTATUS FROM Instruction) t JOIN ClientMaster c ON c.CCLIENTBOID = t.CCLIENTBOID LEFT JOIN ISIN s ON s.CISINCODE = t.CISINCODE "
            + "WHERE t.CSTATUS <> 'Rejected' AND t.NINSTRUCTIONTYPE <= " + (int)InstructionType.InterSettlement;

        /// <summary>
        /// A report: the rows of a query in the criteria's period (DFROMDATE to DTODATE on the date column named) and range of accounts (CFROMBOID to CTOBOID),
        /// equal to each other value the criteria hold in a column of the rows. The summary reads them as {0}, a SELECT ending in its conditions.
        /// The values fill the rows' ? and then the summary's after {0}.
        /// </summary>
        protected DataTable ReportRows(string vRows, string vDateColumn, object vCriteria, string vSummary = "{0}", params object[] vValues)
        {
            int vCount = vRows.Count(ch => ch == '?');
            DataColumnCollection vColumns = GetDataTable("SELECT * FROM (" + vRows + ") LIMIT 0", vValues.Take(vCount).ToArray()).Columns;
            List<object> vAll = vValues.Take(vCount).ToList();
            List<string> vWhere = new List<string> { "1 = 1" };
            foreach (PropertyInfo p in vCriteria.GetType().GetProperties())
            {
                object v = p.GetValue(vCriteria, null);
                string vColumn = p.Name == "DFROMDATE" || p.Name == "DTODATE" ? vDateColumn : p.Name == "CFROMBOID" || p.Name == "CTOBOID" ? "CCLIENTBOID" : p.Name;
                if (v == null || v.Equals(p.PropertyType.IsValueType ? Activator.CreateInstance(p.PropertyType) : "") || vColumn == null || !vColumns.Contains(vColumn))
                    continue;
                vWhere.Add(vColumn + (p.Name == "DFROMDATE" || p.Name == "CFROMBOID" ? " >= ?" : p.Name == "DTODATE" ? " < ?" : p.Name == "CTOBOID" ? " <= ?" : " = ?"));
                vAll.Add(p.Name == "DFROMDATE" ? ((DateTime)v).Date : p.Name == "DTODATE" ? ((DateTime)v).Date.AddDays(1) : v);
            }
            return GetDataTable(vSummary.Replace("{0}", "SELECT * FROM (" + vRows + ") WHERE " + string.Join(" AND ", vWhere)), vAll.Concat(vValues.Skip(vCount)).ToArray());
        }

        protected modZipClass Report(string vRows, string vDateColumn, object vCriteria, string vSummary = "{0}", params object[] vValues)
        {
            return ZipWithSerialization(ReportRows(vRows, vDateColumn, vCriteria, vSummary, vValues));
        }

        /// <summary>
        /// Each account's debit balance on a day by the age of the debits it is made of (the latest are the unpaid ones): NUPTO{days} for each limit, NOVER the rest.
        /// </summary>
        protected DataTable Ageing(object vCriteria, DateTime vAsOn, params int[] vDays)
        {
            return ReportRows("SELECT c.CCLIENTBOID, c.CCLIENTNAME, c.CBRANCHCODE, SUM(l.NDEBIT - l.NCREDIT) AS NBALANCE" + string.Concat(vDays.Select(d => ", SUM(CASE WHEN l.DENTRYDATE >= ? THEN l.NDEBIT ELSE 0 END) AS C" + d))
                + " FROM Ledger l JOIN ClientMaster c ON c.CCLIENTBOID = l.CCLIENTBOID WHERE l.DENTRYDATE < ? GROUP BY c.CCLIENTBOID HAVING NBALANCE > 0", null, vCriteria,
                "SELECT CCLIENTBOID, CCLIENTNAME, CBRANCHCODE, NBALANCE" + string.Concat(vDays.Select((d, i) => ", MIN(NBALANCE, C" + d + ")" + (i > 0 ? " - MIN(NBALANCE, C" + vDays[i - 1] + ")" : "") + " AS NUPTO" + d))
                + ", NBALANCE - MIN(NBALANCE, C" + vDays.Last() + ") AS NOVER FROM ({0}) ORDER BY CCLIENTBOID", vDays.Select(d => (object)vAsOn.Date.AddDays(1 - d)).Concat(new object[] { vAsOn.Date.AddDays(1) }).ToArray());
        }

        /// <summary>
        /// The values that a slip screen's instruction needs besides those every instruction needs, by the value of its InstructionType.
        /// </summary>
        private static readonly string[] _Needs = { "", "CCOUNTERBOID", "CCMBPID CSETTLEMENTNO", "CCOUNTERDPID CCOUNTERBOID", "CCOUNTERBOID", "CCOUNTERBOID CSETTLEMENTNO", "CSETTLEMENTNO",
            "CSETTLEMENTNO", "CSETTLEMENTNO CTARGETSETTLEMENTNO", "CCOUNTERBOID", "NREFINSTRUCTIONID", "NREFINSTRUCTIONID", "", "", "", "", "", "NREFINSTRUCTIONID CCOUNTERBOID" };

        /// <summary>
        /// The slip that an instruction screen reads: its book and account, and its status.
        /// </summary>
        protected modZipClass SlipDetail(modSlipInstructions vSlip, out string vStatus)
        {
            return ZipWithSerialization(Slip(vSlip.NSLIPNO, vSlip.CSLIPBOOKTAG, vSlip.CPREFIX, out vStatus));
        }

        /// <summary>
        /// Saves a slip screen's rows (or the slip itself where it has none) as instructions of the types allowed there, the first where none is named.
        /// Each row takes the slip's values that it does not give, and needs the values of its type and codes that the BP and settlement masters hold.
        /// </summary>
        protected string SaveSlip(modSlipInstructions vSlip, Model.Settings.Action vAction, params InstructionType[] vTypes)
        {
            vSlip.NINSTRUCTIONTYPE = vSlip.NINSTRUCTIONTYPE ?? vTypes[0];
            List<modInstruction> vRows = vSlip.Rows ?? new List<modInstruction> { vSlip };
            foreach (modInstruction r in vRows)
            {
                foreach (PropertyInfo p in typeof(modInstruction).GetProperties().Where(p => p.GetValue(r, null) == null))
                    p.SetValue(r, p.GetValue(vSlip, null), null);
                if (!vTypes.Contains(r.NINSTRUCTIONTYPE.Value))
                    throw Refuse(r.NINSTRUCTIONTYPE + " instructions are not entered here");
                string[] vNeeds = (vAction == Model.Settings.Action.Delete || (int)r.NINSTRUCTIONTYPE >= _Needs.Length ? "" : _Needs[(int)r.NINSTRUCTIONTYPE]).Split(' ');
                foreach (PropertyInfo p in typeof(modInstruction).GetProperties().Where(p => vNeeds.Contains(p.Name) && string.IsNullOrWhiteSpace(Convert.ToString(p.GetValue(r, null)))))
                    throw Refuse(r.NINSTRUCTIONTYPE + " instructions need " + p.Name);
                Require("BP", "CBPID", r.CCMBPID);
                Require("Settlement", "CSETTLEMENTNO", r.CSETTLEMENTNO);
                Require("Settlement", "CSETTLEMENTNO", r.CTARGETSETTLEMENTNO);
            }
            return SaveInstructions(vRows, vAction, vTypes);
        }

        /// <summary>
        /// The instructions of the types given that a slip of the account holds: the columns given, or all with the ISIN's name.
        /// </summary>
        protected modZipClass SlipInstructions(long? vSlipNo, string vBOID, string vColumns, params InstructionType[] vTypes)
        {
            return ZipQuery("SELECT " + (vColumns ?? "i.*, s.CISINNAME") + " FROM Instruction i LEFT JOIN ISIN s ON s.CISINCODE = i.CISINCODE WHERE i.NSLIPNO = ? AND i.CCLIENTBOID = ? AND i.NINSTRUCTIONTYPE IN ("
                + string.Join(", ", vTypes.Select(t => (int)t)) + ") ORDER BY i.NINSTRUCTIONID", vSlipNo, vBOID);
        }

        /// <summary>
        /// The market types of the settlement master.
        /// </summary>
        protected modZipClass MarketTypes()
        {
            return ZipQuery("SELECT DISTINCT CMARKETTYPE FROM Settlement ORDER BY CMARKETTYPE");
        }

        /// <summary>
        /// The settlement of the market type open on the date (traded by then, paid in from then), the one paid in first.
        /// </summary>
        protected string SettlementNo(string vMarketType, DateTime vDate)
        {
            object vNo = ExecuteScalar("SELECT CSETTLEMENTNO FROM Settlement WHERE CMARKETTYPE = ? AND DTRADEDATE <= ? AND DPAYINDATE >= ? ORDER BY DPAYINDATE LIMIT 1", vMarketType, vDate, vDate.Date);
            if (vNo == null)
                throw Refuse("No settlement of market type " + vMarketType + " is open on " + vDate.ToString("dd-MMM-yyyy"));
            return (string)vNo;
        }

        /// <summary>
        /// The verified pledges that the condition names, each with what its unpledges, invocations and re-pledges not rejected leave of it (NBALANCE).
        /// </summary>
        protected DataTable Pledges(string vWhere, params object[] vValues)
        {
            return GetDataTable("SELECT * FROM (SELECT p.*, p.NQUANTITY - (SELECT TOTAL(u.NQUANTITY) FROM Instruction u WHERE u.NREFINSTRUCTIONID = p.NINSTRUCTIONID AND u.CSTATUS <> 'Rejected') AS NBALANCE "
                + "FROM InstructionDetail p WHERE p.NINSTRUCTIONTYPE = 9 AND p.CSTATUS = 'Verified') p WHERE " + vWhere, vValues);
        }

        /// <summary>
        /// The demat or remat request with a form number (DRF, RRN), of a form type where given; for a Modify or Delete only one still entered.
        /// </summary>
        protected DataTable Request(InstructionType vType, string vNumber, string vAction, int? vForm = null)
        {
            return Match("InstructionDetail", null, "NINSTRUCTIONTYPE = ? AND CREFERENCENO = ? AND (IFNULL(?, '') NOT IN ('Modify', 'Delete') OR CSTATUS = 'Entered') AND IFNULL(?, CISINCODE LIKE 'INF%') = (CISINCODE LIKE 'INF%')",
                (int)vType, vNumber, vAction, vForm);
        }

        /// <summary>
        /// Confirms (verifies) the chosen instructions of a type that are entered, or with a rejection code rejects them; others stay as they are.
        /// </summary>
        protected string Confirm(List<long> vIDs, string vRejectionCode, InstructionType vType)
        {
            bool vReject = !string.IsNullOrWhiteSpace(vRejectionCode);
            if (vReject && !Exists("Rejection", "CREJECTIONCODE", vRejectionCode))
                throw Refuse("Rejection code " + vRejectionCode + " does not exist");
            int vCount = Atomic(() => GetDataTable("SELECT NINSTRUCTIONID FROM Instruction WHERE NINSTRUCTIONTYPE = ? AND NINSTRUCTIONID IN (" + string.Join(", ", (vIDs ?? new List<long>()).Concat(new long[] { 0 })) + ")", (int)vType)
                .Rows.Cast<DataRow>().Sum(dr => SetInstructionStatus((long)dr[0], "Entered", vReject ? "Rejected" : "Verified", vRejectionCode)));
            if (vCount == 0)
                throw Refuse("None of the instructions chosen is an entered " + vType.ToString().ToLower());
            return vCount + " " + vType.ToString().ToLower() + (vReject ? " rejected" : " confirmed");
        }

        /// <summary>
        /// An uploaded file's rows for a table: a first line naming columns of the table names the fields (those of no column are read as text),
        /// or else they follow the table's columns.
        /// </summary>
        protected DataTable ReadTable(string vFileName, string vTable)
        {
            List<string[]> vLines = ReadUpload(vFileName);
            Dictionary<string, string> vTypes = GetDataTable("SELECT name, type FROM pragma_table_info(?) ORDER BY cid", vTable).Rows.Cast<DataRow>().ToDictionary(dr => (string)dr[0], dr => (string)dr[1], StringComparer.OrdinalIgnoreCase);
            bool vHeader = vLines.Count > 0 && vLines[0].Any(vTypes.ContainsKey);
            string[] vNames = vHeader ? vLines[0] : vTypes.Keys.ToArray();
            DataTable dt = new DataTable(vTable);
            string vType;
            foreach (string vName in vNames)
                dt.Columns.Add(vName, !vTypes.TryGetValue(vName, out vType) ? typeof(string) : vType == "INTEGER" ? typeof(long) : vType == "DOUBLE" ? typeof(double) : vType == "DATETIME" ? typeof(DateTime) : typeof(string));
            for (int i = vHeader ? 1 : 0; i < vLines.Count; i++)
                try { dt.Rows.Add(vNames.Select((n, f) => f < vLines[i].Length && vLines[i][f] != "" ? (object)vLines[i][f] : DBNull.Value).ToArray()); }
                catch (ArgumentException e) { throw Refuse("Line " + (i + 1) + ": " + e.Message); }
            return dt;
        }

        /// <summary>
        /// Records (property = column) as rows of the table.
        /// </summary>
        protected static DataTable Rows<T>(string vTable, IEnumerable<T> vRecords)
        {
            DataTable dt = new DataTable(vTable);
            PropertyInfo[] vProperties = typeof(T).GetProperties();
            foreach (PropertyInfo p in vProperties)
                dt.Columns.Add(p.Name, typeof(object));
            foreach (T r in vRecords)
                dt.Rows.Add(vProperties.Select(p => p.GetValue(r, null) ?? DBNull.Value).ToArray());
            return dt;
        }

        /// <summary>
        /// Stores rows in the table named by their DataTable (a stored key updates the columns given), each with its key and the codes it names
        /// in their masters; logged as imported.
        /// </summary>
        protected DataTable StoreRows(DataTable dt, string vFileName = null)
        {
            HashSet<string> vColumns = Columns(dt.TableName);
            string[] vKeys = GetDataTable("SELECT name FROM pragma_table_info(?) WHERE pk > 0", dt.TableName).Rows.Cast<DataRow>().Select(dr => (string)dr[0]).ToArray();
            var vMasters = new Dictionary<string, string> { { "CCLIENTBOID", "ClientMaster" }, { "CISINCODE", "ISIN" }, { "CPOAID", "POA" }, { "CBILLNO", "Bill" }, { "CSTATECODE", "State" }, { "CACCOUNTCODE", "GeneralAccounts" } };
            return Atomic(() =>
            {
                foreach (DataRow dr in dt.Rows)
                {
                    DataColumn[] vGiven = dt.Columns.Cast<DataColumn>().Where(c => vColumns.Contains(c.ColumnName) && !(dr[c] is DBNull) && !"".Equals(dr[c])).ToArray();
                    foreach (string vKey in vKeys.Where(k => !vGiven.Any(c => c.ColumnName == k)))
                        throw Refuse(vKey + " is required");
                    foreach (DataColumn c in vGiven.Where(c => vMasters.ContainsKey(c.ColumnName) && vMasters[c.ColumnName] != dt.TableName))
                        Require(vMasters[c.ColumnName], c.ColumnName, dr[c]);
                    ExecuteNonQuery("INSERT INTO " + dt.TableName + " (" + string.Join(", ", vGiven.Select(c => c.ColumnName)) + ") VALUES (" + string.Join(", ", vGiven.Select(c => "?"))
                        + ") ON CONFLICT DO UPDATE SET " + string.Join(", ", vGiven.Select(c => c.ColumnName + " = excluded." + c.ColumnName)), vGiven.Select(c => dr[c]).ToArray());
                    if (dt.TableName == "ClientMaster")
                        Audit("ClientMaster", "CCLIENTBOID = ?", dr["CCLIENTBOID"]);
                }
                LogFile(dt.TableName, "Import", vFileName, dt.Rows.Count);
                return dt;
            });
        }

        /// <summary>
        /// Logs a file; answers its number, which numbers an import's instructions and an export's batch.
        /// </summary>
        protected long LogFile(string vKind, string vDirection, string vFileName, int vRecords)
        {
            ExecuteNonQuery("INSERT INTO FileLog (CFILETYPE, CIMPORTTYPE, CFILENAME, NRECORDS, DFILEDATE, CUSERNAME) VALUES (?, ?, ?, ?, ?, ?)", vKind, vDirection, vFileName, vRecords, DateTime.Now, _CurrentUser.LoginName);
            return (long)ExecuteScalar("SELECT last_insert_rowid()");
        }

        /// <summary>
        /// Writes rows in Downloads, logged; instructions get its number as their batch, other rows where marked go to Exported by their first column.
        /// </summary>
        protected string ExportRows(string vKind, DataTable dt, bool vMark, string vFileName = null)
        {
            if (dt.Rows.Count == 0)
                throw Refuse("There is nothing to export");
            return Atomic(() =>
            {
                long vNo = LogFile(vKind, "Export", null, dt.Rows.Count);
                foreach (DataRow dr in dt.Rows)
                    if (vKind == "Instruction")
                        ExecuteNonQuery("UPDATE Instruction SET NBATCHNO = ? WHERE NINSTRUCTIONID = ?", dr["NBATCHNO"] = vNo, dr[0]);
                    else if (vMark)
                        ExecuteNonQuery("INSERT OR REPLACE INTO Exported (CKIND, CKEY, NFILENO) VALUES (?, ?, ?)", vKind, Convert.ToString(dr[0]), vNo);
                string vFile = WriteCsv(dt, vFileName);
                ExecuteNonQuery("UPDATE FileLog SET CFILENAME = ? WHERE NFILENO = ?", vFile, vNo);
                return vFile;
            });
        }

        /// <summary>
        /// The depository's responses (key, status, remarks) to records exported.
        /// </summary>
        protected string Respond(string vKind, IEnumerable<string[]> vResponses)
        {
            return Atomic(() => vResponses.Sum(r =>
            {
                if (ExecuteNonQuery("UPDATE Exported SET CSTATUS = ?, CREMARKS = ? WHERE CKIND = ? AND CKEY = ?", r[1], r[2], vKind, r[0]) == 0)
                    throw Refuse(vKind + " " + r[0] + " was not exported");
                return 1;
            })) + " responses saved";
        }

        /// <summary>
        /// Saves instructions of the types given as one import (NENTRYMETHOD 1, NIMPORTNO), each slip's rows as the slip's instructions.
        /// </summary>
        protected DataTable ImportInstructions(List<modInstruction> vRows, string vKind, string vFileName, params InstructionType[] vTypes)
        {
            modInstruction vOther = vRows.FirstOrDefault(r => r.NINSTRUCTIONTYPE != null && !vTypes.Contains(r.NINSTRUCTIONTYPE.Value));
            if (vOther != null)
                throw Refuse("A " + vOther.NINSTRUCTIONTYPE + " instruction cannot be imported from a " + vKind + " file");
            return Atomic(() =>
            {
                long vNo = LogFile(vKind, "Import", vFileName, vRows.Count);
                vRows.ForEach(r => { r.NENTRYMETHOD = 1; r.NIMPORTNO = vNo; });
                foreach (var vSlip in vRows.GroupBy(r => r.CCLIENTBOID + " " + r.CPREFIX + r.NSLIPNO))
                    SaveInstructions(vSlip.ToList(), Model.Settings.Action.Add);
                return GetDataTable("SELECT * FROM Instruction WHERE NENTRYMETHOD = 1 AND NIMPORTNO = ? ORDER BY NINSTRUCTIONID", vNo);
            });
        }

        /// <summary>
        /// Values as a JSON array, for json_each(?).
        /// </summary>
        protected static string JsonList<T>(IEnumerable<T> vValues)
        {
            return "[" + string.Join(",", vValues.Select(v => v is string ? "\"" + (v as string).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"" : Convert.ToString(v))) + "]";
        }

        /// <summary>
        /// Debits each account in the ledger with its amount.
        /// </summary>
        protected int Debit(DateTime vDate, string vNarration, IEnumerable<KeyValuePair<string, double?>> vAmounts)
        {
            return Atomic(() => vAmounts.Sum(a =>
            {
                ClientStatus(a.Key);
                if (!(a.Value > 0))
                    throw Refuse("An amount is required for account " + a.Key);
                return ExecuteNonQuery("INSERT INTO Ledger (CCLIENTBOID, DENTRYDATE, NDEBIT, CNARRATION) VALUES (?, ?, ?, ?)", a.Key, vDate, a.Value, vNarration);
            }));
        }

        /// <summary>
        /// Runs the work on each line of an uploaded file as one step; what fails a line is told with its number.
        /// </summary>
        protected int EachLine(string vFileName, Action<string[]> vWork)
        {
            List<string[]> vLines = ReadUpload(vFileName);
            return Atomic(() =>
            {
                for (int i = 0; i < vLines.Count; i++)
                    try { vWork(vLines[i]); }
                    catch (IndexOutOfRangeException) { throw Refuse("Line " + (i + 1) + ": a value is missing"); }
                    catch (Exception e) { throw Refuse("Line " + (i + 1) + ": " + e.Message); }
                return vLines.Count;
            });
        }

        private SqliteCommand Command(string vQuery, object[] vValues)
        {
            if (_Connection == null)
            {
                _Connection = new SqliteConnection(_CurrentUser.DataString);
                // Mono's WCF at times leaves a transaction current on a pooled thread: the connection must not enlist in it.
                using (new TransactionScope(TransactionScopeOption.Suppress))
                    _Connection.Open();
                ApplySchema(_Connection);
            }
            SqliteCommand oCommand = new SqliteCommand(vQuery, _Connection);
            foreach (object vValue in vValues)
                oCommand.Parameters.Add(new SqliteParameter { Value = vValue ?? DBNull.Value });
            return oCommand;
        }

        /// <summary>
        /// Creates the tables of App_Data/schema.sql that the database lacks, once a process.
        /// </summary>
        private static void ApplySchema(SqliteConnection vConnection)
        {
            lock (_SchemaApplied)
            {
                if (!_SchemaApplied.Add(vConnection.ConnectionString)) return;
                using (SqliteCommand oCommand = new SqliteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "schema.sql")), vConnection))
                    oCommand.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            if (_Connection != null) _Connection.Dispose();
        }

        /// <summary>
        /// Where a file fetched for the client is written: the application's Downloads folder.
        /// </summary>
        public static string getDownloadPath(string vFileName, string vExtension = null)
        {
            string vFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Downloads");
            Directory.CreateDirectory(vFolder);
            return Path.Combine(vFolder, string.IsNullOrWhiteSpace(vExtension) ? vFileName : vFileName + "." + vExtension);
        }

        /// <summary>
        /// A new unique name for a file or folder.
        /// </summary>
        public static string getFileName()
        {
            return Guid.NewGuid().ToString("N");
        }

        public static modZipClass ZipWithSerialization(object vObject)
        {
            return Serialization.Server.Serialize(vObject);
        }

        public static modZipClass SerializationWithoutZip(object vObject)
        {
            return Serialization.Server.Serialize(vObject, CompressionLevel.None);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Ionic.Zlib;
using Model.Settings;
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
                DataTable dt = new DataTable();
                dt.Load(oReader);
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

        private SqliteCommand Command(string vQuery, object[] vValues)
        {
            if (_Connection == null)
            {
                _Connection = new SqliteConnection(_CurrentUser.DataString);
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

        public static string getFileName()
        {
            throw new NotImplementedException();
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

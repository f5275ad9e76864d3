/*
 * Checks two helper round trips without starting the site. An object and a DataTable serialized to
 * bytes both come back through Serialization.Server.Deserialize, and EncryptionUtility gives the
 * same output for the same text each time and decrypts it back.
 */
using System.Data;
using BusinessLogicLayer;
using Model.Helper;
using Model.User;
using Xunit;

namespace CYLEDOR.Web.Tests
{
    public class SerializationTests
    {
        [Fact]
        public void SerializedValuesComeBackWithOrWithoutCompression()
        {
            var dt = new DataTable();
            dt.Columns.Add("CBOID");
            dt.Rows.Add("1201090000000011");
            var oUser = (modUsers)Serialization.Server.Deserialize(Serialization.Server.Serialize(new modUsers { LoginName = "admin" }).ZipFileBytes);
            // The table is written by bllBase.SerializationWithoutZip but read by the same
            // Deserialize as the zipped user above, so Deserialize has to accept both forms.
            var oTable = (DataTable)Serialization.Server.Deserialize(bllBase.SerializationWithoutZip(dt).ZipFileBytes);
            Assert.Equal("admin", oUser.LoginName);
            Assert.Equal("1201090000000011", oTable.Rows[0]["CBOID"]);
            // A null byte array gives null rather than an exception.
            Assert.Null(Serialization.Server.Deserialize(null));
        }

        [Fact]
        public void EncryptionIsReversibleAndTheSameEachTime()
        {
            Assert.Equal(EncryptionUtility.Encrypt("CYLEDOR"), EncryptionUtility.Encrypt("CYLEDOR"));
            Assert.NotEqual("CYLEDOR", EncryptionUtility.Encrypt("CYLEDOR"));
            Assert.Equal("admin", EncryptionUtility.Decrypt(EncryptionUtility.Encrypt("admin")));
        }
    }
}

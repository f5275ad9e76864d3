/*
 * Exercises the upload and download operations of UploadService through the shared SiteHost,
 * calling each one as user "admin" and checking the files left under the site folder. Uploads and
 * CSV writes land in dbfiles, DoFTPUpload writes to Downloads, and reads come from dbfiles or from
 * Downloads. All tests share one site folder, so each test uses its own file names. The last test
 * feeds rooted and parent-climbing names to every operation and checks that each one refuses them
 * in its own way.
 */
using System.IO;
using System.ServiceModel;
using System.Text;
using CYLEDOR.Web.Services;
using Model;
using Model.Upload;
using Xunit;

namespace CYLEDOR.Web.Tests
{
    /// <summary>
    /// Tests in the "Site" collection share one SiteHost instance, and xUnit does not run them in
    /// parallel with each other.
    /// </summary>
    [Collection("Site")]
    public class UploadTests
    {
        private readonly SiteHost _Host;

        public UploadTests(SiteHost vHost)
        {
            _Host = vHost;
        }

        /// <summary>
        /// Runs an operation as admin and returns its results as an array; [0] is the return value,
        /// and in DownloadChunk [1] holds the full file length.
        /// </summary>
        private object[] Call(string vOperation, params object[] vArguments)
        {
            return _Host.Call(typeof(UploadService), vOperation, _Host.User("admin"), null, vArguments);
        }

        [Fact]
        public void DoUploadStoresThenAppendsOnTheFtpServer()
        {
            // The first call passes false and creates the file; the second passes true and
            // appends, which gives "firstsecond".
            var oFile = (UploadFile)Call("DoUpload", "upload.txt", Encoding.UTF8.GetBytes("first"), false)[0];
            Call("DoUpload", "upload.txt", Encoding.UTF8.GetBytes("second"), true);
            Assert.Equal("firstsecond", File.ReadAllText(_Host.Site + "dbfiles/upload.txt"));
            Assert.Equal("upload.txt", oFile.Name);
        }

        [Fact]
        public void UploadFileSendsAFileFromUploadsToTheFtpServer()
        {
            Directory.CreateDirectory(_Host.Site + "Uploads");
            File.WriteAllText(_Host.Site + "Uploads/scan.txt", "scanned");
            // The name is taken relative to the Uploads folder, and the operation returns that
            // same name.
            Assert.Equal("scan.txt", Call("UploadFile", "scan.txt")[0]);
            Assert.Equal("scanned", File.ReadAllText(_Host.Site + "dbfiles/scan.txt"));
        }

        [Fact]
        public void DoFTPUploadWritesThenAppendsUnderDownloads()
        {
            var oFile = (UploadFile)Call("DoFTPUpload", "part.txt", Encoding.UTF8.GetBytes("one"), false)[0];
            Call("DoFTPUpload", "part.txt", Encoding.UTF8.GetBytes("two"), true);
            Assert.Equal("onetwo", File.ReadAllText(_Host.Site + "Downloads/part.txt"));
            Assert.Equal(_Host.Site + "Downloads/part.txt", oFile.FileStoreUrl);
        }

        [Fact]
        public void WriteCSVFileWritesIntoTheDatabaseFolder()
        {
            Assert.Equal(true, Call("WriteCSVFile", "a,b", "list.csv")[0]);
            Assert.Equal("a,b", File.ReadAllText(_Host.Site + "dbfiles/list.csv"));
        }

        [Fact]
        public void DownloadChunkReadsTheDatabaseFolderOrWithAPBOTheDownloads()
        {
            File.WriteAllText(_Host.Site + "dbfiles/chunk.txt", "0123456789");
            // "0123456789" is 10 bytes: offset 0 with length 4 gives "0123", and [1] reports 10.
            object[] vFirst = Call("DownloadChunk", "chunk.txt", 0L, 4);
            // Offset 8 with length 4 leaves only two bytes, so the chunk is the short "89" rather
            // than four bytes.
            object[] vLast = Call("DownloadChunk", "chunk.txt", 8L, 4);
            Assert.Equal("0123", Encoding.UTF8.GetString((byte[])vFirst[0]));
            Assert.Equal(10L, vFirst[1]);
            Assert.Equal("89", Encoding.UTF8.GetString((byte[])vLast[0]));
            // An offset past the end of the file gives a null chunk instead of a fault.
            Assert.Null(Call("DownloadChunk", "chunk.txt", 11L, 4)[0]);

            Directory.CreateDirectory(_Host.Site + "Downloads");
            File.WriteAllText(_Host.Site + "Downloads/local.txt", "abcdef");
            // The APBO prefix sends the read to Downloads with the prefix removed: "abcdef" from
            // offset 2 for 3 bytes gives "cde".
            Assert.Equal("cde", Encoding.UTF8.GetString((byte[])Call("DownloadChunk", "APBOlocal.txt", 2L, 3)[0]));
        }

        [Fact]
        public void DownloadChunkFromAppServerReadsTheDownloads()
        {
            Directory.CreateDirectory(_Host.Site + "Downloads");
            File.WriteAllText(_Host.Site + "Downloads/report.txt", "report");
            // A length of 10 past the remaining bytes is cut to what is left: "report" from offset
            // 2 gives "port".
            Assert.Equal("port", Encoding.UTF8.GetString((byte[])Call("DownloadChunkFromAppServer", "report.txt", 2L, 10)[0]));
        }

        [Fact]
        public void FileNamesThatAreRootedOrClimbOutAreRefused()
        {
            // Covers a parent climb with either separator, a rooted Unix path and a drive-relative
            // Windows name.
            foreach (string vName in new[] { "../web.config", "/etc/hostname", "..\\web.config", "c:web.config" })
            {
                // DoUpload and DoFTPUpload fault, WriteCSVFile returns false, and both download
                // operations return a null chunk.
                Assert.Equal("Invalid file name.", Assert.Throws<FaultException<modException>>(() => Call("DoUpload", vName, new byte[1], false)).Detail.Message);
                Assert.Throws<FaultException<modException>>(() => Call("DoFTPUpload", vName, new byte[1], false));
                Assert.Equal(false, Call("WriteCSVFile", "x", vName)[0]);
                Assert.Null(Call("DownloadChunk", vName, 0L, 10)[0]);
                Assert.Null(Call("DownloadChunkFromAppServer", vName, 0L, 10)[0]);
            }
        }
    }
}

/*
 * Calls the report and upload helpers directly rather than over HTTP, working in a fresh temporary
 * folder for each test instance. It covers image format conversion, copying a scan to a server
 * folder, and downloading a file from a folder or from the host's FTP server. It also covers
 * splitting a holding report into files that are read back, zipping files, and appending HTML to a
 * text file. The download test switches the static Home settings and restores the FTP flag in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using CYLEDOR.Report;
using CYLEDOR.Report.Helper;
using CYLEDOR.Web.Handlers;
using Ionic.Zip;
using Model.MainReports;
using Model.User;
using Xunit;

namespace CYLEDOR.Web.Tests
{
    [Collection("Site")]
    public class HelperTests
    {
        private readonly SiteHost _Host;
        /// <summary>
        /// The trailing slash matters because the helpers are handed folder plus file name by plain
        /// concatenation.
        /// </summary>
        private readonly string _Folder = Path.Combine(Path.GetTempPath(), "cyledor-helpers-" + Guid.NewGuid().ToString("N")) + "/";

        public HelperTests(SiteHost vHost)
        {
            _Host = vHost;
            Directory.CreateDirectory(_Folder);
        }

        [Fact]
        public void ConvertImageToByteArrayChangesTheFormat()
        {
            var oPng = new MemoryStream();
            // A blank 40 by 20 PNG is converted, and the result must decode as JPEG.
            new Bitmap(40, 20).Save(oPng, ImageFormat.Png);
            byte[] vJpeg = UserScan.ConvertImageToByteArray(oPng.ToArray(), ImageFormat.Jpeg);
            Assert.Equal(ImageFormat.Jpeg, Image.FromStream(new MemoryStream(vJpeg)).RawFormat);
            // A null image yields null rather than an exception.
            Assert.Null(UserScan.ConvertImageToByteArray(null, ImageFormat.Jpeg));
        }

        [Fact]
        public void UploadFileToDBServerCopiesTheFile()
        {
            File.WriteAllText(_Folder + "scan.tiff", "scan");
            Directory.CreateDirectory(_Folder + "server");
            // Returns true after copying, and false when the source file does not exist.
            Assert.True(UserScan.UploadFileToDBServer(_Folder, "scan.tiff", _Folder + "server/"));
            Assert.Equal("scan", File.ReadAllText(_Folder + "server/scan.tiff"));
            Assert.False(UserScan.UploadFileToDBServer(_Folder, "missing.tiff", _Folder + "server/"));
        }

        [Fact]
        public void DownloadFromDBServerFetchesFromTheFolderOrTheFtpServer()
        {
            File.WriteAllText(_Folder + "bill.txt", "from folder");
            File.WriteAllText(_Host.Site + "dbfiles/ftpbill.csv", "from ftp");
            var oUser = new modUsers { DBFileDirectory = _Folder, DBServerUserName = _Host.Setting("DBUser"), DBServerPassword = _Host.Setting("DBPassword") };
            // Downloads land in a Downloads folder beside the test assembly. Old copies are
            // deleted first so the reads below prove a fresh download.
            string vDownloads = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Downloads") + "/";
            File.Delete(vDownloads + "bill.txt");
            File.Delete(vDownloads + "ftpbill.csv");

            new DownloadEngines(oUser).DownloadFromDBServer("bill.txt");
            // Home.IsFTPUpload and Home.FTPPath are static and shared by the whole process, so the
            // flag is reset in finally to keep later tests in folder mode.
            Home.IsFTPUpload = true;
            Home.FTPPath = "ftp://127.0.0.1:" + _Host.FtpPort + "/";
            // The two-argument form joins name and extension, so this fetches ftpbill.csv from the
            // FTP server.
            try { new DownloadEngines(oUser).DownloadFromDBServer("ftpbill", "csv"); }
            finally { Home.IsFTPUpload = false; }
            Assert.Equal("from folder", File.ReadAllText(vDownloads + "bill.txt"));
            Assert.Equal("from ftp", File.ReadAllText(vDownloads + "ftpbill.csv"));
        }

        [Fact]
        public void HoldingReportConfigurationSplitsHoldingsIntoFilesReadBack()
        {
            // ReportHelper reads paths from HttpContext.Current, so a fake request is built whose
            // physical application path is the test folder. The Junk folder is created under that
            // path beforehand.
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest("/", _Folder, "", "", TextWriter.Null));
            string vApplication = HttpContext.Current.Request.PhysicalApplicationPath;
            Directory.CreateDirectory(vApplication + "Junk");
            // Three holdings cover two distinct accounts. Only the first row carries an address
            // and a pincode.
            var vHoldings = new List<modHoldingXReport>
            {
                new modHoldingXReport { INDEX = 1, CCLIENTBOID = "1201", CCLIENTNAME = "Asha", CCLIENTADDRESS1 = "Lane 1", CCLIENTPINCODE = "400001" },
                new modHoldingXReport { INDEX = 2, CCLIENTBOID = "1201", CCLIENTNAME = "Asha" },
                new modHoldingXReport { INDEX = 3, CCLIENTBOID = "1202", CCLIENTNAME = "Ravi" }
            };
            var vObjects = new Dictionary<string, object> { { "Notes", "note" }, { "Holdings", vHoldings } };
            // ZipFileBytes is deserialized into the list of responses, each naming files that
            // ReadFile later loads from the application path.
            var vAnswer = (List<ReportServiceReponse>)Serialization.Server.Deserialize(
                new ReportHelper().HoldingReportConfiguration(vObjects, new HoldingReportParam { IsPrintClientList = true }).ZipFileBytes);

            // With IsPrintClientList set, two responses come back: the first names the client
            // list, the second the holdings and notes files.
            Assert.Equal(2, vAnswer.Count);
            var vClients = ReportHelper.ReadFile<List<ReportmodClientList>>(vAnswer[0].FileName, vApplication);
            // The repeated account collapses into one client. ADDRESS joins address line and
            // pincode with a newline, for example "Lane 1", newline, "400001".
            Assert.Equal(new[] { "1201", "1202" }, vClients.Select(c => c.BOID));
            Assert.Equal("Lane 1" + Environment.NewLine + "400001", vClients[0].ADDRESS);
            // All three holdings rows, duplicates included, go into the holdings file.
            Assert.Equal(3, ReportHelper.ReadFile<List<modHoldingXReport>>(vAnswer[1].FileName, vApplication).Count);
            Assert.Equal("note", ReportHelper.ReadFile<string>(vAnswer[1].NotesFileName, vApplication));
            // A file that is absent is reported as a plain Exception, not a more specific type.
            Assert.Throws<Exception>(() => ReportHelper.ReadFile<string>("missing.txt", vApplication));
        }

        [Fact]
        public void ZipDigitalFileZipsTheFiles()
        {
            File.WriteAllText(_Folder + "a.txt", "a");
            File.WriteAllText(_Folder + "b.txt", "b");
            ReportHelper.ZipDigitalFile(new[] { _Folder + "a.txt", _Folder + "b.txt" }, _Folder + "signed.zip");
            // Entries are stored under their file names only, without the folder path, so the
            // names sort to a.txt and b.txt.
            Assert.Equal(new[] { "a.txt", "b.txt" }, ZipFile.Read(_Folder + "signed.zip").EntryFileNames.OrderBy(n => n));
        }

        [Fact]
        public void WriteHTMLFileAppendsToTheFileInItsFolder()
        {
            string vFolder = "html-" + Guid.NewGuid().ToString("N");
            // Each call returns true and appends the HTML plus "\n" to page.txt in the named
            // folder under the base directory, so two calls leave both lines in order.
            Assert.True(WriteHTMLFile.WriteFile("<p>one</p>", "page", vFolder));
            Assert.True(WriteHTMLFile.WriteFile("<p>two</p>", "page", vFolder));
            Assert.Equal("<p>one</p>\n<p>two</p>\n", File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + vFolder + "/page.txt"));
        }
    }
}

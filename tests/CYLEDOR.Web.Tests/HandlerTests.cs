/*
 * Posts to the site's .ashx handlers over HTTP and checks where the posted bytes end up on disk.
 * The upload handlers take their target path, file name, package number, FTP flag and credentials
 * from the query string, each value encoded by Encode. Package 0 starts a file and each later
 * package appends to it. The target is either the FTP server the host listens on, which stores
 * into the site's dbfiles folder, or a local folder.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Xunit;

namespace CYLEDOR.Web.Tests
{
    [Collection("Site")]
    public class HandlerTests
    {
        private readonly SiteHost _Host;

        public HandlerTests(SiteHost vHost)
        {
            _Host = vHost;
        }

        /// <summary>
        /// Each query value is UTF-8 text turned into Base64 and then percent-escaped, because
        /// Base64 output can hold +, / and =. For example, "True" becomes VHJ1ZQ== and then
        /// VHJ1ZQ%3D%3D.
        /// </summary>
        private static string Encode(string vValue)
        {
            return Uri.EscapeDataString(Convert.ToBase64String(Encoding.UTF8.GetBytes(vValue)));
        }

        /// <summary>
        /// Sends vContent as the raw body of one package. The credentials come from the host's
        /// DBUser and DBPassword settings and domain is left empty. It blocks on the task with
        /// .Result and returns only whether the status was a success.
        /// </summary>
        private bool Post(string vHandler, string vPath, string vFileName, int vPackageNumber, bool vIsFTP, string vContent)
        {
            string vQuery = "?filePath=" + Encode(vPath) + "&fileName=" + Encode(vFileName) + "&packageNumber=" + vPackageNumber + "&IsFTP=" + Encode(vIsFTP.ToString())
                + "&username=" + Encode(_Host.Setting("DBUser")) + "&password=" + Encode(_Host.Setting("DBPassword")) + "&domain=";
            return _Host.Http.PostAsync(_Host.Url + "Handlers/" + vHandler + ".ashx" + vQuery, new ByteArrayContent(Encoding.UTF8.GetBytes(vContent))).Result.IsSuccessStatusCode;
        }

        [Fact]
        public void TmpFileUploadSavesThePostedFilesInTheTemporaryFolder()
        {
            var oForm = new MultipartFormDataContent();
            oForm.Add(new ByteArrayContent(Encoding.UTF8.GetBytes("temporary")), "file", "posted.txt");
            // The multipart part is named file, and the assertions show it is written under the
            // system temporary path, not the site folder.
            Assert.True(_Host.Http.PostAsync(_Host.Url + "Handlers/TmpFileUpload.ashx", oForm).Result.IsSuccessStatusCode);
            Assert.Equal("temporary", File.ReadAllText(Path.GetTempPath() + "posted.txt"));
            Assert.False(File.Exists(_Host.Site + "posted.txt"));

            var oUnnamed = new ByteArrayContent(new byte[0]);
            // A Content-Disposition whose file name is an empty quoted string must make the
            // handler answer with a failure status.
            oUnnamed.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "file", FileName = "\"\"" };
            Assert.False(_Host.Http.PostAsync(_Host.Url + "Handlers/TmpFileUpload.ashx", new MultipartFormDataContent { oUnnamed }).Result.IsSuccessStatusCode);
        }

        [Fact]
        public void FTPUploadHandlerWritesPackagesToTheFtpServerOrTheFolder()
        {
            string vFtp = "ftp://127.0.0.1:" + _Host.FtpPort + "/";
            // Packages 0 and 1 are posted in order, so the file holds "first" followed by
            // "second".
            Assert.True(Post("FTPUploadHandler", vFtp, "packages.txt", 0, true, "first"));
            Assert.True(Post("FTPUploadHandler", vFtp, "packages.txt", 1, true, "second"));
            Assert.Equal("firstsecond", File.ReadAllText(_Host.Site + "dbfiles/packages.txt"));

            Directory.CreateDirectory(_Host.Site + "dbfiles/folder");
            // With IsFTP false, the path is used as a local folder that must already exist.
            Assert.True(Post("FTPUploadHandler", _Host.Site + "dbfiles/folder/", "packages.txt", 0, false, "one"));
            Assert.True(Post("FTPUploadHandler", _Host.Site + "dbfiles/folder/", "packages.txt", 1, false, "two"));
            Assert.Equal("onetwo", File.ReadAllText(_Host.Site + "dbfiles/folder/packages.txt"));
            // A post that targets the site root itself is expected to be refused.
            Assert.False(Post("FTPUploadHandler", _Host.Site, "packages.txt", 0, false, "site"));
        }

        [Fact]
        public void ImageUploadHandlerWritesPackagesIntoTheSignFolder()
        {
            Directory.CreateDirectory(_Host.Site + "dbfiles/images/sign");
            // The target named is the images folder, yet the file lands in its sign subfolder,
            // which is created first.
            Assert.True(Post("ImageUploadHandler", _Host.Site + "dbfiles/images/", "signature.jpg", 0, false, "image"));
            Assert.True(Post("ImageUploadHandler", _Host.Site + "dbfiles/images/", "signature.jpg", 1, false, "part"));
            Assert.Equal("imagepart", File.ReadAllText(_Host.Site + "dbfiles/images/sign/signature.jpg"));
        }
    }
}

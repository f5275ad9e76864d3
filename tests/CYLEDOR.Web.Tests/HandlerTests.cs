using System;
using System.IO;
using System.Net.Http;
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

        private static string Encode(string vValue)
        {
            return Uri.EscapeDataString(Convert.ToBase64String(Encoding.UTF8.GetBytes(vValue)));
        }

        private void Post(string vHandler, string vPath, string vFileName, int vPackageNumber, bool vIsFTP, string vContent)
        {
            string vQuery = "?filePath=" + Encode(vPath) + "&fileName=" + Encode(vFileName) + "&packageNumber=" + vPackageNumber + "&IsFTP=" + Encode(vIsFTP.ToString())
                + "&username=" + Encode(_Host.Setting("DBUser")) + "&password=" + Encode(_Host.Setting("DBPassword")) + "&domain=";
            var oAnswer = _Host.Http.PostAsync(_Host.Url + "Handlers/" + vHandler + ".ashx" + vQuery, new ByteArrayContent(Encoding.UTF8.GetBytes(vContent))).Result;
            Assert.True(oAnswer.IsSuccessStatusCode, oAnswer.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void TmpFileUploadSavesThePostedFilesInTheApplicationFolder()
        {
            var oForm = new MultipartFormDataContent();
            oForm.Add(new ByteArrayContent(Encoding.UTF8.GetBytes("temporary")), "file", "posted.txt");
            Assert.True(_Host.Http.PostAsync(_Host.Url + "Handlers/TmpFileUpload.ashx", oForm).Result.IsSuccessStatusCode);
            Assert.Equal("temporary", File.ReadAllText(_Host.Site + "posted.txt"));
        }

        [Fact]
        public void FTPUploadHandlerWritesPackagesToTheFtpServerOrTheFolder()
        {
            string vFtp = "ftp://127.0.0.1:" + _Host.FtpPort + "/";
            Post("FTPUploadHandler", vFtp, "packages.txt", 0, true, "first");
            Post("FTPUploadHandler", vFtp, "packages.txt", 1, true, "second");
            Assert.Equal("firstsecond", File.ReadAllText(_Host.Site + "dbfiles/packages.txt"));

            Directory.CreateDirectory(_Host.Site + "folder");
            Post("FTPUploadHandler", _Host.Site + "folder/", "packages.txt", 0, false, "one");
            Post("FTPUploadHandler", _Host.Site + "folder/", "packages.txt", 1, false, "two");
            Assert.Equal("onetwo", File.ReadAllText(_Host.Site + "folder/packages.txt"));
        }

        [Fact]
        public void ImageUploadHandlerWritesPackagesIntoTheSignFolder()
        {
            Directory.CreateDirectory(_Host.Site + "images/sign");
            Post("ImageUploadHandler", _Host.Site + "images/", "signature.jpg", 0, false, "image");
            Post("ImageUploadHandler", _Host.Site + "images/", "signature.jpg", 1, false, "part");
            Assert.Equal("imagepart", File.ReadAllText(_Host.Site + "images/sign/signature.jpg"));
        }
    }
}

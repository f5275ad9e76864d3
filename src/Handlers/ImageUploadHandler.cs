/*
 * Receives one piece of an image upload in the request body and stores it in a "sign/" subfolder
 * of the decoded target path, over FTP or through a Windows logon. Parameters arrive in the query
 * string as Base64-encoded UTF-8, except packageNumber, which is plain. After decoding, the path
 * and name are URI-unescaped. IsFTP selects FTPUpload or NormalUpload on UploadEngines, and
 * packageNumber decides between appending and replacing.
 */
using Model.User;
using System;
using System.Web;
using System.Text;
using System.Security.Principal;
using BusinessLogicLayer;

namespace CYLEDOR.Web.Handlers
{
    /// <summary>
    /// Summary description for ImageUploadHandler
    /// </summary>
    public class ImageUploadHandler : IHttpHandler
    {
        private string FileLocation { get; set; }
        private string FilePath { get; set; }
        private string FileName { get; set; }
        private int PackageCount { get; set; }
        private int PackageNumber { get; set; }
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
        private modUsers currUser = null;
        private bool IsFTPUpload { get; set; }

        public void ProcessRequest(HttpContext context)
        {
            ProcessQueryString(context);

            ProcessFile(context);
        }
        private void ProcessQueryString(HttpContext context)
        {
            // Decoding comes before unescaping, so clients must percent-encode and then
            // Base64-encode the path and name.
            FilePath = Uri.UnescapeDataString(DecodeData(Convert.ToString(context.Request.QueryString["filePath"])));
            FileName = Uri.UnescapeDataString(DecodeData(Convert.ToString(context.Request.QueryString["fileName"])));
            // A missing packageNumber gives 0, so a new file is started; a non-numeric value
            // throws FormatException.
            PackageNumber = Convert.ToInt32(context.Request.QueryString["packageNumber"]);
            // Convert.ToBoolean throws on the empty string DecodeData returns for an absent IsFTP,
            // so callers must always send it.
            IsFTPUpload = Convert.ToBoolean(DecodeData(Convert.ToString(context.Request.QueryString["IsFTP"])));

            currUser = new modUsers()
            {
                COUTPUTFOLDERPATH = FilePath,
                DBServerUserName = DecodeData(Convert.ToString(context.Request.QueryString["username"])),
                DBServerPassword = DecodeData(Convert.ToString(context.Request.QueryString["password"])),
                CDOMAINNAME = DecodeData(Convert.ToString(context.Request.QueryString["domain"]))
            };
        }
        private void ProcessFile(HttpContext context)
        {
            try
            {
                // This second parse reads the same request, so the values match those set in
                // ProcessRequest.
                ProcessQueryString(context);
                if (IsFTPUpload)
                {
                    UploadEngines vUp = new UploadEngines()
                    {
                        _FileName = FileName,
                        _FilePath = FilePath+ "sign/",
                        _PackageNumber = PackageNumber,
                        currUser = currUser
                    };
                    vUp.FTPUpload(context);
                }
                else
                {
                    UploadEngines vUp = new UploadEngines()
                    {
                        _FileName = FileName,
                        _FilePath = FilePath + "sign/",
                        _PackageNumber = PackageNumber,
                        currUser = currUser
                    };
                    vUp.NormalUpload(context);
                }
            }
            catch (Exception ex)
            {
                // Errors go on to ASP.NET with no local logging, unlike the FTP upload handler.
                throw ex;
            }
        }
        /// <summary>
        /// Whitespace or empty input returns an empty string; text that is not valid Base64 throws
        /// FormatException.
        /// </summary>
        private static string DecodeData(string data)
        {
            if (!string.IsNullOrWhiteSpace(data))
            {
                byte[] decoded = Convert.FromBase64String(data);
                return System.Text.Encoding.UTF8.GetString(decoded);
            }
            return string.Empty;
        }
    }
}

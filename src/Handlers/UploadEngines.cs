/*
 * Writes an uploaded request body to its destination, either an FTP URI or a folder opened under a
 * Windows logon. Callers set _FilePath, _FileName, _PackageNumber and currUser before calling
 * FTPUpload or NormalUpload. A package number above zero appends to the existing file and zero or
 * less starts a new one, so the pieces of one file must arrive in order.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Security.Principal;
using System.Web;
using Model.User;
using BusinessLogicLayer;

namespace CYLEDOR.Web.Handlers
{
    public class UploadEngines
    {
        public string _FilePath { get; set; }
        public string _FileName { get; set; }
        public int _PackageNumber { get; set; }
        public modUsers currUser = null;

        public UploadEngines()
        {

        }

        internal void FTPUpload(HttpContext context)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(_FilePath + _FileName));
            // AppendFile adds to the remote file, while UploadFile replaces it.
            request.Method = _PackageNumber > 0 ? WebRequestMethods.Ftp.AppendFile : WebRequestMethods.Ftp.UploadFile;
            request.Credentials = new NetworkCredential(currUser.DBServerUserName, currUser.DBServerPassword);
            request.UsePassive = true;
            using (BinaryReader sr = new BinaryReader(context.Request.InputStream))
            {
                byte[] vByte = new byte[4096];
                int rc;
                // ContentLength is set to the buffer size, but the loop still copies the whole
                // body in reads of up to 4096 bytes.
                request.ContentLength = vByte.Length;
                using (Stream requestStream = request.GetRequestStream())
                    while ((rc = sr.Read(vByte, 0, vByte.Length)) != 0)
                        requestStream.Write(vByte, 0, rc);
                // GetResponse completes the FTP command; a server error surfaces here as a
                // WebException.
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                response.Close();
            }
        }

        internal void NormalUpload(HttpContext context)
        {
            IntPtr token = IntPtr.Zero;
            if (!bllBase.LogonUser(currUser.DBServerUserName, string.IsNullOrWhiteSpace(currUser.CDOMAINNAME) ? _FilePath : currUser.CDOMAINNAME,
            currUser.DBServerPassword, 9, 0, ref token))
                throw new UnauthorizedAccessException("The database server refused the logon.");

            WindowsImpersonationContext impersonatedUser = new WindowsIdentity(token).Impersonate();
            try
            {
                // GetFullPath resolves relative segments first, so the prefix check compares the
                // resolved target with DefaultDBPath instead of the raw text.
                string locationPath = Path.GetFullPath(_FilePath + _FileName);
                if (!locationPath.StartsWith(Path.GetFullPath(ConfigurationManager.AppSettings["DefaultDBPath"]), StringComparison.OrdinalIgnoreCase))
                    throw new UnauthorizedAccessException("Files are uploaded into the database server's folder only.");
                // Appending happens only when a later package finds the file already present; a
                // package above zero with no file yet creates it.
                FileMode fileMode = File.Exists(locationPath) && _PackageNumber > 0
                ? FileMode.Append
                : FileMode.Create;
                byte[] bytes;
                using (var ms = new MemoryStream())
                {
                    // The whole body is buffered in memory before the file is opened.
                    context.Request.InputStream.CopyTo(ms);
                    bytes = ms.ToArray();
                }
                using (var fs = new FileStream(locationPath, fileMode, FileAccess.Write))
                {
                    fs.Write(bytes, 0, bytes.Length);
                }
            }
            finally
            {
                // This runs in finally so impersonation ends and the token is closed even when the
                // path check or the write throws.
                impersonatedUser.Undo();
                bllBase.CloseHandle(token);
            }
        }
    }
}

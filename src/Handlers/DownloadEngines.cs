/*
 * Copies a file from the database server's storage to a local download path, either over FTP or by
 * reading a folder under an impersonated Windows logon. The constructor takes the folder and
 * credentials from the user record and the domain from configuration. DownloadFromDBServer picks
 * the transport from Home.IsFTPUpload and passes the bytes to WriteFile.
 */
using Model.User;
using Model.Upload;
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Security.Principal;
using BusinessLogicLayer;

namespace CYLEDOR.Web.Handlers
{
    public class DownloadEngines
    {
        private string _OutputFolderLocation;
        private string _DBUserName;
        private string _DBPassword;
        private string _DBServerDomain;
        public DownloadEngines(modUsers vmodUsers)
        {
            // An empty DBServerDomain setting makes the logon below pass the output folder as its
            // domain argument.
            _DBServerDomain = Convert.ToString(ConfigurationManager.AppSettings["DBServerDomain"]);
            _OutputFolderLocation = vmodUsers.DBFileDirectory;
            _DBUserName = vmodUsers.DBServerUserName;
            _DBPassword = vmodUsers.DBServerPassword;
        }

        public void DownloadFromDBServer(string fileName, string extension = null)
        {
            string localPath = string.Empty;
            // With an extension, getDownloadPath receives both parts and the remote name becomes
            // "name.ext"; without one, fileName is used unchanged for both.
            if (string.IsNullOrWhiteSpace(extension))
                localPath = bllBase.getDownloadPath(fileName);
            else
            {
                localPath = bllBase.getDownloadPath(fileName, extension);
                fileName = string.Concat(fileName,".", extension);
            }

            if (Home.IsFTPUpload)
            {
                //Using NetworkCredential Class 
                FtpWebRequest requestObj = (FtpWebRequest)WebRequest.Create(new Uri(Home.FTPPath + fileName));
                requestObj.Method = WebRequestMethods.Ftp.DownloadFile;
                requestObj.Credentials = new NetworkCredential(_DBUserName, _DBPassword);
                // The whole response is buffered in memory before WriteFile runs, so a failed
                // transfer leaves the local file untouched.
                using (FtpWebResponse responseObj = (FtpWebResponse)requestObj.GetResponse())
                using (Stream stream = responseObj.GetResponseStream())
                using (MemoryStream ms = new MemoryStream())
                {
                    stream.CopyTo(ms);
                    WriteFile(ms.ToArray(), localPath);
                }
            }
            else
            {
                IntPtr token = IntPtr.Zero;
                // A refused logon throws before impersonation starts, so nothing needs undoing on
                // that path.
                if (!bllBase.LogonUser(_DBUserName, string.IsNullOrWhiteSpace(_DBServerDomain) ? _OutputFolderLocation : _DBServerDomain, _DBPassword, 9, 0, ref token))
                    throw new UnauthorizedAccessException("The database server refused the logon.");
                WindowsImpersonationContext impersonatedUser = new WindowsIdentity(token).Impersonate();
                try
                {
                    WriteFile(
                       File.ReadAllBytes(_OutputFolderLocation + fileName),
                       localPath);
                }
                finally
                {
                    // This runs in finally so the thread goes back to its own identity and the
                    // token is closed even when the read or the local write, which also runs
                    // impersonated, throws.
                    impersonatedUser.Undo();
                    bllBase.CloseHandle(token);
                }
            }
        }



        private void WriteFile(byte[] content, string pathNew)
        {

            // FileMode.Create overwrites an existing local file.
            using (FileStream fs = new FileStream(pathNew, FileMode.Create, FileAccess.Write))
            {
                BinaryWriter sw = new BinaryWriter(fs);
                sw.Write(content);
                sw.Close();
            }
        }
    }
}

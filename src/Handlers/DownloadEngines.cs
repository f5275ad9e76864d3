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
            _DBServerDomain = Convert.ToString(ConfigurationManager.AppSettings["DBServerDomain"]);
            _OutputFolderLocation = vmodUsers.DBFileDirectory;
            _DBUserName = vmodUsers.DBServerUserName;
            _DBPassword = vmodUsers.DBServerPassword;
        }

        public void DownloadFromDBServer(string fileName, string extension = null)
        {
            string strm = string.Empty;
            if (string.IsNullOrWhiteSpace(extension))
                strm = bllBase.getDownloadPath(fileName);
            else
            {
                strm = bllBase.getDownloadPath(fileName, extension);
                fileName = string.Concat(fileName,".", extension);
            }

            if (Home.IsFTPUpload)
            {
                //Using NetworkCredential Class 
                FtpWebRequest requestObj = (FtpWebRequest)WebRequest.Create(new Uri(Home.FTPPath + fileName));
                requestObj.Method = WebRequestMethods.Ftp.DownloadFile;
                requestObj.Credentials = new NetworkCredential(_DBUserName, _DBPassword);
                FtpWebResponse responseObj = (FtpWebResponse)requestObj.GetResponse();
                Stream stream = responseObj.GetResponseStream();
                StreamReader sr = new StreamReader(stream);
                WriteFile(sr.ReadToEnd(), strm);
                responseObj.Close();
            }
            else
            {
                IntPtr token = IntPtr.Zero;
                bllBase.LogonUser(_DBUserName, string.IsNullOrWhiteSpace(_DBServerDomain) ? _OutputFolderLocation : _DBServerDomain, _DBPassword, 9, 0, ref token);
                WindowsImpersonationContext content = new WindowsIdentity(token).Impersonate();
                WriteFile(
                   File.ReadAllText(_OutputFolderLocation + fileName),
                   strm);
            }
        }



        private void WriteFile(string content, string pathNew)
        {

            FileStream fs = new FileStream(pathNew, FileMode.OpenOrCreate, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs);
            sw.BaseStream.Seek(0, SeekOrigin.End);
            sw.Write(content);
            sw.Close();
            fs.Close();
        }
    }
}

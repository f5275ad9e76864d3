/*
 * Moves file bytes between clients, an FTP server and folders on the web server through WCF
 * operations. Upload operations check a relative name with IsRelativeFileName, then either send
 * the bytes with an FTP STOR or APPE request or write them to a local folder, and return an
 * UploadFile whose FileStoreUrl joins a folder path to the name. Download operations hand back one
 * chunk per call: the caller passes an offset and buffer size and repeats until a returned array
 * is shorter than asked for. DoUpload and DownloadChunk run their file work under a Windows
 * impersonation that is undone in a finally block.
 */
using System;
using System.Linq;
using System.Web;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Configuration;
using Model.Settings;
using Model.Upload;
using System.Net;
using BusinessLogicLayer;
using System.Security.Principal;
using System.IO;

namespace CYLEDOR.Web.Services
{
    /// <summary>
    /// PerCall gives every operation a fresh instance, so the constructor re-reads the settings on
    /// each call and the fields carry nothing between calls. Allowing ASP.NET compatibility is what
    /// lets the methods below use HttpContext.Current when the host enables it.
    /// </summary>
    [SilverlightFaultBehavior]
    [AspNetCompatibilityRequirements(RequirementsMode =
    AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceContract(Namespace = "")]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class UploadService
    {
        /// <summary>
        /// Holds the DefaultDBPath setting, which UploadPath also reads on its own.
        /// </summary>
        private string _OutputFolderLocation;
        /// <summary>
        /// Base FTP URI; file names are appended with plain string concatenation, so it must end
        /// with '/' for the name to land inside the folder.
        /// </summary>
        private string _FTPPath;
        /// <summary>
        /// Used both for the Windows logon before impersonation and as the FTP login.
        /// </summary>
        private string _DBUserName;
        private string _DBPassword;
        private string _DBServerDomain;

        public UploadService()
        {
            _OutputFolderLocation =Convert.ToString(ConfigurationManager.AppSettings["DefaultDBPath"]);
            _FTPPath = Convert.ToString(ConfigurationManager.AppSettings["FTPDBServerPath"]);

            _DBUserName = Convert.ToString(ConfigurationManager.AppSettings["DBUser"]);
            _DBPassword = Convert.ToString(ConfigurationManager.AppSettings["DBPassword"]);
            _DBServerDomain = Convert.ToString(ConfigurationManager.AppSettings["DBServerDomain"]);

        }
        [OperationContract]
        [FaultContract(typeof(string))]
        public UploadFile DoUpload(string oFilename, byte[] oContent,bool oAppend,out string oErrorSC)
        {
            oErrorSC = string.Empty;
            UploadFile oUploadFile = null;
            // The handle and the context start empty so the finally block can tell whether a logon
            // and impersonation actually happened.
            IntPtr adminToken = IntPtr.Zero;
            System.Security.Principal.WindowsImpersonationContext impersonatedUser = null;
            try
            {
                // Name validation runs before any logon or network traffic.
                if (!IsRelativeFileName(oFilename))
                    throw new ArgumentException("Invalid file name.");

                string oOutputLocation = Convert.ToString(ConfigurationManager.AppSettings["NSDLOutputPath"]);

                if (!bllBase.LogonUser(_DBUserName, string.IsNullOrWhiteSpace(_DBServerDomain) ? oOutputLocation : _DBServerDomain, _DBPassword, 9, 0, ref adminToken))
                    throw new UnauthorizedAccessException("The database server refused the logon.");
                // From here until the finally block, file system and network access run as the
                // logged-on account.
                impersonatedUser = new WindowsIdentity(adminToken).Impersonate();
                
                if (!Directory.Exists(oOutputLocation))
                    Directory.CreateDirectory(oOutputLocation);


                // APPE adds bytes to the end of an existing remote file, while STOR creates or
                // replaces it. Sending the first chunk with oAppend false and later chunks with
                // true builds the whole file.
                if (oAppend)
                {
                    // Get the object used to communicate with the server.
                    FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(_FTPPath + oFilename));
                    request.Method = "APPE";

                    request.Credentials = new NetworkCredential(_DBUserName, _DBPassword);
                    request.UsePassive = true;
                    // Copy the contents of the file to the request stream.
                    request.ContentLength = oContent.Length;
                    using (Stream requestStream = request.GetRequestStream())
                        requestStream.Write(oContent, 0, oContent.Length);

                    // Getting the response completes the transfer, so FTP errors surface here as
                    // exceptions and are turned into faults by the catch below.
                    FtpWebResponse response = (FtpWebResponse)request.GetResponse();

                    response.Close();
                }
                else
                {
                    FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(_FTPPath + oFilename));
                    request.Method = "STOR";
                    request.Credentials = new NetworkCredential(_DBUserName, _DBPassword);
                    request.UsePassive = true;
                    // Copy the contents of the file to the request stream.
                    request.ContentLength = oContent.Length;
                    using (Stream requestStream = request.GetRequestStream())
                        requestStream.Write(oContent, 0, oContent.Length);

                    FtpWebResponse response = (FtpWebResponse)request.GetResponse();

                    response.Close();
                }


                // No separator is inserted. For example, a DefaultDBPath of "D:\Data\" and the
                // name "a.csv" give "D:\Data\a.csv", so the setting must end with a separator.
                oUploadFile = new UploadFile { Name = oFilename, FileStoreUrl = UploadPath()  + oFilename };
            }
            catch (Exception oException)
            {
                // Every failure, including a rejected name or a refused logon, reaches the client
                // as a FaultException that carries only the message text.
                throw new FaultException(oException.Message);
            }
            finally
            {
                // Undo restores the service's own identity before the logon handle is released.
                if (impersonatedUser != null)
                {
                    impersonatedUser.Undo();
                    bllBase.CloseHandle(adminToken);
                }
            }

            return oUploadFile;
        }
      
        private string UploadPath()
        {
            return Convert.ToString(ConfigurationManager.AppSettings["DefaultDBPath"]);
        }

        /// <summary>
        /// Only names that stay relative pass. Null or empty names, any colon, rooted paths, and
        /// any segment longer than one character made only of spaces and dots are rejected. For
        /// example, "reports/a.csv" passes, while "../a.csv" fails because ".." trims to empty and
        /// has length 2. A single "." segment passes.
        /// </summary>
        private static bool IsRelativeFileName(string name)
        {
            if (string.IsNullOrEmpty(name) || name.IndexOf(':') >= 0 || Path.IsPathRooted(name))
                return false;
            // Splitting on both separators matters because Windows paths accept either one and FTP
            // URIs use '/'.
            return !name.Split('\\', '/').Any(s => s.Length > 1 && s.Trim(' ', '.').Length == 0);
        }
                         
        /// <summary>
        /// Sends a file that already sits in the site's /Uploads folder to the FTP server under the
        /// same name and returns that name.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(string))]
        public string UploadFile(string FileName)
        {
          
            try
            {
                if (!IsRelativeFileName(FileName))
                    throw new ArgumentException("Invalid file name.");

                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(_FTPPath + FileName));
                request.Method = "STOR";

                request.Credentials = new NetworkCredential(_DBUserName, _DBPassword);
                request.UsePassive = true;

                // MapPath needs HttpContext.Current, so this works only when ASP.NET compatibility
                // is active. The whole file is loaded into memory before sending.
                byte[] NewFileContent = System.IO.File.ReadAllBytes(HttpContext.Current.Server.MapPath("/Uploads/" + FileName));

                // Copy the contents of the file to the request stream.
                request.ContentLength = NewFileContent.Length;
                using (Stream requestStream = request.GetRequestStream())
                    requestStream.Write(NewFileContent, 0, NewFileContent.Length);

                FtpWebResponse response = (FtpWebResponse)request.GetResponse();

                response.Close();

                return FileName;
            }
            catch (Exception oException)
            {
                throw new FaultException(oException.Message);
            }
        }

        /// <summary>
        /// Writes the bytes into a Downloads folder under the application base directory instead of
        /// the FTP server. No impersonation is used.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(string))]
        public UploadFile DoFTPUpload(string oFilename, byte[] oContent, bool oAppend)
        {
            UploadFile oUploadFile = null;
            try
            {
                if (!IsRelativeFileName(oFilename))
                    throw new ArgumentException("Invalid file name.");

                string oOutputLocation = string.Format("{0}Downloads/", AppDomain.CurrentDomain.BaseDirectory);//To Store in website

                if (!Directory.Exists(oOutputLocation))
                    Directory.CreateDirectory(oOutputLocation);

                // FileMode.Create truncates an existing file, while FileMode.Append creates the
                // file or seeks to its end. Chunked writes therefore need the first call with
                // oAppend false and later calls with true.
                FileMode oFileMode = FileMode.Create;

                if (oAppend)
                    oFileMode = FileMode.Append;

                using (var stream = new FileStream(oOutputLocation + "\\" + oFilename, oFileMode, FileAccess.Write))
                    stream.Write(oContent, 0, oContent.Length);

                
                oUploadFile = new UploadFile { Name = oFilename, FileStoreUrl = oOutputLocation + oFilename };
            }
            catch (Exception oException)
            {
                throw new FaultException(oException.Message);
            }

            return oUploadFile;
        }


        /// <summary>
        /// A static helper rather than a service operation. It uploads to an FTP location and login
        /// fixed inside the method and chooses APPE or STOR from oAppend. Unlike the operations, it
        /// does not check the name and rethrows instead of producing a FaultException.
        /// </summary>
        public static void UploadFile(byte[] oContent, string strFileName, bool oAppend)
        {
            string FTPPath = "ftp://203.0.113.10/files/";
            string FTPUserName = "<FTP_USER>";
            string FTPPassword = "<FTP_PASSWORD>";

            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(FTPPath + strFileName));
                request.Method = oAppend ? "APPE" : "STOR";

                request.Credentials = new NetworkCredential(FTPUserName, FTPPassword);
                request.UsePassive = true;

                request.ContentLength = oContent.Length;

                using (Stream writer = request.GetRequestStream())
                    writer.Write(oContent, 0, oContent.Length);

                FtpWebResponse response = (FtpWebResponse)request.GetResponse();

                response.Close();
            }
            catch (Exception ex)
            {
                // Writes the full exception, stack included, to the console before it propagates.
                Console.WriteLine(ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Writes text into the DefaultDBPath folder. Callers learn of any failure, including a
        /// rejected name, only through a false return, never through a fault.
        /// </summary>
        [OperationContract]
        public bool WriteCSVFile(string oFileContents, string oFileName)
        {
            try
            {
                if (!IsRelativeFileName(oFileName))
                    return false;

                string OutputFolder = UploadPath();

                if (!Directory.Exists(OutputFolder))
                    Directory.CreateDirectory(OutputFolder);
                // WriteAllText replaces any existing file with the same name.
                File.WriteAllText(OutputFolder + "\\" + oFileName, oFileContents);

                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Returns up to BufferSize bytes starting at Offset and reports the file's total size
        /// through FileLength so the caller can loop. The folder it reads from depends on
        /// Home.IsFTPUpload and on an "APBO" prefix.
        /// </summary>
        [OperationContract]
        public byte[] DownloadChunk(string DocUrl, long Offset, int BufferSize, out long FileLength)
        {
           
            string strTo = string.Empty;
            FileLength = 0;
            IntPtr adminToken = IntPtr.Zero;
            System.Security.Principal.WindowsImpersonationContext impersonatedUser = null;

            // A rejected name yields null with FileLength left at 0.
            if (!IsRelativeFileName(DocUrl))
                return null;

            // In FTP mode, a name without the prefix is first copied from FTP into the site's
            // Downloads folder, and this copy runs on every call. A prefixed name is expected to
            // be there already. Both cases then read from Downloads.
            if (Home.IsFTPUpload)
            {
                // Substring(4) drops the four prefix characters, so "APBOx.pdf" becomes "x.pdf".
                // The name was validated with the prefix still attached.
                if (!DocUrl.StartsWith("APBO")){
                    FTPDownloadToAppServer(DocUrl);
                }
                else
                    DocUrl = DocUrl.Substring(4);
                strTo = string.Format("{0}Downloads/", HttpContext.Current.Request.PhysicalApplicationPath);//To Store in website

            }
            else
            {

                if (DocUrl.StartsWith("APBO"))
                {
                    DocUrl = DocUrl.Substring(4);
                    strTo = string.Format("{0}Downloads/", HttpContext.Current.Request.PhysicalApplicationPath);
                }
                else
                {

                    // Unprefixed files outside FTP mode are read from DefaultDBPath under
                    // impersonation, so the setting must end with a separator.
                    strTo = Convert.ToString(ConfigurationManager.AppSettings["DefaultDBPath"]);
                    // A refused logon throws here, before the try, so nothing needs undoing yet.
                    if (!bllBase.LogonUser(_DBUserName, string.IsNullOrWhiteSpace(_DBServerDomain) ? strTo : _DBServerDomain, _DBPassword, 9, 0, ref adminToken))
                        throw new UnauthorizedAccessException("The database server refused the logon.");
                    impersonatedUser = new WindowsIdentity(adminToken).Impersonate();

                }
            }
            try
            {
                // A missing file returns null with FileLength still 0.
                if (!File.Exists(strTo + DocUrl))
                    return null;
                long fileLength = new System.IO.FileInfo(strTo + DocUrl).Length;
                // FileLength is set before the offset check, so the caller learns the size even
                // when it asked past the end.
                FileLength = fileLength;
                // An offset equal to the length passes and yields an empty array, while a larger
                // one gives null. For a 10-byte file, Offset 10 returns an empty array and Offset
                // 11 returns null.
                if (Offset > fileLength)
                {
                    return null;
                }
                try
                {
                    byte[] Result;
                    int BytesRead;
                    using (FileStream SourceStream = new FileStream(strTo + DocUrl, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        SourceStream.Seek(Offset, SeekOrigin.Begin);
                        Result = new byte[BufferSize];
                        BytesRead = SourceStream.Read(Result, 0, BufferSize);
                    }
                    // A short read is trimmed so the array length says how many bytes are valid.
                    // For example, a 10-byte file read with Offset 8 and BufferSize 4 reads 2
                    // bytes and returns a 2-byte array.
                    if (BytesRead != BufferSize)
                    {
                        byte[] temp = new byte[BytesRead];
                        Array.Copy(Result, temp, BytesRead);
                        return temp;
                    }
                    return Result;
                }
                catch
                {
                    return null;
                }
            }
            finally
            {
                if (impersonatedUser != null)
                {
                    impersonatedUser.Undo();
                    bllBase.CloseHandle(adminToken);
                }
            }
        }

        /// <summary>
        /// Like DownloadChunk, but it always reads from the site's Downloads folder with no
        /// impersonation, no FTP fetch and no length output. The caller stops when it gets a short
        /// chunk or null.
        /// </summary>
        [OperationContract]
        public byte[] DownloadChunkFromAppServer(string DocUrl, long Offset, int BufferSize)
        {
            if (!IsRelativeFileName(DocUrl))
                return null;
            string strTo = string.Format("{0}/Downloads/{1}", HttpContext.Current.Request.PhysicalApplicationPath, DocUrl); //To Read from website
            if (!File.Exists(strTo))
                return null;
            long fileLength = new System.IO.FileInfo(strTo).Length;
            if (Offset > fileLength)
            {
                return null;
            }
            try
            {
                byte[] Result;
                int BytesRead;
                using (FileStream SourceStream = new FileStream(strTo, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    SourceStream.Seek(Offset, SeekOrigin.Begin);
                    Result = new byte[BufferSize];
                    BytesRead = SourceStream.Read(Result, 0, BufferSize);
                }
                if (BytesRead != BufferSize)
                {
                    byte[] temp = new byte[BytesRead];
                    Array.Copy(Result, temp, BytesRead);
                    return temp;
                }
                return Result;
            }
            catch
            {
                return null;
            }
        }
                
        /// <summary>
        /// Copies one remote file from Home.FTPPath into the site's Downloads folder, overwriting
        /// any local copy. It streams in 2048-byte pieces so the whole file is never held in
        /// memory.
        /// </summary>
        private static void FTPDownloadToAppServer(string FileName)
        {
            Stream strmFTP = null;
            FtpWebResponse ftpResponse = null;
            int bufferSize = 2048;
            FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(new Uri(Home.FTPPath + FileName));
            ftpRequest.Method = WebRequestMethods.Ftp.GetFileSize;
            ftpRequest.Method = WebRequestMethods.Ftp.DownloadFile;
            ftpRequest.Credentials = new NetworkCredential(Home.FTPUserName, Home.FTPPassword);
            ftpRequest.UsePassive = true;
            // Binary mode transfers bytes unchanged, with no line-ending translation.
            ftpRequest.UseBinary = true;
            ftpRequest.KeepAlive = true;
            // The response is opened before the try block, so a failure here propagates directly
            // without the local file being created.
            ftpResponse = (FtpWebResponse)ftpRequest.GetResponse();
            strmFTP = ftpResponse.GetResponseStream();
            string strTo = string.Format("{0}Downloads\\{1}", HttpContext.Current.Request.PhysicalApplicationPath, FileName);//To Store in website

            FileStream strmLocalFile = null;
            try
            {
                strmLocalFile = new FileStream(strTo, FileMode.Create);

                byte[] buffer = new byte[bufferSize];
                int readCount = strmFTP.Read(buffer, 0, bufferSize);
                // The loop ends when Read returns 0, which marks the end of the FTP stream.
                while (readCount > 0)
                {

                    strmLocalFile.Write(buffer, 0, readCount);
                    readCount = strmFTP.Read(buffer, 0, bufferSize);

                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.ToString());
                throw;
            }
            finally
            {
                // The local file, the FTP stream and the response are closed whether or not the
                // copy succeeded, which releases the connection.
                if (strmLocalFile != null)
                    strmLocalFile.Close();
                strmFTP.Close();
                ftpResponse.Close();
            }
            ftpRequest = null;
        }



    }
}

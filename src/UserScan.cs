using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Principal;
using BusinessLogicLayer;

namespace CYLEDOR.Web
{
    /// <summary>
    /// Image conversion and file transfer helpers
    /// </summary>
    public static class UserScan
    {
        /// <summary>
        /// Turns a byte[] image of any format into a new byte[] image of the specified format.
        /// Used for Tiff Image
        /// </summary>
        /// <param name="oImageByte">byte[] to convert</param>
        /// <param name="formatOfImage">format to convert the oImageByte byte[] into</param>
        /// <returns>new byte[] image of formatOfImage</returns>
        public static byte[] ConvertImageToByteArray(byte[] oImageByte, ImageFormat formatOfImage)
        {
            // Null input gives null output.
            if (oImageByte == null) return (null);

            //Create a MemoryStream out of the original byte[] so we can create ("load") the .Net Image object
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(oImageByte, 0, oImageByte.Length))
            {
                // Image.FromStream needs its stream open for as long as the image is used. The
                // nesting disposes oImage before ms.
                using (System.Drawing.Image oImage = System.Drawing.Image.FromStream(ms))
                using (System.IO.MemoryStream mOutput = new System.IO.MemoryStream())
                {
                    // Re-encodes in whatever format is given, whatever the input format was.
                    oImage.Save(mOutput, formatOfImage);
                    return (mOutput.ToArray());
                }
            }
        }

        public static bool UploadFileToDBServer(string _SourcePath, string _SourceFileName, string vDestination)
        {
            try
            {
                string DBServerUserName = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["DBUser"]);
                string DBServerUserPassword = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["DBPassword"]);
                // The path is built by plain concatenation of DefaultDBPath, vDestination and the
                // file name, so each part needs its trailing separator.
                string DBServerDirectory = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["DefaultDBPath"]) + vDestination;
                string DBServerDomain = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["DBServerDomain"]);
                IntPtr token = IntPtr.Zero;
                if (!bllBase.LogonUser(DBServerUserName, string.IsNullOrWhiteSpace(DBServerDomain) ? DBServerDirectory : DBServerDomain,
                DBServerUserPassword, 9, 0, ref token))
                    throw new UnauthorizedAccessException("The database server refused the logon.");

                WindowsImpersonationContext impersonatedUser = new WindowsIdentity(token).Impersonate();
                try
                {
                    string scanFilePath = DBServerDirectory + _SourceFileName;

                    // An existing file of the same name on the server is overwritten.
                    System.IO.File.Copy(
                        _SourcePath + _SourceFileName,
                        scanFilePath, true);
                    if (System.IO.File.Exists(scanFilePath)) return true;
                    return false;
                }
                finally
                {
                    impersonatedUser.Undo();
                    bllBase.CloseHandle(token);
                }
            }
            catch (Exception ex)
            {
                // Every failure, including a refused logon, is reported and returns false, so the
                // caller only sees the bool.
                Model.ExceptionFormating.SendException(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Keyed by login name; TmpFileUpload sets the value to "Done". Hashtable allows many
        /// readers alongside one writer, but simultaneous writers need outside locking.
        /// </summary>
        public static Hashtable _ScanStatus = new Hashtable();

    }
}

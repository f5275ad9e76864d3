/*
 * Saves each posted file into the process's temporary folder. When the form names a login, it
 * marks that login's entry in UserScan._ScanStatus as "Done". Errors are written to ERrr.txt in
 * the base directory, replacing its earlier content, and then rethrown.
 */
using System;
using System.IO;
using System.Web;

namespace CYLEDOR.Web.Handlers
{
    public class TmpFileUpload : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            try
            {
                for (int fileCount = 0; fileCount < context.Request.Files.Count; fileCount++)
                {
                    HttpPostedFile currFile = context.Request.Files[fileCount];
                    // Path.GetFileName removes any client-side folders, so only the bare name is
                    // kept, and a later file with the same name overwrites the earlier one.
                    currFile.SaveAs(Path.GetTempPath() + Path.GetFileName(currFile.FileName));
                }
                // A scanner posts its image with the login it scanned for: that ends the wait of DataOperations.getScanSignature.
                if (context.Request.Form["loginName"] != null)
                    UserScan._ScanStatus[context.Request.Form["loginName"]] = "Done";
            }
            catch (Exception ex)
            {
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "ERrr.txt", ex.Message + Environment.NewLine + ex.StackTrace);
                // A bare throw keeps the original stack trace for ASP.NET.
                throw;
            }
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}

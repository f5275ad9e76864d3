/*
 * Appends text to a file under the application's base directory, creating the folder and the file
 * when they are missing. WriteFile resolves the path through getFilePath, which builds and ensures
 * the folder, and then through getLogFileName, which picks the final file name and creates an
 * empty file if none exists. WriteFile then appends the content as one line and reports success as
 * a bool instead of throwing.
 */
using System;
using System.IO;
namespace CYLEDOR.Report.Helper
{
   public class WriteHTMLFile
    {
        public static bool WriteFile(string content, string filename,string baseDirectory=null)
        {
            string FilePath;
            bool isWritten = false;
            try
            {
                // With no base directory given, getFilePath falls back to its own default folder
                // name.
                if (string.IsNullOrWhiteSpace(baseDirectory))
                    FilePath = getFilePath(filename);
                else
                    FilePath = getFilePath(filename, baseDirectory);
                // The true argument opens the file in append mode, so repeated calls add lines
                // rather than overwrite.
                StreamWriter sw = new StreamWriter(FilePath, true);
                sw.WriteLine(content);
                sw.Flush();
                sw.Close();
                isWritten = true;
            }
            catch (Exception ex)
            {
                // Any failure in path resolution, folder creation or writing reaches the caller
                // only as false.
                isWritten = false;
            }
            return isWritten;
        }


        public static string getFilePath(string filename, string baseDirectory = "DigitalSignature")
        {
           // The result is the application base directory, then the folder name, then a forward
           // slash, and getLogFileName appends the file name directly to it.
           string DirectoryPath = string.Format("{0}" + baseDirectory+"/", AppDomain.CurrentDomain.BaseDirectory);
            if (Directory.Exists(DirectoryPath))
            {
                return getLogFileName(DirectoryPath, filename);
            }
            else
            {
                Directory.CreateDirectory(DirectoryPath);
                return getLogFileName(DirectoryPath, filename);
            }
        }

        public static string getLogFileName(string DirectoryPath, string filename)
        {
            try
            {
                string[] splitFileName= filename.Split('.');
                string FilePath = string.Empty;
                // For example, "report.LDX" splits into two parts and the second starts with "LD",
                // so the name is kept; "report" becomes "report.txt" and "a.b.c" becomes
                // "a.b.c.txt".
                if (splitFileName.Length == 2 && splitFileName[1].StartsWith("LD", StringComparison.OrdinalIgnoreCase))
                     FilePath = string.Format("{0}{1}", DirectoryPath, filename);
                else
                    FilePath = string.Format("{0}{1}.txt", DirectoryPath, filename);

                if (!File.Exists(FilePath))
                {
                    // Creating and closing an empty file here means the returned path already
                    // exists before WriteFile opens it.
                    FileStream FS = new FileStream(FilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    FS.Close();
                }
                return FilePath;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}

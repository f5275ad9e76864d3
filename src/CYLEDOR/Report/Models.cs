/*
 * Stores report data as serialized, compressed files in the web application's Junk folder and
 * returns their names for later retrieval. HoldingReportConfiguration walks the input dictionary.
 * A "Notes" entry is written under a fresh GUID name. Any other entry goes to AddHoldingReports,
 * which writes an optional client-list file and then one file per packet of clients. Every file
 * written for a report is recorded in the shared _ServiceReponse list, which
 * HoldingReportConfiguration resets on entry, stamps with the notes file name and serializes as
 * its result. ReadFile reads a Junk file back, and the static helpers create the PDF and signature
 * folders and build zip archives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model.MainReports;
using Ionic.Zip;
using Ionic.Zlib;

namespace CYLEDOR.Report
{
    public class ReportHelper
    {
         public static T ReadFile<T>(string fileName,string PhysicalApplicationPath)
         {
             try
             {
                 // This is the same folder, physical application path plus Junk, that WriteContent
                 // writes to.
                 var ClientFileName = string.Format("{0}Junk\\{1}", PhysicalApplicationPath, fileName);
                 var readBytes = System.IO.File.ReadAllBytes(ClientFileName);
                 return (T)Serialization.Server.Deserialize(readBytes);
             }
             catch (Exception ex)
             {
                 // ThrowMessage always throws, so any read or deserialize failure surfaces as an
                 // exception with this fixed message instead of the original one.
                 CYLEDOR.Report.ExceptionHelper.ThrowMessage("File Not found to read the Data");
             }
             return default(T);
         }

        /// <summary>
        /// The path is used as a direct prefix, so it has to end with a separator for the PDF
        /// folder to sit inside it.
        /// </summary>
        public static string getPDFDirectoryPath(string FileName, string path)
        {
            if (!System.IO.Directory.Exists(String.Format("{0}PDF", path)))
                System.IO.Directory.CreateDirectory(String.Format("{0}PDF", path));


            return String.Format("{0}PDF\\{1}", path, FileName);
        }

        /// <summary>
        /// The folder is created under the base directory, but only the relative name is returned,
        /// which matches getFilePath's default folder in WriteHTMLFile.
        /// </summary>
        public static string getDigitalDirectoryPath()
        {
            if (!System.IO.Directory.Exists(String.Format("{0}DigitalSignature", AppDomain.CurrentDomain.BaseDirectory)))
                System.IO.Directory.CreateDirectory(String.Format("{0}DigitalSignature", AppDomain.CurrentDomain.BaseDirectory));


            return String.Format("DigitalSignature");
        }

        /// <summary>
        /// Holds the GUID name of the Notes file; it stays empty when the input has no Notes entry.
        /// </summary>
        private string _NotesFileName = string.Empty;

           /// <summary>
           /// Instance state filled by both HoldingReportConfiguration and AddHoldingReports during
           /// a single call.
           /// </summary>
           List<ReportServiceReponse> _ServiceReponse = null;

        public Model.Settings.modZipClass HoldingReportConfiguration(Dictionary<string, object> objectCollection, HoldingReportParam holdingParam)
        {
            _ServiceReponse = new List<ReportServiceReponse>();

            foreach (var entries in objectCollection)
            {
                // Because a file name is passed here, WriteContent adds no ".txt", so the notes
                // file has a bare GUID name.
                if (entries.Key == "Notes")
                    WriteContent(entries.Value, _NotesFileName = Convert.ToString(Guid.NewGuid()));
                else
                {
                    // The as cast turns any value that is not a List<modHoldingXReport> into null.
                    AddHoldingReports(entries.Value as List<modHoldingXReport>, holdingParam);
                }
            }
            // Stamping after the loop also covers responses created before the Notes entry was
            // enumerated.
            foreach (var item in _ServiceReponse)
                item.NotesFileName = _NotesFileName;
            return Serialization.Server.Serialize(_ServiceReponse);
        }

       
        /// <summary>
        /// The packet count grows with the count. For example, a count of 2500 gives 3 packets and
        /// a divisor of 833, so the groups cover indexes 0–832, 833–1665 and 1666–2498, and index
        /// 2499 forms a fourth group of one. A count of 800 gives 1 packet, so all rows land in a
        /// single group.
        /// </summary>
        private object[] SplitIntoPackets<T>(int count, List<T> DistinctList, int? DefaultPacket = null)
        {
            int? packet = 0;
            if (DefaultPacket != null)
                packet = DefaultPacket;
            else if (count > 1000)
            {
                if (count > 5000)
                    packet = 10;
                else if (count > 4000)
                    packet = 5;
                else if (count > 3000)
                    packet = 4;
                else if (count > 2000)
                    packet = 3;
                else
                    packet = 2;
            }
            else
                packet = 1;
            var divisor = count / packet;

             // Grouping by index divided by divisor keeps each group a consecutive run in the
             // list's order.
             var result = DistinctList.Select((r, i) => new { Row = r, Index = i })
                      .GroupBy(x => x.Index / divisor)
                      .Select(g => g.Select(x => x.Row).ToList())
                      .ToArray();
             return result;
        }

        private List<ReportServiceReponse> AddHoldingReports(List<modHoldingXReport> MainHoldingList, HoldingReportParam holdingParam)
        {

            Dictionary<int, int> PacketRanges = new Dictionary<int, int>();
            // The list is ordered by INDEX and the first row of each client is kept, so clients
            // follow the order of their first INDEX.
            List<modHoldingXReport> DistinctDetailsList = MainHoldingList.OrderBy(p => p.INDEX).GroupBy(p => p.CCLIENTBOID).Select(t => t.First()).ToList();

            if (holdingParam.IsPrintClientList)
            {
                var ClientListCollections = DistinctDetailsList.Select(item => new ReportmodClientList
                {
                    BOID = item.CCLIENTBOID,
                    CLIENTNAME = item.CCLIENTNAME,
                    BRANCHCODE = item.CBRANCHNAME,
                    ADDRESS = FormatAddress(item.CCLIENTADDRESS1, item.CCLIENTADDRESS2,
                    item.CCLIENTADDRESS3, item.CCLIENTADDRESS4, item.CCLIENTPINCODE),
                }).ToList();
                _ServiceReponse.Add(new ReportServiceReponse
                {
                    Identity = Model.Settings.ReportIdentity.ClientList
                   ,
                    IsInNewTab = true,
                    FileName = WriteContent(ClientListCollections)
                });
            }
            // HoldingPrintSqr forces one packet, so its divisor equals the count and every client
            // lands in one group.
            var Packet = holdingParam.ReportType == Model.Settings.ReportType.HoldingPrintSqr?
                SplitIntoPackets<modHoldingXReport>(DistinctDetailsList.Count, DistinctDetailsList,1)
                : SplitIntoPackets<modHoldingXReport>(DistinctDetailsList.Count, DistinctDetailsList);
            for (int i = 0; i < Packet.Count(); i++)
            {
                // This cast succeeds because SplitIntoPackets built each element with ToList over
                // modHoldingXReport rows.
                var currentData = Packet.ElementAt(i) as List<modHoldingXReport>;

                var startID = currentData.ElementAt(0).CCLIENTBOID;
                var endID = currentData.ElementAt(currentData.Count() - 1).CCLIENTBOID;

                // The start is the first INDEX of the packet's first client, and the end is the
                // last INDEX of its last client, both read in MainHoldingList order.
                var startIndex = MainHoldingList.Where(p => p.CCLIENTBOID == startID).Select(t => t.INDEX).First();
                var endIndex = MainHoldingList.Where(p => p.CCLIENTBOID == endID).Select(t => t.INDEX).Last();

                // Keys are start indexes, and Dictionary.Add throws if two packets share the same
                // start.
                PacketRanges.Add(startIndex, endIndex);
            }
            

            foreach (var keyValuePairInt in PacketRanges)
            {
                // Rows are taken from the full list by INDEX range, so each packet file holds all
                // holding rows, not only the one kept per client.
                var modHoldingX = MainHoldingList.Where(p => (p.INDEX >= keyValuePairInt.Key && p.INDEX <= keyValuePairInt.Value)).ToList();
                _ServiceReponse.Add(new ReportServiceReponse
                {
                    Identity = Model.Settings.ReportIdentity.HoldingReport
                    ,
                    IsInNewTab = true,
                    FileName = WriteContent(modHoldingX),
                    NotesFileName=_NotesFileName
                });

            }

            return _ServiceReponse;
        }

        /// <summary>
        /// Blank parts are skipped, each kept address line ends with a newline, and the pincode
        /// comes last with no newline; for example ("A", "", "B", null, "9") gives "A", newline,
        /// "B", newline, "9".
        /// </summary>
        public string FormatAddress(string Address1, string Address2, string Address3, string Address4, string Pincode)
        {
            string ClientAddress = string.Empty;

            if (!string.IsNullOrWhiteSpace(Address1))
                ClientAddress = string.Format("{0}{1}", Address1, Environment.NewLine);
            if (!string.IsNullOrWhiteSpace(Address2))
                ClientAddress = string.Format("{0}{1}{2}", ClientAddress, Address2, Environment.NewLine);
            if (!string.IsNullOrWhiteSpace(Address3))
                ClientAddress = string.Format("{0}{1}{2}", ClientAddress, Address3, Environment.NewLine);
            if (!string.IsNullOrWhiteSpace(Address4))
                ClientAddress = string.Format("{0}{1}{2}", ClientAddress, Address4, Environment.NewLine);
            if (!string.IsNullOrWhiteSpace(Pincode))
                ClientAddress = string.Format("{0}{1}", ClientAddress, Pincode);

            return ClientAddress;
        }
        

        private string WriteContent(object packets, string filename = null)
        {
            byte[] content = Serialization.Server.Serialize(packets).ZipFileBytes;
            if (filename == null)
                filename = string.Format("{0}.txt", Convert.ToString(Guid.NewGuid()));
            // This needs a live HTTP request and an existing Junk folder, because WriteAllBytes
            // does not create directories.
            var fileNamePath = string.Format("{0}Junk\\{1}", System.Web.HttpContext.Current.Request.PhysicalApplicationPath, filename);
            System.IO.File.WriteAllBytes(fileNamePath, content);
            return filename;
        }
        public static void ZipDigitalFile(string[] vFileNameList, string vZipFileName)
        {
            ZipFile Zip = new ZipFile();
            // With the hierarchy flag false and an empty archive path, every file is placed at the
            // archive root under its own name.
            Zip.AddFiles(vFileNameList, false , "");
            Zip.CompressionLevel = CompressionLevel.Default;
            Zip.Save(vZipFileName);
        }


    }
    public static class ExceptionHelper
    {
        public static void ThrowMessage(string message)
        {
            throw new Exception(string.Format("Message:{0}", message));
        }
    }
}

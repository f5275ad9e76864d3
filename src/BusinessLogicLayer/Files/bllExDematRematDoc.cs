/*
 * Reports and exports demat and remat requests. The register runs the demat ageing request rows
 * through Report by execution date. The export writes the verified or executed demat and remat
 * instructions whose IDs are not yet in Exported under DematRematDoc.
 */
using System;
using Model.MISReports.Register;
using Model.Settings;
using Model.User;
using Model;

namespace BusinessLogicLayer.Files
{
    public class bllExDematRematDoc : bllBase
    {
        public bllExDematRematDoc(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getDematRematDocRegRpt(modExDematRematDocStatusParam vmodparam)
        {
            // The {0} slot takes the request query, so rows come out by execution date, with ties
            // broken by instruction ID.
            return Report(MISReports.bllDematAgeingAnalysis.RequestRows, "DEXECUTIONDATE", vmodparam, "{0} ORDER BY DEXECUTIONDATE, NINSTRUCTIONID", DateTime.Today);
        }

        public string getExDematRemat()
        {
            // Verified demat and remat requests whose documents are not yet exported.
            return ExportRows("DematRematDoc", GetDataTable("SELECT * FROM Instruction i WHERE NINSTRUCTIONTYPE IN (?, ?) AND CSTATUS IN ('Verified', 'Executed') "
                + "AND NOT EXISTS (SELECT 1 FROM Exported WHERE CKIND = 'DematRematDoc' AND CKEY = CAST(i.NINSTRUCTIONID AS TEXT))", (int)InstructionType.Demat, (int)InstructionType.Remat), true);
        }
    }
}

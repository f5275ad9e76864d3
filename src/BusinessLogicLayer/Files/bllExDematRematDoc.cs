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
            throw new NotImplementedException();
        }

        public string getExDematRemat()
        {
            // The verified demat and remat requests whose documents were not yet exported.
            return ExportRows("DematRematDoc", GetDataTable("SELECT i.NINSTRUCTIONID, i.NINSTRUCTIONTYPE, i.CCLIENTBOID, c.CCLIENTNAME, i.CISINCODE, i.NQUANTITY, i.NCERTIFICATES, i.CREFERENCENO, i.DEXECUTIONDATE "
                + "FROM Instruction i JOIN ClientMaster c ON c.CCLIENTBOID = i.CCLIENTBOID WHERE i.NINSTRUCTIONTYPE IN (?, ?) AND i.CSTATUS IN ('Verified', 'Executed') "
                + "AND NOT EXISTS (SELECT 1 FROM Exported e WHERE e.CKIND = 'DematRematDoc' AND e.CKEY = CAST(i.NINSTRUCTIONID AS TEXT)) ORDER BY i.NINSTRUCTIONID", (int)InstructionType.Demat, (int)InstructionType.Remat), true);
        }
    }
}

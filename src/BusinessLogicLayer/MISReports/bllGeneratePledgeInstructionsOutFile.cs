using System;
using Model.MISReports;
using Model.Settings;
using Model.User;
using System.Data;

namespace BusinessLogicLayer.MISReports
{
    public class bllGeneratePledgeInstructionsOutFile : bllBase
    {
        public bllGeneratePledgeInstructionsOutFile(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getimpbatchno(int vfileType, DateTime vtrandate)
        {
            // The batches of the day's instructions of the pledge type given as the file type.
            if (vfileType < (int)Model.InstructionType.Pledge || vfileType > (int)Model.InstructionType.Invocation)
                throw Refuse("File type " + vfileType + " is not a pledge, unpledge or invocation");
            return ZipQuery("SELECT DISTINCT NBATCHNO FROM Instruction WHERE NINSTRUCTIONTYPE = ? AND NBATCHNO IS NOT NULL AND DEXECUTIONDATE >= ? AND DEXECUTIONDATE < ? ORDER BY NBATCHNO",
                vfileType, vtrandate.Date, vtrandate.Date.AddDays(1));
        }

        public string getexportoutfiledata(modGeneratePledgeInstructionsOutFile vparam)
        {
            // The batch's pledge instructions as a file for the client to fetch; answers its name.
            DataTable dt = GetDataTable("SELECT * FROM Instruction WHERE NBATCHNO = ? AND NINSTRUCTIONTYPE IN (9, 10, 11) ORDER BY NINSTRUCTIONID", vparam.NBATCHNO);
            if (dt.Rows.Count == 0)
                throw Refuse("Batch " + vparam.NBATCHNO + " has no pledge instruction");
            return WriteCsv(dt);
        }
    }
}

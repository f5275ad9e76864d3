using System;
using System.Collections.Generic;
using CYLEDOR.Web.Controllers;
using Model.Files;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer
{
    public class bllImportFiles : bllBase
    {
        public bllImportFiles(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass InsertImportMaster(modImportFiles voImportFile, string vLDConnection, out string vResultMsg)
        {
            throw new NotImplementedException();
        }

        public modZipClass InsertPOATargetClientMapping(string vFileName1, out string vresultMessage)
        {
            throw new NotImplementedException();
        }

        public modZipClass InsertCommonImportFiles(modImportFiles voImportFile, string vLDConnection, out string vResultMsg)
        {
            throw new NotImplementedException();
        }

        public modZipClass InsertImportTransaction(modImportFiles voImportFile, string vLDConnection, out string vresultMessage)
        {
            throw new NotImplementedException();
        }

        public modZipClass InsertImportPledge(modImportFiles voImportFile, string vLDConnection, out string vresultMessage)
        {
            throw new NotImplementedException();
        }

        public modZipClass InsertImportResponse(modImportFiles voImportFile)
        {
            throw new NotImplementedException();
        }

        public string ImportAutoResponse(string vOracleQuery)
        {
            throw new NotImplementedException();
        }

        public modZipClass getBankName(modUsers vCurrentUser)
        {
            throw new NotImplementedException();
        }

        public modZipClass getRecentUpload(string voFileType, string vImportType, DateTime vstartDate)
        {
            throw new NotImplementedException();
        }

        public modZipClass getTopOne(string voFileType)
        {
            throw new NotImplementedException();
        }

        public modZipClass InsertImportBankStatement(modImportFiles voImportFile)
        {
            throw new NotImplementedException();
        }

        public modZipClass getImportDISScanImage(modImportFiles voImportFile)
        {
            throw new NotImplementedException();
        }

        public modZipClass SetCorporateSignature(string vFileName, string vImportType, string vData)
        {
            throw new NotImplementedException();
        }

        public string UploadCorporateSign(string vFileName)
        {
            throw new NotImplementedException();
        }

        public string SaveDISResponse(List<DISResponse> vList)
        {
            throw new NotImplementedException();
        }

        public modZipClass gettetingRecords(string vcapacity)
        {
            return ZipQuery("SELECT * FROM ClientMaster ORDER BY CCLIENTBOID LIMIT ?", Convert.ToInt32(vcapacity));
        }

        public modZipClass gettetingRecords1(string vcapacity)
        {
            return ZipQuery("SELECT * FROM SlipBook ORDER BY NBOOKNO LIMIT ?", Convert.ToInt32(vcapacity));
        }
    }
}

using System;
using CYLEDOR.Common.Controls;
using Model;
using Model.Core;
using Model.Files;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllExport : bllBase
    {
        public bllExport(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getExportInstructionList(ParametersExportInstruction vexportInstruction)
        {
            throw new NotImplementedException();
        }

        public string chkSpeedEFormat(modUsers vCurrentUser)
        {
            throw new NotImplementedException();
        }

        public string ExportInstruction(TempExportInstruction vexportInstruction)
        {
            throw new NotImplementedException();
        }

        public modZipClass getMaker(InstructionType vinstructionType)
        {
            throw new NotImplementedException();
        }

        public modZipClass getExportRecords(TempExportDematRemat vExportParameters)
        {
            throw new NotImplementedException();
        }

        public string ExportDematRemat(TempExportDematRemat vexportParameter)
        {
            throw new NotImplementedException();
        }

        public modZipClass getRematEntryDate(modUsers vCurrentUser)
        {
            throw new NotImplementedException();
        }

        public string ExportDIS(modDisExport vDisExport)
        {
            throw new NotImplementedException();
        }

        public string ExportHolding(DateTime vHoldingDate, string vSegmentAc, bool vIsPOAClient)
        {
            throw new NotImplementedException();
        }

        public modZipClass GetHoldingDates(DateTime vStartDate, DateTime vEndDate)
        {
            throw new NotImplementedException();
        }

        public string ExportTranMiles(string vGroupcode, DateTime vStartDate, DateTime vEndDate, string vTranType, string vOutputFileName)
        {
            throw new NotImplementedException();
        }

        public string ExportHoldingMiles(string vGroupcode, DateTime vHolding, string vOutputFileName)
        {
            throw new NotImplementedException();
        }

        public modZipClass getBulkExportInstruction(string vBranchCode, bool vIsExportAll)
        {
            throw new NotImplementedException();
        }

        public modZipClass getBulkPendingInstruction(string vBranchCode, bool vIsExportAll)
        {
            throw new NotImplementedException();
        }

        public modZipClass getBulkExportedFiles()
        {
            throw new NotImplementedException();
        }

        public string setBulkExportInstruction(string vDpId, string vFileName)
        {
            throw new NotImplementedException();
        }

        public string ExportDISScannedImages(modDisExport vDisExport)
        {
            throw new NotImplementedException();
        }

        public string ExportHoldingODIN(modDisExport vDisExport)
        {
            throw new NotImplementedException();
        }

        public modZipClass getClientModification()
        {
            throw new NotImplementedException();
        }

        public modZipClass getClientModificationDetails(string vClientBoid, long vTransactionNo)
        {
            throw new NotImplementedException();
        }

        public string setClientModification(modExportClientModificationDetails vmod, string vValue)
        {
            throw new NotImplementedException();
        }
    }
}

/*
 * Runs a per-call WCF service whose operations pass import, export, reconciliation and lookup
 * requests from the client to business-layer classes. The constructor loads the current user and
 * shares it with bllHelper._User. It then fills DataString from configuration and rejects the call
 * unless the user name taken from the x-api-key header token matches the user's login name. Many
 * operations receive byte arrays, rebuild them with Serialization.Server.Deserialize, cast the
 * result and hand it to a business object built with the current user. File-based operations first
 * call getDBServerLocation, which fills the two folder fields, and then copy those folders onto
 * their parameter object before the business call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Channels;

using System.Configuration;
using Model.Core;
using Model.Files;
using Model.Settings;
using Model.Settings.SpiceGeneric.Debarred_Master;
using Model.Transactions.BillDataGeneration;
using Model.User;
using BusinessLogicLayer;
using BusinessLogicLayer.Files;
using CYLEDOR.Common.Controls;
using CYLEDOR.Web.Controllers;
using CYLEDOR.Web.Error;
using CYLEDOR.Totkens;
using Model;

namespace CYLEDOR.Web.Services
{
    /// <summary>
    /// The FaultContract(typeof(modException)) on each operation declares modException as the fault
    /// type clients may receive. AspNetCompatibility Allowed lets the service run with or without
    /// ASP.NET compatibility mode.
    /// </summary>
    [ServiceContract(Namespace = ""), SilverlightFaultBehavior]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class ImportExportService
    {
        /// <summary>
        /// Server-side output folder, assigned only by getDBServerLocation. It is null until that
        /// method runs. It is empty when the IsFTPUpload setting is true or when reading the
        /// settings throws.
        /// </summary>
        String _OutputFolderLocation;
        /// <summary>
        /// Download folder under the application base directory, assigned only by
        /// getDBServerLocation. For a base directory of C:\Site\ it becomes C:\Site\Downloads\.
        /// </summary>
        String _LocalFolderLocation;
        /// <summary>
        /// Backing field for CurrentUser. It is filled once in the constructor and read by every
        /// operation.
        /// </summary>
        Model.User.modUsers oCurrentUser = null;
        /// <summary>
        /// Guarded accessor: every read goes through a null check, so code that runs without a
        /// resolved user fails at the first read with a clear message instead of deeper in a
        /// business call.
        /// </summary>
        private Model.User.modUsers CurrentUser
        {
            get
            {
                // A null backing field throws a plain Exception with "No User Tokens". Clients
                // therefore see that text rather than a NullReferenceException from a later member
                // access.
                if (oCurrentUser == null)
                    throw new Exception("No User Tokens");
                return oCurrentUser;
            }
            // The setter stores null without complaint. The failure comes on the next read, so a
            // null user assigned in the constructor first surfaces when bllHelper._User is set on
            // the following line.
            set
            {
                oCurrentUser = value;
            }
        }

        /// <summary>
        /// The steps run in a fixed order. The user is stored first, shared with bllHelper, given
        /// its DataString, and only then checked against the request token. An exception here ends
        /// the call before any operation body runs.
        /// </summary>
        public ImportExportService()
        {
            // AppUser.GetUserObj supplies the user object. If it returns null, this assignment
            // succeeds and the getter throws on the very next line.
            this.CurrentUser = AppUser.GetUserObj();
            // bllHelper._User receives the same object that CurrentUser holds. Because modUsers is
            // a reference type, the DataString assignment below is seen through both references.
            bllHelper._User = CurrentUser;
            // DataString is read from the DataString app setting on every call, since each call
            // builds a new service instance.
            CurrentUser.DataString = Convert.ToString(ConfigurationManager.AppSettings["DataString"]);
            // The token comes from the x-api-key header of the incoming HTTP request message
            // property. TokenManager.ValidateToken turns it into a user name that is compared with
            // the stored login name.
            String Username = CYLEDOR.Totkens.TokenManager.ValidateToken(((HttpRequestMessageProperty)OperationContext.Current.IncomingMessageProperties["httpRequest"]).Headers["x-api-key"]);
            // The != string comparison is ordinal and case-sensitive: a token resolving to "Admin"
            // does not match a login name of "admin". A mismatch throws CustomException with
            // ExceptionType.AccessFailed.
            if (Username != CurrentUser.LoginName)
                throw new Model.CustomException("Session expired. please try again", "Session expired. please try again", Model.Settings.ExceptionType.AccessFailed);
        }

        /// <summary>
        /// Fills _OutputFolderLocation and _LocalFolderLocation for the current call. Operations
        /// that write or read files must call it before they copy these fields onto their parameter
        /// objects; otherwise they would copy nulls.
        /// </summary>
        private void getDBServerLocation()
        {
            try
            {
                // Convert.ToBoolean accepts "true" or "false" in any letter case and treats a
                // missing setting (null) as false. Any other text throws a FormatException, which
                // lands in the catch below.
                if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsFTPUpload"]))
                    _OutputFolderLocation = System.String.Empty;
                else
                    _OutputFolderLocation = Convert.ToString(CurrentUser.COUTPUTFOLDERPATH);
                // Plain concatenation adds no separator, so the result depends on BaseDirectory
                // already ending with one. With C:\Site\ the result is C:\Site\Downloads\.
                _LocalFolderLocation = String.Format("{0}Downloads\\", AppDomain.CurrentDomain.BaseDirectory);
            }
            catch (Exception ex)
            {
                // The error is logged with the current login name and not rethrown, so the calling
                // operation carries on with whatever folder values are present.
                SELVOTECException.WriteErrorLog(ex, CurrentUser.LoginName);
                _OutputFolderLocation = System.String.Empty;
            }
        }

        /// <summary>
        /// The modImportFiles parameter arrives as a typed WCF data contract, not as a byte array,
        /// so no Deserialize step is needed. The folders are resolved before the business object is
        /// created.
        /// </summary>
        [ErrorHelper("Error while Importing Masters File")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass InsertImportMaster(modImportFiles oImportFile, String LDConnection, out String vResultMsg)
        {
            // Must run before the two assignments below, which read the fields it fills.
            this.getDBServerLocation();
            modZipClass result = null;
            // Two flags can clear the server folder. The config flag clears it in
            // getDBServerLocation; the user's isFTPUpload flag clears it here. Config false and
            // user true gives an empty string. Both false gives the user's COUTPUTFOLDERPATH.
            oImportFile.iServerOutPutLocation = CurrentUser.isFTPUpload ? String.Empty : _OutputFolderLocation;
            oImportFile.iServerDownloadLocation = _LocalFolderLocation;
            using (bllImportFiles bll = new bllImportFiles(CurrentUser))
            {
                // vResultMsg is an out parameter, so WCF returns it to the client alongside the
                // modZipClass result. Its value comes straight from the business call.
                result = bll.InsertImportMaster(oImportFile, LDConnection, out vResultMsg);
            }
            return result;
        }

        [ErrorHelper("Error while Importing POA/DDPI Target Client Mapping File")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass InsertPOATargetClientMapping(byte[] vFileName, out String resultMessage)
        {
            // The byte array holds a serialized String. A payload of any other type makes the cast
            // on the next line throw InvalidCastException.
            using (bllImportFiles bll = new bllImportFiles(CurrentUser))
            {
                String vFileName1 = (String)Serialization.Server.Deserialize(vFileName);
                return bll.InsertPOATargetClientMapping(vFileName1, out resultMessage);
            }
        }

        [ErrorHelper("Error while Importing Coparcener Client Mapping File")]
        [OperationContract, FaultContract(typeof(modException))]
        public String CoparcenerClientMapping(byte[] vmodCoparcenerClientMapping)
        {
            // Deserializes a list of modCoparcenerClientMapping and returns the business layer's
            // String result unchanged.
            using (bllCoparcenerClientMapping bll = new bllCoparcenerClientMapping(CurrentUser))
            {
                List<modCoparcenerClientMapping> vmodCoparcenerClientMapping1 = (List<modCoparcenerClientMapping>)Serialization.Server.Deserialize(vmodCoparcenerClientMapping);
                return bll.CoparcenerClientMapping(vmodCoparcenerClientMapping1);
            }

        }

        [ErrorHelper("Error while Importing File")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass InsertCommonImportFiles(modImportFiles oImportFile, String LDConnection, out String vResultMsg)
        {
            // Here the business object is created before getDBServerLocation runs. The order does
            // not matter because the object is built from CurrentUser only; what matters is that
            // the folder lookup precedes the two assignments.
            using (bllImportFiles bll = new bllImportFiles(CurrentUser))
            {
                this.getDBServerLocation();
                modZipClass result = null;
                oImportFile.iServerOutPutLocation = CurrentUser.isFTPUpload ? String.Empty : _OutputFolderLocation;
                oImportFile.iServerDownloadLocation = _LocalFolderLocation;
                result = bll.InsertCommonImportFiles(oImportFile, LDConnection, out vResultMsg);
                return result;
            }
        }

        [ErrorHelper("Error while Importing Transaction File")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass InsertImportTransaction(modImportFiles oImportFile, String LDConnection, out String resultMessage)
        {
            // Same folder preparation as the other file imports. The transaction import's result
            // message is returned through the out parameter.
            using (bllImportFiles oImportTranx = new bllImportFiles(CurrentUser))
            {
                this.getDBServerLocation();
                oImportFile.iServerOutPutLocation = CurrentUser.isFTPUpload ? String.Empty : _OutputFolderLocation;
                oImportFile.iServerDownloadLocation = _LocalFolderLocation;
                return oImportTranx.InsertImportTransaction(oImportFile, LDConnection, out resultMessage);
            }
        }

        [ErrorHelper("Error while Importing Pledge File")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass InsertImportPledge(modImportFiles oImportFile, String LDConnection, out String resultMessage)
        {
            // Pledge import uses the same folder rules: the server folder is emptied when the
            // config or the user flag asks for it.
            using (bllImportFiles bll = new bllImportFiles(CurrentUser))
            {
                this.getDBServerLocation();
                oImportFile.iServerOutPutLocation = CurrentUser.isFTPUpload ? String.Empty : _OutputFolderLocation;
                oImportFile.iServerDownloadLocation = _LocalFolderLocation;
                return bll.InsertImportPledge(oImportFile, LDConnection, out resultMessage);
            }
        }

        [ErrorHelper("Error while Importing Demat File")]
        [OperationContract, FaultContract(typeof(modException))]
        public bool ImportDemat(byte[] vmodImportDematInstruction)
        {
            // Deserializes a list of modImportDematInstruction and returns the bool from savedemat
            // directly.
            using (bllImportDematInstruction bll = new bllImportDematInstruction(CurrentUser))
            {
                List<modImportDematInstruction> vmodImportDematInstruction1 = (List<modImportDematInstruction>)Serialization.Server.Deserialize(vmodImportDematInstruction);
                return bll.savedemat(vmodImportDematInstruction1);
            }
        }

        [ErrorHelper("Error while Importing Response File")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass InsertImportResponse(modImportFiles oImportFile)
        {
            // Folder preparation happens before the business object exists. The using statement
            // without braces below covers only the single return statement.
            this.getDBServerLocation();
            oImportFile.iServerOutPutLocation = CurrentUser.isFTPUpload ? String.Empty : _OutputFolderLocation;
            oImportFile.iServerDownloadLocation = _LocalFolderLocation;
            using (bllImportFiles bll = new bllImportFiles(CurrentUser))
                return bll.InsertImportResponse(oImportFile);
        }

        [ErrorHelper("Error while Importing Response File")]
        [OperationContract, FaultContract(typeof(modException))]
        public String ImportAutoResponse(byte[] OracleQuery)
        {
            using (bllImportFiles bll = new bllImportFiles(CurrentUser))
            {
                // The deserialized string is passed on as-is, with no checks in this layer.
                String _OracleQuery = (String)Serialization.Server.Deserialize(OracleQuery);
                return bll.ImportAutoResponse(_OracleQuery);
            }
        }

        [ErrorHelper("Error while getting Bank Name")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass getBankName()
        {
            using (bllImportFiles blll = new bllImportFiles(CurrentUser))
            {
                // The current user is passed explicitly here as well as through the constructor.
                return blll.getBankName(CurrentUser);
            }
        }

        [ErrorHelper("Error while getting Recent Upload List")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass getRecentUpload(byte[] oFileType, byte[] ImportType, DateTime startDate)
        {
            using (bllImportFiles blll = new bllImportFiles(CurrentUser))
            {
                // Both filters arrive as serialized strings. The start date travels as an ordinary
                // DateTime parameter and needs no deserialization.
                String _oFileType = (String)Serialization.Server.Deserialize(oFileType);
                String _ImportType = (String)Serialization.Server.Deserialize(ImportType);
                return blll.getRecentUpload(_oFileType, _ImportType, startDate);
            }
        }

        [ErrorHelper("Error while getting Recently upload Record")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass getTopOne(byte[] oFileType)
        {
            using (bllImportFiles blll = new bllImportFiles(CurrentUser))
            {
                String _oFileType = (String)Serialization.Server.Deserialize(oFileType);
                return blll.getTopOne(_oFileType);
            }
        }

        [ErrorHelper("Error while Importing Bank Statement File")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass InsertImportBankStatement(byte[] oImportFile)
        {
            using (bllImportFiles bll = new bllImportFiles(CurrentUser))
            {
                // The import descriptor is deserialized first, then the folders are resolved and
                // copied onto it, so the business call sees both paths set.
                modImportFiles _oImportFile = (modImportFiles)Serialization.Server.Deserialize(oImportFile);
                this.getDBServerLocation();
                _oImportFile.iServerOutPutLocation = CurrentUser.isFTPUpload ? String.Empty : _OutputFolderLocation;
                _oImportFile.iServerDownloadLocation = _LocalFolderLocation;
                return bll.InsertImportBankStatement(_oImportFile);
            }
        }

        [ErrorHelper("Error while Importing DIS Scan Image")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass getImportDISScanImage(byte[] oImportFile)
        {
            using (bllImportFiles bll = new bllImportFiles(CurrentUser))
            {
                // Same sequence as the bank statement import: deserialize, resolve folders, fill
                // both paths, then call the business layer.
                modImportFiles _oImportFile = (modImportFiles)Serialization.Server.Deserialize(oImportFile);
                this.getDBServerLocation();
                _oImportFile.iServerOutPutLocation = CurrentUser.isFTPUpload ? String.Empty : _OutputFolderLocation;
                _oImportFile.iServerDownloadLocation = _LocalFolderLocation;
                return bll.getImportDISScanImage(_oImportFile);
            }
        }

        [ErrorHelper("Error while Importing Corporate Signature File")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass SetCorporateSignature(byte[] vFileName, byte[] vImportType)
        {
            // bllBase.getFileName is called before the business object is built, and its value is
            // passed as the third argument of SetCorporateSignature.
            String Data = bllBase.getFileName();
            using (bllImportFiles bll = new bllImportFiles(CurrentUser))
            {
                String _vFileName = (String)Serialization.Server.Deserialize(vFileName);
                String _vImportType = (String)Serialization.Server.Deserialize(vImportType);
                return bll.SetCorporateSignature(_vFileName, _vImportType, Data);
            }
        }

        [ErrorHelper("Error while Uploading Corporate Signature File")]
        [OperationContract, FaultContract(typeof(modException))]
        public String UploadCorporateSign(byte[] vFileName)
        {
            using (bllImportFiles bll = new bllImportFiles(CurrentUser))
            {
                // Only the file name travels in serialized form. The business layer returns a
                // String that reaches the client unchanged.
                String _vFileName = (String)Serialization.Server.Deserialize(vFileName);
                return bll.UploadCorporateSign(_vFileName);
            }
        }

        [ErrorHelper("Error while Importing client data")]
        [OperationContract, FaultContract(typeof(modException))]
        public String ImportBulkClientData(byte[] vlistmodBulkImportFlag, byte[] vOption)
        {
            using (bllClientDataBulkImport bll = new bllClientDataBulkImport(CurrentUser))
            {
                // Two separate payloads are deserialized: a list of modBulkImportFlag and an
                // option string. Both go to ImportClientData in that order.
                List<modBulkImportFlag> vlistmodBulkImportFlag1 = (List<modBulkImportFlag>)Serialization.Server.Deserialize(vlistmodBulkImportFlag);
                String vOption1 = (String)Serialization.Server.Deserialize(vOption);
                return bll.ImportClientData(vlistmodBulkImportFlag1, vOption1);
            }

        }

        [ErrorHelper("Error while Importing client data")]
        [OperationContract, FaultContract(typeof(modException))]
        public String ImportCDSLISINMaster(byte[] vlistmodCDSLISINMaster)
        {
            using (bllCDSLISINMaster bll = new bllCDSLISINMaster(CurrentUser))
            {
                // The ISIN master rows arrive as a serialized List of modCDSLISINMaster and are
                // handed over without checks.
                List<modCDSLISINMaster> vlistmodCDSLISINMaster1 = (List<modCDSLISINMaster>)Serialization.Server.Deserialize(vlistmodCDSLISINMaster);
                return bll.ImportCDSLISINMaster(vlistmodCDSLISINMaster1);
            }
        }

        [ErrorHelper("Error while Importing BSDA valuation.")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass getBSDAImportData(byte[] mmod)
        {
            using (bllBSDAValuation bll = new bllBSDAValuation(CurrentUser))
            {
                // A single modBSDAValuationParam is rebuilt from the payload and passed to
                // getValuation.
                modBSDAValuationParam _mmod = (modBSDAValuationParam)Serialization.Server.Deserialize(mmod);
                return bll.getValuation(_mmod);
            }
        }

        [ErrorHelper("Error while Importing CAS Charge.")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass uploadCASCharge(byte[] mmod)
        {
            using (bllCASChargeImport bll = new bllCASChargeImport(CurrentUser))
            {
                // The CAS charge parameters are rebuilt as modCASChargeImportParam; the upload
                // result comes back as a modZipClass.
                modCASChargeImportParam _mmod = (modCASChargeImportParam)Serialization.Server.Deserialize(mmod);
                return bll.uploadCASCharge(_mmod);
            }
        }

        [ErrorHelper("Error while Saving CAS Charge.")]
        [OperationContract, FaultContract(typeof(modException))]
        public String SaveCAS(byte[] vList, DateTime vDate, byte[] narration)
        {
            using (bllCASChargeImport bll = new bllCASChargeImport(CurrentUser))
            {
                // The list and the narration are deserialized separately. The date arrives as a
                // plain DateTime between them and is passed in the middle position.
                List<modCASChargeImport> _vList = (List<modCASChargeImport>)Serialization.Server.Deserialize(vList);
                String _narration = (String)Serialization.Server.Deserialize(narration);
                return bll.SaveCAS(_vList, vDate, _narration);
            }
        }

        [ErrorHelper("Error while Uploading Bulk BSDA File.")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass uploadBulkBSDA(byte[] vFileName)
        {
            using (bllBulkBSDAEligModifiFileGen bll = new bllBulkBSDAEligModifiFileGen(CurrentUser))
            {
                // The bulk BSDA upload receives only a deserialized file name.
                String _vFileName = (String)Serialization.Server.Deserialize(vFileName);
                return bll.uploadBulkBSDA(_vFileName);
            }
        }

        [ErrorHelper("Error while Exporting Bulk BSDA File.")]
        [OperationContract, FaultContract(typeof(modException))]
        public String getBulkBSDAExport(byte[] vOption, byte[] vBoid, byte[] userRemark)
        {
            using (bllBulkBSDAEligModifiFileGen bll = new bllBulkBSDAEligModifiFileGen(CurrentUser))
            {
                // Three strings are deserialized in parameter order (option, BO id, remark) and
                // passed to getBulkBSDAExport in the same order.
                String _vOption = (String)Serialization.Server.Deserialize(vOption);
                String _vBoid = (String)Serialization.Server.Deserialize(vBoid);
                String _userRemark = (String)Serialization.Server.Deserialize(userRemark);
                return bll.getBulkBSDAExport(_vOption, _vBoid, _userRemark);
            }
        }

        [ErrorHelper("Error while Importing Dividend And Interest Detail.")]
        [OperationContract, FaultContract(typeof(modException))]
        public String insertDividendAndInterestDetail(byte[] vFileName)
        {
            using (bllDividendAndInterestDetail bll = new bllDividendAndInterestDetail(CurrentUser))
            {
                // Although the parameter is named vFileName, its payload is cast to a List of
                // modDividendAndInterestDetails and sent to insertValuation.
                List<modDividendAndInterestDetails> _vFileName1 = (List<modDividendAndInterestDetails>)Serialization.Server.Deserialize(vFileName);
                return bll.insertValuation(_vFileName1);
            }
        }

        [ErrorHelper("Error while getting charges details")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass GetChargesCode()
        {
            using (bllBulkAdditionalCharges bll = new bllBulkAdditionalCharges(CurrentUser))
            {
                // No input: the charge details come straight from the business layer.
                return bll.getChargesDetails();
            }
        }
        [ErrorHelper("Error while saving charges details")]
        [OperationContract, FaultContract(typeof(modException))]
        public String saveAdditionalChargesDetails(int vNFeescode, DateTime vDTransactionDate, byte[] vList)
        {
            using (bllBulkAdditionalCharges bll = new bllBulkAdditionalCharges(CurrentUser))
            {
                // The fee code and transaction date arrive as plain values; only the list of
                // modAdditionalCharges needs deserializing.
                List<modAdditionalCharges> _vList = (List<modAdditionalCharges>)Serialization.Server.Deserialize(vList);
                return bll.saveAdditionalChargesDetails(vNFeescode, vDTransactionDate, _vList);
            }
        }

        [ErrorHelper("Error while importing DIS Response")]
        [OperationContract, FaultContract(typeof(modException))]
        public String SaveDISResponse(byte[] vList)
        {
            using (bllImportFiles bll = new bllImportFiles(CurrentUser))
            {
                // The DIS response rows are rebuilt as a List of DISResponse before saving.
                List<DISResponse> _vList = (List<DISResponse>)Serialization.Server.Deserialize(vList);
                return bll.SaveDISResponse(_vList);
            }
        }

        [ErrorHelper("Error while Importing ISIN Sector Name")]
        [OperationContract, FaultContract(typeof(modException))]
        public String UpdateISINSector(byte[] vlistmod)
        {
            using (bllUpdateISINSector bll = new bllUpdateISINSector(CurrentUser))
            {
                // The sector rows arrive as a serialized List of modISINSector.
                List<modISINSector> _vlistmod = (List<modISINSector>)Serialization.Server.Deserialize(vlistmod);
                return bll.UpdateISINSector(_vlistmod);
            }
        }

        [ErrorHelper("Error while Importing Client Modification Report")]
        [OperationContract, FaultContract(typeof(modException))]
        public String UpdateClientModRpt(byte[] vlistmod)
        {
            using (bllClientModRptImport bll = new bllClientModRptImport(CurrentUser))
            {
                // The report rows arrive as a serialized List of modClientModRptImpt.
                List<modClientModRptImpt> _vlistmod = (List<modClientModRptImpt>)Serialization.Server.Deserialize(vlistmod);
                return bll.UpdateClientModRpt(_vlistmod);
            }
        }

        [ErrorHelper("Error while Importing eInvoice Details")]
        [OperationContract, FaultContract(typeof(modException))]
        public String UpdateEInvoiceDet(byte[] vlistmod)
        {
            using (blleInvoiceDetails bll = new blleInvoiceDetails(CurrentUser))
            {
                // The invoice rows arrive as a serialized List of modeInvoiceDetails.
                List<modeInvoiceDetails> _vlistmod = (List<modeInvoiceDetails>)Serialization.Server.Deserialize(vlistmod);
                return bll.UpdateEInvoiceDet(_vlistmod);
            }
        }

        [ErrorHelper("Error while Importing ISIN Sector Name")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass InsertMarginPledge(modImportFiles oImportFile)
        {
            // Typed modImportFiles parameter with the same folder preparation as the other
            // imports: config flag, then user flag, then local folder.
            this.getDBServerLocation();
            modZipClass result = null;
            oImportFile.iServerOutPutLocation = CurrentUser.isFTPUpload ? String.Empty : _OutputFolderLocation;
            oImportFile.iServerDownloadLocation = _LocalFolderLocation;

            bllMarginPledgeInstDet bll = new bllMarginPledgeInstDet(CurrentUser);
            result = bll.InsertMarginPledge(oImportFile);
            return result;
        }

        [ErrorHelper("Error while Saving Excel File")]
        [OperationContract, FaultContract(typeof(modException))]
        public String ImpoerExcel(byte[] vmodLIST)
        {
            using (bllSELVOTECStampdutyUtilisation bll = new bllSELVOTECStampdutyUtilisation(CurrentUser))
            {
                // The rows are cast to a List of modSELVOTECStampdutyUtilisation and passed to the
                // business method of the same name.
                List<modSELVOTECStampdutyUtilisation> _vmodLIST = (List<modSELVOTECStampdutyUtilisation>)Serialization.Server.Deserialize(vmodLIST);
                return bll.ImpoerExcel(_vmodLIST);
            }
        }

        [ErrorHelper("Error while Saving Debarred master Excel File")]
        [OperationContract, FaultContract(typeof(modException))]
        public String ImportDebarredMaster(modZipClass vmodLIST)
        {
            using (bllImpDebarredMaster bll = new bllImpDebarredMaster(CurrentUser))
            {
                // The modZipClass parameter is passed through as received, with no deserialization
                // in this layer.
                return bll.ImportDebarredMaster(vmodLIST);
            }
        }

        [ErrorHelper("Error while getting BO Details")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass getExportBODetailsList(byte[] omodExportBODetails)
        {
            using (bllExportBODetails bll = new bllExportBODetails(CurrentUser))
            {
                // The export filter is rebuilt as modExportBODetails and handed to
                // getExportBODetails.
                modExportBODetails _omodExportBODetails = (modExportBODetails)Serialization.Server.Deserialize(omodExportBODetails);
                return bll.getExportBODetails(_omodExportBODetails);
            }
        }

        [ErrorHelper("Error while getting BO Client Details")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass BOClientDetails(byte[] oBID)
        {
            using (bllExportBODetails bll = new bllExportBODetails(CurrentUser))
            {
                // The BO id arrives as a serialized string.
                String boID = (String)Serialization.Server.Deserialize(oBID);
                return bll.getBoClientDetail(boID);
            }
        }

        [ErrorHelper("Error while getting Export File")]
        [OperationContract, FaultContract(typeof(modException))]
        public String getExportFile(byte[] omodExportBODetails)
        {
            using (bllExportBODetails bll = new bllExportBODetails(CurrentUser))
            {
                // Export variant of the folder pattern: after deserializing, ServerOutputPath and
                // LocalOutputPath are filled from the resolved folders, under the same two-flag
                // rule used by the imports.
                modExportBODetails oExpInfo = (modExportBODetails)Serialization.Server.Deserialize(omodExportBODetails);
                this.getDBServerLocation();
                oExpInfo.ServerOutputPath = CurrentUser.isFTPUpload ? String.Empty : _OutputFolderLocation;
                oExpInfo.LocalOutputPath = _LocalFolderLocation;
                return bll.ExportBODetailList(oExpInfo);
            }
        }

        [ErrorHelper("Error while getting export demat/remat doc status")]
        [OperationContract, FaultContract(typeof(modException))]
        public String getExDematRemat()
        {
            using (bllExDematRematDoc bll = new bllExDematRematDoc(CurrentUser))
            {
                // No input: the business layer builds the export and returns its String result.
                return bll.getExDematRemat();
            }
        }

        [ErrorHelper("Error while getting Off Market Transfer Beneficiary Register exported file")]
        [OperationContract, FaultContract(typeof(modException))]
        public String getExOffMarketTransferBeneficiaryReg()
        {
            using (bllExOffMarketTransferBeneficiaryReg bll = new bllExOffMarketTransferBeneficiaryReg(CurrentUser))
            {
                return bll.getExOffMarketTransferBeneficiaryReg();
            }
        }

        [ErrorHelper("Error while getting POA/DDPI Mapping Details")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass getExportPOAClientMappingDetails(byte[] omodExportPOAClientMapping)
        {
            using (bllExportPOAClientMapping bll = new bllExportPOAClientMapping(CurrentUser))
            {
                // The mapping filter is rebuilt as modExportPOAClientMapping before the details
                // query.
                modExportPOAClientMapping _omodExportPOAClientMapping = (modExportPOAClientMapping)Serialization.Server.Deserialize(omodExportPOAClientMapping);
                return bll.getExportPOAClientMappingDetails(_omodExportPOAClientMapping);
            }
        }


        [ErrorHelper("Error while getting Signature")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass getSignature(byte[] oPOAID, byte[] oBOID)
        {
            using (bllExportPOAClientMapping bll = new bllExportPOAClientMapping(CurrentUser))
            {
                // Both ids are deserialized as strings and passed in the order POA id, then BO id.
                String poaIDchk = (String)Serialization.Server.Deserialize(oPOAID);
                String boIDchk = (String)Serialization.Server.Deserialize(oBOID);
                return bll.getSignature(poaIDchk, boIDchk);
            }
        }

        [ErrorHelper("Error while getting POA/DDPI Mapping List")]
        [OperationContract, FaultContract(typeof(modException))]
        public String getExportPOAClientMappingList(byte[] omodExportPOAClientMapping)
        {
            // Folders are resolved first because the returned path is prefixed with
            // _OutputFolderLocation below.
            this.getDBServerLocation();
            using (bllExportPOAClientMapping bll = new bllExportPOAClientMapping(CurrentUser))
            {
                modExportPOAClientMapping _omodExportPOAClientMapping = (modExportPOAClientMapping)Serialization.Server.Deserialize(omodExportPOAClientMapping);
                String path = bll.getExportPOAClientMappingList(_omodExportPOAClientMapping);
                // A null path from the business layer becomes a FaultException with "File Failed
                // to download." instead of a null result for the client.
                if (path == null)
                    throw new System.ServiceModel.FaultException("File Failed to download.");
                // The prefix is the config-based output folder only; the user's isFTPUpload flag
                // is not consulted. With D:\Out\ and map.txt the client gets D:\Out\map.txt. When
                // the IsFTPUpload setting is true, the client gets map.txt.
                path = String.Format("{0}{1}", _OutputFolderLocation, path);
                return path;
            }
        }

        [ErrorHelper("Error while geting Export Instruction List")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass getExportInstructionList(byte[] exportInstruction)
        {
            using (bllExport bll = new bllExport(CurrentUser))
            {
                // The payload is cast to ParametersExportInstruction.
                ParametersExportInstruction _exportInstruction = (ParametersExportInstruction)Serialization.Server.Deserialize(exportInstruction);
                return bll.getExportInstructionList(_exportInstruction);
            }
        }

        [ErrorHelper("Error while checking Speed E Format")]
        [OperationContract, FaultContract(typeof(modException))]
        public String chkSpeedEFormat()
        {
            using (bllExport bll = new bllExport(CurrentUser))
            {
                // The current user is passed explicitly as well as through the constructor.
                return bll.chkSpeedEFormat(CurrentUser);
            }
        }

        [ErrorHelper("Error while Exporting Instruction")]
        [OperationContract, FaultContract(typeof(modException))]
        public String ExportInstruction(byte[] exportInstruction)
        {
            using (bllExport bll = new bllExport(CurrentUser))
            {
                // The payload is cast to TempExportInstruction, a different type from the one
                // getExportInstructionList uses.
                TempExportInstruction _exportInstruction = (TempExportInstruction)Serialization.Server.Deserialize(exportInstruction);
                return bll.ExportInstruction(_exportInstruction);
            }
        }

        [ErrorHelper("Error while getting Makers")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass getMaker(InstructionType instructionType)
        {
            using (bllExport bll = new bllExport(CurrentUser))
            {
                // InstructionType arrives as a plain typed parameter.
                return bll.getMaker(instructionType);
            }
        }

        [ErrorHelper("Error while getting Export Records")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass getExportRecords(byte[] ExportParameters)
        {
            using (bllExport bll = new bllExport(CurrentUser))
            {
                // getExportRecords and ExportDematRemat below both deserialize
                // TempExportDematRemat: one lists the records, the other exports them.
                TempExportDematRemat _ExportParameters = (TempExportDematRemat)Serialization.Server.Deserialize(ExportParameters);
                return bll.getExportRecords(_ExportParameters);
            }
        }

        [ErrorHelper("Error while Exporting Records")]
        [OperationContract, FaultContract(typeof(modException))]
        public String ExportDematRemat(byte[] exportParameter)
        {
            using (bllExport bll = new bllExport(CurrentUser))
            {
                TempExportDematRemat _exportParameter = (TempExportDematRemat)Serialization.Server.Deserialize(exportParameter);
                return bll.ExportDematRemat(_exportParameter);
            }
        }

        [ErrorHelper("Error while getting Date")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass getRematEntryDate()
        {
            using (bllExport bll = new bllExport(CurrentUser))
            {
                // The current user is passed explicitly, as in chkSpeedEFormat.
                return bll.getRematEntryDate(CurrentUser);
            }
        }

        [ErrorHelper("Error while Exporting DIS Details")]
        [OperationContract, FaultContract(typeof(modException))]
        public String ExportDIS(byte[] vDisExport)
        {
            using (bllExport bll = new bllExport(CurrentUser))
            {
                // The payload is cast to modDisExport, the same type used by
                // ExportDISScannedImages and ExportHoldingODIN.
                modDisExport _vDisExport = (modDisExport)Serialization.Server.Deserialize(vDisExport);
                return bll.ExportDIS(_vDisExport);
            }
        }

        [ErrorHelper("Error while getting Export Recrods for Holding.")]
        [OperationContract, FaultContract(typeof(modException))]
        public String ExportHolding(DateTime vHoldingDate, byte[] vSegmentAc, Boolean vIsPOAClient)
        {
            using (bllExport bll = new bllExport(CurrentUser))
            {
                // Only the segment string is serialized; the holding date and the POA flag arrive
                // as plain values.
                String _vSegmentAc = (String)Serialization.Server.Deserialize(vSegmentAc);
                return bll.ExportHolding(vHoldingDate, _vSegmentAc, vIsPOAClient);
            }
        }

        [ErrorHelper("Error while getting Export Recrods for Holding.")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass getHoldingDate(DateTime vStartDate, DateTime vEndDate)
        {
            using (bllExport bll = new bllExport(CurrentUser))
            {
                // Both dates are plain DateTime values, passed through in start and end order.
                return bll.GetHoldingDates(vStartDate, vEndDate);
            }
        }

        [ErrorHelper("Error while getting Export Recrods for Holding.")]
        [OperationContract, FaultContract(typeof(modException))]
        public String ExportTranMiles(byte[] vGroupcode, DateTime vStartDate, DateTime vEndDate, byte[] vTranType, byte[] vOutputFileName)
        {
            using (bllExport bll = new bllExport(CurrentUser))
            {
                // Three strings are deserialized (group code, transaction type, output file name).
                // The two dates are plain values, and all five are passed in the order the
                // business method expects.
                String _vGroupcode = (String)Serialization.Server.Deserialize(vGroupcode);
                String _vTranType = (String)Serialization.Server.Deserialize(vTranType);
                String _vOutputFileName = (String)Serialization.Server.Deserialize(vOutputFileName);
                return bll.ExportTranMiles(_vGroupcode, vStartDate, vEndDate, _vTranType, _vOutputFileName);
            }
        }

        [ErrorHelper("Error while getting Export Recrods for Holding.")]
        [OperationContract, FaultContract(typeof(modException))]
        public String ExportHoldingMiles(byte[] vGroupcode, DateTime vHolding, byte[] vOutputFileName)
        {
            using (bllExport bll = new bllExport(CurrentUser))
            {
                // Group code and output file name are deserialized; the holding date is a plain
                // DateTime.
                String _vGroupcode = (String)Serialization.Server.Deserialize(vGroupcode);
                String _vOutputFileName = (String)Serialization.Server.Deserialize(vOutputFileName);
                return bll.ExportHoldingMiles(_vGroupcode, vHolding, _vOutputFileName);
            }
        }

        [ErrorHelper("Error while getting Bulk Export Instruction.")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass getBulkExportInstruction(byte[] vBranchCode, Boolean IsExportAll)
        {
            using (bllExport bll = new bllExport(CurrentUser))
            {
                // The branch code is deserialized; IsExportAll is a plain Boolean passed alongside
                // it.
                String _vBranchCode = (String)Serialization.Server.Deserialize(vBranchCode);
                return bll.getBulkExportInstruction(_vBranchCode, IsExportAll);
            }
        }

        [ErrorHelper("Error while getting Pending Instruction of Export.")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass getBulkPendingInstruction(byte[] vBranchCode, Boolean IsExportAll)
        {
            using (bllExport bll = new bllExport(CurrentUser))
            {
                // Same inputs as getBulkExportInstruction, but this calls
                // getBulkPendingInstruction.
                String _vBranchCode = (String)Serialization.Server.Deserialize(vBranchCode);
                return bll.getBulkPendingInstruction(_vBranchCode, IsExportAll);
            }
        }

        [ErrorHelper("Error while getting Recent Exported File Details.")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass getBulkExportedFiles()
        {
            using (bllExport bll = new bllExport(CurrentUser))
            {
                return bll.getBulkExportedFiles();
            }
        }

        [ErrorHelper("Error while Exporting Instruction")]
        [OperationContract, FaultContract(typeof(modException))]
        public String setBulkExportInstruction(byte[] vDpId, byte[] vFileName)
        {
            using (bllExport bll = new bllExport(CurrentUser))
            {
                // The DP id and the file name are deserialized as strings and passed in that
                // order.
                String _vDpId = (String)Serialization.Server.Deserialize(vDpId);
                String _vFileName = (String)Serialization.Server.Deserialize(vFileName);
                return bll.setBulkExportInstruction(_vDpId, _vFileName);
            }
        }

        [ErrorHelper("Error while Exporting DIS Scanned Images")]
        [OperationContract, FaultContract(typeof(modException))]
        public String ExportDISScannedImages(byte[] vDisExport)
        {
            using (bllExport bll = new bllExport(CurrentUser))
            {
                // Only LocalOutputPath is filled here; no server output folder is set on this
                // parameter.
                modDisExport _vDisExport = (modDisExport)Serialization.Server.Deserialize(vDisExport);
                this.getDBServerLocation();
                _vDisExport.LocalOutputPath = _LocalFolderLocation;
                return bll.ExportDISScannedImages(_vDisExport);
            }
        }

        [ErrorHelper("Error while Exporting ODIN Holding Details")]
        [OperationContract, FaultContract(typeof(modException))]
        public String ExportHoldingODIN(byte[] vDisExport)
        {
            using (bllExport bll = new bllExport(CurrentUser))
            {
                // No folder preparation: the deserialized modDisExport goes straight to
                // ExportHoldingODIN.
                modDisExport _vDisExport = (modDisExport)Serialization.Server.Deserialize(vDisExport);
                return bll.ExportHoldingODIN(_vDisExport);
            }
        }

        [ErrorHelper("Error while Export Client Modification Details")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass getClientModification()
        {
            using (bllExport bll = new bllExport(CurrentUser))
            {
                return bll.getClientModification();
            }
        }

        [ErrorHelper("Error while Export Client Modification Details")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass getClientModificationDetails(byte[] vClientBoid, Int64 vTransactionNo)
        {
            using (bllExport bll = new bllExport(CurrentUser))
            {
                // The BO id is deserialized; the transaction number arrives as a plain Int64.
                String _vClientBoid = (String)Serialization.Server.Deserialize(vClientBoid);
                return bll.getClientModificationDetails(_vClientBoid, vTransactionNo);
            }
        }

        [ErrorHelper("Error while Exporting Client Modification Records")]
        [OperationContract, FaultContract(typeof(modException))]
        public String setClientModification(byte[] vmod)
        {
            // Folders are resolved before deserializing so they can be copied onto the parameter
            // object.
            this.getDBServerLocation();
            using (bllExport bll = new bllExport(CurrentUser))
            {
                modExportClientModificationDetails _vmod = (modExportClientModificationDetails)Serialization.Server.Deserialize(vmod);
                // Same two-flag rule as the imports: the server folder is emptied when either the
                // config flag or the user's isFTPUpload flag is set.
                _vmod.OutputFolderLocation = CurrentUser.isFTPUpload ? String.Empty : _OutputFolderLocation;
                _vmod.LocalFolderLocation = _LocalFolderLocation;
                // An empty string is passed as the second argument of setClientModification.
                return bll.setClientModification(_vmod, "");
            }
        }

        [ErrorHelper("Error while getting CMBPID")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass getCMBPID()
        {
            using (bllSpicePOAReg bll = new bllSpicePOAReg(CurrentUser))
            {
                return bll.getCMBPID();
            }
        }

        [ErrorHelper("Error while getting details")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass getSpicePOADetails(byte[] vmodSpicePOARegParam)
        {
            using (bllSpicePOAReg bll = new bllSpicePOAReg(CurrentUser))
            {
                // The query parameters are rebuilt as modSpicePOARegParam.
                modSpicePOARegParam _vmodSpicePOARegParam = (modSpicePOARegParam)Serialization.Server.Deserialize(vmodSpicePOARegParam);
                return bll.getSpicePOADetails(_vmodSpicePOARegParam);
            }
        }

        [ErrorHelper("Error while getting batch No")]
        [OperationContract, FaultContract(typeof(modException))]
        public String getBatchNo()
        {
            using (bllSpicePOAReg bll = new bllSpicePOAReg(CurrentUser))
            {
                return bll.getBatchNo();
            }
        }

        [ErrorHelper("Error while updating Records")]
        [OperationContract, FaultContract(typeof(modException))]
        public String UpdateSpicePOAReg(byte[] vExportList)
        {
            using (bllSpicePOAReg bll = new bllSpicePOAReg(CurrentUser))
            {
                // The as cast yields null instead of throwing when the payload is not a List of
                // modSpicePOAReg, and that null is passed to the business call.
                List<modSpicePOAReg> _vExportList = Serialization.Server.Deserialize(vExportList) as List<modSpicePOAReg>;
                return bll.UpdateSpicePOAReg(_vExportList);
            }
        }

        [ErrorHelper("Error while updating Records")]
        [OperationContract, FaultContract(typeof(modException))]
        public String SpicePOARegResponse(byte[] vExportList)
        {
            using (bllSpicePOAReg bll = new bllSpicePOAReg(CurrentUser))
            {
                // Same as-cast as UpdateSpicePOAReg: a payload of another type reaches
                // SpicePOARegResponse as null.
                List<modSpicePOAReg> _vExportList = Serialization.Server.Deserialize(vExportList) as List<modSpicePOAReg>;
                return bll.SpicePOARegResponse(_vExportList);
            }
        }

        [ErrorHelper("Error while getting Export Batch Number of Upload CM Margin Pledge Bo Acc.")]
        [OperationContract, FaultContract(typeof(modException))]
        public String getBatchNumber()
        {
            using (bllUploadCMMarginPledgeBoAcc950 bll = new bllUploadCMMarginPledgeBoAcc950(CurrentUser))
            {
                // The batch number comes from bllUploadCMMarginPledgeBoAcc950, not from the
                // bllSpicePOAReg class that getBatchNo uses.
                return bll.getBatchNumber();
            }
        }

        [ErrorHelper("Error while getting Transaction Holding Reconcile")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass getReconcile(byte[] vmodTranscationHoldingComparison)
        {
            using (bllTranscationHoldingComparison bll = new bllTranscationHoldingComparison(CurrentUser))
            {
                // Deserialize, resolve folders, then fill ServerOutputPath and LocalOutputPath
                // under the two-flag rule before the reconcile call.
                modTranscationHoldingComparison _vmodTranscationHoldingComparison = (modTranscationHoldingComparison)Serialization.Server.Deserialize(vmodTranscationHoldingComparison);
                this.getDBServerLocation();
                _vmodTranscationHoldingComparison.ServerOutputPath = CurrentUser.isFTPUpload ? String.Empty : _OutputFolderLocation;
                _vmodTranscationHoldingComparison.LocalOutputPath = _LocalFolderLocation;
                return bll.getReconcileData(_vmodTranscationHoldingComparison);
            }
        }

        [ErrorHelper("Error while getting LD Demat Reconcile Details")]
        [OperationContract, FaultContract(typeof(modException))]
        public modZipClass getLDDematComparisonDetails(byte[] param)
        {
            using (bllLDDematComparison bll = new bllLDDematComparison(CurrentUser))
            {
                // The comparison parameters are rebuilt as modLDDematComparison; no folders are
                // set for this call.
                modLDDematComparison _param = (modLDDematComparison)Serialization.Server.Deserialize(param);
                return bll.getLDDematDetails(_param);
            }
        }

        [ErrorHelper("Error while getting last Reco Date")]
        [OperationContract, FaultContract(typeof(modException))]
        public String getLastRecoDate()
        {
            using (bllTranscationHoldingComparison bll = new bllTranscationHoldingComparison(CurrentUser))
            {
                // Uses the same business class as getReconcile and returns its String result
                // unchanged.
                return bll.getLastRecoDate();
            }
        }
    }
}

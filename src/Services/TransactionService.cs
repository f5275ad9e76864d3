/*
 * Exposes the transaction screens as a WCF service: instructions, pledges, demat and remat,
 * payments, bills, reconciliation, scanning and freeze handling. Most operations take their
 * arguments as byte arrays, unpack them with Server.Deserialize into strings or model objects, and
 * hand them to a business-layer class built for the current user. They then return that class's
 * result, usually a modZipClass or a status string, with any out values riding back in the WCF
 * reply. Because the service is per call, the constructor runs before every operation: it loads
 * the user, shares it with bllHelper, fills path fields and checks the x-api-key request header
 * through TokenManager. Business objects live inside using blocks, so each is disposed right after
 * its call returns. The bill operations refresh the folder fields through getDBServerLocation
 * before copying them onto their parameter objects, and the scan save turns uploaded images into
 * TIFF data before saving.
 */
using BusinessLogicLayer.Transactions;
using BusinessLogicLayer.Transactions.BillDataGeneration;
using BusinessLogicLayer.Transactions.BankReconciliation;
using BusinessLogicLayer.Transactions.Demat;
using BusinessLogicLayer.Transactions.Remat;
using CYLEDOR.Totkens;
using CYLEDOR.Web.Error;
using CYLEDOR.Web.Handlers;
using Model;
using Model.MISReports;
using Model.Settings;
using Model.Transactions;
using Model.Transactions.BillDataGeneration;
using Model.Transactions.Demat;
using Model.Transactions.Remat;
using Serialization;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Channels;

namespace CYLEDOR.Web.Services
{
    /// <summary>
    /// PerCall makes WCF build a fresh instance for every operation, so instance fields never carry
    /// data from one call to the next and the constructor's token check guards each call on its
    /// own. FaultContract(modException) on the operations below lets faults of that type reach the
    /// client as typed faults.
    /// </summary>
    [ServiceContract(Namespace = "")]
    [SilverlightFaultBehavior]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class TransactionService
    {
        /// <summary>
        /// Backing field for CurrentUser. Most operations read it through the property, which
        /// throws when it is null; the Internal Rejection and Instruction Status operations read it
        /// directly. By then the constructor has already gone through the property, so the field is
        /// set.
        /// </summary>
        Model.User.modUsers oCurrentUser = null;
        /// <summary>
        /// Static, so every instance shares one value, and it holds the login name written by the
        /// most recently constructed instance.
        /// </summary>
        public static string _UserName;
        /// <summary>
        /// Guarded accessor for the request's user: reading it before a user has been set throws
        /// "No User Tokens" instead of returning null, so a caller without a user object fails on
        /// first use.
        /// </summary>
        private Model.User.modUsers CurrentUser
        {
            get
            {
                if (oCurrentUser == null) throw new Exception("No User Tokens");
                return oCurrentUser;
            }
            set { oCurrentUser = value; }
        }
        /// <summary>
        /// Server-side output folder handed to the bill builders. The constructor sets it to the
        /// user's DBFileDirectory, and getDBServerLocation may later replace it with an empty
        /// string.
        /// </summary>
        private string _OutputFolderLocation;
        /// <summary>
        /// Local download folder under the application base directory, with a trailing backslash.
        /// It is rebuilt the same way in the constructor and in getDBServerLocation.
        /// </summary>
        private string _LocalFolderLocation;
        /// <summary>
        /// Runs once per operation because of PerCall. It does the user setup and the token check
        /// in this order, and throws a CustomException of type InvalidLogin when the header token
        /// doesn't resolve to the same login name as the loaded user.
        /// </summary>
        public TransactionService()
        {
            // The setter accepts null, but the very next line reads the property, so a missing
            // user object makes construction throw "No User Tokens" before any operation body
            // runs.
            CurrentUser = AppUser.GetUserObj();

            // Hands the same user object to bllHelper so business-layer code can reach it without
            // being passed it; this happens before the token check, so it is set even for a call
            // that is then rejected.
            BusinessLogicLayer.bllHelper._User = CurrentUser;
            // Copies the DataString application setting onto the user object on every call, so any
            // value the user object held for it before is replaced here. A missing key yields null
            // through Convert.ToString.
            CurrentUser.DataString = Convert.ToString(ConfigurationManager.AppSettings["DataString"]);
            _UserName = CurrentUser.LoginName;
            _OutputFolderLocation = CurrentUser.DBFileDirectory;
            // For example, a base directory of C:\Site\ gives C:\Site\Downloads\; BaseDirectory
            // normally already ends with a separator, so no extra one is added.
            _LocalFolderLocation = string.Format("{0}Downloads\\", AppDomain.CurrentDomain.BaseDirectory);
            // Reads the x-api-key header from the incoming HTTP request properties and compares
            // what ValidateToken returns with the login name using ordinary string equality, so
            // the comparison is case-sensitive. Any mismatch, including a null result, rejects the
            // call with the session-expired message.
            if (TokenManager.ValidateToken(((HttpRequestMessageProperty)OperationContext.Current.IncomingMessageProperties[HttpRequestMessageProperty.Name]).Headers["x-api-key"]) != CurrentUser.LoginName)
                throw new CustomException("Session expired. please try again", "Session expired. please try again", ExceptionType.InvalidLogin);
        }

        /// <summary>
        /// Has no body beyond returning, so a successful call only shows that the constructor,
        /// including the token check, accepted the request.
        /// </summary>
        [OperationContract]
        public void DoWork()
        {
            return;
        }

        /// <summary>
        /// Recomputes the two folder fields just before a bill is built. When the IsFTPUpload
        /// setting is true the server folder is emptied, otherwise it falls back to the user's
        /// DBFileDirectory. Any exception is logged under the user's login name and leaves the
        /// server folder empty, so the caller continues rather than failing.
        /// </summary>
        private void getDBServerLocation()
        {
            try
            {
                // A missing setting gives false here, because Convert.ToBoolean of a null string
                // is false. A value other than true or false, in any letter case, throws
                // FormatException and lands in the catch, which also empties the folder.
                if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsFTPUpload"]))
                    _OutputFolderLocation = string.Empty;
                else
                    _OutputFolderLocation = CurrentUser.DBFileDirectory;
                _LocalFolderLocation = string.Format("{0}Downloads\\", AppDomain.CurrentDomain.BaseDirectory);
            }
            catch (Exception e)
            {
                // The catch still reads CurrentUser, which is safe to do here only because
                // construction already proved it is set.
                SELVOTECException.WriteErrorLog(e, CurrentUser.LoginName);
                _OutputFolderLocation = string.Empty;
            }
        }

        #region Client Inward Instruction
        /// <summary>
        /// Unpacks a modCMPoolTransferInstruction and asks
        /// bllCMPoolTransferInstruction.getSerialNoDetail for the matching slip data. vStatus is
        /// filled by that call and goes back to the client as an out value in the reply. A payload
        /// of any other type fails the cast with InvalidCastException before the business object is
        /// used.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Slip No. Doesn't Exist")]
        public modZipClass getCMPoolBOIDList(byte[] _modCMPoolTransferInstruction, out string vStatus)
        {
            using (bllCMPoolTransferInstruction oBll = new bllCMPoolTransferInstruction(CurrentUser))
            {
                modCMPoolTransferInstruction _modCMPoolTransferInstructionD = (modCMPoolTransferInstruction)Server.Deserialize(_modCMPoolTransferInstruction);
                return oBll.getSerialNoDetail(_modCMPoolTransferInstructionD, out vStatus);
            }
        }


        /// <summary>
        /// Saves a CM pool transfer instruction through a fresh bllCMPoolTransferInstruction and
        /// returns its string result unchanged. Because the return inside using is evaluated first,
        /// the string is obtained before the business object is disposed.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Saving")]
        public string SaveCMPoolTransferInstruction(byte[] _modCMPoolTransferInstruction)
        {
            using (bllCMPoolTransferInstruction oBll = new bllCMPoolTransferInstruction(CurrentUser))
            {
                modCMPoolTransferInstruction _modCMPoolTransferInstructionD = (modCMPoolTransferInstruction)Server.Deserialize(_modCMPoolTransferInstruction);
                return oBll.SaveCMPoolTransferInstruction(_modCMPoolTransferInstructionD);
            }
        }


        /// <summary>
        /// Two separate byte arrays each carry one string: the first is the BP id and the second is
        /// an extra string that getCMPoolInstDetailBPId receives unchanged. Either cast fails if
        /// its payload isn't a string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("BP Name Doesn't Exist")]
        public modZipClass getCMPoolInstDetailBPId(byte[] vBpID, byte[] vString)
        {
            using (bllCMPoolTransferInstruction oBll = new bllCMPoolTransferInstruction(CurrentUser))
            {
                string vCPBPId = (string)Server.Deserialize(vBpID);
                string vCMString = (string)Server.Deserialize(vString);
                return oBll.getCMPoolInstDetailBPId(vCPBPId, vCMString);
            }
        }

        #endregion

        #region  Pool To Pool Instruction

        /// <summary>
        /// Same shape as getCMPoolBOIDList but for pool-to-pool instructions, and with no status
        /// out value, because bllPoolToPoolInstruction.getSerialNoDetail returns only the zipped
        /// result.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Slip No. Doesn't Exist")]
        public modZipClass getPoolToPoolBOIDList(byte[] _modPoolToPoolInstruction)
        {
            using (bllPoolToPoolInstruction oBll = new bllPoolToPoolInstruction(CurrentUser))
            {
                modPoolToPoolInstruction _modPoolToPoolInstructionD = (modPoolToPoolInstruction)Server.Deserialize(_modPoolToPoolInstruction);
                return oBll.getSerialNoDetail(_modPoolToPoolInstructionD);
            }
        }


        /// <summary>
        /// Saves a deserialized modPoolToPoolInstruction through bllPoolToPoolInstruction; the
        /// string it returns is passed back as is.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Saving")]
        public string SavePoolToPoolInstruction(byte[] _modPoolToPoolInstruction)
        {
            using (bllPoolToPoolInstruction oBll = new bllPoolToPoolInstruction(CurrentUser))
            {
                modPoolToPoolInstruction _modPoolToPoolInstructionD = (modPoolToPoolInstruction)Server.Deserialize(_modPoolToPoolInstruction);
                return oBll.SavePoolToPoolInstruction(_modPoolToPoolInstructionD);
            }
        }

        /// <summary>
        /// Reads a saved pool-to-pool instruction through bllStaticData rather than the
        /// pool-to-pool class. vslipno is nullable and goes through untouched, so a call without a
        /// slip number reaches getPoolToPoolInst with null and that method decides what null means.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("No Data Found")]
        public modZipClass getPoolToPoolInst(long? vslipno, byte[] vBoid)
        {
            using (bllStaticData oBll = new bllStaticData(CurrentUser))
            {
                string vCnlId = (string)Server.Deserialize(vBoid);
                return oBll.getPoolToPoolInst(vslipno, vCnlId);
            }
        }

        #endregion



        #region  Inter Depository Issuer Instruction
        /// <summary>
        /// Passes Isedit straight through. This operation and getSerialNoListEdit unpack the same
        /// modInterDepositoryInstructions and differ only in which bllInterDepositoryInstructions
        /// method they call; each fills vStatus as an out value.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Slip No. Doesn't Exist")]
        public modZipClass getSerialNoList(byte[] _modInterDepositoryInstructions, bool Isedit, out string vStatus)
        {
            using (bllInterDepositoryInstructions oBll = new bllInterDepositoryInstructions(CurrentUser))
            {
                modInterDepositoryInstructions _modInterDepositoryInstructionsD = (modInterDepositoryInstructions)Server.Deserialize(_modInterDepositoryInstructions);
                return oBll.getSerialNoList(_modInterDepositoryInstructionsD, Isedit, out vStatus);
            }
        }

        /// <summary>
        /// Calls getSerailDetailEdit, spelled as in the business class, with the same three inputs
        /// as getSerialNoList. Isedit is still taken from the client here rather than being fixed
        /// to true.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Slip No. Doesn't Exist")]
        public modZipClass getSerialNoListEdit(byte[] _modInterDepositoryInstructions, bool Isedit, out string vStatus)
        {
            using (bllInterDepositoryInstructions oBll = new bllInterDepositoryInstructions(CurrentUser))
            {
                modInterDepositoryInstructions _modInterDepositoryInstructionsD = (modInterDepositoryInstructions)Server.Deserialize(_modInterDepositoryInstructions);
                return oBll.getSerailDetailEdit(_modInterDepositoryInstructionsD, Isedit, out vStatus);
            }
        }

        /// <summary>
        /// Saves an inter-depository instruction: the byte array must hold a
        /// modInterDepositoryInstructions, and the string from
        /// bllInterDepositoryInstructions.InterDepository becomes the reply.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Data Not Saved")]
        public string InterDepository(byte[] _modInterDepositoryInstructions)
        {
            using (bllInterDepositoryInstructions oBll = new bllInterDepositoryInstructions(CurrentUser))
            {
                modInterDepositoryInstructions _modInterDepositoryInstructionsD = (modInterDepositoryInstructions)Server.Deserialize(_modInterDepositoryInstructions);
                return oBll.InterDepository(_modInterDepositoryInstructionsD);
            }
        }

        /// <summary>
        /// Only the market code needs Server.Deserialize; executiondate is a plain DateTime that
        /// WCF carries directly, and both go to getSettlement, which produces the returned string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("No Settlement Found")]
        public string getSettlemnt(byte[] marketcode, DateTime executiondate)
        {
            using (bllInterDepositoryInstructions oBll = new bllInterDepositoryInstructions(CurrentUser))
            {
                string _marketcode = (string)Server.Deserialize(marketcode);
                return oBll.getSettlement(_marketcode, executiondate);
            }
        }

        /// <summary>
        /// Looks up a stored inter-depository instruction by nullable slip number and the string
        /// unpacked from vBoid, using bllStaticData.getInterdepoInst.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("No Data Found")]
        public modZipClass getInterdepoInst(long? vslipno, byte[] vBoid)
        {
            using (bllStaticData oBll = new bllStaticData(CurrentUser))
            {
                string vCnlId = (string)Server.Deserialize(vBoid);
                return oBll.getInterdepoInst(vslipno, vCnlId);
            }
        }

        /// <summary>
        /// Takes nothing from the client. The current user is given to getMarketType explicitly as
        /// well as to the business object's constructor, and both are the same object for this
        /// call.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Market Type Doesn't Exist")]
        public modZipClass getMarketType()
        {
            using (bllInterDepositoryInstructions oBll = new bllInterDepositoryInstructions(CurrentUser))
            {
                return oBll.getMarketType(CurrentUser);
            }
        }
        #endregion


        #region Client Instruction

        /// <summary>
        /// Unpacks a modClientInstruction and returns the serial details from
        /// bllClientInstruction.getAllSerialDetail, along with the status string that call writes
        /// into vStatus.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Serial Detail")]
        public modZipClass getAllSerialDetail(byte[] vmodClientInstruction, out string vStatus)
        {
            using (bllClientInstruction oBll = new bllClientInstruction(CurrentUser))
            {
                modClientInstruction _modClientInstruction = (modClientInstruction)Server.Deserialize(vmodClientInstruction);
                return oBll.getAllSerialDetail(_modClientInstruction, out vStatus);
            }
        }

        /// <summary>
        /// Saves a client instruction; the business class does the work and its string result is
        /// returned unchanged.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Data Not Saved")]
        public string saveClientInstruction(byte[] clientInstruction)
        {
            using (bllClientInstruction oBll = new bllClientInstruction(CurrentUser))
            {
                modClientInstruction _clientInstruction = (modClientInstruction)Server.Deserialize(clientInstruction);
                return oBll.saveClientInstruction(_clientInstruction);
            }
        }

        /// <summary>
        /// Reads a saved client instruction through bllStaticData; a null slip number is forwarded
        /// as null rather than being replaced here.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("No Data found")]
        public modZipClass getClientInst(long? slipno, byte[] vBoid)
        {
            using (bllStaticData oBll = new bllStaticData(CurrentUser))
            {
                string vCnlId = (string)Server.Deserialize(vBoid);
                return oBll.getClientInst(slipno, vCnlId);
            }
        }
        /// <summary>
        /// Twin of getClientInst that calls getClientInstRef on bllStaticData; both inputs are
        /// unpacked the same way.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("No Data found")]
        public modZipClass getClientInstRef(long? slipno, byte[] vBoid)
        {
            using (bllStaticData oBll = new bllStaticData(CurrentUser))
            {
                string vCnlId = (string)Server.Deserialize(vBoid);
                return oBll.getClientInstRef(slipno, vCnlId);
            }
        }
        /// <summary>
        /// Unpacks the market code and the cccid string separately and then returns two outputs:
        /// the method's own string result and vSettlement, both filled by
        /// bllClientInstruction.getSettlement.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("No Settlement Found")]
        public string getSettlemntClient(byte[] marketcode, byte[] cccid, DateTime executiondate, out string vSettlement)
        {
            using (bllClientInstruction oBll = new bllClientInstruction(CurrentUser))
            {
                string _marketcode = (string)Server.Deserialize(marketcode);
                string _cccid = (string)Server.Deserialize(cccid);
                return oBll.getSettlement(_marketcode, _cccid, executiondate, out vSettlement);
            }
        }
        /// <summary>
        /// Same lookup as getMarketType but served by bllClientInstruction, which also receives the
        /// current user explicitly.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Market Type Doesn't Exist")]
        public modZipClass getMarketTypeCleintInst()
        {
            using (bllClientInstruction oBll = new bllClientInstruction(CurrentUser))
            {
                return oBll.getMarketType(CurrentUser);
            }
        }
        /// <summary>
        /// Fetches the payment modes through bllClientInstruction with no input from the client.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Getting Mode Of Payment")]
        public modZipClass getModeOfPayment()
        {
            using (bllClientInstruction oBll = new bllClientInstruction(CurrentUser))
            {
                return oBll.getModeOfPayment();
            }
        }

        #endregion

        #region  Inward Instruction Detail
        /// <summary>
        /// Returns bllStaticData's instruction detail text as a plain string rather than a
        /// modZipClass.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("No Data Found")]
        public string showInstructionDetail()
        {
            using (bllStaticData oBll = new bllStaticData(CurrentUser))
            {
                return oBll.showInstructionDetail();
            }
        }

        /// <summary>
        /// Although listed with the inward detail operations, it is answered by
        /// bllInterDepositoryInstructions.getInstructionMode.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Instruction Mode Doesn't Exist")]
        public modZipClass getInstructionMode()
        {
            using (bllInterDepositoryInstructions oBll = new bllInterDepositoryInstructions(CurrentUser))
            {
                return oBll.getInstructionMode();
            }
        }

        /// <summary>
        /// Returns the full ISIN list from bllStaticData with no filter.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("ISIN Name Doesn't Exist")]
        public modZipClass getAllIsinId()
        {
            using (bllStaticData oBll = new bllStaticData(CurrentUser))
            {
                return oBll.getAllIsinId();
            }
        }

        /// <summary>
        /// Filters ISINs by a name string unpacked from isinname. ISPOA is a plain bool passed on
        /// unchanged and defaults to false when a C# caller leaves it out.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("ISIN Name Doesn't Exist")]
        public modZipClass getParticularIsinId(byte[] isinname, bool ISPOA = false)
        {
            using (bllStaticData oBll = new bllStaticData(CurrentUser))
            {
                string _isinname = (string)Server.Deserialize(isinname);
                return oBll.getParticularIsinId(_isinname, ISPOA);
            }
        }
        /// <summary>
        /// The IsCMId flag and the current user both go to bllStaticData.getAllBPID, which decides
        /// which BP ids to list.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("BP Name Doesn't Exist")]
        public modZipClass getAllBPID(bool IsCMId)
        {
            using (bllStaticData oBll = new bllStaticData(CurrentUser))
            {
                return oBll.getAllBPID(CurrentUser, IsCMId);
            }
        }

        /// <summary>
        /// Filters BP ids by a company name string; IsCMId is passed on as in getAllBPID.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("BP Name Doesn't Exist")]
        public modZipClass getParticularBPID(byte[] companyname, bool IsCMId)
        {
            using (bllStaticData oBll = new bllStaticData(CurrentUser))
            {
                string _companyname = (string)Server.Deserialize(companyname);
                return oBll.getParticularBPID(_companyname, IsCMId);
            }
        }

        /// <summary>
        /// Looks up rejection details for a code string unpacked from vRejectionCode.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Rejction Detail")]
        public modZipClass getRejctionCode(byte[] vRejectionCode)
        {
            using (bllStaticData oBll = new bllStaticData(CurrentUser))
            {
                string _vRejectionCode = (string)Server.Deserialize(vRejectionCode);
                return oBll.getRejctionCode(_vRejectionCode);
            }
        }

        /// <summary>
        /// The InstructionType enum is carried by WCF directly, so no deserialization is needed
        /// before getTranferReason.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Transfer Reason")]
        public modZipClass getTranferReason(InstructionType vInstructionType)
        {
            using (bllStaticData oBll = new bllStaticData(CurrentUser))
            {
                return oBll.getTranferReason(vInstructionType);
            }
        }

        #endregion

        #region  Client Combined Instruction
        /// <summary>
        /// Unpacks a modClientCombinedInstructions and returns its serial details from
        /// bllClientCombinedInstructions; vStatus is filled by that call.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("No Detail Found")]
        public modZipClass getAllSerialDetailClientCombined(byte[] vClientCombined, out string vStatus)
        {
            using (bllClientCombinedInstructions oBll = new bllClientCombinedInstructions(CurrentUser))
            {
                modClientCombinedInstructions _modClientCombinedInstructions = (modClientCombinedInstructions)Server.Deserialize(vClientCombined);
                return oBll.getAllSerialDetail(_modClientCombinedInstructions, out vStatus);
            }
        }

        /// <summary>
        /// The interdepository flag is the only input and goes straight to getMarketType; unlike
        /// the other market-type operations, the user is not passed explicitly.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Market Type Doesn't Exist")]
        public modZipClass getMarketTypeCleintCombined(bool interdepository)
        {
            using (bllClientCombinedInstructions oBll = new bllClientCombinedInstructions(CurrentUser))
            {
                return oBll.getMarketType(interdepository);
            }
        }

        /// <summary>
        /// Saves a combined client instruction through saveClientCombinedInstruction and returns
        /// its string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Data Not Saved")]
        public string SaveCLientCombined(byte[] vmodClientCombinedInstructions)
        {
            using (bllClientCombinedInstructions oBll = new bllClientCombinedInstructions(CurrentUser))
            {
                modClientCombinedInstructions _modClientCombinedInstructions = (modClientCombinedInstructions)Server.Deserialize(vmodClientCombinedInstructions);
                return oBll.saveClientCombinedInstruction(_modClientCombinedInstructions);
            }
        }

        /// <summary>
        /// Reads a stored combined instruction from bllStaticData by nullable slip number and an
        /// unpacked id string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("No Data found")]
        public modZipClass getClientCombinedInst(long? slipno, byte[] vBoid)
        {
            using (bllStaticData oBll = new bllStaticData(CurrentUser))
            {
                string vCnlId = (string)Server.Deserialize(vBoid);
                return oBll.getClientCombinedInst(slipno, vCnlId);
            }
        }

        #endregion

        #region Cleint Close Instruction
        /// <summary>
        /// Unpacks a modClientCloseInstruction and returns the matching details from
        /// bllClientCloseInstruction.getAllBOIDDetail.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("No Detail Found")]
        public modZipClass getAllBOIDDetail(byte[] vmodClientCloseInstruction)
        {
            using (bllClientCloseInstruction oBll = new bllClientCloseInstruction(CurrentUser))
            {
                modClientCloseInstruction _mmodClientCloseInstruction = (modClientCloseInstruction)Server.Deserialize(vmodClientCloseInstruction);
                return oBll.getAllBOIDDetail(_mmodClientCloseInstruction);
            }
        }

        /// <summary>
        /// Saves a client close instruction; the string from saveClientCloseInstruction becomes the
        /// reply.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Data Not Saved")]
        public string SaveClientClose(byte[] vmodClientCloseInstruction)
        {
            using (bllClientCloseInstruction oBll = new bllClientCloseInstruction(CurrentUser))
            {
                modClientCloseInstruction _mmodClientCloseInstruction = (modClientCloseInstruction)Server.Deserialize(vmodClientCloseInstruction);
                return oBll.saveClientCloseInstruction(_mmodClientCloseInstruction);
            }
        }
        #endregion

        #region  Pledge Request
        /// <summary>
        /// First of several pledge-request reads that each unpack one modPledgeRequest and call a
        /// different bllPledgeRequest method; this one calls getAllDetail.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("No Detail Found")]
        public modZipClass getAllDetail(byte[] vmodPledgeRequest)
        {
            using (bllPledgeRequest oBll = new bllPledgeRequest(CurrentUser))
            {
                modPledgeRequest _modPledgeRequest = (modPledgeRequest)Server.Deserialize(vmodPledgeRequest);
                return oBll.getAllDetail(_modPledgeRequest);
            }
        }

        /// <summary>
        /// Pledge reference lookup served by bllStaticData, not bllPledgeRequest, with the usual
        /// nullable slip number and id string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("No Data found")]
        public modZipClass getPledgeRefrence(long? slipno, byte[] vBoid)
        {
            using (bllStaticData oBll = new bllStaticData(CurrentUser))
            {
                string vCnlId = (string)Server.Deserialize(vBoid);
                return oBll.getPledgeRefrence(slipno, vCnlId);
            }
        }

        /// <summary>
        /// Calls bllPledgeRequest.getAllRequriedDetail with the unpacked request.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("No Detail Found")]
        public modZipClass getAllRequriedDetail(byte[] vmodPledgeRequest)
        {
            using (bllPledgeRequest oBll = new bllPledgeRequest(CurrentUser))
            {
                modPledgeRequest _modPledgeRequest = (modPledgeRequest)Server.Deserialize(vmodPledgeRequest);
                return oBll.getAllRequriedDetail(_modPledgeRequest);
            }
        }

        /// <summary>
        /// Saves a pledge request and returns the string from savePledgeRequest.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Data Not Saved  For Pledge Request")]
        public string savePledgeRequest(byte[] vmodPledgeRequest)
        {
            using (bllPledgeRequest oBll = new bllPledgeRequest(CurrentUser))
            {
                modPledgeRequest _modPledgeRequest = (modPledgeRequest)Server.Deserialize(vmodPledgeRequest);
                return oBll.savePledgeRequest(_modPledgeRequest);
            }
        }

        /// <summary>
        /// Returns holding details for the request through getPledgeHoldingDetail.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("No Holding Found")]
        public modZipClass getPledgeHolding(byte[] vmodPledgeRequest)
        {
            using (bllPledgeRequest oBll = new bllPledgeRequest(CurrentUser))
            {
                modPledgeRequest _modPledgeRequest = (modPledgeRequest)Server.Deserialize(vmodPledgeRequest);
                return oBll.getPledgeHoldingDetail(_modPledgeRequest);
            }
        }

        #endregion

        #region  Pledge List
        /// <summary>
        /// Unpacks two strings, the instruction action and the current DP id, while the nullable
        /// date and the Pledge enum pass through unchanged. A null date therefore reaches
        /// getPledgeList as null.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Verify Pledge List")]
        public modZipClass getPledgeList(byte[] InstructionAction, DateTime? date, Pledge PledgeType, byte[] CurrDPID)
        {
            using (bllPledgeList oBll = new bllPledgeList(CurrentUser))
            {
                string vInstructionAction = (string)Server.Deserialize(InstructionAction);
                string vCurrDPID = (string)Server.Deserialize(CurrDPID);
                return oBll.getPledgeList(vInstructionAction, date, PledgeType, vCurrDPID);
            }
        }
        /// <summary>
        /// Passes the current user to bllPledgeList.getPledgeDate explicitly as well as to the
        /// constructor.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Get Pledge List")]
        public modZipClass getPledgeDate()
        {
            using (bllPledgeList oBll = new bllPledgeList(CurrentUser))
            {
                return oBll.getPledgeDate(CurrentUser);
            }
        }

        /// <summary>
        /// Unpacks a file name and a tag string and returns the string from GetVerifyPledgeResult
        /// for the given Pledge type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Verify Pledge")]
        public string getPledgeVerifyResult(byte[] Filename, byte[] Tag, Pledge PledgeType)
        {
            using (bllPledgeList oBll = new bllPledgeList(CurrentUser))
            {
                string filename = (string)Server.Deserialize(Filename);
                string vtag = (string)Server.Deserialize(Tag);
                return oBll.GetVerifyPledgeResult(filename, vtag, PledgeType);
            }
        }

        /// <summary>
        /// vFileType is a plain int that goes straight to bllPledgeRequest.getAllPledgeRequest.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Getting Pledge Request Details")]
        public modZipClass getAllPledgeRequest(int vFileType)
        {
            using (bllPledgeRequest oBll = new bllPledgeRequest(CurrentUser))
            {
                return oBll.getAllPledgeRequest(vFileType);
            }
        }

        /// <summary>
        /// Looks up customer status codes for an id string unpacked from vboid.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("No Customer Status Found")]
        public modZipClass getCustStatusCode(byte[] vboid)
        {
            using (bllPledgeRequest oBll = new bllPledgeRequest(CurrentUser))
            {
                string _vboid = (string)Server.Deserialize(vboid);
                return oBll.getCustStatusCode(_vboid);
            }
        }

        /// <summary>
        /// Looks up a pledgee DP name for a DP id string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("No PledgeeDP Name Found")]
        public modZipClass getPledgeeDPName(byte[] vdpid)
        {
            using (bllPledgeRequest oBll = new bllPledgeRequest(CurrentUser))
            {
                string _vdpid = (string)Server.Deserialize(vdpid);
                return oBll.getPledgeeDPName(_vdpid);
            }
        }

        /// <summary>
        /// Looks up client details for an id string through bllPledgeRequest.getBoid.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Client BOID Not Found")]
        public modZipClass getBoid(byte[] vboid)
        {
            using (bllPledgeRequest oBll = new bllPledgeRequest(CurrentUser))
            {
                string _vboid = (string)Server.Deserialize(vboid);
                return oBll.getBoid(_vboid);
            }
        }
        /// <summary>
        /// Returns the pledge rejection list for one entry date from bllPledgeList.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Pledge Rejection List")]
        public modZipClass getPledgeRejectList(DateTime vEntryDate)
        {
            using (bllPledgeList oBll = new bllPledgeList(CurrentUser))
            {
                return oBll.getPledgeRejectList(vEntryDate);
            }
        }

        /// <summary>
        /// Unpacks the action and file name strings and returns the string from SavePledgeReject.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Saving Pledge Rejection List")]
        public string SavePledgeReject(byte[] vAction,byte[] vFilename)
        {
            using (bllPledgeList oBll = new bllPledgeList(CurrentUser))
            {
                string _vAction = (string)Server.Deserialize(vAction);
                string _vFilename = (string)Server.Deserialize(vFilename);
                return oBll.SavePledgeReject(_vAction, _vFilename);
            }
        }

        /// <summary>
        /// Routes on the Metadata value of the unpacked modPledgeConfirmation: exactly "Re-Pledge",
        /// matched case-sensitively, goes to bllPledgeRequest.getRePledgeDetail, and anything else,
        /// including a null Metadata, goes to bllPledgeConfirmation.getUnPledgeConfirmation. Only
        /// the business object for the chosen branch is created.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("No Detail Found for Pledge Confirmation / Re-Pledge")]
        public modZipClass getPledgeConfirmationDetail(byte[] vmodPledgeConfirmation)
        {
            {
                modPledgeConfirmation _modPledgeConfirmation = (modPledgeConfirmation)Server.Deserialize(vmodPledgeConfirmation);
                // Convert.ToString turns the Metadata object into text, so a value of another type
                // is compared by its string form; "re-pledge" in lower case would take the
                // unpledge branch.
                if (Convert.ToString(_modPledgeConfirmation.Metadata) == "Re-Pledge")
                {
                    using (bllPledgeRequest oBll = new bllPledgeRequest(CurrentUser))
                    {
                        return oBll.getRePledgeDetail(_modPledgeConfirmation);
                    }
                }
                else
                {
                    using (bllPledgeConfirmation oBll = new bllPledgeConfirmation(CurrentUser))
                    {
                        return oBll.getUnPledgeConfirmation(_modPledgeConfirmation);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same Metadata test as getPledgeConfirmationDetail to pick the save path, so a
        /// record read through one branch should be saved with the same Metadata value to reach the
        /// matching business class.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while saving Pledge Confirmation / Re-Pledge detail")]
        public string SavePledgeConfirmationDetail(byte[] vmodPledgeConfirmation)
        {
            // The model is unpacked before any business object exists, so a wrong payload type
            // fails before either class is constructed.
            modPledgeConfirmation _modPledgeConfirmation = (modPledgeConfirmation)Server.Deserialize(vmodPledgeConfirmation);
            if (Convert.ToString(_modPledgeConfirmation.Metadata) == "Re-Pledge")
            {
                using (bllPledgeRequest oBll = new bllPledgeRequest(CurrentUser))
                {
                    return oBll.saveRePledgeRequest(_modPledgeConfirmation);
                }
            }
            else
            {
                using (bllPledgeConfirmation oBll = new bllPledgeConfirmation(CurrentUser))
                {
                    return oBll.SaveUnPledgeConfirmation(_modPledgeConfirmation);
                }
            }
        }

        /// <summary>
        /// Returns DP id or name details for a DP id string through bllPledgeRequest.getDPDetail.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting DPID or DPNAME")]
        public modZipClass getDPDetail(byte[] vdpid)
        {
            using (bllPledgeRequest oBll = new bllPledgeRequest(CurrentUser))
            {
                string _vdpid = (string)Server.Deserialize(vdpid);
                return oBll.getDPDetail(_vdpid);
            }
        }
        /// <summary>
        /// Returns client details for an id string through bllPledgeRequest.getClientDetail.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting DPID or DPNAME")]
        public modZipClass getClientDetail(byte[] vclid)
        {
            using (bllPledgeRequest oBll = new bllPledgeRequest(CurrentUser))
            {
                string _vclid = (string)Server.Deserialize(vclid);
                return oBll.getClientDetail(_vclid);
            }
        }


        #endregion

        #region Payment Entry
        /// <summary>
        /// Unpacks the entry type string and returns all payment entries of that type from
        /// bllPaymentEntry.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Payment Entry Details ")]
        public modZipClass getAllPaymentEntryDetail(byte[] vEntryType)
        {
            using (bllPaymentEntry oBll = new bllPaymentEntry(CurrentUser))
            {
                string _vEntryType = (string)Server.Deserialize(vEntryType);
                return oBll.getAllPaymentEntryDetail(_vEntryType);
            }
        }

        /// <summary>
        /// Returns ledger details for one account code string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Ledger Details ")]
        public modZipClass getLedgerDetail(byte[] vAccountCode)
        {
            using (bllPaymentEntry oBll = new bllPaymentEntry(CurrentUser))
            {
                string _vAccountCode = (string)Server.Deserialize(vAccountCode);
                return oBll.getLedgerDetail(_vAccountCode);
            }
        }

        /// <summary>
        /// Returns the general account list with no input from the client.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting General Account")]
        public modZipClass getGeneralAccount()
        {
            using (bllPaymentEntry oBll = new bllPaymentEntry(CurrentUser))
            {
                return oBll.getGeneralAccount();
            }
        }

        /// <summary>
        /// Looks up one account by code; isgst is passed straight to getParticularAccount.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting General Account")]
        public modZipClass getParticularAccount(byte[] caccountcode, bool isgst)
        {
            using (bllPaymentEntry oBll = new bllPaymentEntry(CurrentUser))
            {
                string _caccountcode = (string)Server.Deserialize(caccountcode);
                return oBll.getParticularAccount(_caccountcode, isgst);
            }
        }

        /// <summary>
        /// Saves a modPaymentEntry and returns the string from SavePaymentDetail.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Saving General Account")]
        public string SavePaymentDetail(byte[] vmodPaymentEntry)
        {
            using (bllPaymentEntry oBll = new bllPaymentEntry(CurrentUser))
            {
                modPaymentEntry _modPaymentEntry = (modPaymentEntry)Server.Deserialize(vmodPaymentEntry);
                return oBll.SavePaymentDetail(_modPaymentEntry);
            }
        }

        /// <summary>
        /// Returns receipt bank details for the id string unpacked from vBoid.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while get Bank Information")]
        public modZipClass getReciptBankDetail(byte[] vBoid)
        {
            using (bllPaymentEntry oBll = new bllPaymentEntry(CurrentUser))
            {
                string vCnlId = (string)Server.Deserialize(vBoid);
                return oBll.getReciptBankDetail(vCnlId);
            }
        }

        /// <summary>
        /// Returns the stored payment details needed for editing, based on the unpacked
        /// modPaymentEntry.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Payment Detail")]
        public modZipClass getAllPaymentDetailEdit(byte[] vmodPaymentEntry)
        {
            using (bllPaymentEntry oBll = new bllPaymentEntry(CurrentUser))
            {
                modPaymentEntry _modPaymentEntry = (modPaymentEntry)Server.Deserialize(vmodPaymentEntry);
                return oBll.getAllPaymentDetailEdit(_modPaymentEntry);
            }
        }

        /// <summary>
        /// Unpacks the series type and series code strings and returns the journal voucher preview
        /// built from them.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Payment Detail")]
        public modZipClass getJournalVoucherPreview(byte[] CSeriesType, byte[] CSeriesCode)
        {
            using (bllPaymentEntry oBll = new bllPaymentEntry(CurrentUser))
            {
                string vCSeriesType = (string)Server.Deserialize(CSeriesType);
                string vCSeriesCode = (string)Server.Deserialize(CSeriesCode);
                return oBll.getJournalVoucherPreview(vCSeriesType, vCSeriesCode);
            }
        }
        /// <summary>
        /// Builds the cash or bank receipt and payment preview from one series string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Payment Detail")]
        public modZipClass getCashBankReceiptPaymentPreview(byte[] vSeries)
        {
            using (bllPaymentEntry oBll = new bllPaymentEntry(CurrentUser))
            {
                string vCSeriesType = (string)Server.Deserialize(vSeries);
                return oBll.getCashBankReceiptPaymentPreview(vCSeriesType);
            }
        }

        /// <summary>
        /// Returns a typed list rather than a modZipClass. Only CENTRYTYPE of the unpacked
        /// modPaymentEntry is used, so the other fields the client fills in are ignored here.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting CB Series")]
        public List<modPaymentVoucherSeries> getCBSeries(byte[] vmodPaymentEntry)
        {
            using (bllPaymentEntry oBll = new bllPaymentEntry(CurrentUser))
            {
                modPaymentEntry _modPaymentEntry = (modPaymentEntry)Server.Deserialize(vmodPaymentEntry);
                return oBll.getCBSeries(_modPaymentEntry.CENTRYTYPE);
            }
        }

        /// <summary>
        /// Saves a journal voucher from the unpacked modJournalVoucher and returns the resulting
        /// string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Saving Journal Voucher")]
        public string SaveJournalVoucher(byte[] vmodJournalVoucher)
        {
            using (bllPaymentEntry oBll = new bllPaymentEntry(CurrentUser))
            {
                modJournalVoucher _modJournalVoucher = (modJournalVoucher)Server.Deserialize(vmodJournalVoucher);
                return oBll.SaveJournalVoucher(_modJournalVoucher);
            }
        }

        /// <summary>
        /// Returns journal voucher details for the unpacked modJournalVoucher.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Journal Voucher")]
        public modZipClass getJournalVoucherDetail(byte[] vmodJournalVoucher)
        {
            using (bllPaymentEntry oBll = new bllPaymentEntry(CurrentUser))
            {
                modJournalVoucher _modJournalVoucher = (modJournalVoucher)Server.Deserialize(vmodJournalVoucher);
                return oBll.getJournalVoucherDetail(_modJournalVoucher);
            }
        }
        #endregion

        #region  Pay In Instruction

        /// <summary>
        /// Unpacks three strings (slip book tag, LDCONNECTION and prefix), while the nullable slip
        /// number and the Action enum pass through unchanged. Two out values, vCorrespondingBpId
        /// and vStatus, are filled by bllPayInInstruction.getSerialNoDetail and returned with the
        /// zipped result.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Slip No. Doesn't Exist")]
        public modZipClass getSerialNoDetail(long? SLIPNO, byte[] SlipbookTag, Model.Settings.Action vAction, byte[] LDCONNECTION, byte[] vPerfix, out string vCorrespondingBpId, out string vStatus)
        {
            using (bllPayInInstruction oBll = new bllPayInInstruction(CurrentUser))
            {
                string _SlipbookTag = (string)Server.Deserialize(SlipbookTag);
                string _LDCONNECTION = (string)Server.Deserialize(LDCONNECTION);
                string _vPerfix = (string)Server.Deserialize(vPerfix);
                return oBll.getSerialNoDetail(SLIPNO, _SlipbookTag, vAction, _LDCONNECTION, _vPerfix, out vCorrespondingBpId, out vStatus);
            }
        }

        /// <summary>
        /// Returns the exchange and segment code list with no input from the client.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error in Exchange Code and Segment Code List")]
        public modZipClass GetExchangeSegmentList()
        {
            using (bllPayInInstruction oBll = new bllPayInInstruction(CurrentUser))
            {
                return oBll.GetExchangeSegmentList();
            }
        }
        /// <summary>
        /// Saves a pay-in instruction. The Action enum travels as a plain parameter and tells
        /// SavePayinInst what kind of save to do.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Saving")]
        public string SavePayinInst(byte[] vmodPayInInstruction, Model.Settings.Action Action)
        {
            using (bllPayInInstruction oBll = new bllPayInInstruction(CurrentUser))
            {
                modPayInInstruction _modPayInInstruction = (modPayInInstruction)Server.Deserialize(vmodPayInInstruction);
                return oBll.SavePayinInst(_modPayInInstruction, Action);
            }
        }

        /// <summary>
        /// Uses the same modPayInInstruction payload and business class as SavePayinInst but calls
        /// SavePayOutInst.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Saving")]
        public string SavePayOutInst(byte[] vmodPayInInstruction, Model.Settings.Action Action)
        {
            using (bllPayInInstruction oBll = new bllPayInInstruction(CurrentUser))
            {
                modPayInInstruction _modPayInInstruction = (modPayInInstruction)Server.Deserialize(vmodPayInInstruction);
                return oBll.SavePayOutInst(_modPayInInstruction, Action);
            }
        }

        /// <summary>
        /// Uses the same payload and business class again, this time calling SaveInterSettelment
        /// with the given Action.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Saving")]
        public string SaveInterSettelment(byte[] vmodPayInInstruction, Model.Settings.Action Action)
        {
            using (bllPayInInstruction oBll = new bllPayInInstruction(CurrentUser))
            {
                modPayInInstruction _modPayInInstruction = (modPayInInstruction)Server.Deserialize(vmodPayInInstruction);
                return oBll.SaveInterSettelment(_modPayInInstruction, Action);
            }
        }

        #endregion

        #region PayInInstruction

        /// <summary>
        /// Reads a stored inter-settlement record through bllStaticData.getInterSettlement by
        /// nullable slip number and an unpacked id string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("No Data Found")]
        public modZipClass getIntersettlement(long? vSlipno, byte[] vBoid)
        {
            using (bllStaticData oBll = new bllStaticData(CurrentUser))
            {
                string vCnlId = (string)Server.Deserialize(vBoid);
                return oBll.getInterSettlement(vSlipno, vCnlId);
            }
        }

        /// <summary>
        /// Reads a stored pay-in instruction through bllStaticData.getPayInInst in the same way.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("No Data Found")]
        public modZipClass getPayInInst(long? vslipno, byte[] vBoid)
        {
            using (bllStaticData oBll = new bllStaticData(CurrentUser))
            {
                string vCnlId = (string)Server.Deserialize(vBoid);
                return oBll.getPayInInst(vslipno, vCnlId);
            }
        }
        #endregion
        #region  UnPledge Closure

        /// <summary>
        /// Unpacks a modUnPledgeClosure and a separate pledge order number string, then returns the
        /// order information from bllUnPledgeClosure.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Pledge order info.")]
        public modZipClass getPledgeOrderInfo(byte[] objClosure, byte[] _PledgeOrderNo)
        {
            using (bllUnPledgeClosure oBll = new bllUnPledgeClosure(CurrentUser))
            {
                modUnPledgeClosure _objClosure = (modUnPledgeClosure)Server.Deserialize(objClosure);
                string _vPledgeOrderNo = (string)Server.Deserialize(_PledgeOrderNo);
                return oBll.getPledgeOrderInfo(_objClosure, _vPledgeOrderNo);
            }
        }
        /// <summary>
        /// Returns pledge details for the account slip from the unpacked closure model.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Pledge order info.")]
        public modZipClass getPledgeDetailAccSlip(byte[] objUnpledge)
        {
            using (bllUnPledgeClosure oBll = new bllUnPledgeClosure(CurrentUser))
            {
                modUnPledgeClosure _objUnpledge = (modUnPledgeClosure)Server.Deserialize(objUnpledge);
                return oBll.getPledgeDetailAccSlip(_objUnpledge);
            }
        }

        /// <summary>
        /// Returns nothing to the client: whatever bllUnPledgeClosure.getSlipNumber produces stays
        /// on the server, so the call's effect is only what that method does with the slip number.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Pledge order info.")]
        public void getSlipNumber(long _SlipNumber)
        {
            using (bllUnPledgeClosure oBll = new bllUnPledgeClosure(CurrentUser))
            {
                oBll.getSlipNumber(_SlipNumber);
            }
        }


        /// <summary>
        /// Saves an unpledge closure and returns two things: the zipped result and the message
        /// string that saveUnPledgeClosure writes into _MSg.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While saving UnPledge Closure.")]
        public modZipClass SaveUnpledgeClosure(byte[] objClosure, out string _MSg)
        {
            using (bllUnPledgeClosure oBll = new bllUnPledgeClosure(CurrentUser))
            {
                modUnPledgeClosure _objClosure = (modUnPledgeClosure)Server.Deserialize(objClosure);
                return oBll.saveUnPledgeClosure(_objClosure, out _MSg);
            }
        }
        #endregion

        #region  Demat Entry
        /// <summary>
        /// Unpacks the DRF number and the action string and returns the bool from getCheckDRFNumber
        /// directly.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Checking Demat Entry DRF No. Existance")]
        public bool getCheckDRFNumber(byte[] vDRFNumber, byte[] vAction)
        {
            using (bllDematEntry oBll = new bllDematEntry(CurrentUser))
            {
                string vDRF = (string)Server.Deserialize(vDRFNumber);
                string vAct = (string)Server.Deserialize(vAction);
                return oBll.getCheckDRFNumber(vDRF, vAct);
            }
        }

        /// <summary>
        /// Returns holder details for the client id string unpacked from vClientBoid.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Getting Client Holders Details")]
        public modZipClass getClientHolderDetails(byte[] vClientBoid)
        {
            using (bllDematEntry oBll = new bllDematEntry(CurrentUser))
            {
                string _vClientBoid = (string)Server.Deserialize(vClientBoid);
                return oBll.getClientHolderDetails(_vClientBoid);
            }
        }

        /// <summary>
        /// vSecurityType is a plain int passed straight to getISINDetails along with the unpacked
        /// ISIN code.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting ISIN Detail")]
        public modZipClass getISINDetails(byte[] vISINCode, int vSecurityType)
        {
            using (bllDematEntry oBll = new bllDematEntry(CurrentUser))
            {
                string _vISINCode = (string)Server.Deserialize(vISINCode);
                return oBll.getISINDetails(_vISINCode, vSecurityType);
            }
        }

        /// <summary>
        /// Saves a demat entry from the unpacked modDematEntry and returns the resulting string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Saving Demat Entry")]
        public string SetDematEntry(byte[] vDematEntry)
        {
            using (bllDematEntry oBll = new bllDematEntry(CurrentUser))
            {
                modDematEntry vEntry = (modDematEntry)Server.Deserialize(vDematEntry);
                return oBll.SetDematEntry(vEntry);
            }
        }

        /// <summary>
        /// Reads demat details by DRF number and action string, both unpacked separately.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Demat Detail")]
        public modZipClass getDematDetails(byte[] vDRFNumber, byte[] vAction)
        {
            using (bllDematEntry oBll = new bllDematEntry(CurrentUser))
            {
                string _vDRF = (string)Server.Deserialize(vDRFNumber);
                string vActn = (string)Server.Deserialize(vAction);
                return oBll.getDematDetails(_vDRF, vActn);
            }
        }

        /// <summary>
        /// Returns the AMC mutual fund list with no input from the client.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting AMC Mutual Fund")]
        public modZipClass getAMCmutualFund()
        {
            using (bllDematEntry oBll = new bllDematEntry(CurrentUser))
            {
                return oBll.getAMCmutualFund();
            }
        }
        #endregion

        #region Demat Approval

        /// <summary>
        /// Only the DP status string needs unpacking; the entry date and the FormType enum pass
        /// straight to getDematApprovalDetails.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Demat Approval Detail")]
        public modZipClass getDematApprovalDetails(byte[] vDpStatus, DateTime vEntryDate, FormType vReport)
        {
            using (bllDematVerifyUnverifyReject oBll = new bllDematVerifyUnverifyReject(CurrentUser))
            {
                string _vDpStatus = (string)Server.Deserialize(vDpStatus);
                return oBll.getDematApprovalDetails(_vDpStatus, vEntryDate, vReport);
            }
        }

        /// <summary>
        /// Takes a dispatch date, a serialized file name and a FormType, and returns the string
        /// from bllDematVerifyUnverifyReject.SetDematApproval.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Updating Demat Approval Details")]
        public string SetDematApproval(DateTime vDispatchDate, byte[] vFileName, FormType vReport)
        {
            using (bllDematVerifyUnverifyReject oBll = new bllDematVerifyUnverifyReject(CurrentUser))
            {
                string _vFileName = (string)Server.Deserialize(vFileName);
                return oBll.SetDematApproval(vDispatchDate, _vFileName, vReport);
            }
        }

        #endregion

        #region Demat Rejection Entry

        /// <summary>
        /// Unpacks a modDematRejectionReport and returns the matching rejection details.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Demat Rejection Detail")]
        public modZipClass getDematRejectionDetails(byte[] vDematDetails)
        {
            using (bllDematRejection oBll = new bllDematRejection(CurrentUser))
            {
                modDematRejectionReport vDemat = (modDematRejectionReport)Server.Deserialize(vDematDetails);
                return oBll.getDematRejectionDetails(vDemat);
            }
        }

        /// <summary>
        /// Unpacks the file name and the action string and returns the string from
        /// SetDematRejection.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Updating Demat Rejection Details")]
        public string SetDematRejection(byte[] vFileName, byte[] vAction)
        {
            using (bllDematRejection oBll = new bllDematRejection(CurrentUser))
            {
                string _vFileName = (string)Server.Deserialize(vFileName);
                string vAct = (string)Server.Deserialize(vAction);
                return oBll.SetDematRejection(_vFileName, vAct);
            }
        }

        /// <summary>
        /// Unpacks three separate strings (the id, the DRN number and the ISIN number) and passes
        /// them in that order to getDematSavedDetails.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Demat Rejection Details")]
        public modZipClass getDematSavedDetails(byte[] boid, byte[] DRNNo, byte[] ISINNo)
        {
            using (bllDematRejection oBll = new bllDematRejection(CurrentUser))
            {
                string _boId = (string)Server.Deserialize(boid);
                string _DRNNo = (string)Server.Deserialize(DRNNo);
                string _ISINNo = (string)Server.Deserialize(ISINNo);
                return oBll.getDematSavedDetails(_boId, _DRNNo, _ISINNo);
            }
        }

        #endregion

        #region  Pledge Invocation
        /// <summary>
        /// Takes the same modUnPledgeClosure payload as the unpledge closure save but sends it to
        /// bllPledgeInvocation.savePledgeInvocation, which fills _MSg alongside the zipped result.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While saving Pledge Invocation.")]
        public modZipClass SavePledgeInvocation(byte[] objClosure, out string _MSg)
        {
            using (bllPledgeInvocation oBll = new bllPledgeInvocation(CurrentUser))
            {
                modUnPledgeClosure _objClosure = (modUnPledgeClosure)Server.Deserialize(objClosure);
                return oBll.savePledgeInvocation(_objClosure, out  _MSg);
            }
        }


        /// <summary>
        /// Mirrors getPledgeOrderInfo for invocation: a closure model plus an order number string,
        /// served by bllPledgeInvocation.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Pledge invocation order info.")]
        public modZipClass getInvocationOrderInfo(byte[] objClosure, byte[] _PledgeOrderNo)
        {
            using (bllPledgeInvocation oBll = new bllPledgeInvocation(CurrentUser))
            {
                modUnPledgeClosure _objClosure = (modUnPledgeClosure)Server.Deserialize(objClosure);
                string _vPledgeOrderNo = (string)Server.Deserialize(_PledgeOrderNo);
                return oBll.getInvocationOrderInfo(_objClosure, _vPledgeOrderNo);
            }
        }
        

        /// <summary>
        /// The order number here is a plain long rather than a serialized string, and it is served
        /// by bllInvocationRequest rather than bllPledgeInvocation.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Pledge invocation order info.")]
        public modZipClass getInvocationPledgeOrderDetails(long _PledgeOrderNo)
        {
            using (bllInvocationRequest oBll = new bllInvocationRequest(CurrentUser))
            {
                return oBll.getInvocationPledgeOrderInfo(_PledgeOrderNo);
            }
        }

        #endregion

        #region  Inward Instruction Entry 
        /// <summary>
        /// Unpacks the slip book tag and prefix strings; the nullable slip number and the Action
        /// enum pass through to bllInwardInstruction.getSerialDetail.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Serial no Detail")]
        public modZipClass getSerialDetail(long? SLIPNO, byte[] SlipbookTag, Model.Settings.Action vAction, byte[] vPerfix)
        {
            using (bllInwardInstruction oBll = new bllInwardInstruction(CurrentUser))
            {
                string _SlipbookTag = (string)Server.Deserialize(SlipbookTag);
                string _vPerfix = (string)Server.Deserialize(vPerfix);
                return oBll.getSerialDetail(SLIPNO, _SlipbookTag, vAction, _vPerfix);
            }
        }

        /// <summary>
        /// Searches inward instructions between two dates, which are passed unchanged to
        /// getSearchDetails.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Searching Serial no Detail")]
        public modZipClass getInwardSearchDetails(DateTime StartDate, DateTime EndDate)
        {
            using (bllInwardInstruction oBll = new bllInwardInstruction(CurrentUser))
            {
                return oBll.getSearchDetails(StartDate, EndDate);
            }
        }

        /// <summary>
        /// Saves an inward instruction from the unpacked modInwardInstruction and returns the
        /// resulting string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Saving Inward Instruction")]
        public string SaveInwardInstruction(byte[] vmodInwardInstruction)
        {
            using (bllInwardInstruction oBll = new bllInwardInstruction(CurrentUser))
            {
                modInwardInstruction _modInwardInstruction = (modInwardInstruction)Server.Deserialize(vmodInwardInstruction);
                return oBll.SaveInwardInstruction(_modInwardInstruction);
            }
        }

        #endregion

        #region UnPledge Confirmation
        /// <summary>
        /// Served by bllUnPledgeConfirmation, a different class from the bllPledgeConfirmation used
        /// by getPledgeConfirmationDetail. Despite this operation's name, it calls
        /// getPledgeConfirmationDetail on that class.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("No Detail Found for UnPledge Confirmation")]
        public modZipClass getUnPledgeConfirmation(byte[] vmodPledgeConfirmation)
        {
            using (bllUnPledgeConfirmation oBll = new bllUnPledgeConfirmation(CurrentUser))
            {
                modPledgeConfirmation _modPledgeConfirmation = (modPledgeConfirmation)Server.Deserialize(vmodPledgeConfirmation);
                return oBll.getPledgeConfirmationDetail(_modPledgeConfirmation);
            }
        }

        /// <summary>
        /// Saves through bllUnPledgeConfirmation.SavePledgeConfirmationDetail, pairing with
        /// getUnPledgeConfirmation rather than with the Metadata-routed save.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while saving UnPledge Confirmation detail")]
        public string SaveUnPledgeConfirmation(byte[] vmodPledgeConfirmation)
        {
            using (bllUnPledgeConfirmation oBll = new bllUnPledgeConfirmation(CurrentUser))
            {
                modPledgeConfirmation _modPledgeConfirmation = (modPledgeConfirmation)Server.Deserialize(vmodPledgeConfirmation);
                return oBll.SavePledgeConfirmationDetail(_modPledgeConfirmation);
            }
        }

        #endregion

        #region Inward Document
        /// <summary>
        /// Unpacks a modInwardOutward; IsAll is passed straight to getInwardDoucumentDetails.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Inward Document Detail")]
        public modZipClass getInwardDoucumentDetails(byte[] vmodInwardOutward, bool IsAll)
        {
            using (bllInwardOutward oBll = new bllInwardOutward(CurrentUser))
            {
                modInwardOutward _modInwardOutward = (modInwardOutward)Server.Deserialize(vmodInwardOutward);
                return oBll.getInwardDoucumentDetails(_modInwardOutward, IsAll);
            }
        }

        /// <summary>
        /// Uses the register model and class, modInwardOutwardRegister and
        /// bllInwardOutwardRegister, rather than the document ones, with IsAll passed on unchanged.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Inward Outward Register")]
        public modZipClass getInwardOutwardRegister(byte[] vmodInwardOutward, bool IsAll)
        {
            using (bllInwardOutwardRegister oBll = new bllInwardOutwardRegister(CurrentUser))
            {
                modInwardOutwardRegister _modInwardOutward = (modInwardOutwardRegister)Server.Deserialize(vmodInwardOutward);
                return oBll.getInwardOutwardRegister(_modInwardOutward, IsAll);
            }
        }

        /// <summary>
        /// Saves a register entry and returns the string from SaveInwardOutwardRegister.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Inward Outward Register")]
        public string SaveInwardOutwardRegister(byte[] vmodInwardOutward)
        {
            using (bllInwardOutwardRegister oBll = new bllInwardOutwardRegister(CurrentUser))
            {
                modInwardOutwardRegister _modInwardOutward = (modInwardOutwardRegister)Server.Deserialize(vmodInwardOutward);
                return oBll.SaveInwardOutwardRegister(_modInwardOutward);
            }
        }

        /// <summary>
        /// Saves an inward document entry through bllInwardOutward and returns its string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Saving Inward Document Detail")]
        public string SaveInwardOutward(byte[] vmodInwardOutward)
        {
            using (bllInwardOutward oBll = new bllInwardOutward(CurrentUser))
            {
                modInwardOutward _modInwardOutward = (modInwardOutward)Server.Deserialize(vmodInwardOutward);
                return oBll.SaveInwardOutward(_modInwardOutward);
            }
        }

        /// <summary>
        /// Returns the document code list with no input from the client.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Document Code")]
        public modZipClass getDocumentCode()
        {
            using (bllInwardOutward oBll = new bllInwardOutward(CurrentUser))
            {
                return oBll.getDocumentCode();
            }
        }

        #endregion

        #region Remat 
        /// <summary>
        /// Unpacks the RRN number and the action string, while the FormType enum passes straight to
        /// getRematDetails.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Detail")]
        public modZipClass getRematDetails(byte[] vRRNNumber, FormType vFormType, byte[] vAction)
        {
            using (bllRematEntry oBll = new bllRematEntry(CurrentUser))
            {
                string _vRRNNumber = (string)Server.Deserialize(vRRNNumber);
                string vActn = (string)Server.Deserialize(vAction);
                return oBll.getRematDetails(_vRRNNumber, vFormType, vActn);
            }
        }

        /// <summary>
        /// Saves a remat entry from the unpacked modRematEntry and returns the resulting string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Saving Entry")]
        public string SetRematEntry(byte[] vRematEntry)
        {
            using (bllRematEntry oBll = new bllRematEntry(CurrentUser))
            {
                modRematEntry vEntry = (modRematEntry)Server.Deserialize(vRematEntry);
                return oBll.SetRematEntry(vEntry);
            }
        }

        /// <summary>
        /// Returns remat dates for a status string and a FormType through
        /// bllRematVerifyUnverifyReject.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Remat Dates")]
        public modZipClass getRematDates(byte[] vRematStatus, FormType vReport)
        {
            using (bllRematVerifyUnverifyReject oBll = new bllRematVerifyUnverifyReject(CurrentUser))
            {
                string _vRematStatus = (string)Server.Deserialize(vRematStatus);
                return oBll.getRematDates(_vRematStatus, vReport);
            }
        }
        /// <summary>
        /// Remat counterpart of getDematApprovalDetails: only the status string is unpacked, while
        /// the date and FormType pass straight through.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Approval Detail")]
        public modZipClass getRematApprovalDetails(byte[] vDpStatus, DateTime vEntryDate, FormType vReport)
        {
            using (bllRematVerifyUnverifyReject oBll = new bllRematVerifyUnverifyReject(CurrentUser))
            {
                string _vDpStatus = (string)Server.Deserialize(vDpStatus);
                return oBll.getRematApprovalDetails(_vDpStatus, vEntryDate, vReport);
            }
        }
        /// <summary>
        /// Unlike SetDematApproval, takes no dispatch date; only the file name and FormType reach
        /// SetRematApproval.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Updating Approval Details")]
        public string SetRematApproval(byte[] vFileName, FormType vReport)
        {
            using (bllRematVerifyUnverifyReject oBll = new bllRematVerifyUnverifyReject(CurrentUser))
            {
                string _vFileName = (string)Server.Deserialize(vFileName);
                return oBll.SetRematApproval(_vFileName, vReport);
            }
        }

        #endregion Remat

        #region  Remat Rejection
        /// <summary>
        /// Unpacks a modRematRejectionTrn and returns the matching rejection details.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Remat Rejection Detail")]
        public modZipClass getRematRejectionDetails(byte[] vRematDetails)
        {
            using (bllRematRejectionTrn oBll = new bllRematRejectionTrn(CurrentUser))
            {
                modRematRejectionTrn vRemat = (modRematRejectionTrn)Server.Deserialize(vRematDetails);
                return oBll.getRematRejectionDetails(vRemat);
            }
        }

        /// <summary>
        /// The payload must deserialize to a List of modRematRejectionTrn, not a single record.
        /// userState arrives as an object parameter and is handed to SetRematRejection untouched.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Updating Remat Rejection Details")]
        public string SetRematRejection(byte[] _RematRejectionTrn, object userState)
        {
            using (bllRematRejectionTrn oBll = new bllRematRejectionTrn(CurrentUser))
            {
                List<modRematRejectionTrn> _RematRejectionTrnD = (List<modRematRejectionTrn>)Server.Deserialize(_RematRejectionTrn);
                return oBll.SetRematRejection(_RematRejectionTrnD, userState);
            }
        }

        /// <summary>
        /// Returns saved remat rejection details with no input from the client.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Remat Rejection Saved Details")]
        public modZipClass getRematSavedDetails()
        {
            using (bllRematRejectionTrn oBll = new bllRematRejectionTrn(CurrentUser))
            {
                return oBll.getRematSavedDetails();
            }
        }

        #endregion Remat Rejction

        #region Invocation Confirmation
        /// <summary>
        /// Returns invocation confirmation data for the client id string unpacked from _ClientID.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Erroe while retreiving invocation confirmation")]
        public modZipClass getInvokConfirm(byte[] _ClientID)
        {
            using (bllInvocationConfirmation oBll = new bllInvocationConfirmation(CurrentUser))
            {
                string _vClientID = (string)Server.Deserialize(_ClientID);
                return oBll.getInvokConfirm(_vClientID);
            }
        }
        /// <summary>
        /// Saves an invocation confirmation from the unpacked modInvocationConfirmation and returns
        /// the resulting string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Erroe while saving invocation confirmation")]
        public string SaveInvokConfirm(byte[] objInvokConfirm)
        {
            using (bllInvocationConfirmation oBll = new bllInvocationConfirmation(CurrentUser))
            {
                modInvocationConfirmation _objInvokConfirm = (modInvocationConfirmation)Server.Deserialize(objInvokConfirm);
                return oBll.SaveInvokConfirm(_objInvokConfirm);
            }
        }
        #endregion

        #region  Internal Rejction
        /// <summary>
        /// WCF exposes a method through OperationContract regardless of its C# accessibility, so
        /// this private method is still part of the service contract. It looks up slip details for
        /// rejection by nullable slip number and slip book tag.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Slip Detail")]
        modZipClass getRejctionSerialDetail(long? vSlipno, byte[] vSlipBookTag)
        {
            // Reads the backing field instead of the guarded property; the constructor has already
            // gone through the property, so the field holds the user here.
            using (bllInternalRejection oBll = new bllInternalRejection(oCurrentUser))
            {
                string _vtag = (string)Server.Deserialize(vSlipBookTag);
                return oBll.getRejctionSerialDetail(vSlipno, _vtag);
            }
        }

        /// <summary>
        /// Returns internal rejection details for a slip number and slip book tag, with the tag
        /// unpacked from bytes.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Internal Rejection")]
        public modZipClass getRejectionDetail(long? SLIPNO, byte[] SlipbookTag)
        {
            using (bllInternalRejection oBll = new bllInternalRejection(oCurrentUser))
            {
                string _vtag = (string)Server.Deserialize(SlipbookTag);
                return oBll.getRejectionDetail(SLIPNO, _vtag);
            }
        }

        /// <summary>
        /// Saves an internal rejection from the unpacked modInternalRejection and returns the
        /// resulting string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Saving Internal Rejection")]
        public string SaveInternalRejection(byte[] vmodInternalRejection)
        {
            using (bllInternalRejection oBll = new bllInternalRejection(oCurrentUser))
            {
                modInternalRejection _vmodInternalRejection = (modInternalRejection)Server.Deserialize(vmodInternalRejection);
                return oBll.SaveInternalRejection(_vmodInternalRejection);
            }
        }

        /// <summary>
        /// Searches internal rejections between two dates for one book type string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Internal Rejection details.")]
        public modZipClass getSearchDetails(DateTime StartDate, DateTime EndDate, byte[] vBookType)
        {
            using (bllInternalRejection oBll = new bllInternalRejection(oCurrentUser))
            {
                string _vBooktype = (string)Server.Deserialize(vBookType);
                return oBll.getSearchDetails(StartDate, EndDate, _vBooktype);
            }
        }

        #endregion

        #region   Instruction Status
        /// <summary>
        /// Unpacks a modInstructionStatus and passes it with the InstructionType enum to
        /// bllInstructionStatus.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting  Instruction Status")]
        public modZipClass getInstructionStatus(byte[] vmodInstructionStatus, InstructionType vInstructionType)
        {
            using (bllInstructionStatus oBll = new bllInstructionStatus(oCurrentUser))
            {
                modInstructionStatus _vmodInstructionStatus = (modInstructionStatus)Server.Deserialize(vmodInstructionStatus);
                return oBll.getInstructionStatus(_vmodInstructionStatus, vInstructionType);
            }
        }

        /// <summary>
        /// The Package enum is the only input and goes straight to getBranchandRegion.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Branch and Region")]
        public modZipClass getBranchandRegion(Package vPackage)
        {
            using (bllInstructionStatus oBll = new bllInstructionStatus(oCurrentUser))
            {
                return oBll.getBranchandRegion(vPackage);
            }
        }

        /// <summary>
        /// Returns maker details with no input from the client.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Maker Details")]
        public modZipClass getMakerDetails()
        {
            using (bllInstructionStatus oBll = new bllInstructionStatus(oCurrentUser))
            {
                return oBll.getMakerDetails();
            }
        }

        #endregion

        #region   Account Transmission Closure
        /// <summary>
        /// Unpacks a modAccTransmissionClosure and returns the matching closure details.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Getting Account Transmission Closure Details")]
        public modZipClass getAccTransClosureDetails(byte[] vmodParam)
        {
            using (bllAccTransmissionClosure oBll = new bllAccTransmissionClosure(CurrentUser))
            {
                modAccTransmissionClosure _modParam = (modAccTransmissionClosure)Server.Deserialize(vmodParam);
                return oBll.getAccTransClosureDetails(_modParam);
            }
        }

        #endregion

        #region Slip Reconciliation

        /// <summary>
        /// Three slip reconciliation operations share one SlipReconciliationParam payload; this one
        /// returns the main detail list.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Slip Reconciliation")]
        public modZipClass getSlipReconciliationDetails(byte[] vSlipReconciliationParam)
        {
            using (bllSlipReconciliation oBll = new bllSlipReconciliation(CurrentUser))
            {
                SlipReconciliationParam _modParam = (SlipReconciliationParam)Server.Deserialize(vSlipReconciliationParam);
                return oBll.getSlipReconciliationDetails(_modParam);
            }
        }

        /// <summary>
        /// Same parameter type as getSlipReconciliationDetails, but it returns the branch-level
        /// drill-down from getSlipReconciliationZoom.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Slip Reconciliation for Branch")]
        public modZipClass getSlipReconciliationZoom(byte[] vSlipReconciliationParam)
        {
            using (bllSlipReconciliation oBll = new bllSlipReconciliation(CurrentUser))
            {
                SlipReconciliationParam _modParam = (SlipReconciliationParam)Server.Deserialize(vSlipReconciliationParam);
                return oBll.getSlipReconciliationZoom(_modParam);
            }
        }

        /// <summary>
        /// Saves reconciliation results using the same parameter type and returns the string from
        /// SetSlipReconciliation.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Saving Slip Reconciliation")]
        public string SetSlipReconciliation(byte[] vSlipReconciliationParam)
        {
            using (bllSlipReconciliation oBll = new bllSlipReconciliation(CurrentUser))
            {
                SlipReconciliationParam _modParam = (SlipReconciliationParam)Server.Deserialize(vSlipReconciliationParam);
                return oBll.SetSlipReconciliation(_modParam);
            }
        }

        #endregion

        #region   Account Closure Instructions
        /// <summary>
        /// Returns transfer reason details for account closure with no input from the client.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while fetching Transfer Reason Details")]
        public modZipClass getTransferReasonDetails()
        {
            using (bllAccountClosureInstructions oBll = new bllAccountClosureInstructions(CurrentUser))
            {
                return oBll.getTransferReasonDetails();
            }
        }

        /// <summary>
        /// Unpacks a modAccountClosureInstructions and returns the string from SetProcedure.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Saving Data")]
        public string SetProcedure(byte[] vmodAccountClosureInstructions)
        {
            using (bllAccountClosureInstructions oBll = new bllAccountClosureInstructions(CurrentUser))
            {
                modAccountClosureInstructions _modAccountClosureInstructions = (modAccountClosureInstructions)Server.Deserialize(vmodAccountClosureInstructions);
                return oBll.SetProcedure(_modAccountClosureInstructions);
            }
        }

        /// <summary>
        /// Returns the stored account closure data needed for editing, based on the unpacked model.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Editing Data")]
        public modZipClass EditAccDetails(byte[] vmodAccountClosureInstructions)
        {
            using (bllAccountClosureInstructions oBll = new bllAccountClosureInstructions(CurrentUser))
            {
                modAccountClosureInstructions _modAccountClosureInstructions = (modAccountClosureInstructions)Server.Deserialize(vmodAccountClosureInstructions);
                return oBll.EditAccDetails(_modAccountClosureInstructions);
            }
        }

        /// <summary>
        /// Returns finance data for the unpacked account closure model.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getFinancing Data")]
        public modZipClass getFinance(byte[] vmodAccountClosureInstructions)
        {
            using (bllAccountClosureInstructions oBll = new bllAccountClosureInstructions(CurrentUser))
            {
                modAccountClosureInstructions _modAccountClosureInstructions = (modAccountClosureInstructions)Server.Deserialize(vmodAccountClosureInstructions);
                return oBll.getFinance(_modAccountClosureInstructions);

            }
        }
        #endregion

        #region Account Closure Dx Window
        /// <summary>
        /// Although the parameter is named boid, the payload must deserialize to a full modClient
        /// object, not a string; any other type fails the cast.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Account Closure DxWindow Data")]
        public modZipClass get941windowData(byte[] boid)
        {
            using (bllAccountClosureInstructions oBll = new bllAccountClosureInstructions(CurrentUser))
            {
                modClient _modClient = (modClient)Server.Deserialize(boid);
                return oBll.get941windowData(_modClient);

            }
        }

        /// <summary>
        /// Unpacks a List of mod941window and a remark string and saves both together through
        /// SaveAccCloDxData.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while saving Account Closure DxWindow Data")]
        public string SaveAccCloDxData(byte[] vlist, byte[] remark)
        {
            using (bllAccountClosureInstructions oBll = new bllAccountClosureInstructions(CurrentUser))
            {
                List<mod941window> _lst = (List<mod941window>)Server.Deserialize(vlist);
                string _remark = (string)Server.Deserialize(remark);
                return oBll.SaveAccCloDxData(_lst, _remark);

            }
        }
        #endregion

        #region  POA Instructions
        /// <summary>
        /// Returns the serial details and also the count that getAllSerialDetail writes into
        /// CountPOA, sent back as an out value.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Slip Book Details.")]
        public modZipClass getSerialCount(byte[] modPOA, out int CountPOA)
        {
            using (bllPOAInstructionDetails bol = new bllPOAInstructionDetails(CurrentUser))
            {
                modPOAInstructionParam vmodPOA = (modPOAInstructionParam)Server.Deserialize(modPOA);
                return bol.getAllSerialDetail(vmodPOA, out CountPOA);
            }
        }

        /// <summary>
        /// Returns the string result of getSerialIsStop along with the msg it fills, so the client
        /// receives two texts from one call.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while fetching POA Instruction Details")]
        public string isStopCheck(byte[] vmodPOa, out string msg)
        {
            using (bllPOAInstructionDetails bol = new bllPOAInstructionDetails(CurrentUser))
            {
                modPOAInstructionParam vmodPOA = (modPOAInstructionParam)Server.Deserialize(vmodPOa);
                return bol.getSerialIsStop(vmodPOA, out msg);
            }
        }

        /// <summary>
        /// Returns nothing, so the only outcome the client can see is a fault if verifyclient
        /// throws. The id is unpacked before the business object is created, so a bad payload fails
        /// without constructing it.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Client ID not found.")]
        public void verifyClient(byte[] boid)
        {
            string vBoid = (string)Server.Deserialize(boid);            
            using (bllPOAInstructionDetails BLL = new bllPOAInstructionDetails(CurrentUser))
                BLL.verifyclient(vBoid);            
        }

        /// <summary>
        /// Saves POA instruction details from the unpacked modPOAInstructionParam and returns the
        /// resulting string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while saving POA Instruction Details.")]
        public string savePOADetails(byte[] vmodParam)
        {
            using (bllPOAInstructionDetails bol = new bllPOAInstructionDetails(CurrentUser))
            {
                modPOAInstructionParam _vmodParam = (modPOAInstructionParam)Server.Deserialize(vmodParam);
                return bol.savedetails(_vmodParam);
            }
        }

        /// <summary>
        /// Returns the stored serial details for editing through getSerialDetailsforEdit.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting POA Instruction Details.")]
        public modZipClass getPOADetails(byte[] vmodParam)
        {
            using (bllPOAInstructionDetails bol = new bllPOAInstructionDetails(CurrentUser))
            {
                modPOAInstructionParam _vmodParam = (modPOAInstructionParam)Server.Deserialize(vmodParam);
                return bol.getSerialDetailsforEdit(_vmodParam);
            }
        }

        /// <summary>
        /// Returns client instruction details for the unpacked POA parameter.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Instruction Details.")]
        public modZipClass getPOAInstructionClient(byte[] vmodParam)
        {
            using (bllPOAInstructionDetails bol = new bllPOAInstructionDetails(CurrentUser))
            {
                modPOAInstructionParam _vmodParam = (modPOAInstructionParam)Server.Deserialize(vmodParam);
                return bol.instructiondetails(_vmodParam);
            }
        }

        /// <summary>
        /// Unpacks the POA id and client id strings and passes them with the execution date to
        /// getBOIDDetails.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while BOID Details.")]
        public modZipClass getBOIDDetails(DateTime ExecutionDate, byte[] POAID, byte[] Clientid)
        {
            using (bllPOAInstructionDetails bol = new bllPOAInstructionDetails(CurrentUser))
            {
                string vPoaId = (string)Server.Deserialize(POAID);
                string vClientid = (string)Server.Deserialize(Clientid);
                return bol.getBOIDDetails(ExecutionDate, vPoaId, vClientid);
            }
        }

        #endregion

        #region Courrier Details

        /// <summary>
        /// Unpacks a modCourierDetailsParam and returns the matching courier details.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Detail")]
        public modZipClass getCourierDetails(byte[] vmodCourierDetailsParam)
        {
            using (bllCourierDetails oBll = new bllCourierDetails(CurrentUser))
            {
                modCourierDetailsParam _vmodCourierDetailsParam = (modCourierDetailsParam)Server.Deserialize(vmodCourierDetailsParam);
                return oBll.getCourierDetails(_vmodCourierDetailsParam);
            }
        }

        /// <summary>
        /// The report variant expects a modCourierReportDetails payload instead of
        /// modCourierDetailsParam.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Courier Report Detail")]
        public modZipClass getCourierDetailsReport(byte[] vmodCourierDetails)
        {
            using (bllCourierDetails oBll = new bllCourierDetails(CurrentUser))
            {
                modCourierReportDetails _vmodCourierDetailsParam = (modCourierReportDetails)Server.Deserialize(vmodCourierDetails);
                return oBll.getCourierDetailsReport(_vmodCourierDetailsParam);
            }
        }

        /// <summary>
        /// Uses the same parameter type as getCourierDetails but returns document data through
        /// getCourierDocument.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Detail")]
        public modZipClass getCourierDocument(byte[] vmodCourierDetailsParam)
        {
            using (bllCourierDetails oBll = new bllCourierDetails(CurrentUser))
            {
                modCourierDetailsParam _vmodCourierDetailsParam = (modCourierDetailsParam)Server.Deserialize(vmodCourierDetailsParam);
                return oBll.getCourierDocument(_vmodCourierDetailsParam);
            }
        }

        /// <summary>
        /// Returns the POD status list with no input from the client.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting POD status details")]
        public modZipClass getPODStatus()
        {
            using (bllCourierDetails oBll = new bllCourierDetails(CurrentUser))
            {
                return oBll.getPODStatus();
            }
        }

        /// <summary>
        /// Saves courier details from the unpacked parameter and returns the resulting string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Saving Entry")]
        public string setCourierDetails(byte[] vmodCourierDetailsParam)
        {
            using (bllCourierDetails oBll = new bllCourierDetails(CurrentUser))
            {
                modCourierDetailsParam vParam = (modCourierDetailsParam)Server.Deserialize(vmodCourierDetailsParam);
                return oBll.setCourierDetails(vParam);
            }
        }

        #endregion

        #region  Dis Scan Instruction
        /// <summary>
        /// Unpacks a modDISscanInstructionParam and returns refreshed scan instruction data.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting DIS Scan Instruction Detail")]
        public modZipClass getDisScanRefresh(byte[] mmod)
        {
            using (bllDISscanInstruction oBll = new bllDISscanInstruction(CurrentUser))
            {
                modDISscanInstructionParam _mmod = (modDISscanInstructionParam)Server.Deserialize(mmod);
                return oBll.getDisScanRefresh(_mmod);
            }
        }


        /// <summary>
        /// The payload must be a List of modDISscanInstruction; the whole list is saved in one
        /// business call.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while saving Dis Scan Instruction Details.")]
        public string SaveDisScanDetails(byte[] vmodParam)
        {
            using (bllDISscanInstruction bll = new bllDISscanInstruction(CurrentUser))
            {
                List<modDISscanInstruction> _vmodParam = (List<modDISscanInstruction>)Server.Deserialize(vmodParam);
                return bll.SaveDisScanDetails(_vmodParam);
            }
        }

        #endregion

        #region Bill Generation

        /// <summary>
        /// Returns a nullable date, so the client receives null when GetLastBillDate has none to
        /// give.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Last Billed Date")]
        public DateTime? GetLastBillDate()
        {
            using (bllBillPrepartion oBll = new bllBillPrepartion(CurrentUser))
            {
                return oBll.GetLastBillDate();
            }
        }

        /// <summary>
        /// Checks a bill date through getBillDateValidity and returns the zipped result.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Bill Generation")]
        public modZipClass getBillDateValidity(DateTime vBillDate)
        {
            using (bllBillPrepartion oBll = new bllBillPrepartion(CurrentUser))
            {
                return oBll.getBillDateValidity(vBillDate);
            }
        }

        /// <summary>
        /// Returns the string from GetCheckExistingBill for the given bill date.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Bill Generation")]
        public string GetCheckExistingBill(DateTime vBillDate)
        {
            using (bllBillPrepartion oBll = new bllBillPrepartion(CurrentUser))
            {
                return oBll.GetCheckExistingBill(vBillDate);
            }
        }

        /// <summary>
        /// Builds bill preparation data. The folder fields are refreshed first, then copied onto
        /// the deserialized parameter before the business call, and vReturnMessage comes back as an
        /// out value.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Bill Generation")]
        public modZipClass GetBillPreparationDetails(byte[] vBillPreparationParam, out string vReturnMessage)
        {
            using (bllBillPrepartion oBll = new bllBillPrepartion(CurrentUser))
            {
                // Must run before the two assignments below; otherwise they would use the
                // constructor's values and ignore the IsFTPUpload setting.
                getDBServerLocation();
                BillPreparationParam _vBillPreparationParam = (BillPreparationParam)Server.Deserialize(vBillPreparationParam);
                // Two switches can empty the server path: the user's isFTPUpload flag here, and
                // the IsFTPUpload application setting inside getDBServerLocation. For example,
                // with the setting false but the user flag true, the path is still empty.
                _vBillPreparationParam.cServerOutputPath = CurrentUser.isFTPUpload ? string.Empty : _OutputFolderLocation;
                // Overwrites whatever local path the client sent with the server's own Downloads
                // folder.
                _vBillPreparationParam.cLocalOutputPath = _LocalFolderLocation;
                return oBll.GetBillPreparationDetails(_vBillPreparationParam, out vReturnMessage);
            }
        }

        /// <summary>
        /// Obligation bill variant of GetBillPreparationDetails, with the same folder refresh and
        /// path overrides before calling GetObligationBillDetails.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Bill Generation")]
        public modZipClass GetObligationBillDetails(byte[] vBillPreparationParam, out string vReturnMessage)
        {
            using (bllBillPrepartion oBll = new bllBillPrepartion(CurrentUser))
            {
                getDBServerLocation();
                BillPreparationParam _vBillPreparationParam = (BillPreparationParam)Server.Deserialize(vBillPreparationParam);
                _vBillPreparationParam.cServerOutputPath = CurrentUser.isFTPUpload ? string.Empty : _OutputFolderLocation;
                _vBillPreparationParam.cLocalOutputPath = _LocalFolderLocation;
                return oBll.GetObligationBillDetails(_vBillPreparationParam, out vReturnMessage);
            }
        }

        /// <summary>
        /// Returns transaction dates missing between the two given dates, which are passed
        /// unchanged.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Missing Transaction Dates")]
        public modZipClass GetMissingTranDates(DateTime vStartDate, DateTime vEndDate)
        {
            using (bllBillPrepartion oBll = new bllBillPrepartion(CurrentUser))
            {
                return oBll.GetMissingTranDates(vStartDate, vEndDate);
            }
        }

        /// <summary>
        /// Returns missing closing rates for the date range given.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Missing Closing Rate")]
        public modZipClass GetMissingClosingRate(DateTime vStartDate, DateTime vToDate)
        {
            using (bllBillPrepartion oBll = new bllBillPrepartion(CurrentUser))
            {
                return oBll.GetMissingClosingRate(vStartDate, vToDate);
            }
        }

        /// <summary>
        /// Applies closing rates named by the unpacked file name string and returns the resulting
        /// string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Setting Missing Closing Rate")]
        public string SetMissingClosingRate(byte[] vFileName)
        {
            using (bllBillPrepartion oBll = new bllBillPrepartion(CurrentUser))
            {
                string _vFileName = (string)Server.Deserialize(vFileName);
                return oBll.SetMissingClosingRate(_vFileName);
            }
        }

        #endregion

        #region Rebill Generation

        /// <summary>
        /// Returns rebill generation details for the unpacked ReBillPreparationParam. No folder
        /// paths are set here, unlike in SetReBillGenerationDetails.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Getting Rebilled Generation Details")]
        public modZipClass GetReBillGenerationDetails(byte[] vReBillPreparationParam)
        {
            using (bllReBillGeneration oBll = new bllReBillGeneration(CurrentUser))
            {
                ReBillPreparationParam _vReBillPreparationParam = (ReBillPreparationParam)Server.Deserialize(vReBillPreparationParam);
                return oBll.GetReBillGenerationDetails(_vReBillPreparationParam);
            }
        }


        /// <summary>
        /// Applies the same folder refresh and path overrides as the bill preparation operations
        /// before rebilling, so the server path is emptied by either FTP switch.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Setting Rebilled Generation")]
        public modZipClass SetReBillGenerationDetails(byte[] vReBillPreparationParam)
        {
            using (bllReBillGeneration oBll = new bllReBillGeneration(CurrentUser))
            {
                // Runs before the parameter is unpacked so the refreshed folder fields are ready
                // for the assignments that follow.
                getDBServerLocation();
                ReBillPreparationParam _vReBillPreparationParam = (ReBillPreparationParam)Server.Deserialize(vReBillPreparationParam);
                _vReBillPreparationParam.cServerOutputPath = CurrentUser.isFTPUpload ? string.Empty : _OutputFolderLocation;
                _vReBillPreparationParam.cLocalOutputPath = _LocalFolderLocation;
                return oBll.SetReBillGenerationDetails(_vReBillPreparationParam);
            }
        }

        #endregion

        #region Additional Charges

        /// <summary>
        /// Returns additional charges for one transaction date.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Additional Charges")]
        public modZipClass getAdditionalChargesDetails(DateTime TransDate)
        {
            using (bllAdditionalCharges oBll = new bllAdditionalCharges(CurrentUser))
            {
                return oBll.getAdditionalChargesDetails(TransDate);
            }
        }

        /// <summary>
        /// Returns the client name only through the out parameter Name.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting BOID Details")]
        public void getBOIDNameDetails(byte[] BOID, out string Name)
        {
            // Name starts empty and is then passed by ref, so if getClientName leaves it untouched
            // the client receives the empty string.
            Name = string.Empty;
            using (bllAdditionalCharges oBll = new bllAdditionalCharges(CurrentUser))
            {
                string _vBOID = (string)Server.Deserialize(BOID);
                oBll.getClientName(_vBOID, ref Name);
            }
        }

        /// <summary>
        /// Unpacks the file name and saves additional charges for the given date, returning the
        /// string from SaveDetails.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While saving Additional Charges")]
        public string saveAditionalCharges(DateTime TransDate, byte[] FileName)
        {
            using (bllAdditionalCharges oBll = new bllAdditionalCharges(CurrentUser))
            {
                string _FileName = (string)Server.Deserialize(FileName);
                return oBll.SaveDetails(TransDate, _FileName);
            }
        }

        #endregion

        #region Manual Bill Amendment
        /// <summary>
        /// Returns ISIN codes through bllManualBillAmendment.getISINCode.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting ISIN Details")]
        public modZipClass getISINData()
        {
            using (bllManualBillAmendment oBll = new bllManualBillAmendment(CurrentUser))
            {
                return oBll.getISINCode();
            }
        }

        /// <summary>
        /// The filter condition arrives as one serialized string and goes unchanged with both dates
        /// to getFiterData.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Details")]
        public modZipClass getFilterDetails(byte[] FilterCondition, DateTime FromDate, DateTime ToDate)
        {
            using (bllManualBillAmendment oBll = new bllManualBillAmendment(CurrentUser))
            {
                string vCondition = (string)Server.Deserialize(FilterCondition);
                return oBll.getFiterData(vCondition, FromDate, ToDate);
            }
        }

        /// <summary>
        /// Unpacks a modManualBillamendments and returns its bill details.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Bill Amendment Details.")]
        public modZipClass getBillAmendmentDetails(byte[] modparam)
        {
            using (bllManualBillAmendment oBll = new bllManualBillAmendment(CurrentUser))
            {
                modManualBillamendments _vmodparam = (modManualBillamendments)Server.Deserialize(modparam);
                return oBll.getBillDetails(_vmodparam);
            }
        }
        /// <summary>
        /// Unpacks the file name and the CSTONNET string and returns the string from
        /// saveManualBillAmendmentDetails.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Bill Amendment Details.")]
        public string saveManualBillAmendmentDetails(byte[] filename, byte[] CSTONNET)
        {
            using (bllManualBillAmendment oBll = new bllManualBillAmendment(CurrentUser))
            {
                string vfilename = (string)Server.Deserialize(filename);
                string vCSTONNET = (string)Server.Deserialize(CSTONNET);
                return oBll.saveManualBillAmendmentDetails(vfilename, vCSTONNET);
            }
        }
        #endregion

        #region  Instruction Scan
        /// <summary>
        /// Unpacks an InstructionsScanParam and returns the scanned instruction details.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Instruction Scanned Details")]
        public modZipClass GetInstrutionsDetails(byte[] vInstructionsScanParam)
        {
            using (bllInstructionsScan oBll = new bllInstructionsScan(CurrentUser))
            {
                InstructionsScanParam _vInstructionsScanParam = (InstructionsScanParam)Server.Deserialize(vInstructionsScanParam);
                return oBll.GetInstrutionsDetails(_vInstructionsScanParam);
            }
        }


        /// <summary>
        /// For every record in INSTRUCTIONLIST, it reads the listed image files from the server's
        /// downloads folder, deletes them, merges them into one TIFF and stamps the record as
        /// Success or Failed by size. It then saves the whole updated parameter in one business
        /// call. A record whose TIFF conversion returns false keeps its original fields and status.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While setting Instruction Scanned Details")]
        public modZipClass SetInstrutionsDetails(byte[] vInstructionsDetails)
        {
            InstructionsScanParam _vInstructionsScanParam = (InstructionsScanParam)Server.Deserialize(vInstructionsDetails);
            // Uses a forward slash and lowercase downloads, unlike the Downloads\ folder used for
            // bill output, so the two may point at different places on a case-sensitive file
            // system.
            string vPath = AppDomain.CurrentDomain.BaseDirectory + "downloads/";
            byte[] vImagebyte = null;
            string[] vTempFile;
            ConvertImageToTiff oConvertImageToTiff;
            string vFileName;
            foreach (modInstructionsScan vRecord in _vInstructionsScanParam.INSTRUCTIONLIST)
            {
                // Splits the comma-separated file list and keeps only the file-name part of each
                // entry, so directory parts sent by the client are dropped. For example,
                // "x/a.jpg,b.jpg" becomes "a.jpg" and "b.jpg", both looked up inside vPath.
                vTempFile = Array.ConvertAll(vRecord.CFILENAME.Split(','), Path.GetFileName);
                // A new converter per record keeps images from different records out of one TIFF.
                oConvertImageToTiff = new ConvertImageToTiff();
                foreach (string vFile in vTempFile)
                {
                    // Names that don't exist on disk are skipped silently, so a record whose files
                    // are all missing reaches ConvertTiff with no images.
                    if (File.Exists(vPath + vFile))
                    {
                        vImagebyte = File.ReadAllBytes(vPath + vFile);
                        // The upload is deleted as soon as its bytes are in memory, before
                        // conversion, so a later failure can't be retried from the same file.
                        File.Delete(vPath + vFile);
                        // The image is decoded from an in-memory copy of the bytes, so it no
                        // longer depends on the file just deleted.
                        oConvertImageToTiff.ImageList.Add(Image.FromStream(new MemoryStream(vImagebyte)));
                    }
                }

                if (oConvertImageToTiff.ConvertTiff())
                {
                    // Builds a name from the user's DPID, the serial number, the annexure count
                    // padded to three digits and a fixed _1 suffix. For example, DPID 12, serial
                    // 345 and annexure count 7 give 12_345_007_1.tiff.
                    vFileName = CurrentUser.DPID + "_" + vRecord.CSERIALNO + "_" + string.Format("{0:000}", vRecord.NNOOFANNEXURE) + "_1.tiff";
                    // Only the first converted image's byte length is checked against 51000 bytes:
                    // a length of exactly 51000 passes and 51001 fails, and a failed record gets
                    // no image data and keeps its original file name.
                    if (oConvertImageToTiff.ReadImage[0].ScanImages.Length > 51000)
                    {
                        vRecord.PSCANNEDIMAGE = null;
                        vRecord.CSTATUS = "Failed";
                        vRecord.CREASON = "File Size Exceed than Limit of 50kb";
                    }
                    else
                    {
                        vRecord.PSCANNEDIMAGE = oConvertImageToTiff.ReadImage[0].ScanImages;
                        vRecord.CFILENAME = vFileName;
                        vRecord.CSTATUS = "Success";
                    }
                }
            }
            // Saving happens after the loop, so records marked Failed are sent to the business
            // class along with the successful ones.
            using (bllInstructionsScan BLL = new bllInstructionsScan(CurrentUser))
                return BLL.SetInstrutionsDetails(_vInstructionsScanParam);
        }
        #endregion

        #region   Manual Reconcilation
        /// <summary>
        /// Returns bank details for manual reconciliation with no input from the client.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Bank Details")]
        public modZipClass getMAnualRecoBankDetails()
        {
            using (bllManualReconcilation oBll = new bllManualReconcilation(CurrentUser))
            {
                return oBll.getBankDetails();
            }
        }

        /// <summary>
        /// Returns the zipped details plus two nullable balances, opening and bank, filled by
        /// getManualRecoDetails; either can be null in the reply.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Manual Reconcilation Details")]
        public modZipClass getManualRecoDetails(byte[] modParam, out double? openingbal, out double? bankbal)
        {
            using (bllManualReconcilation oBll = new bllManualReconcilation(CurrentUser))
            {
                modManualReco _modParam = (modManualReco)Server.Deserialize(modParam);
                return oBll.getManualRecoDetails(_modParam, out openingbal, out bankbal);
            }
        }

        /// <summary>
        /// Saves manual reconciliation data named by the unpacked file name and returns the
        /// resulting string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While saving Manual Reconcilation Details")]
        public string saveManualRecoDetails(byte[] FileName)
        {
            using (bllManualReconcilation oBll = new bllManualReconcilation(CurrentUser))
            {
                string _vFileName = (string)Server.Deserialize(FileName);
                return oBll.saveManualReco(_vFileName);
            }
        }

        #endregion

        #region   Auto Reconcilation
        /// <summary>
        /// Unpacks the account code and reconciliation type strings and returns the results of
        /// getAutoReconciliation.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Auto Reconcilation Details")]
        public modZipClass getAutoRecoDetails(byte[] Accountcode, byte[] Recotype)
        {
            using (bllAutoReconciliation oBll = new bllAutoReconciliation(CurrentUser))
            {
                string _vAccountcode = (string)Server.Deserialize(Accountcode);
                string _vRecotype = (string)Server.Deserialize(Recotype);
                return oBll.getAutoReconciliation(_vAccountcode, _vRecotype);
            }
        }

        /// <summary>
        /// Saves auto reconciliation from the unpacked modAutoReconciliation and returns the string
        /// from SaveReco.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While saving Auto Reconcilation Details")]
        public string SaveAutoRecoDetails(byte[] modParam)
        {
            using (bllAutoReconciliation oBll = new bllAutoReconciliation(CurrentUser))
            {
                modAutoReconciliation _vmodParam = (modAutoReconciliation)Server.Deserialize(modParam);
                return oBll.SaveReco(_vmodParam);
            }
        }

        #endregion

        #region  Verify Instruction
        /// <summary>
        /// The instruction types arrive as one serialized List of InstructionType, together with
        /// the current DP id string, and both go to getVerifyDetails.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Instruction Details")]
        public modZipClass getAllVerifyRejectDetails(byte[] mInstructionType, byte[] CurrDPID)
        {
            using (bllAllVerifyInstruction oBll = new bllAllVerifyInstruction(CurrentUser))
            {
                List<InstructionType> vInstructionType = (List<InstructionType>)Server.Deserialize(mInstructionType);
                string vCurrDPID = (string)Server.Deserialize(CurrDPID);
                return oBll.getVerifyDetails(vInstructionType, vCurrDPID);
            }
        }

        /// <summary>
        /// Repackages the client's container for the business layer: the first entry is stored
        /// under the name VerifyList, the second under RejectList and the third without a name. A
        /// payload that isn't a ListContainer becomes null and is passed on as null.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While saving Instruction Details")]
        public string SaveAllDetails(byte[] mListContainer)
        {
            // The as cast yields null instead of throwing when the payload holds another type,
            // which sends control to the null branch below.
            ListContainer mListContainerD = Server.Deserialize(mListContainer) as ListContainer;
            ListContainer vContainer = new ListContainer();
            // Indexing is switched on for the new container before entries are added.
            vContainer.AllowIndexing = true;
            // Reads positions 0 to 2 of the incoming container, so it must hold at least three
            // entries in this order.
            if (mListContainerD != null)
            {
                vContainer.Add("VerifyList", mListContainerD[0]);
                vContainer.Add("RejectList", mListContainerD[1]);
                vContainer.Add(mListContainerD[2]);
            }
            else
                vContainer = null;
            // The business class receives either the rebuilt container or null.
            using (bllAllVerifyInstruction BLL = new bllAllVerifyInstruction(CurrentUser))
                return BLL.SaveAllDetails(vContainer);
        }
        #endregion

        #region Re Verify Instruction
        /// <summary>
        /// Re-verify counterpart of getAllVerifyRejectDetails: a serialized List of InstructionType
        /// plus the current DP id, sent to getReVerifyDetails.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Instruction Details")]
        public modZipClass getAllReVerifyDetails(byte[] mInstructionType, byte[] CurrDPID)
        {
            using (bllAllReVerifyInstruction oBll = new bllAllReVerifyInstruction(CurrentUser))
            {
                List<InstructionType> vInstructionType = (List<InstructionType>)Server.Deserialize(mInstructionType);
                string vCurrDPID = (string)Server.Deserialize(CurrDPID);
                return oBll.getReVerifyDetails(vInstructionType, vCurrDPID);
            }
        }

        /// <summary>
        /// Rebuilds the container with the first entry unnamed and the second named ReverifyList; a
        /// null or mistyped payload sends null to SaveReVerifyAllDetails.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While saving Details")]
        public string SaveReVerifyDetails(byte[] mListContainer)
        {
            // Here the unnamed entry comes first, the reverse of SaveAllDetails, where the unnamed
            // entry is last; clients must send entries in the order each operation reads them.
            ListContainer mListContainerD = Server.Deserialize(mListContainer) as ListContainer;
            ListContainer vContainer = new ListContainer();
            vContainer.AllowIndexing = true;
            if (mListContainerD != null)
            {
                vContainer.Add(mListContainerD[0]);
                vContainer.Add("ReverifyList", mListContainerD[1]);
            }
            else
                vContainer = null;
            using (bllAllReVerifyInstruction BLL = new bllAllReVerifyInstruction(CurrentUser))
                return BLL.SaveReVerifyAllDetails(vContainer);
        }
        #endregion

        #region Common Instruction
        /// <summary>
        /// Unpacks a modCommonInstructionParam and returns the slip details along with two out
        /// values, vCorrespondingBpId and vStatus, filled by getCommonSerialNoDetail.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Slip No. Doesn't Exist")]
        public modZipClass getCommonSerialNoDetail(byte[] vCommonInstructionParam, out string vCorrespondingBpId, out string vStatus)
        {
            using (bllCommonInstruction oBll = new bllCommonInstruction(CurrentUser))
            {
                modCommonInstructionParam vCommInst = (modCommonInstructionParam)Server.Deserialize(vCommonInstructionParam);
                return oBll.getCommonSerialNoDetail(vCommInst, out vCorrespondingBpId, out vStatus);
            }

        }
        #endregion

        #region   InterDP POA

        /// <summary>
        /// Reuses the inter-depository model type but is served by bllInterDPPOA.getSerialData;
        /// Isedit passes straight through.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Slip No. Doesn't Exist")]
        public modZipClass getInterDPPOAData(byte[] mmodInterDepositoryInstructions, bool Isedit)
        {
            using (bllInterDPPOA oBll = new bllInterDPPOA(CurrentUser))
            {
                modInterDepositoryInstructions vInterDepository = (modInterDepositoryInstructions)Server.Deserialize(mmodInterDepositoryInstructions);
                return oBll.getSerialData(vInterDepository, Isedit);
            }
        }

        /// <summary>
        /// Saves an inter-DP POA instruction from the same model type and returns the string from
        /// ConfigInterDPPOA.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Saving Details")]
        public string ConfigInterDPPOA(byte[] mmodInterDepositoryInstructions)
        {
            using (bllInterDPPOA oBll = new bllInterDPPOA(CurrentUser))
            {
                modInterDepositoryInstructions vInterDepository = (modInterDepositoryInstructions)Server.Deserialize(mmodInterDepositoryInstructions);
                return oBll.ConfigInterDPPOA(vInterDepository);
            }
        }
        #endregion

        #region  FreezeUnFreeze
        /// <summary>
        /// Returns freeze and unfreeze data with no input from the client.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting details")]
        public modZipClass getFreezeUnFreeze()
        {
            using (bllFreezeUnFreezeInst oBll = new bllFreezeUnFreezeInst(CurrentUser))
            {
                return oBll.getFreezeUnFreeze();
            }
        }

        /// <summary>
        /// Saves a freeze record from the unpacked modFreezeUnFreeze and returns the resulting
        /// string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting details")]
        public string SaveFreezeDetails(byte[] vmodFreezeUnFreeze)
        {
            using (bllFreezeUnFreezeInst oBll = new bllFreezeUnFreezeInst(CurrentUser))
            {
                modFreezeUnFreeze vFreeze = (modFreezeUnFreeze)Server.Deserialize(vmodFreezeUnFreeze);
                return oBll.SaveFreezeDetails(vFreeze);
            }
        }

        /// <summary>
        /// Returns unfreeze details for one instruction id string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting details")]
        public modZipClass getUnFreezeDetails(byte[] vInstructionID)
        {
            using (bllFreezeUnFreezeInst oBll = new bllFreezeUnFreezeInst(CurrentUser))
            {
                string vInstruct = (string)Server.Deserialize(vInstructionID);
                return oBll.getUnFreezeDetails(vInstruct);
            }
        }

        /// <summary>
        /// IsFreeze picks between freeze and unfreeze data inside getFreezeUnFreezeDetailsforEdit;
        /// the client id is unpacked from bytes.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting details.")]
        public modZipClass getFreezeUnFreezeDetailsforEdit(byte[] vClientID, bool IsFreeze)
        {
            using (bllFreezeUnFreezeInst oBll = new bllFreezeUnFreezeInst(CurrentUser))
            {
                string _vClientID = (string)Server.Deserialize(vClientID);
                return oBll.getFreezeUnFreezeDetailsforEdit(_vClientID, IsFreeze);
            }
        }

        #endregion

        #region   Freeze UnFreeze Verify
        /// <summary>
        /// Unpacks a modFreezeUnfreezeParam and returns the details awaiting verification.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Getting Verified Details")]
        public modZipClass getFreezeUnfreezeVerifyDetails(byte[] vmodFreezeUnfreezeParam)
        {
            using (bllFreezeUnfreezeVerify oBll = new bllFreezeUnfreezeVerify(CurrentUser))
            {
                modFreezeUnfreezeParam vParam = (modFreezeUnfreezeParam)Server.Deserialize(vmodFreezeUnfreezeParam);
                return oBll.getFreezeUnfreezeVerifyDetails(vParam);
            }
        }

        /// <summary>
        /// Takes two payloads, a list of freeze records and a parameter object, and saves them
        /// together in one business call.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While saving details.")]
        public string SaveFreezeUnFreezeVerifyUnverifyDetails(byte[] vList, byte[] vmodFreezeUnfreezeParam)
        {
            using (bllFreezeUnfreezeVerify oBll = new bllFreezeUnfreezeVerify(CurrentUser))
            {
                // The list uses an as cast, so a mistyped list becomes null and is still passed
                // on, whereas the parameter on the next line uses a direct cast and throws if its
                // type is wrong.
                List<modFreezeUnFreeze> vlist = Server.Deserialize(vList) as List<modFreezeUnFreeze>;
                modFreezeUnfreezeParam vParam = (modFreezeUnfreezeParam)Server.Deserialize(vmodFreezeUnfreezeParam);
                return oBll.SaveFreezeUnFreezeVerifyUnverifyDetails(vlist, vParam);
            }
        }
        #endregion

        #region eDIS Transactio  Status

        /// <summary>
        /// Unpacks a modEDISTransactionStatusParam and returns eDIS transaction status rows from
        /// blleDISTransactionStatus.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Getting eDIS Transaction Status")]
        public modZipClass geteDISTransactionStatus(byte[] vmodParam)
        {
            using (blleDISTransactionStatus oBll = new blleDISTransactionStatus(CurrentUser))
            {
                modEDISTransactionStatusParam vParam = (modEDISTransactionStatusParam)Server.Deserialize(vmodParam);
                return oBll.geteDISTransactionStatus(vParam);
            }
        }

        #endregion
    }
}

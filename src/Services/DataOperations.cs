/*
 * Exposes a per-call service endpoint whose operations move screen data between the client and
 * business-logic (bll) objects: masters, slip books, POA, instructions, charges, layouts and
 * signatures. A new instance is built for every request, so the constructor runs before each
 * operation. It loads the user, publishes it to the static bllHelper._User, and rejects the call
 * unless the x-api-key header validates to that user's login name. Most operations deserialize
 * each byte[] argument with Serialization.Server.Deserialize, create the matching bll object with
 * CurrentUser inside a using block, and return its result unchanged. A few do more: login headers
 * and error mailing, FTP settings for the menu, and scanned-signature polling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Drawing.Imaging;
using System.Drawing;
using System.ServiceModel;
using System.IO;
using System.Configuration;
using System.ServiceModel.Channels;
using BusinessLogicLayer.Utility;
using BusinessLogicLayer.MainReports;
using System.Data;
using System.Net.Mail;
using Helper = Model.Helper;
using BusinessLogicLayer.Masters.ViewDetail;
using Model.Helper;
using System.Web.UI;
using System.Threading;
using BusinessLogicLayer.StaticData;
using System.Net.NetworkInformation;
using BusinessLogicLayer;
using BusinessLogicLayer.Masters.GeneralMaster;
using BusinessLogicLayer.Masters.SetupAccounts;
using BusinessLogicLayer.Masters.SetupAccounts.BoAccounts;
using BusinessLogicLayer.Masters;
using BusinessLogicLayer.Masters.Slipbook;
using BusinessLogicLayer.Masters.POA;
using BusinessLogicLayer.Masters.UCC;
using BusinessLogicLayer.Transactions;

namespace CYLEDOR.Web.Services
{
    /// <summary>
    /// Per-call instancing gives every request a fresh object, so no field below carries a value
    /// from one call into the next, and the token check in the constructor is repeated for each
    /// operation. Session mode Allowed lets a client use a transport session or not. Each public
    /// method below is an operation, and each declares modException as the fault type it may
    /// return.
    /// </summary>
    [SilverlightFaultBehavior()]
    [ServiceContract(Namespace = "", SessionMode = SessionMode.Allowed)]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class DataOperations
    {
        public string lcdosName;

        /// <summary>
        /// Copied from the current user's DBFileDirectory in the constructor.
        /// </summary>
        private string _OutputFolderLocation;

        public FileStream Fs;
        public StreamWriter Sw;
        /// <summary>
        /// Wraps the backing field oCurrentUser, which is declared at the end of the class. Reading
        /// it while that field is null throws "No User Tokens" instead of returning null, so a
        /// missing user surfaces at the first read, not later inside a bll call.
        /// </summary>
        private Model.User.modUsers CurrentUser
        {
            get
            {
                if (oCurrentUser == null)
                {
                    throw new Exception("No User Tokens");
                }
                return oCurrentUser;
            }
            // The setter stores null without complaint; only the next read fails.
            set { oCurrentUser = value; }
        }
        /// <summary>
        /// Runs before every operation, and the order of its steps matters. The user must be stored
        /// before it is read back. bllHelper._User and DataString are assigned before the token
        /// check, so both are already set when the call is then rejected as expired.
        /// </summary>
        public DataOperations()
        {
            // If AppUser.GetUserObj() yields null, the setter stores it and the read on the next
            // line throws "No User Tokens", which ends construction before any token check.
            CurrentUser = AppUser.GetUserObj();
            // bllHelper._User is static, so this assignment is shared process-wide and holds the
            // user of whichever call set it most recently. The bll objects created below also
            // receive CurrentUser directly through their constructors.
            BusinessLogicLayer.bllHelper._User = CurrentUser;
            // The connection text is read from the DataString app setting on every call, replacing
            // whatever value the user object arrived with.
            CurrentUser.DataString = Convert.ToString(ConfigurationManager.AppSettings["DataString"]);
            _OutputFolderLocation = CurrentUser.DBFileDirectory;
            // Takes the x-api-key header from the incoming HTTP request properties and passes it
            // to TokenManager.ValidateToken. When the result does not equal CurrentUser.LoginName,
            // the call ends with a CustomException of type SessionExpired, and no operation body
            // runs.
            if (CYLEDOR.Totkens.TokenManager.ValidateToken(((HttpRequestMessageProperty)OperationContext.Current.IncomingMessageProperties[HttpRequestMessageProperty.Name]).Headers["x-api-key"]) != CurrentUser.LoginName)
            {
                throw new Model.CustomException("Session expired. please try again", "Session expired. please try again", Model.Settings.ExceptionType.SessionExpired);
            }
        }
        #region File Conversion
        #endregion File Conversion
        
        #region Logging in and getting Config Details
        /// <summary>
        /// Checks a login. Both arguments are serialized objects, a modCompany and a
        /// modUserComputerDetails. All five out values are filled by bllLogin.getCheckLogin, not
        /// here: result flag, error text, expiry days, signature visibility and license count. The
        /// constructor has already matched the token to the user before this body starts.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error While Login Check")]
        public Model.Settings.modZipClass getCheckLogin(byte[] vmodCompany, byte[] mmod, out bool vResult, out string vError, out int vExpiryDays, out bool IsShowSignatureToUser, out int vLicensesCount)
        {
            // Deserialize returns an object, and the direct cast throws InvalidCastException when
            // the payload holds another type. A client that sends the two arguments in swapped
            // order therefore fails here, before any bll code runs.
            Model.User.modCompany _modCompany = (Model.User.modCompany)Serialization.Server.Deserialize(vmodCompany);
            Model.User.modUserComputerDetails _mmod = (Model.User.modUserComputerDetails)Serialization.Server.Deserialize(mmod);
            return new BusinessLogicLayer.bllLogin(CurrentUser).getCheckLogin(_modCompany, _mmod, out vResult, out vError, out vExpiryDays, out IsShowSignatureToUser, out vLicensesCount);
        }
        /// <summary>
        /// Returns the application settings that bllAppSettings.getAppSettings packs into a
        /// modZipClass. There are no inputs beyond the user loaded by the constructor.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error While getting app config details")]
        public Model.Settings.modZipClass getAppConfigDetails()
        {
            return new bllAppSettings(CurrentUser).getAppSettings();
        }
        /// <summary>
        /// Saves user settings and SMTP settings in one call. Both byte arrays are deserialized
        /// before bllAppSettings is created, and its returned string goes back to the client as the
        /// outcome text.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error While updating app config details")]
        public string SetAppConfigdetails(byte[] vmodUsers, byte[] vmodSMTPSettings)
        {
            Model.User.modUsers _modUsers = (Model.User.modUsers)Serialization.Server.Deserialize(vmodUsers);
            Model.User.modSMTPSettings _modSMTPSettings = (Model.User.modSMTPSettings)Serialization.Server.Deserialize(vmodSMTPSettings);

            return new bllAppSettings(CurrentUser).SetAppConfigdetails(_modUsers, _modSMTPSettings);
        }
        /// <summary>
        /// Has no return value, so the client learns only whether the call completed or faulted.
        /// Whatever bllReportHelper.getLogo produces stays inside that object.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while getting All Holdings")]
        public void GetLogo()
        {
            bllReportHelper bll = new bllReportHelper(CurrentUser);
            bll.getLogo();
        }
        /// <summary>
        /// The using block disposes bllLogin only after GetAuthenticated has returned its package,
        /// so the result is complete before disposal.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while Authenticating User")]
        public Model.Settings.modZipClass GetUserAuthenticated()
        {
            using (bllLogin bll = new bllLogin(CurrentUser))
            {
                return bll.GetAuthenticated();
            }
        }
        /// <summary>
        /// Besides returning the default database location, this operation may hand the serialized
        /// user back in a response header and runs the error-mail check. Both happen before the
        /// location lookup.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while getting Default Folder Location")]
        public Model.Settings.modZipClass getDefaultDBLocation()
        {
            // All three conditions must hold: the EnableLDAP setting exists, it equals the exact
            // text "3", and the ABMLLDAPUrl setting is not blank. If EnableLDAP is "3" but the URL
            // setting is empty, no header is added and the method carries on exactly as in the
            // other cases.
            if (ConfigurationManager.AppSettings["EnableLDAP"] != null
                && ConfigurationManager.AppSettings["EnableLDAP"] == "3"
                && !string.IsNullOrWhiteSpace(Convert.ToString(ConfigurationManager.AppSettings["ABMLLDAPUrl"])))
            {
                // Headers added to OutgoingMessageHeaders travel with this operation's reply only,
                // not with later calls.
                var response = OperationContext.Current.OutgoingMessageHeaders;
                // The header is named Identity_Out and uses an encrypted constant as its
                // namespace. Its content is the ZipFileBytes of the serialized current user
                // object.
                var headers = MessageHeader.CreateHeader("Identity_Out", Model.Helper.EncryptionUtility.Encrypt("CYLEDOR"), Serialization.Server.Serialize(CurrentUser).ZipFileBytes);
                response.Add(headers);

                // Reassigns the static user reference to the same object the constructor already
                // stored, right after the header is built.
                bllHelper._User = CurrentUser;
            }

            // Runs on every call of this operation, before the location lookup. An exception
            // raised while it reads or writes the error files propagates, and in that case the
            // location is not returned.
            SendErrorMailToSupport();

            // A using statement without braces: bllLogin is disposed after getDefaultDBLocation
            // returns. CurrentUser is passed both to the constructor and as the method argument.
            using (bllLogin bllLogin = new bllLogin(CurrentUser))
                return bllLogin.getDefaultDBLocation(CurrentUser);
        }
        #endregion Login Check and Settings

        #region Masters
        #region Client Information
        /// <summary>
        /// The client-information filter arrives serialized. The Package argument is a data
        /// contract type and goes to GetclientInfo exactly as received. Deserialization happens
        /// inside the using block, so a bad payload still disposes the bll object.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Client Information")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass GetClientInfo(byte[] omodClientInformation, Model.Package Pk)
        {
            using (bllClientInformation oBLL = new bllClientInformation(CurrentUser))
            {
                Model.Masters.modClientInformation _modClientInformation = (Model.Masters.modClientInformation)Serialization.Server.Deserialize(omodClientInformation);
                return oBLL.GetclientInfo(_modClientInformation, Pk);
            }
        }
        /// <summary>
        /// Both arguments are serialized strings, a search value and a flag text. They are
        /// forwarded unchanged to getBOIDByLDcodePAN, which interprets the flag.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract]
        [Model.Settings.ErrorHelper("Error while getting Client Details")]
        public Model.Settings.modZipClass getSearchBOIDByLDcodePAN(byte[] PANLdCode, byte[] flag)
        {
            using (bllClientInformation ObllClientInformation = new bllClientInformation(CurrentUser))
            {
                string _PANLdCode = (string)Serialization.Server.Deserialize(PANLdCode);
                string _flag = (string)Serialization.Server.Deserialize(flag);
                return ObllClientInformation.getBOIDByLDcodePAN(_PANLdCode, _flag);
            }
        }
        /// <summary>
        /// Fetches the fees code for one account identifier. As with most text arguments in this
        /// class, the identifier travels as a serialized string.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract]
        [Model.Settings.ErrorHelper("Error while getting Fees Code Details")]
        public Model.Settings.modZipClass getClientFeesCode(byte[] vBOID)
        {
            using (bllClientInformation bllClientInformation = new bllClientInformation(CurrentUser))
            {
                string _vBOID = (string)Serialization.Server.Deserialize(vBOID);
                return bllClientInformation.getFeesCode(_vBOID);
            }
        }
        #endregion

        #region Verify Details
        /// <summary>
        /// The combo-box selection text is deserialized and passed to
        /// bllBoVerifyDetails.GetClientInfo. Its result comes back packed as a modZipClass.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Bo Verify Details")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass GetBoVerifyDetails(byte[] CboSelection)
        {
            using (bllBoVerifyDetails oBLL = new bllBoVerifyDetails(CurrentUser))
            {
                string _CboSelection = (string)Serialization.Server.Deserialize(CboSelection);
                return oBLL.GetClientInfo(_CboSelection);
            }
        }
        /// <summary>
        /// Keyed by an internal reference number that arrives as a serialized string, not as a
        /// number.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Client Other Details")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass GetClientOtherDetails(byte[] InternalRefNo)
        {
            using (bllBoVerifyDetails oBLL = new bllBoVerifyDetails(CurrentUser))
            {
                string _InternalRefNo = (string)Serialization.Server.Deserialize(InternalRefNo);
                return oBLL.GetClientOtherDetails(_InternalRefNo);
            }
        }
        /// <summary>
        /// Passes a file name string to the verify step and returns the outcome text. What the file
        /// name refers to is resolved entirely by bllBoVerifyDetails.GetVerifyResult.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while Verify")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public string GetVerifyResult(byte[] fileName)
        {
            using (bllBoVerifyDetails oBLL = new bllBoVerifyDetails(CurrentUser))
            {
                string _fileName = (string)Serialization.Server.Deserialize(fileName);
                return oBLL.GetVerifyResult(_fileName);
            }
        }
        #endregion

        #region UnVerify Details
        /// <summary>
        /// Takes no client input. The bll object receives CurrentUser twice: once in its
        /// constructor and once as the argument to GetBoUnVerify.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Bo UnVerify Details")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass GetBoUnVerifyDetails()
        {
            using (bllBoUnverifyDetails bll = new bllBoUnverifyDetails(CurrentUser))
            {
                return bll.GetBoUnVerify(CurrentUser);
            }
        }
        /// <summary>
        /// Unverify counterpart of GetVerifyResult, with the same shape: a serialized file name in,
        /// outcome text out.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while UnVerify")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public string GetUnVerifyResult(byte[] fileName)
        {
            using (bllBoUnverifyDetails bll = new bllBoUnverifyDetails(CurrentUser))
            {
                string p_fileName = (string)Serialization.Server.Deserialize(fileName);
                return bll.GetUnVerifyResult(p_fileName);
            }
        }
        #endregion

        #region Branch Master
        /// <summary>
        /// Paged, filtered branch read. CurrentRowNo is a plain int. The field name, comparison
        /// text and value arrive as three serialized strings and reach GetBranch in the order they
        /// were received.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Branch Details")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass GetBranchMasterDetails(int CurrentRowNo, byte[] ConditionField, byte[] ConditionString, byte[] CondotionValue)
        {
            using (bllBranchMaster bllbranch = new bllBranchMaster(CurrentUser))
            {
                string _ConditionField = (string)Serialization.Server.Deserialize(ConditionField);
                string _ConditionString = (string)Serialization.Server.Deserialize(ConditionString);
                string _CondotionValue = (string)Serialization.Server.Deserialize(CondotionValue);
                return bllbranch.GetBranch(CurrentRowNo, _ConditionField, _ConditionString, _CondotionValue);
            }
        }
        /// <summary>
        /// Writes one modBranch through ConfigurationBranchMaster. The bll decides from the
        /// object's contents what to store, and its returned string is the outcome text.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        [Model.Settings.ErrorHelper("Error while performing database operation")]
        public string BranchMasterConfiguration(byte[] branch)
        {
            using (bllBranchMaster bllbranch = new bllBranchMaster(CurrentUser))
            {
                Model.Masters.modBranch _branch = (Model.Masters.modBranch)Serialization.Server.Deserialize(branch);
                return bllbranch.ConfigurationBranchMaster(_branch);
            }
        }
        #endregion

        #region Family  Master
        /// <summary>
        /// The same four-argument filtered read as the branch master, applied to family records.
        /// The p_ parameters are deserialized into local strings before GetFamily runs.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Family Details")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass GetFamilyMasterDetails(int p_CurrentRowNo, byte[] p_ConditionField, byte[] p_ConditionString, byte[] p_CondotionValue)
        {
            using (bllFamilyMaster oBLL = new bllFamilyMaster(CurrentUser))
            {
                string _ConditionField = (string)Serialization.Server.Deserialize(p_ConditionField);
                string _ConditionString = (string)Serialization.Server.Deserialize(p_ConditionString);
                string _CondotionValue = (string)Serialization.Server.Deserialize(p_CondotionValue);
                return oBLL.GetFamily(p_CurrentRowNo, _ConditionField, _ConditionString, _CondotionValue);
            }
        }
        /// <summary>
        /// Saves one modFamilyMaster through ConfigurationFamilyMaster and returns the bll's
        /// outcome text unchanged.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        [Model.Settings.ErrorHelper("Error while performing database operation")]
        public string FamilyMasterConfiguration(byte[] modFamilyMaster)
        {
            using (bllFamilyMaster oBLL = new bllFamilyMaster(CurrentUser))
            {
                Model.Masters.modFamilyMaster _modFamilyMaster = (Model.Masters.modFamilyMaster)Serialization.Server.Deserialize(modFamilyMaster);
                return oBLL.ConfigurationFamilyMaster(_modFamilyMaster);
            }
        }
        #endregion

        #region Voucher Series
        /// <summary>
        /// Reads voucher series with no filter argument and returns the bll's package.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Voucher Series Details")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass GetVoucherSeriesDetails()
        {
            using (bllVoucherSeries bllVoucher = new bllVoucherSeries(CurrentUser))
            {
                return bllVoucher.GetVoucherSeries();
            }
        }
        /// <summary>
        /// Saves a modVoucherSeries. Deserializing and saving share one using block, so the bll
        /// object is disposed whether or not the save throws.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while performing database operation")]
        public string VoucherSeriesConfiguration(byte[] modVoucherSeries)
        {
            using (bllVoucherSeries bllVoucher = new bllVoucherSeries(CurrentUser))
            {
                Model.Masters.modVoucherSeries _modVoucherSeries = (Model.Masters.modVoucherSeries)Serialization.Server.Deserialize(modVoucherSeries);
                return bllVoucher.ConfigurationVoucherSeries(_modVoucherSeries);
            }
        }
        #endregion

        #region General Account
        /// <summary>
        /// Returns general accounts as a package. The holiday and courier reads below instead
        /// return typed lists directly.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting General Account Details")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass GetGeneralAccounts()
        {
            using (bllGeneralAccounts BLL = new bllGeneralAccounts(CurrentUser))
            {
                return BLL.GetGeneralAccounts();
            }
        }
        /// <summary>
        /// Takes seven separately serialized strings instead of one model object. Each is
        /// deserialized in declaration order and forwarded by position, so if a client swaps two of
        /// them, the wrong values reach the bll with no type error to catch it.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while performing database operation")]
        public string GeneralAccountsConfiguration(byte[] p_EntryCode, byte[] p_AccountCode, byte[] p_AccountName, byte[] p_GroupCode, byte[] p_BranchCode, byte[] p_GSTNumber, byte[] LdAccountCode)
        {
            using (bllGeneralAccounts bllAccount = new bllGeneralAccounts(CurrentUser))
            {
                string _p_EntryCode = (string)Serialization.Server.Deserialize(p_EntryCode);
                string _p_AccountCode = (string)Serialization.Server.Deserialize(p_AccountCode);
                string _p_AccountName = (string)Serialization.Server.Deserialize(p_AccountName);
                string _p_GroupCode = (string)Serialization.Server.Deserialize(p_GroupCode);
                string _p_BranchCode = (string)Serialization.Server.Deserialize(p_BranchCode);
                string _p_GSTNumber = (string)Serialization.Server.Deserialize(p_GSTNumber);
                string _p_LdAccountCode = (string)Serialization.Server.Deserialize(LdAccountCode);

                return bllAccount.ConfigurationGeneralAccounts(_p_EntryCode, _p_AccountCode, _p_AccountName, _p_GroupCode, _p_BranchCode, _p_GSTNumber, _p_LdAccountCode);
            }
        }
        #endregion

        #region Holidays
        /// <summary>
        /// Returns a List of modHolidayMaster as a typed data contract result rather than a
        /// modZipClass. The list is filtered by a financial-year string.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Holiday Details")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public List<Model.Masters.modHolidayMaster> GetHolidayMaster(byte[] p_FinancialYear)
        {
            using (bllHolidayMaster BLL = new bllHolidayMaster(CurrentUser))
            {
                string _p_FinancialYear = (string)Serialization.Server.Deserialize(p_FinancialYear);
                return BLL.GetHolidayMaster(_p_FinancialYear);
            }
        }

        /// <summary>
        /// Three text fields arrive serialized. The holiday date is a plain DateTime parameter and
        /// is forwarded untouched, between the financial year and the description.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while performing database operation")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public string HolidayMasterConfiguration(byte[] p_EntryCode, byte[] p_FinancialYear, DateTime p_HolidayDate, byte[] p_HolidayDescription)
        {
            using (bllHolidayMaster BLL = new bllHolidayMaster(CurrentUser))
            {
                string _p_EntryCode = (string)Serialization.Server.Deserialize(p_EntryCode);
                string _p_FinancialYear = (string)Serialization.Server.Deserialize(p_FinancialYear);
                string _p_HolidayDescription = (string)Serialization.Server.Deserialize(p_HolidayDescription);
                return BLL.ConfigurationHolidayMaster(_p_EntryCode, _p_FinancialYear, p_HolidayDate, _p_HolidayDescription);
            }
        }
        #endregion

        #region Courier
        /// <summary>
        /// Typed list result with no filter; the bll's list goes back as returned.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Courier Details")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public List<Model.Masters.modCourierMaster> GetCourierMaster()
        {
            using (bllCourierMaster BLL = new bllCourierMaster(CurrentUser))
            {
                return BLL.GetCourierMaster();
            }
        }

        /// <summary>
        /// Saves one modCourierMaster and returns the bll's outcome text.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while performing database operation")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public string CourierMasterConfiguration(byte[] mmod)
        {
            using (bllCourierMaster BLL = new bllCourierMaster(CurrentUser))
            {
                Model.Masters.modCourierMaster _mmod = (Model.Masters.modCourierMaster)Serialization.Server.Deserialize(mmod);
                return BLL.ConfigurationCourierMaster(_mmod);
            }
        }
        #endregion

        #region Sub Family Master
        /// <summary>
        /// Reads sub-family records for one branch code. The deserialized copy gets the longer
        /// local name, and the parameter keeps its leading underscore.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting sub Family Details")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass GetSubFamilyMaster(byte[] _BranchCode)
        {
            using (bllSubFamilyMaster oBLL = new bllSubFamilyMaster(CurrentUser))
            {
                string _BranchCodeDeSerialization = (string)Serialization.Server.Deserialize(_BranchCode);
                return oBLL.GetSubFamilyMaster(_BranchCodeDeSerialization);
            }
        }
        /// <summary>
        /// Saves a modSubFamilyMaster through ConfigurationSubFamilyMaster and returns its text.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        [Model.Settings.ErrorHelper("Error while performing database operation")]
        public string SubFamilyMasterConfiguration(byte[] mmod)
        {
            using (bllSubFamilyMaster oBLL = new bllSubFamilyMaster(CurrentUser))
            {
                Model.Masters.modSubFamilyMaster _mmod = (Model.Masters.modSubFamilyMaster)Serialization.Server.Deserialize(mmod);
                return oBLL.ConfigurationSubFamilyMaster(_mmod);
            }
        }
        #endregion

        #region Region Master
        /// <summary>
        /// Region records packed as a modZipClass, with no filter.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Region Details")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass GetRegionMaster()
        {
            using (bllRegionMaster oBLL = new bllRegionMaster(CurrentUser))
            {
                return oBLL.GetRegionMaster();
            }
        }
        /// <summary>
        /// Saves a modRegionMaster and returns the outcome text.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        [Model.Settings.ErrorHelper("Error while performing database operation")]
        public string RegionMasterConfiguration(byte[] modRegionMaster)
        {
            using (bllRegionMaster oBLL = new bllRegionMaster(CurrentUser))
            {
                Model.Masters.modRegionMaster _modRegionMaster = (Model.Masters.modRegionMaster)Serialization.Server.Deserialize(modRegionMaster);
                return oBLL.ConfigurationRegionMaster(_modRegionMaster);
            }
        }
        #endregion

        #region Zonal Master
        /// <summary>
        /// Zonal records packed as a modZipClass, with no filter.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Zonal Details")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass GetZonalMaster()
        {
            using (bllZonalMaster BLL = new bllZonalMaster(CurrentUser))
            {
                return BLL.GetZonalMaster();
            }
        }

        /// <summary>
        /// Saves a modZonalMaster and returns the outcome text.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        [Model.Settings.ErrorHelper("Error while performing database operation")]
        public string ZonalMasterConfiguration(byte[] modZonalMaster)
        {
            using (bllZonalMaster BLL = new bllZonalMaster(CurrentUser))
            {
                Model.Masters.modZonalMaster _modZonalMaster = (Model.Masters.modZonalMaster)Serialization.Server.Deserialize(modZonalMaster);
                return BLL.ConfigurationZonalMaster(_modZonalMaster);
            }
        }
        #endregion

        #region Remissier Master
        /// <summary>
        /// Returns modRemissier items directly as a list. The save below takes a different type,
        /// modRemissierMaster.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Remissier Details")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public List<Model.Masters.modRemissier> GetRemissierMaster()
        {
            using (bllRemissierMaster BLL = new bllRemissierMaster(CurrentUser))
            {
                return BLL.GetRemissierMaster();
            }
        }
        /// <summary>
        /// Saves a modRemissierMaster. A payload holding the list item type modRemissier fails the
        /// cast here.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while performing database operation")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public string SetRemissierMaster(byte[] mmodRM)
        {
            using (bllRemissierMaster BLL = new bllRemissierMaster(CurrentUser))
            {
                Model.Masters.modRemissierMaster _mmod = (Model.Masters.modRemissierMaster)Serialization.Server.Deserialize(mmodRM);
                return BLL.SetRemissierMaster(_mmod);
            }
        }
        #endregion

        #region Client Master
        /// <summary>
        /// Paged client read with the usual three serialized filter strings. It also takes two
        /// plain bool flags, viewSignature and onlyBoid, which are forwarded unchanged for
        /// GetClientMaster to act on.
        /// </summary>
        [OperationContract]
        [Model.Settings.ErrorHelper("Error while getting Client Details")]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass GetClientMaster(int currentRow, byte[] conditionField
            , byte[] conditionString, byte[] condotionValue, bool viewSignature, bool onlyBoid)
        {
            using (bllClientMaster BLL = new bllClientMaster(CurrentUser))
            {

                string _conditionField = (string)Serialization.Server.Deserialize(conditionField);
                string _conditionString = (string)Serialization.Server.Deserialize(conditionString);

                string _condotionValue = (string)Serialization.Server.Deserialize(condotionValue);
                return BLL.GetClientMaster(currentRow, _conditionField
                      , _conditionString, _condotionValue, viewSignature, onlyBoid);
            }
        }
        /// <summary>
        /// Asks bllClientMaster to build the spreadsheet content for one account identifier and
        /// returns it packed. This method writes nothing itself.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Excel File")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass getExcel(byte[] clientBOID)
        {
            using (bllClientMaster BLL = new bllClientMaster(CurrentUser))
            {

                string _clientBOID = (string)Serialization.Server.Deserialize(clientBOID);
                return BLL.getExcel(_clientBOID);
            }
        }
        /// <summary>
        /// Saves a modClientMaster through ConfigurationClientMaster and returns the outcome text.
        /// </summary>
        [OperationContract]
        [Model.Settings.ErrorHelper("Error while performing database operation")]
        [FaultContract(typeof(Model.modException))]
        public string ClientMasterConfiguration(byte[] clientMaster)
        {
            using (bllClientMaster BLL = new bllClientMaster(CurrentUser))
            {
                Model.Masters.modClientMaster _clientMaster = (Model.Masters.modClientMaster)Serialization.Server.Deserialize(clientMaster);
                return BLL.ConfigurationClientMaster(_clientMaster);
            }
        }
        /// <summary>
        /// Two serialized strings, a field name and the value to match, select the clients for a
        /// search.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Client Details")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass getSearchClient(byte[] Conditionfield, byte[] Conditionvalue)
        {
            using (bllClientMaster BLL = new bllClientMaster(CurrentUser))
            {
                string _Conditionfield = (string)Serialization.Server.Deserialize(Conditionfield);
                string _Conditionvalue = (string)Serialization.Server.Deserialize(Conditionvalue);

                return BLL.getSearchClient(_Conditionfield, _Conditionvalue);
            }
        }
        /// <summary>
        /// Returns the option lists for the communication and mode-of-operation combo boxes. Takes
        /// no input.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting ComboBox List of Communication and Mode of Operation")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass getCBOComOperList()
        {
            using (bllClientMaster BLL = new bllClientMaster(CurrentUser))
            {
                return BLL.getCBOComOperList();
            }
        }
        #endregion

        #region BP Entry
        /// <summary>
        /// The modBp argument serves as the query. It is deserialized and handed to getAllDetails,
        /// whose packed rows are returned.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while getting all BP Details")]
        public Model.Settings.modZipClass getAllBPDetail(byte[] vmodBp)
        {
            using (bllBp BLL = new bllBp(CurrentUser))
            {
                Model.Masters.ViewDetails.modBp _modBp = (Model.Masters.ViewDetails.modBp)Serialization.Server.Deserialize(vmodBp);
                return BLL.getAllDetails(_modBp);
            }
        }
        #endregion
        #region ISIN Master
        /// <summary>
        /// The first of two ISIN reads that share one argument type. This one returns a packed set
        /// for the filter object.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting all ISIN Details")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass getAllISINDetail(byte[] vmodISINMaster)
        {
            using (bllISINMaster BLL = new bllISINMaster(CurrentUser))
            {
                Model.Masters.ViewDetails.modISINMaster _modISINMaster = (Model.Masters.ViewDetails.modISINMaster)Serialization.Server.Deserialize(vmodISINMaster);
                return BLL.getAllIsinDetail(_modISINMaster);
            }
        }

        /// <summary>
        /// Single-record read. The same modISINMaster type is both the query and the typed result,
        /// which is returned without packing.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while getting ISIN Details")]
        public Model.Masters.ViewDetails.modISINMaster getISINDetail(byte[] vmodISINMaster)
        {
            using (bllISINMaster BLL = new bllISINMaster(CurrentUser))
            {
                Model.Masters.ViewDetails.modISINMaster _modISINMaster = (Model.Masters.ViewDetails.modISINMaster)Serialization.Server.Deserialize(vmodISINMaster);
                return BLL.getIsinDetail(_modISINMaster);
            }
        }
        #endregion
        #region CDSL ISIN Master
        /// <summary>
        /// CDSL form of the ISIN list read. Its filter type lives under Model.Files instead of
        /// Model.Masters.ViewDetails.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting all ISIN Details")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass getAllCDSLISINDetail(byte[] vmodCDSLISINMaster)
        {
            using (bllCDSLISINMasterDetails BLL = new bllCDSLISINMasterDetails(CurrentUser))
            {
                Model.Files.modCDSLISINMaster _modCDSLISINMaster = (Model.Files.modCDSLISINMaster)Serialization.Server.Deserialize(vmodCDSLISINMaster);
                return BLL.getAllCDSLIsinDetail(_modCDSLISINMaster);
            }
        }

        /// <summary>
        /// Returns a single CDSL ISIN record as a typed modCDSLISINMaster rather than a package.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while getting ISIN Details")]
        public Model.Files.modCDSLISINMaster getCDSLISINDetail(byte[] vmodCDSLISINMaster)
        {
            using (bllCDSLISINMasterDetails BLL = new bllCDSLISINMasterDetails(CurrentUser))
            {
                Model.Files.modCDSLISINMaster _modCDSLISINMaster = (Model.Files.modCDSLISINMaster)Serialization.Server.Deserialize(vmodCDSLISINMaster);
                return BLL.getCDSLIsinDetail(_modCDSLISINMaster);
            }           
        }
        #endregion
        #region Banned Poor DP Master
        /// <summary>
        /// Takes no input and returns the banned and poor depository details as a typed list.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while getting all Banned And Poor Demat Details")]
        public List<Model.Masters.ViewDetails.modBannedPoorDetails> getBAnnedPoorDetails()
        {
            using (bllBannedPoorDetails BLL = new bllBannedPoorDetails(CurrentUser))
            {
                return BLL.getBAnnedPoorDetails();
            }
        }
        #endregion

        #region Bank Master
        /// <summary>
        /// Reads bank records with no filter and returns them packed.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while getting ISIN Details")]
        public Model.Settings.modZipClass getAllBankDetail()
        {
            using (bllBankMaster BLL = new bllBankMaster(CurrentUser))
            {
                return BLL.getAllBankDetail();
            }
        }
        #endregion

        #region Settlement Master
        /// <summary>
        /// Settlement list read, filtered by a serialized modSettlementMaster.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while getting all Settlement Details")]
        public Model.Settings.modZipClass getAllSettlementDetail(byte[] vmodSettlementMaster)
        {
            using (bllSettlementMaster BLL = new bllSettlementMaster(CurrentUser))
            {
                Model.Masters.ViewDetails.modSettlementMaster _modSettlementMaster = (Model.Masters.ViewDetails.modSettlementMaster)Serialization.Server.Deserialize(vmodSettlementMaster);
                return BLL.getAllSettlementDetail(_modSettlementMaster);
            }
        }

        /// <summary>
        /// Single settlement record. The same model type is the query and the typed return value.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting all Settlement Details")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Masters.ViewDetails.modSettlementMaster getSettlementDetail(byte[] vmodSettlementMaster)
        {
            using (bllSettlementMaster BLL = new bllSettlementMaster(CurrentUser))
            {
                Model.Masters.ViewDetails.modSettlementMaster _modSettlementMaster = (Model.Masters.ViewDetails.modSettlementMaster)Serialization.Server.Deserialize(vmodSettlementMaster);
                return BLL.getSettlementDetail(_modSettlementMaster);
            }
        }
        #endregion

        #region RTAMaster
        /// <summary>
        /// RTA list read, filtered by a serialized modRTAMaster.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting all RTA Master's Details")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass getAllRTADetail(byte[] vmodRTAMaster)
        {
            using (bllRTAMaster BLL = new bllRTAMaster(CurrentUser))
            {
                Model.Masters.ViewDetails.modRTAMaster _modRTAMaster = (Model.Masters.ViewDetails.modRTAMaster)Serialization.Server.Deserialize(vmodRTAMaster);
                return BLL.getAllRTADetail(_modRTAMaster);
            }
        }
        
        /// <summary>
        /// Works in the opposite direction to the other reads. The modRTAMaster arrives as a typed
        /// data contract and is not deserialized. The bll's result is serialized here with
        /// Serialization.Server.Serialize before it is returned.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while getting RTA Master Details")]
        public Model.Settings.modZipClass getRTADetail(Model.Masters.ViewDetails.modRTAMaster vmodRTAMaster)
        {
            using (bllRTAMaster BLL = new bllRTAMaster(CurrentUser))
            {
                return Serialization.Server.Serialize(BLL.getRTADetail(vmodRTAMaster));
            }
        }
        #endregion

        #region POA Master
        /// <summary>
        /// Searches by code and search text, both serialized strings, with an optional date range.
        /// Either date may be null and is forwarded as is to bllRTAMasterUDS.getRTAMaster.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting all RTA Master's Details")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass getRTAMaster(byte[] vCODE, byte[] vSearchFor, DateTime? frdate, DateTime? Todate)
        {
            using (bllRTAMasterUDS BLL = new bllRTAMasterUDS(CurrentUser))
            {
                string _vCODE = (string)Serialization.Server.Deserialize(vCODE);
                string _vSearchFor = (string)Serialization.Server.Deserialize(vSearchFor);
                return BLL.getRTAMaster(_vCODE, _vSearchFor, frdate, Todate);
            }
        }
        /// <summary>
        /// POA/DDPI list read for a serialized modPOAMasterCorporate filter, returned packed.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error while getting all POA/DDPI Sinature Details")]
        public Model.Settings.modZipClass getAllPOADetails(byte[] vmodPOAMasterCorporate)
        {
            using (bllPOAMasterCorporate BLL = new bllPOAMasterCorporate(CurrentUser))
            {
                Model.Masters.ViewDetails.modPOAMasterCorporate _modPOAMasterCorporate = (Model.Masters.ViewDetails.modPOAMasterCorporate)Serialization.Server.Deserialize(vmodPOAMasterCorporate);
                return BLL.getAllPOADetails(_modPOAMasterCorporate);
            }
        }
        /// <summary>
        /// Single POA/DDPI record. The filter model type is also the typed return.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while getting POA/DDPI  Details")]
        public Model.Masters.ViewDetails.modPOAMasterCorporate getPOADetails(byte[] vmodPOAMasterCorporate)
        {
            using (bllPOAMasterCorporate BLL = new bllPOAMasterCorporate(CurrentUser))
            {
                Model.Masters.ViewDetails.modPOAMasterCorporate _modPOAMasterCorporate = (Model.Masters.ViewDetails.modPOAMasterCorporate)Serialization.Server.Deserialize(vmodPOAMasterCorporate);
                return BLL.getPOADetails(_modPOAMasterCorporate);
            }
        }
        /// <summary>
        /// Reads signature rows for a typed modPOAMasterCorporate. The branch check runs before the
        /// bll object is created, so a blocked caller causes no bll work at all.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting POA/DDPI Sinature Details")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public List<Model.Masters.ViewDetails.modPOAMasterCorporate> getSinatureDetail(Model.Masters.ViewDetails.modPOAMasterCorporate vmodPOAMasterCorporate)
        {
            // While _IsShowBranchSignature is at its initial false, a branch login receives an
            // empty list, never null. Other logins go on to the bll.
            if (CurrentUser.IsBranchLogin && !_IsShowBranchSignature)
                return new List<Model.Masters.ViewDetails.modPOAMasterCorporate>();

            using (bllPOAMasterCorporate BLL = new bllPOAMasterCorporate(CurrentUser))
            {
                return BLL.getSinatureDetail(vmodPOAMasterCorporate);
            }
        }
        /// <summary>
        /// Saves a modPOAMasterCorporate and returns the outcome text.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error while performing database operation")]
        public string SavePOAMasterCorporate(byte[] vmodPOAMasterCorporate)
        {
            using (bllPOAMasterCorporate BLL = new bllPOAMasterCorporate(CurrentUser))
            {
                Model.Masters.ViewDetails.modPOAMasterCorporate _modPOAMasterCorporate = (Model.Masters.ViewDetails.modPOAMasterCorporate)Serialization.Server.Deserialize(vmodPOAMasterCorporate);
                return BLL.SavePOAMasterCorporate(_modPOAMasterCorporate);
            }
        }
        #endregion

        #region Slip Inward

        /// <summary>
        /// Slip book lookup by book type and prefix, both serialized strings, plus a nullable start
        /// slip number that is forwarded unchanged. The deserialized locals differ from the
        /// parameter names only in letter case.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error while getting slip Details")]
        public Model.Settings.modZipClass getSlipbookDetails(byte[] BookType, long? StartSlipNo, byte[] vPerFix)
        {
            using (bllSlipbookInward BLL = new bllSlipbookInward(CurrentUser))
            {
                string bookType = (string)Serialization.Server.Deserialize(BookType);
                string vPerfix = (string)Serialization.Server.Deserialize(vPerFix);
                return BLL.getSlipbookDetails(bookType, StartSlipNo, vPerfix);
            }
        }

        /// <summary>
        /// Returns all slip book inward records. No filter is applied here.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting All slip records")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass getAllSlipBookRecords()
        {
            using (bllSlipbookInward BLL = new bllSlipbookInward(CurrentUser))
            {
                return BLL.getAllSlipBookRecords();
            }
        }

        /// <summary>
        /// Passes one modSlipbookInward to InsertUpdateSlipbookInward and returns its text.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while performing database operation")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public string InsertUpdateSlipbookInward(byte[] vmod)
        {
            using (bllSlipbookInward BLL = new bllSlipbookInward(CurrentUser))
            {
                Model.Masters.Slipbook.modSlipbookInward _mod = (Model.Masters.Slipbook.modSlipbookInward)Serialization.Server.Deserialize(vmod);
                return BLL.InsertUpdateSlipbookInward(_mod);
            }
        }

        #endregion

        #region AssignSlip
        /// <summary>
        /// Reads the slip records for one account. The account identifier and a type text are
        /// serialized strings. Alongside the packed result, getClientSlipDetails fills the account
        /// status through the out parameter.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting All slip records")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass getAssignAllSlipBookRecords(byte[] BOID, byte[] Type, out string vAccountStatus)
        {
            using (bllAssignSlip bllassignslipobj = new bllAssignSlip(CurrentUser))
            {
                string _BOID = (string)Serialization.Server.Deserialize(BOID);
                string _Type = (string)Serialization.Server.Deserialize(Type);
                return bllassignslipobj.getClientSlipDetails(_BOID, _Type, out vAccountStatus);
            }
        }
        /// <summary>
        /// Saves a modAssignSlip through SaveAssignSlipBook and returns its text.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error while Saving slip records")]
        public string SaveAssignAllSlipBookRecords(byte[] vmodAssignSlip)
        {
            using (bllAssignSlip bllassignslipobj = new bllAssignSlip(CurrentUser))
            {
                Model.Masters.Slipbook.modAssignSlip _modAssignSlip = (Model.Masters.Slipbook.modAssignSlip)Serialization.Server.Deserialize(vmodAssignSlip);
                return bllassignslipobj.SaveAssignSlipBook(_modAssignSlip);
            }
        }
        #endregion
        #region Get Slip Book
        /// <summary>
        /// The book number is a plain long. The slip book tag and the DIS format arrive serialized,
        /// and all three go to getBookDetails in that order.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Slip Book records")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass getBookDetails(long vBookno, byte[] vSlipBookTag, byte[] DisFormat)
        {
            using (bllAssignSlip bllassignslipobj = new bllAssignSlip(CurrentUser))
            {
                string _vSlipBookTag = (string)Serialization.Server.Deserialize(vSlipBookTag);
                string _DisFormat = (string)Serialization.Server.Deserialize(DisFormat);
                return bllassignslipobj.getBookDetails(vBookno, _vSlipBookTag, _DisFormat);
            }
        }

        /// <summary>
        /// Lists book numbers for a tag and format pair. It takes the same two serialized strings
        /// as getBookDetails, without the book number.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while getting Book numbers.")]
        public Model.Settings.modZipClass getBookNoHelp(byte[] SlipbookTag, byte[] DisFormat)
        {
            using (bllAssignSlip BLL = new bllAssignSlip(CurrentUser))
            {
                string _SlipbookTag = (string)Serialization.Server.Deserialize(SlipbookTag);
                string _DisFormat = (string)Serialization.Server.Deserialize(DisFormat);
                return BLL.getBooknoHelp(_SlipbookTag, _DisFormat);
            }
        }   
        #endregion

        #region Stop CheckBook
        /// <summary>
        /// Returns text from bllStopCheckBook.ValidateClient rather than a bool, so the client must
        /// interpret the string.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while getting Validate client")]
        public string ValidateClient(byte[] _ClientCode)
        {
            using (bllStopCheckBook BLL = new bllStopCheckBook(CurrentUser))
            {
                string ClientCode = (string)Serialization.Server.Deserialize(_ClientCode);
                return BLL.ValidateClient(ClientCode);
            }
        }

        /// <summary>
        /// Stop-book rows for one client identifier, returned packed.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while getting Stop book")]
        public Model.Settings.modZipClass getStopBooks(byte[] _ClientID)
        {
            using (bllStopCheckBook BLL = new bllStopCheckBook(CurrentUser))
            {
                string _ClientIDParam = (string)Serialization.Server.Deserialize(_ClientID);
                return BLL.getStopBooks(_ClientIDParam);
            }
        }
        /// <summary>
        /// Passes a modStopCheckBook to SaveStopCheque and returns its outcome text.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Stop book")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public string SaveStopCheque(byte[] objStopCheque)
        {
            using (bllStopCheckBook BLL = new bllStopCheckBook(CurrentUser))
            {
                Model.Masters.Slipbook.modStopCheckBook modStopCheckBook = (Model.Masters.Slipbook.modStopCheckBook)Serialization.Server.Deserialize(objStopCheque);
                return BLL.SaveStopCheque(modStopCheckBook);
            }
        }
        /// <summary>
        /// Returns the DIS reason list through the stop-cheque bll. Takes no input.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting DIS Reason")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass getDISReason()
        {
            using (bllStopCheckBook BLL = new bllStopCheckBook(CurrentUser))
            {
                return BLL.getDISReason();
            }
        }
        #endregion

        #region Verify Slipbbok
        /// <summary>
        /// Returns books to verify within a date range. Both dates are plain DateTime values, so
        /// neither is optional here, unlike the nullable ranges elsewhere in this class.
        /// </summary>
        [FaultContract(typeof(Model.modException)), 
        OperationContract,
        Model.Settings.ErrorHelper("Error while getting verify book")]
        public Model.Settings.modZipClass getVerifyBooks(DateTime vFromDate, DateTime vToDate)
        {
            using (bllVerifySlipBook BLL = new bllVerifySlipBook(CurrentUser))
            {
                return BLL.getVerifyBooks(vFromDate, vToDate);
            }
        }

        /// <summary>
        /// Saves a modVerifySlipBook through SaveVerifyBook.
        /// </summary>
        [OperationContract]
        [Model.Settings.ErrorHelper("Error while saving verifing book")]
        [FaultContract(typeof(Model.modException))]
        public string SaveVerifyBook(byte[] objVerifyBook)
        {
            using (bllVerifySlipBook BLL = new bllVerifySlipBook(CurrentUser))
            {
                Model.Masters.Slipbook.modVerifySlipBook _modVerifySlipBook = (Model.Masters.Slipbook.modVerifySlipBook)Serialization.Server.Deserialize(objVerifyBook);
                return BLL.SaveVerifyBook(_modVerifySlipBook);
            }
        }
        #endregion

        #region View Slip
        /// <summary>
        /// Slip book view read, driven by a serialized modSlipBookInfo filter. It differs from
        /// getAllBPDetail, which calls a bll method of the same name on another class.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while retriving View slip book")]
        public Model.Settings.modZipClass getAllDetails(byte[] objSlipBook)
        {
            using (bllSlipBookInfo BLL = new bllSlipBookInfo(CurrentUser))
            {
                Model.Masters.Slipbook.modSlipBookInfo _modSlipBookInfo = (Model.Masters.Slipbook.modSlipBookInfo)Serialization.Server.Deserialize(objSlipBook);
                return BLL.getAllDetails(_modSlipBookInfo);
            }
        }

        #endregion

        #region Destory Slips
        /// <summary>
        /// Returns the slips eligible for destruction for a serialized modDestroySlips filter.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error while retriving Destroy slip book")]
        public Model.Settings.modZipClass getDestroySlips(byte[] objDestroySlip)
        {
            using (bllDestroySlips BLL = new bllDestroySlips(CurrentUser))
            {
                Model.Masters.Slipbook.modDestroySlips _modDestroySlips = (Model.Masters.Slipbook.modDestroySlips)Serialization.Server.Deserialize(objDestroySlip);
                return BLL.getDestroySlips(_modDestroySlips);                
            }
        }

        /// <summary>
        /// Saves using the same modDestroySlips type as the read above, so one object can be read,
        /// edited and sent back.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while Saving destroy slip book")]
        public string SaveDestroySlip(byte[] objDestroySlip)
        {
            using (bllDestroySlips BLL = new bllDestroySlips(CurrentUser))
            {
                Model.Masters.Slipbook.modDestroySlips _modDestroySlips = (Model.Masters.Slipbook.modDestroySlips)Serialization.Server.Deserialize(objDestroySlip);
                return BLL.SaveDestroySlip(_modDestroySlips);
            }
        }
        #endregion

        #region tariff master
        #region remisster scheme detail

        /// <summary>
        /// Remissier scheme rows. Takes no input.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Remissier Scheme Details")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass getRemissierSchemeDetail()
        {
            using (bllRemissierSchemeDetail BLL = new bllRemissierSchemeDetail(CurrentUser))
            {
                return BLL.getRemissierSchemeDetail();
            }
        }

        /// <summary>
        /// Default scheme rows, read separately from the full list above.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Default Remissier Scheme Details")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass getDefaultRemissierSchemeDetail()
        {
            using (bllRemissierSchemeDetail BLL = new bllRemissierSchemeDetail(CurrentUser))
            {
                return BLL.getDefaultRemissierSchemeDetail();
            }
        }
        /// <summary>
        /// Returns the charges for one fees code, sent as a serialized string.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Remissier Charges Details")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass getRemissierChargesDetail(byte[] vFeesCode)
        {
            using (bllRemissierSchemeDetail BLL = new bllRemissierSchemeDetail(CurrentUser))
            {
                string _FeesCode = (string)Serialization.Server.Deserialize(vFeesCode);
                return BLL.getRemissierChargesDetail(_FeesCode);
            }
        }
        /// <summary>
        /// Unlike most saves, this returns a package and also reports text through vReturn. Both
        /// come from the same bll call, so vReturn is meaningful only when that call returns
        /// normally.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error while performing database operation")]
        public Model.Settings.modZipClass setRemissierSchemeDetail(byte[] vRemissierSchemeDetail, out string vReturn)
        {
            using (bllRemissierSchemeDetail BLL = new bllRemissierSchemeDetail(CurrentUser))
            {
                Model.Masters.modRemissierSchemeDetail _modRemissierSchemeDetail = (Model.Masters.modRemissierSchemeDetail)Serialization.Server.Deserialize(vRemissierSchemeDetail);
                return BLL.setRemissierSchemeDetail(_modRemissierSchemeDetail, out vReturn);
            }
        }
        #endregion
        #endregion
        #endregion

        #region POA
        #region POA Details
        /// <summary>
        /// Client details for the POA screen, keyed by a serialized account identifier.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while Getting POA/DDPI  Details")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass getPOAClientDetails(byte[] BOID)
        {
            using (bllPOAMaster BLL = new bllPOAMaster(CurrentUser))
            {
                string _BOID = (string)Serialization.Server.Deserialize(BOID);
                return BLL.getClientDetails(_BOID);
            }
        }
        /// <summary>
        /// Saves a modPOAMaster. This type comes from Model.Masters.POA, not the corporate POA
        /// model used earlier.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error while performing database operation")]
        public string SavePOAMaster(byte[] modPOAMaster)
        {
            using (bllPOAMaster BLL = new bllPOAMaster(CurrentUser))
            {
                Model.Masters.POA.modPOAMaster _modPOAMaster = (Model.Masters.POA.modPOAMaster)Serialization.Server.Deserialize(modPOAMaster);
                return BLL.SavePOAMaster(_modPOAMaster);
            }
        }

        #endregion
        #region UCC Details
        /// <summary>
        /// UCC client details keyed by a serialized account identifier. The bll method has the same
        /// name as the POA read but belongs to bllUCCMaster.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while Getting UCC Details")]
        public Model.Settings.modZipClass getUCCClientDetails(byte[] BOID)
        {
            using (bllUCCMaster BLL = new bllUCCMaster(CurrentUser))
            {
                string _BOID = (string)Serialization.Server.Deserialize(BOID);
                return BLL.getClientDetails(_BOID);
            }
        }

        /// <summary>
        /// Expects a serialized List of modClientUCCDetails, not a single object. A single-record
        /// payload fails the cast.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while performing database operation")]
        public string SaveUCCMaster(byte[] vmodClientUCCDetails)
        {
            using (bllUCCMaster BLL = new bllUCCMaster(CurrentUser))
            {
                List<Model.Files.modClientUCCDetails> _modClientUCCDetails = (List<Model.Files.modClientUCCDetails>)Serialization.Server.Deserialize(vmodClientUCCDetails);
                return BLL.SaveUCCMaster(_modClientUCCDetails);
            }
        }
        #endregion
        #region POA Verify Unverify
        /// <summary>
        /// The approval type is a Model.Settings enum passed directly, so it needs no
        /// deserialization.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting POA/DDPI records")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass getVerifyUnverifyRecords(Model.Settings.ApproveType type)
        {
            using (bllPOAVerifyUnverify BLL = new bllPOAVerifyUnverify(CurrentUser))
            {
                return BLL.getVerifyUnverifyRecords(type);
            }
        }
        /// <summary>
        /// Saves a modPOAVerify and returns the outcome text.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error while performing database operation")]
        public string SavePOAVerifyUnverify(byte[] modPOAVerify)
        {
            using (bllPOAVerifyUnverify BLL = new bllPOAVerifyUnverify(CurrentUser))
            {
                Model.Masters.POA.modPOAVerify _modPOAVerify = (Model.Masters.POA.modPOAVerify)Serialization.Server.Deserialize(modPOAVerify);
                return BLL.SavePOAVerifyUnverify(_modPOAVerify);
            }
        }
        #endregion
        #region Courier Code
        /// <summary>
        /// Looks up a courier by code through the static-data bll instead of bllCourierMaster.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while Courier Master Details")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass getCourierMasterCode(byte[] vCourierCode)
        {
            using (bllStaticData bllStaticData = new bllStaticData(CurrentUser))
            {
                string _vCourierCode = (string)Serialization.Server.Deserialize(vCourierCode);
                return bllStaticData.getCourierMasterCode(_vCourierCode);
            }
        }

        #endregion
        #endregion

        #region Lock In
        /// <summary>
        /// The nullable code is forwarded as is. The result is wrapped here with
        /// bllBase.SerializationWithoutZip, whereas most reads return the package the bll builds.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Lock In Code Details.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass getLockInCode(int? vLockInCode)
        {
            using (bllStaticData bllStaticData = new bllStaticData(CurrentUser))
            {
                return bllBase.SerializationWithoutZip(bllStaticData.getLockInCode(vLockInCode));
            }
        }

        #endregion

        #region Account
        /// <summary>
        /// Account group records. Takes no filter.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Group Master.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass GetGroupMaster()
        {
            using (bllGroupMaster bllGrp = new bllGroupMaster(CurrentUser))
            {
                return bllGrp.GetGroupMaster();
            }
        }


        /// <summary>
        /// Saves a modGroupMaster through ConfigurationGroupMaster.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while updating Group Master.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public string ConfigurationGroupMaster(byte[] objGroupMaster)
        {
            using (bllGroupMaster bllGrp = new bllGroupMaster(CurrentUser))
            {
                Model.Masters.GeneralMaster.modGroupMaster _objGroupMaster = (Model.Masters.GeneralMaster.modGroupMaster)Serialization.Server.Deserialize(objGroupMaster);
                return bllGrp.ConfigurationGroupMaster(_objGroupMaster);
            }
        }

        /// <summary>
        /// Narration records read through bllNarrationMaster. Takes no filter.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Group Master.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass GetNarrationMaster()
        {
            using (bllNarrationMaster Ndll = new bllNarrationMaster(CurrentUser))
            {
                return Ndll.GetNarrationMaster();
            }
        }


        /// <summary>
        /// Saves a modNarrationMaster and returns the outcome text.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while updating Group Master.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public string ConfigurationNarrationMaster(byte[] mmodNarrationMaster)
        {
            using (bllNarrationMaster Ndll = new bllNarrationMaster(CurrentUser))
            {
                Model.Masters.GeneralMaster.modNarrationMaster _mmodNarrationMaster = (Model.Masters.GeneralMaster.modNarrationMaster)Serialization.Server.Deserialize(mmodNarrationMaster);
                return Ndll.ConfigurationNarrationMaster(_mmodNarrationMaster);
            }
        }
        #endregion

        #region Rejection Code
        /// <summary>
        /// Rejection reason records. Takes no filter.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Rejection Reason Master.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass GetRejectionMaster()
        {
            using (bllRejectionMaster bllReason = new bllRejectionMaster(CurrentUser))
            {
                return bllReason.GetRejectionMaster();
            }
        }

        /// <summary>
        /// The payload type is modRejectionDetails, and the bll method is
        /// ConfigurationRejectionMaster, although this operation is named ConfigRejectionMaster.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while updating Rejection reason Master.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public string ConfigRejectionMaster(byte[] objRejectionMaster)
        {
            using (bllRejectionMaster bllReason = new bllRejectionMaster(CurrentUser))
            {
                Model.Masters.GeneralMaster.modRejectionDetails _objRejectionMaster = (Model.Masters.GeneralMaster.modRejectionDetails)Serialization.Server.Deserialize(objRejectionMaster);
                return bllReason.ConfigurationRejectionMaster(_objRejectionMaster);
            }
        }
        #endregion

        #region Debarred Master
        /// <summary>
        /// Debarred master records. Takes no filter.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Debarred Master.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass GetdebarredMaster()
        {
            using (bllDebarredMaster objGetDebarredRepos = new bllDebarredMaster(CurrentUser))
            {
                return objGetDebarredRepos.GetdebarredMaster();
            }
        }

        /// <summary>
        /// Saves a modDebarredMaster through ConfigurationDebaredMaster.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while updating Debarred Master.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public string ConfigurationDebaredMaster(byte[] objdebarredMaster)
        {
            using (bllDebarredMaster ObjDebarredRepo = new bllDebarredMaster(CurrentUser))
            {
                Model.Masters.GeneralMaster.modDebarredMaster _objdebarredMaster = (Model.Masters.GeneralMaster.modDebarredMaster)Serialization.Server.Deserialize(objdebarredMaster);
                return ObjDebarredRepo.ConfigurationDebaredMaster(_objdebarredMaster);
            }
        }
        #endregion

        #region SMS Msg Details
        /// <summary>
        /// SMS message detail records. Takes no filter.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting SMS Msg Details.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass GetSMSMsgDetails()
        {
            using (bllSMSMsgDetails ObjSmsMessageRepo = new bllSMSMsgDetails(CurrentUser))
            {
                return ObjSmsMessageRepo.GetSMSMsgDetails();
            }
        }

        /// <summary>
        /// Saves a modSMSMsgDetails and returns the outcome text.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while updating SMS Msg Details.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public string ConfigurationSMSMsg(byte[] objSMSMsgDetails)
        {
            using (bllSMSMsgDetails ObjSmsMessageRepo = new bllSMSMsgDetails(CurrentUser))
            {
                Model.Masters.GeneralMaster.modSMSMsgDetails _objSMSMsgDetails = (Model.Masters.GeneralMaster.modSMSMsgDetails)Serialization.Server.Deserialize(objSMSMsgDetails);
                return ObjSmsMessageRepo.ConfigurationSMSMsg(_objSMSMsgDetails);
            }
        }
        #endregion

        #region Promoters Defination
        /// <summary>
        /// Promoter definition records. Takes no filter.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Promoters Defination Details.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass GetPromotersDefine()
        {
            using (bllPromotersDefination ObjpromotersDefinationRepo = new bllPromotersDefination(CurrentUser))
            {
                return ObjpromotersDefinationRepo.GetPromotersDefine();
            }
        }

        /// <summary>
        /// Saves a modPromotersDefination and returns the bll's text.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Promoters Defination Details.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public string ConfigPromoterDefine(byte[] _PromotersDefine)
        {
            using (bllPromotersDefination ObjpromotersDefinationRepo = new bllPromotersDefination(CurrentUser))
            {
                Model.Masters.GeneralMaster.modPromotersDefination _oPromotersDefinationParam = (Model.Masters.GeneralMaster.modPromotersDefination)Serialization.Server.Deserialize(_PromotersDefine); 
                return ObjpromotersDefinationRepo.ConfigPromoterDefine(_oPromotersDefinationParam);
            }
        }
        #endregion

        #region ISIN Rate Exclude
        /// <summary>
        /// ISIN rate exclusion records. Takes no filter.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting ISIN Rate Exclude Details.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass GetISINRateExclude()
        {
            using (bllISINRateExclude _objISINRateExcludeRepo = new bllISINRateExclude(CurrentUser))
            {
                return _objISINRateExcludeRepo.GetISINRateExclude();
            }
        }

        /// <summary>
        /// Saves a modISINRateExclude through ConfigurISINRate.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting ISIN Rate Exclude Details.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public string ConfigurISINRate(byte[] _ISINRateExclude)
        {
            using (bllISINRateExclude _objISINRateExcludeRepo = new bllISINRateExclude(CurrentUser))
            {
                Model.Masters.GeneralMaster.modISINRateExclude _oISINRateExcludeParam = (Model.Masters.GeneralMaster.modISINRateExclude)Serialization.Server.Deserialize(_ISINRateExclude);
                return _objISINRateExcludeRepo.ConfigurISINRate(_oISINRateExcludeParam);
            }
        }
        #endregion

        #region Pledgee Preference
        /// <summary>
        /// Pledgee preference records. Takes no filter.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Pledgee Preference Details.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass GetPledgeePreference()
        {
            using (bllPledgeePreference _objPledgeePreferenceRepo = new bllPledgeePreference(CurrentUser))
            {
                return _objPledgeePreferenceRepo.GetPledgeePreference();
            }
        }

        /// <summary>
        /// Saves a modPledgeePreference and returns the outcome text.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Pledgee Preference Details.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public string ConfigPledgeePreference(byte[] _PledgeePreference)
        {
            using (bllPledgeePreference _objPledgeePreferenceRepo = new bllPledgeePreference(CurrentUser))
            {
                Model.Masters.GeneralMaster.modPledgeePreference _objPledgeePreference = (Model.Masters.GeneralMaster.modPledgeePreference)Serialization.Server.Deserialize(_PledgeePreference);
                return _objPledgeePreferenceRepo.ConfigPledgeePreference(_objPledgeePreference);
            }
        }
        #endregion

        #region SMS provider details
        #region get sms provider details
        /// <summary>
        /// Provider rows come from getSMSProviderData, a bll method with a different name from this
        /// operation.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        [Model.Settings.ErrorHelper("Error while fetching SMS Provider Details.")]
        public Model.Settings.modZipClass getSMSProviderDetails()
        {
            using (bllSMSProvider bllSMSProvider = new bllSMSProvider(CurrentUser))
            {
                return bllSMSProvider.getSMSProviderData();
            }
        }
        #endregion
        /// <summary>
        /// A single entry point for saving, editing and deleting a modSMSProvider. saveEditDelete
        /// decides from the object's contents which action runs.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while updating SMS Provider Details.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public string SaveEditDeleteDetails(byte[] modParam)
        {
            using (bllSMSProvider bllSMSProvider = new bllSMSProvider(CurrentUser))
            {
                Model.Masters.GeneralMaster.modSMSProvider modSMSProvider = (Model.Masters.GeneralMaster.modSMSProvider)Serialization.Server.Deserialize(modParam);
                return bllSMSProvider.saveEditDelete(modSMSProvider);
            }
        }

        #endregion

        #region Change fees code
        /// <summary>
        /// Charge codes for the change-fees screen. Takes no input.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Charge code fees.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass getChargeCodes()
        {
            using (bllChangeFeesCode bllChangeFeesCode = new bllChangeFeesCode(CurrentUser))
            {
                return bllChangeFeesCode.getChargeCodes();
            }
        }
        /// <summary>
        /// Saves a ChangeFeesCodeEntity, a type from Model.Masters.SetupAccounts.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while Updating Charge fees Code.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public string SaveChangeFeesCode(byte[] _modChangeFeesCode)
        {
            using (bllChangeFeesCode bllChangeFeesCode = new bllChangeFeesCode(CurrentUser))
            {
                Model.Masters.SetupAccounts.ChangeFeesCodeEntity _modChangeFeesCodeEntity = (Model.Masters.SetupAccounts.ChangeFeesCodeEntity)Serialization.Server.Deserialize(_modChangeFeesCode);
                return bllChangeFeesCode.SaveChangeFeesCode(_modChangeFeesCodeEntity);
            }
        }
        #endregion

        #region Client Modification
        /// <summary>
        /// The request number is a plain int and comes first; the account identifier is serialized.
        /// Together they select one modification request.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while getting Client modification.")]
        public Model.Settings.modZipClass GetClientModification(int _RequestNo, byte[] _ClientBOID)
        {
            using (bllClientModification bllClntModify = new bllClientModification(CurrentUser))
            {
                string ClientBOID = (string)Serialization.Server.Deserialize(_ClientBOID);
                return bllClntModify.GetClientModification(_RequestNo, ClientBOID);
            }
        }

        /// <summary>
        /// Reads modification data for an account through GetClientModificationOnAdd. Only the
        /// account identifier is sent, with no request number.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while getting Client modification on Add.")]
        public Model.Settings.modZipClass GetClientModificationOnAdd(byte[] _ClientBOID)
        {
            using (bllClientModification bllClntModify = new bllClientModification(CurrentUser))
            {
                string ClientBOID = (string)Serialization.Server.Deserialize(_ClientBOID);
                return bllClntModify.GetClientModificationOnAdd(ClientBOID); 
            }
        }
        /// <summary>
        /// Client list for the modification screen. Takes no input.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while getting Client list.")]
        public Model.Settings.modZipClass GetClientModify()
        {
            using (bllClientModification bllClntModify = new bllClientModification(CurrentUser))
            {
                return bllClntModify.GetClientModify();
            }
        }

        /// <summary>
        /// The parameter order is reversed compared with GetClientModification: serialized account
        /// identifier first, request number second.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while getting Client list.")]
        public Model.Settings.modZipClass GetClientModifyAccID(byte[] _CLIENTBOID, int _RequestNo)
        {
            using (bllClientModification bllClntModify = new bllClientModification(CurrentUser))
            {
                string CLIENTBOID = (string)Serialization.Server.Deserialize(_CLIENTBOID);
                return bllClntModify.GetClientModifyAccID(CLIENTBOID, _RequestNo);
            }
        }
        /// <summary>
        /// Validation inputs arrive as one modClModifyvalidaton object. The result is a package,
        /// not a pass or fail flag.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        [Model.Settings.ErrorHelper("Error while getting Client Modification Validation.")]
        public Model.Settings.modZipClass getClModifyValidation(byte[] mmod)
        {
            using (bllClientModification bllClntModify = new bllClientModification(CurrentUser))
            {
                Model.Masters.SetupAccounts.BoAccounts.modClModifyvalidaton _modClModifyvalidaton = (Model.Masters.SetupAccounts.BoAccounts.modClModifyvalidaton)Serialization.Server.Deserialize(mmod);
                return bllClntModify.getClModifyValidation(_modClModifyvalidaton);
            }
        }

        /// <summary>
        /// Saves a modClientModofication (the type name is spelt as declared in the model) and
        /// returns the outcome text.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while saving Client modification.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public string ConfigClientModification(byte[] _modClientModofication)
        {
            using (bllClientModification bllClntModify = new bllClientModification(CurrentUser))
            {
                Model.Masters.SetupAccounts.BoAccounts.modClientModofication _modClientModofications = (Model.Masters.SetupAccounts.BoAccounts.modClientModofication)Serialization.Server.Deserialize(_modClientModofication);
                return bllClntModify.ConfigClientModification(_modClientModofications);
            }
        }

        /// <summary>
        /// Returns a bool. The request number here is a serialized string, not the int used by the
        /// reads above.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Client modification.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public bool GetExistRequestNo(byte[] _RequestNo)
        {
            using (bllClientModification bllClntModify = new bllClientModification(CurrentUser))
            {
                string _RequestNoS = (string)Serialization.Server.Deserialize(_RequestNo);
                return bllClntModify.GetExistRequestNo(_RequestNoS);
            }
        }
        #region Modify SecondaryHolders
        
        #endregion
        #endregion

        #region Closure Reason Type
        /// <summary>
        /// Closure reason types filtered by a serialized reason-type string, read through the
        /// client-modification bll.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Client Closure Reason Type.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass GetClosureReasonType(byte[] vReasonType)
        {
            using (bllClientModification bllClntModify = new bllClientModification(CurrentUser))
            {
                string _vReasonType = (string)Serialization.Server.Deserialize(vReasonType);
                return bllClntModify.GetClosureReasonType(_vReasonType);
            }
        }
        #endregion

        #region Name Change Reason Code
        /// <summary>
        /// Name-change reason codes from the client-modification bll. Takes no input.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Client Name Change Reason Code.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass GetNameChangeReasonCode()
        {
            using (bllClientModification bllClntModify = new bllClientModification(CurrentUser))
            {
                return bllClntModify.GetNameChangeReasonCode();
            }
        }
        #endregion

        #region Change of Karta Code
        /// <summary>
        /// Change-of-karta reasons from the same bll. Takes no input.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Change of Karta Reason.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass GetChangeOfKartaReason()
        {
            using (bllClientModification bllClntModify = new bllClientModification(CurrentUser))
            {
                return bllClntModify.GetChangeOfKartaReason();
            }
        }
        #endregion

        #region Client Modify Verify REject
        /// <summary>
        /// The serialized type text is passed to GetBOModifyVerifyReject, which uses it to select
        /// the rows.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while getting Client modification.")]
        public Model.Settings.modZipClass GetBOModifyVerifyReject(byte[] type)
        {
            using (bllClientModifyVerifyReject bllClntModifyVR = new bllClientModifyVerifyReject(CurrentUser))
            {
                string Type = (string)Serialization.Server.Deserialize(type);
                return bllClntModifyVR.GetBOModifyVerifyReject(Type);
            }           
        }

        /// <summary>
        /// Takes a serialized file name and returns the text produced by SaveBoModifyVerifyReject.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while saving Client modification.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public string SaveBoModifyVerifyReject(byte[] _FileName)
        {
            using (bllClientModifyVerifyReject bllClntModifyVR = new bllClientModifyVerifyReject(CurrentUser))
            {
                string _FileNames = (string)Serialization.Server.Deserialize(_FileName);
                return bllClntModifyVR.SaveBoModifyVerifyReject(_FileNames);
            }
        }
        #endregion

        #region Client Query Finder
        /// <summary>
        /// The search criteria travel as one modQueryFinderCriteria object.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while saving Client modification.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass GetClientQueryFinder(byte[] _modQueryFinderCriteria)
        {
            using (bllQueryFinder bllClientQueryFinder = new bllQueryFinder(CurrentUser))
            {
                Model.Masters.SetupAccounts.BoAccounts.modQueryFinderCriteria _modQueryFinderCriterias = (Model.Masters.SetupAccounts.BoAccounts.modQueryFinderCriteria)Serialization.Server.Deserialize(_modQueryFinderCriteria);
                return bllClientQueryFinder.GetClientQueryFinder(_modQueryFinderCriterias);
            }
        }
        #endregion

        #region Client Query
        /// <summary>
        /// Returns the field names for the client query screen through getFieldName. Takes no
        /// input.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while fetching Client Query Details.")]
        public Model.Settings.modZipClass getClientData()
        {
            using (bllClientQuery bllClientQuery = new bllClientQuery(CurrentUser))
            {

                return bllClientQuery.getFieldName();
            }
        }
        /// <summary>
        /// Expects a serialized List of modClientQuery, and the whole list is passed in one call.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while fetching Client Query Fields.")]
        public string UpdateFieldCQ(byte[] myList)
        {
            using (bllClientQuery bllClientQuery = new bllClientQuery(CurrentUser))
            {
              List<Model.Masters.SetupAccounts.BoAccounts.modClientQuery> _myList = (List<Model.Masters.SetupAccounts.BoAccounts.modClientQuery>)Serialization.Server.Deserialize(myList);
                return bllClientQuery.UpdateFieldCQ(_myList);

            }
        }
        /// <summary>
        /// Filtered client data for a modClientQueryparam.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while fetching Client Data.")]
        public Model.Settings.modZipClass getFilteredData(byte[] vmodClientQueryparam)
        {
            using (bllClientQuery bllClientQuery = new bllClientQuery(CurrentUser))
            {
                Model.Masters.SetupAccounts.BoAccounts.modClientQueryparam _lstParams = (Model.Masters.SetupAccounts.BoAccounts.modClientQueryparam)Serialization.Server.Deserialize(vmodClientQueryparam);
                return bllClientQuery.getFilteredData(_lstParams);
            }
        }
        /// <summary>
        /// Takes the same parameter type as getFilteredData but calls getClientListData, so the two
        /// operations share their input and differ only in the bll method used.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while fetching Client List Data.")]
        public Model.Settings.modZipClass getZipClientListData(byte[] vmodClientQueryparam)
        {
            using (bllClientQuery bllClientQuery = new bllClientQuery(CurrentUser))
            {
                Model.Masters.SetupAccounts.BoAccounts.modClientQueryparam _lstParams = (Model.Masters.SetupAccounts.BoAccounts.modClientQueryparam)Serialization.Server.Deserialize(vmodClientQueryparam);
                return bllClientQuery.getClientListData(_lstParams);
            }
        }
        #endregion

        #region Client Password Mailer
        /// <summary>
        /// Password mailer details for a modClientPasswordMailerparam filter.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while fetching Client Password Mailer Details.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        
        public Model.Settings.modZipClass getClPassMailerDetails(byte[] ClientPasswordMailerparam)
        {
            using (bllClientPasswordMailer bllClientPasswordMailer = new bllClientPasswordMailer(CurrentUser))
            {
                Model.Masters.SetupAccounts.BoAccounts.modClientPasswordMailerparam _oRepParam = (Model.Masters.SetupAccounts.BoAccounts.modClientPasswordMailerparam)Serialization.Server.Deserialize(ClientPasswordMailerparam);
                return bllClientPasswordMailer.getClPassMailerDetails(_oRepParam);
            }
        }
        #endregion Client Password Mailer

        #region Set Auto Mail
        /// <summary>
        /// Auto-mail settings for one account identifier, sent as a serialized string.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while getting Set Auto Mail Data")]
        public Model.Settings.modZipClass getSetAutoMail(byte[] vBoid)
        {
            using (bllSetAutoMail bllSetAutoMail = new bllSetAutoMail(CurrentUser))
            {
                string _BOID = (string)Serialization.Server.Deserialize(vBoid);
                return bllSetAutoMail.getSetAutoMail(_BOID);
            }
        }
        /// <summary>
        /// Saves a modSetAutoMail and returns the outcome text.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error While Saving Set Auto Mail")]
        public string SaveSetAutoMail(byte[] vmodSetAutoMail)
        {
            using (bllSetAutoMail bllSetAutoMail = new bllSetAutoMail(CurrentUser))
            {
                Model.Masters.modSetAutoMail _modSetAutoMail = (Model.Masters.modSetAutoMail)Serialization.Server.Deserialize(vmodSetAutoMail);
                return bllSetAutoMail.SaveSetAutoMail(_modSetAutoMail);
            }
        }
        #endregion

        #region Charges Master
        #region Cdsl Charge Code

        /// <summary>
        /// Charges for one main fees code, sent as a serialized string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error While getting Charges Master")]
        public Model.Settings.modZipClass getChargesMaster(byte[] _FeesMainCode)
        {
            using (bllChargesMaster bllChargesMaster = new bllChargesMaster(CurrentUser))
            {
                string FeesMainCode = (string)Serialization.Server.Deserialize(_FeesMainCode);
                return bllChargesMaster.getChargesMaster(FeesMainCode);
            }
        }
        /// <summary>
        /// Fees description list. Takes no input.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error While getting Fees Description")]
        public Model.Settings.modZipClass getFeesDescription()
        {
            using (bllChargesMaster bllChargesMaster = new bllChargesMaster(CurrentUser))
            {
                return bllChargesMaster.getFeesDescription();
            }
        }

        /// <summary>
        /// Saves a modChargeMaster and returns the outcome text.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error While saving Charges Master")]
        public string SaveCharges(byte[] _ChargeMaster)
        {
            using (bllChargesMaster bllChargesMaster = new bllChargesMaster(CurrentUser))
            {
                Model.Masters.modChargeMaster _modChargeMaster = (Model.Masters.modChargeMaster)Serialization.Server.Deserialize(_ChargeMaster);
                return bllChargesMaster.SaveCharges(_modChargeMaster);
            }
        }

        /// <summary>
        /// Default charges. Takes no input.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error While saving Charges Master")]
        public Model.Settings.modZipClass getDefaultChargesMaster()
        {
            using (bllChargesMaster bllChargesMaster = new bllChargesMaster(CurrentUser))
            {
                return bllChargesMaster.getDefaultChargesMaster();
            }
        }

        #endregion
        #region RptBillGen

        /// <summary>
        /// Report read that reuses modChargeMaster as its parameter object rather than a separate
        /// report type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error While saving Charges Master")]
        public Model.Settings.modZipClass getChargesMasterRpt(byte[] _modChargeMaster)
        {
            using (bllChargesMaster bllChargesMaster = new bllChargesMaster(CurrentUser))
            {
                Model.Masters.modChargeMaster _modChargeMasterparams = (Model.Masters.modChargeMaster)Serialization.Server.Deserialize(_modChargeMaster);
                return bllChargesMaster.getChargesMasterRpt(_modChargeMasterparams);
            }
        }

        #endregion

        #region AMC Charge code
        /// <summary>
        /// AMC charges for one main code, sent as a serialized string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error While getting AMC Charges Master")]
        public Model.Settings.modZipClass getAMCChargesMaster(byte[] _AMCMainCode)
        {
            using (bllAMCChargesMaster bllChargesMaster = new bllAMCChargesMaster(CurrentUser))
            {
                string _AMCMainCodeModal = (string)Serialization.Server.Deserialize(_AMCMainCode);
                return bllChargesMaster.getAMCChargesMaster(_AMCMainCodeModal);
            }
        }
        /// <summary>
        /// AMC fees description list. Takes no input.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error While getting AMC Charges Description")]
        public Model.Settings.modZipClass getAMCFeesDescription()
        {
            using (bllAMCChargesMaster bllChargesMaster = new bllAMCChargesMaster(CurrentUser))
            {
                return bllChargesMaster.getAMCFeesDescription();
            }
        }

        /// <summary>
        /// Saves a modAMCChargeMaster and returns the outcome text.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error While saving AMC Charges Master")]
        public string SaveAMCCharges(byte[] _AMCChargeMaster)
        {
            using (bllAMCChargesMaster bllChargesMaster = new bllAMCChargesMaster(CurrentUser))
            {
                Model.Masters.modAMCChargeMaster _modAMCChargeMaster = (Model.Masters.modAMCChargeMaster)Serialization.Server.Deserialize(_AMCChargeMaster);
                return bllChargesMaster.SaveAMCCharges(_modAMCChargeMaster);
            }
        }
        #endregion

        #endregion

        #region opening balance
        #region Opening Balance Details
        /// <summary>
        /// Opening balance rows for a serialized modBranchwiseOpeningBalance filter.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error while getting Opening Balance Details")]
        public Model.Settings.modZipClass getOpeningBalanceDetails(byte[] modParam)
        {
            using (bllOpeningBalance bllOpeningBalance = new bllOpeningBalance(CurrentUser))
            {
                Model.Masters.modBranchwiseOpeningBalance _modBranchwiseOpeningBalance = (Model.Masters.modBranchwiseOpeningBalance)Serialization.Server.Deserialize(modParam);
                return bllOpeningBalance.getOpeningBalanceDetails(_modBranchwiseOpeningBalance);
            }
        }
        
        /// <summary>
        /// Unlike its neighbours, this method deserializes both arguments before the bll object
        /// exists. The header object uses a direct cast and throws on a wrong type. The list uses
        /// as, so a wrong type becomes null instead.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting updating Records.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass saveOpeningbal(byte[] modParam, byte[] v)
        {
            Model.Masters.modBranchwiseOpeningBalance _modBranchwiseOpeningBalance = (Model.Masters.modBranchwiseOpeningBalance)Serialization.Server.Deserialize(modParam);

            // A null list, produced by a wrong-typed payload, is passed on to saveOpeningbal,
            // which decides what it means.
            List<Model.Masters.modBranchwiseOpeningBalance> _lstmodBranchwiseOpeningBalance = Serialization.Server.Deserialize(v) as List<Model.Masters.modBranchwiseOpeningBalance>;
            // A using statement without braces: the bll object is disposed after saveOpeningbal
            // returns its package.
            using (bllOpeningBalance BLL = new bllOpeningBalance(CurrentUser))
                return BLL.saveOpeningbal(_modBranchwiseOpeningBalance, _lstmodBranchwiseOpeningBalance);
        }
        #endregion

        #region Update Opening Balance
        /// <summary>
        /// Calls the same bll method, saveOpeningbal, with the same two inputs as the operation
        /// above. Only the order of deserialization and bll construction differs.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error while getting updating Records.")]
        public Model.Settings.modZipClass saveOpeningBalanceDetails(byte[] modParam, byte[] v)
        {
            using (bllOpeningBalance bllOpeningBalance = new bllOpeningBalance(CurrentUser))
            {
                Model.Masters.modBranchwiseOpeningBalance _modBranchwiseOpeningBalance = (Model.Masters.modBranchwiseOpeningBalance)Serialization.Server.Deserialize(modParam);
                List<Model.Masters.modBranchwiseOpeningBalance> _lstmodBranchwiseOpeningBalance = Serialization.Server.Deserialize(v) as List<Model.Masters.modBranchwiseOpeningBalance>;
                return bllOpeningBalance.saveOpeningbal(_modBranchwiseOpeningBalance, _lstmodBranchwiseOpeningBalance);
            }
        }
        #endregion
        #endregion Opening Balance
       
        #region DIS ISSUENCE
            #region Dis Issuence Register
        /// <summary>
        /// Leaves details for a serialized slip book tag.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting leaves details.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass getLeavesDetails(byte[] vSlipBookTag)
        {
            using (bllAutoDISIssuence BLL = new bllAutoDISIssuence(CurrentUser))
            {
                string _vSlipBookTag = (string)Serialization.Server.Deserialize(vSlipBookTag);
                return BLL.getLeavesDetails(_vSlipBookTag);
            }
        }

        /// <summary>
        /// The leaves count is a plain int and the tag is serialized. The bll method is
        /// getBookDetails on bllAutoDISIssuence, separate from the assign-slip method of that name.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting book details.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass getDISBookDetails(int vLeaves, byte[] vSlipBookTag)
        {
            using (bllAutoDISIssuence BLL = new bllAutoDISIssuence(CurrentUser))
            {
                string _vSlipBookTag = (string)Serialization.Server.Deserialize(vSlipBookTag);
                return BLL.getBookDetails(vLeaves, _vSlipBookTag);
            }
        }

        /// <summary>
        /// Accounts for a given opening date, passed as a plain DateTime.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting New Account details.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass getNewAccount(DateTime vOpeningdt)
        {
            using (bllAutoDISIssuence BLL = new bllAutoDISIssuence(CurrentUser))
            {
                return BLL.getNewAccounts(vOpeningdt);
            }
        }

        /// <summary>
        /// The payload is a Model.ListContainer, a single wrapper object that SaveAutoDISIssuence
        /// receives whole.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while saving details.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public string saveDISIssuenceDetails(byte[] vListContainer)
        {
            using (bllAutoDISIssuence BLL = new bllAutoDISIssuence(CurrentUser))
            {
                Model.ListContainer _ListContainer = (Model.ListContainer)Serialization.Server.Deserialize(vListContainer);
                return BLL.SaveAutoDISIssuence(_ListContainer);
            }
        }
        #endregion

        #region Without Inward
        /// <summary>
        /// Three inputs, forwarded in this order: a plain int leaves count, a serialized tag and a
        /// serialized prefix.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error while getting DIS Without Inward book details.")]
        public Model.Settings.modZipClass getWithoutInBook(int vLeaves, byte[] vSlipBookTag,byte[] pfx)
        {
            using (bllDISwithoutInward BLL = new bllDISwithoutInward(CurrentUser))
            {
                string _vSlipBookTag = (string)Serialization.Server.Deserialize(vSlipBookTag);
                string _pfx = (string)Serialization.Server.Deserialize(pfx);
                return BLL.getWithoutInBook(vLeaves, _vSlipBookTag, _pfx);
            }
        }

        /// <summary>
        /// The List of modAssignSlip is cast with as, so a payload of another type reaches
        /// SaveDISwithout as null instead of throwing here.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while saving details of Dis Without Inward.")]
        public string SaveDISwithout(byte[] MMOD)
        {
            using (bllDISwithoutInward BLL = new bllDISwithoutInward(CurrentUser))
            {
                List<Model.Masters.Slipbook.modAssignSlip> modlstWithoutIn = Serialization.Server.Deserialize(MMOD) as List<Model.Masters.Slipbook.modAssignSlip>;
                return BLL.SaveDISwithout(modlstWithoutIn);
            }
        }

        /// <summary>
        /// Both dates are nullable and forwarded unchanged.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting New Account details in Dis Without Inward.")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass getNewAccWithoutIn(DateTime? vfrdt,DateTime? vOpeningdt)
        {
            using (bllDISwithoutInward BLL = new bllDISwithoutInward(CurrentUser))
            {
                return BLL.getNewAccWithoutIn(vfrdt, vOpeningdt);
            }
        }
        #endregion

        #region Print DIS book
        /// <summary>
        /// Print DIS book details for a serialized modPrintDISBookParam.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error while getting Print DIS book details.")]
        public Model.Settings.modZipClass getPDISBookDetails(byte[] mmod)
        {
            using (bllPrintDISbook BLL = new bllPrintDISbook(CurrentUser))
            {
                Model.Masters.Slipbook.modPrintDISBookParam _mmod = (Model.Masters.Slipbook.modPrintDISBookParam)Serialization.Server.Deserialize(mmod);
                return BLL.getPDISBookDetails(_mmod);
            }
        }
        #endregion

        #endregion
        

        #region BSDA Valuation
        /// <summary>
        /// BSDA fees description list. Takes no input.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),Model.Settings.ErrorHelper("Error While getting Fees Description")]
        public Model.Settings.modZipClass getBSDAFeesDescription()
        {
            using (bllBSDAMaster bllBSDAMaster = new bllBSDAMaster(CurrentUser))
            {
                return bllBSDAMaster.getBSDAFeesDescription();
            }
        }

        /// <summary>
        /// Valuation rows for one fees code, sent as a serialized string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error While getting Valuation Details")]
        public Model.Settings.modZipClass getBSDAValuationDetails(byte[] vFeesCode)
        {
            using (bllBSDAMaster bllBSDAMaster = new bllBSDAMaster(CurrentUser))
            {
                string feesCode = (string)Serialization.Server.Deserialize(vFeesCode);
                return bllBSDAMaster.getValuationDetails(feesCode);
            }
        }

        /// <summary>
        /// Takes one modFeesCodes header plus a List of modBSDAMaster rows, both cast directly. The
        /// result is a package rather than outcome text.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error while updating valuation Details.")]
        public Model.Settings.modZipClass updateBSDAValuation(byte[] vmodFeescodes, byte[] vlistmodBSDAMaster)
        {
            using (bllBSDAMaster bllBSDAMaster = new bllBSDAMaster(CurrentUser))
            {
                Model.Masters.modFeesCodes modFeescodes = (Model.Masters.modFeesCodes)Serialization.Server.Deserialize(vmodFeescodes);
                List<Model.Masters.modBSDAMaster> listmodBSDAMaster = (List<Model.Masters.modBSDAMaster>)Serialization.Server.Deserialize(vlistmodBSDAMaster);
                return  bllBSDAMaster.UpdateBSDAValuation(modFeescodes, listmodBSDAMaster);
            }
        }

        /// <summary>
        /// Unlike the update above, the fees codes also arrive as a list, so a single modFeesCodes
        /// payload fails the cast.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error while saving valuation Details.")]
        public Model.Settings.modZipClass saveBSDAValuationdata(byte[] vlistmodFeescodes, byte[] vlistmodBSDAMaster)
        {
            using (bllBSDAMaster bllBSDAMaster = new bllBSDAMaster(CurrentUser))
            {
                List<Model.Masters.modFeesCodes> listmodFeescodes = (List<Model.Masters.modFeesCodes>)Serialization.Server.Deserialize(vlistmodFeescodes);
                List<Model.Masters.modBSDAMaster> listmodBSDAMaster = (List<Model.Masters.modBSDAMaster>)Serialization.Server.Deserialize(vlistmodBSDAMaster);
                return bllBSDAMaster.saveBSDAValuationdata(listmodFeescodes, listmodBSDAMaster);
            }
        }
        #endregion

        #region Lookup
        /// <summary>
        /// The lookup type is a Model.Settings enum passed directly.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error While getting Lookup Details")]
        public Model.Settings.modZipClass getLookupDetails(Model.Settings.Lookuptype vLookuptype)
        {
            using (bllLookupDetails bllLookupDetails = new bllLookupDetails(CurrentUser))
            {
                return bllLookupDetails.getLookupDetails(vLookuptype);
            }
        }

        /// <summary>
        /// Saves a modLookupDetailsParam and returns the outcome text.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error While saving Lookup Details")]
        public string SaveLookupDetails(byte[] vmodLookupDetailsParam)
        {
            using (bllLookupDetails bllLookupDetails = new bllLookupDetails(CurrentUser))
            {
                Model.Masters.modLookupDetailsParam _modLookupDetailsParam = (Model.Masters.modLookupDetailsParam)Serialization.Server.Deserialize(vmodLookupDetailsParam);
                return bllLookupDetails.SaveLookupDetails(_modLookupDetailsParam);
            }
        }

        /// <summary>
        /// Returns a plain int from getDocumentCode, with no packaging.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error while getting Document code")]
        public int getDocumentID()
        {
            using (bllLookupDetails bllLookupDetails = new bllLookupDetails(CurrentUser))
            {
                return bllLookupDetails.getDocumentCode();
            }
        }

        /// <summary>
        /// Returns the int from getStatusID, a bll method with a different name from this
        /// operation.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),Model.Settings.ErrorHelper("Error while getting Courier ID")]
        public int getCourierID()
        {
            using (bllLookupDetails bllLookupDetails = new bllLookupDetails(CurrentUser))
            {
                return bllLookupDetails.getStatusID();
            }
        }
        #endregion

        #region State Master
        /// <summary>
        /// State master rows. Takes no input.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error While getting State Master Details")]
        public Model.Settings.modZipClass getStateMasterDetails()
        {
            using (bllStateMaster bllStateMaster = new bllStateMaster(CurrentUser))
            {
                return bllStateMaster.getStateMasterDetails();
            }
        }

        /// <summary>
        /// Saves a modStateMaster and returns the outcome text.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error While getting State Master Details")]
        public string SaveStateMasterDetails(byte[] mmodStateMaster)
        {
            using (bllStateMaster bllStateMaster = new bllStateMaster(CurrentUser))
            {
                Model.Masters.modStateMaster _modStateMaster = (Model.Masters.modStateMaster)Serialization.Server.Deserialize(mmodStateMaster);
                return bllStateMaster.SaveStateMasterDetails(_modStateMaster);
            }
        }
        #endregion State Master

        #region State Wise Cess
        /// <summary>
        /// State-wise cess rows. Takes no input.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error While getting State wise Cess Details")]
        public Model.Settings.modZipClass getStatewiseCessDetails()
        {
            using (bllStatewiseCess bllStatewiseCess = new bllStatewiseCess(CurrentUser))
            {
                return bllStatewiseCess.getStatewiseCessDetails();
            }
        }

        /// <summary>
        /// Saves a modStatewiseCess and returns the outcome text.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error While getting State wise Cess Details")]
        public string SaveStatewiseCessDetails(byte[] mmodStatewiseCess)
        {
            using (bllStatewiseCess bllStatewiseCess = new bllStatewiseCess(CurrentUser))
            {
                Model.Masters.modStatewiseCess _modStatewiseCess = (Model.Masters.modStatewiseCess)Serialization.Server.Deserialize(mmodStatewiseCess);
                return bllStatewiseCess.SaveStatewiseCessDetails(_modStatewiseCess);
            }
        }
        #endregion State Wise Cess

        #region Stamp Duty Charges
        /// <summary>
        /// Stamp duty charge rows. Takes no input.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error While getting Stamp Duty Charges Details")]
        public Model.Settings.modZipClass getStampDutyCharges()
        {
            using (bllStampDutyCharges bllStampDutyCharges = new bllStampDutyCharges(CurrentUser))
            {
                return bllStampDutyCharges.getStampDutyCharges();
            }
        }

        /// <summary>
        /// Saves a modStampDutyCharges and returns the outcome text.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error While getting Stamp Duty Charges Details")]
        public string SaveStampDutyCharges(byte[] mmodStampDutyCharges)
        {
            using (bllStampDutyCharges bllStampDutyCharges = new bllStampDutyCharges(CurrentUser))
            {
                Model.Masters.modStampDutyCharges _modStampDutyCharges = (Model.Masters.modStampDutyCharges)Serialization.Server.Deserialize(mmodStampDutyCharges);
                return bllStampDutyCharges.SaveStampDutyCharges(_modStampDutyCharges);
            }
        }
        #endregion Stamp Duty Charges

        #region Static Data
        /// <summary>
        /// Refreshes the FTP settings held on Home before building the menu. getFTP must run first,
        /// so that code reading those static values afterwards sees this call's database row.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while getting Menu List")]
        public Model.Settings.modZipClass GetAllMenu()
        {
            getFTP();
            // GetAllMenu is called on the bllLogin type itself, so no instance is created or
            // disposed for it.
            return  bllLogin.GetAllMenu(CurrentUser);
        }

        /// <summary>
        /// Copies FTP connection values from the first row of getFTPRecords into static Home
        /// members, which every request shares. A null table leaves all of them unchanged. An empty
        /// table sets only IsFTPUpload to false and keeps the previous path, user and password.
        /// Rows after the first are ignored.
        /// </summary>
        private void getFTP()
        {
            using (bllLogin bllLogin = new bllLogin(CurrentUser))
            {
                DataTable dt = bllLogin.getFTPRecords();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // The upload switch comes from the IsFTPUpload app setting, not from the
                        // row. A missing setting converts to false, and text that is neither true
                        // nor false makes Convert.ToBoolean throw FormatException.
                        Home.IsFTPUpload = Convert.ToBoolean(ConfigurationManager.AppSettings["IsFTPUpload"]);
                        // Column values pass through Convert.ToString, so a DBNull column becomes
                        // an empty string instead of throwing.
                        Home.FTPPath = Convert.ToString(dt.Rows[0]["Cftppath"]);
                        Home.FTPUserName = Convert.ToString(dt.Rows[0]["Cftpuserid"]);
                        Home.FTPPassword = Convert.ToString(dt.Rows[0]["Cftppwd"]);
                    }
                    else
                        Home.IsFTPUpload = false;
                }
            }
        }

        /// <summary>
        /// Details for one serialized modCompany, read through bllLogin.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Selected Company Details")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass GetSelectedCompanyDetails(byte[] oCompany)
        {
            using (bllLogin bllLogin = new bllLogin(CurrentUser))
            {
                Model.User.modCompany _oCompany = (Model.User.modCompany)Serialization.Server.Deserialize(oCompany);
                return bllLogin.GetSelectedCompanyDetails(_oCompany);
            }
        }

        /// <summary>
        /// Takes a Model.Package directly and returns whatever bllStaticData.getRecords builds for
        /// it.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while getting Records")]
        public Model.Settings.modZipClass getRecords(Model.Package package)
        {
            using (bllStaticData bllStaticData = new bllStaticData(CurrentUser))
            {
                return bllStaticData.getRecords(package);
            }
        }

        /// <summary>
        /// Branch codes wrapped with SerializationWithoutZip, in the same way as getLockInCode.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while getting Branch Code")]
        public Model.Settings.modZipClass GetBranchCode()
        {
            using(bllStaticData bllStaticData = new bllStaticData(CurrentUser))
            {
                return bllBase.SerializationWithoutZip(bllStaticData.GetBranchMasterCode());
            }
        }

        /// <summary>
        /// The branch code here is a plain string parameter, not serialized bytes. The result is
        /// wrapped with SerializationWithoutZip.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while getting Family Code")]
        public Model.Settings.modZipClass GetFamilyCode(string _BranchCode)
        {
            using (bllStaticData bllStaticData = new bllStaticData(CurrentUser))
            {
                return bllBase.SerializationWithoutZip(bllStaticData.GetFamilyMasterCode(_BranchCode));
            }
        }

        /// <summary>
        /// Branch list packed by the static-data bll. Takes no input.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while getting Branches")]
        public Model.Settings.modZipClass GetBranches()
        {
            using (bllStaticData bllStaticData = new bllStaticData(CurrentUser))
            {
                return bllStaticData.GetBranches();
            }
        }

        /// <summary>
        /// Family list packed by the static-data bll. Takes no input.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while getting Branches")]
        public Model.Settings.modZipClass GetFamily()
        {
            using (bllStaticData bllStaticData = new bllStaticData(CurrentUser))
            {
                return bllStaticData.GetFamily();
            }
        }

        /// <summary>
        /// Dispatch modes. Takes no input.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error While getting Dispatch Mode")]
        public Model.Settings.modZipClass getDispatchMode()
        {
            using (bllStaticData bllStaticData = new bllStaticData(CurrentUser))
            {
                return bllStaticData.getDispatchMode();
            }
        }

        /// <summary>
        /// Execution date lock data from the static-data bll. Takes no input.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error While getting Holiday Details for Instruction")]
        public Model.Settings.modZipClass getExecutionDateLock()
        {
            using (bllStaticData bllStaticData = new bllStaticData(CurrentUser))
            {
                return bllStaticData.getExecutionDateLock();
            }
        }

        /// <summary>
        /// Takes a Package and a ReportName enum directly, without deserialization.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error While getting Data")]
        public Model.Settings.modZipClass getUDSClients(Model.Package vPackage, Model.Settings.ReportName vReportName)
        {
            using (bllStaticData bllStaticData = new bllStaticData(CurrentUser))
            {
                return bllStaticData.getUDSClients(vPackage, vReportName);
            }
        }
        #region User Config
        /// <summary>
        /// Stores a modUserConfig and returns nothing to the client.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while Inserting User Config")]
        public void UserConfig(byte[] UserConfig)
        {
            using (bllLogin bllLogin = new bllLogin(CurrentUser))
            {
                Model.User.modUserConfig _UserConfig = (Model.User.modUserConfig)Serialization.Server.Deserialize(UserConfig);
                bllLogin.UserConfig(_UserConfig);
            }
        }

        /// <summary>
        /// Returns the user configuration held for the current user.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while getting User Config")]
        public Model.Settings.modZipClass getUserConfigDetails()
        {
            using (bllLogin bllLogin = new bllLogin(CurrentUser))
            {
                return bllLogin.getUserConfigDetails();
            }
        }
        #endregion User Config
        #endregion Static Data

        #region SignatureRetrieval
        /// <summary>
        /// Signature lookup for an account and an instruction identifier, both serialized strings.
        /// The local named bllHelper hides the type name only inside this using block.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("No signature Detail Found")]
        public Model.Settings.modZipClass getSignature(byte[] ClientBOID, byte[] InstructionID)
        {
            using (bllHelper bllHelper = new bllHelper(CurrentUser))
            {
                string _ClientBOID = (string)Serialization.Server.Deserialize(ClientBOID);
                string _InstructionID = (string)Serialization.Server.Deserialize(InstructionID);
                return bllHelper.GetSignature(_ClientBOID, _InstructionID);
            }
        }

        /// <summary>
        /// Blocks until a scan finishes, then returns the scanned image. The loop re-reads
        /// UserScan._ScanStatus for this login without pausing until the value is Done or
        /// WindowClosed, and sets it to Remove in either case. The call does not return until one
        /// of those two values is written somewhere else.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("No signature Detail Found")]
        public Model.Settings.modZipClass getScanSignature(string vFileName)
        {
            while (true)
            {
                // Reads through oCurrentUser directly, skipping the CurrentUser null check. The
                // constructor has already stored a non-null user by this point, or it would have
                // thrown.
                if ((string)UserScan._ScanStatus[oCurrentUser.LoginName] == "Done")
                {
                    UserScan._ScanStatus[oCurrentUser.LoginName] = "Remove";
                    break;
                }
                else if ((string)UserScan._ScanStatus[oCurrentUser.LoginName] == "WindowClosed")
                {
                    UserScan._ScanStatus[oCurrentUser.LoginName] = "Remove";
                    break;
                }
                // continue only restarts the check; nothing waits between reads.
                continue;

            }
            // Stays null when no file is found.
            byte[] imageBytes =null;

            // Path.GetFileName drops any directory part of vFileName, so only the server's temp
            // folder is searched. For example, scans\a.jpg is looked for as a.jpg under
            // GetTempPath, which ends with a separator, so plain concatenation forms the path.
            if(File.Exists(Path.GetTempPath() + Path.GetFileName(vFileName)))
                imageBytes = File.ReadAllBytes(Path.GetTempPath() + Path.GetFileName(vFileName));
            // If the file was missing, a null array is passed on as is. Otherwise the bytes are
            // converted to JPEG by UserScan.ConvertImageToByteArray and then packed by
            // bllBase.ZipWithSerialization.
            return bllBase.ZipWithSerialization(UserScan.ConvertImageToByteArray(imageBytes, ImageFormat.Jpeg));
        }

        #endregion SignatureRetrieval

        #region bouppose scan signature details
        /// <summary>
        /// Clients whose signature scan is pending. Takes no input.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error in Client Scanned signture Detail")]
        public Model.Settings.modZipClass getPendingSigntureClients()
        {
            using (bllBoSignatureScan scanbo = new bllBoSignatureScan(CurrentUser))
            {
                return scanbo.getPendingSigntureClients();
            }
        }

        /// <summary>
        /// Saves the scanned data described by a Model.Helper.modScanControl through
        /// bllSaveScannedDocuments, a different bll from the pending-list read above.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("No signature Detail Found")]
        public string SetClientSignature(byte[] vScanControl)
        {
            using (bllSaveScannedDocuments bllSaveScannedDocuments = new bllSaveScannedDocuments(CurrentUser))
            {
                Model.Helper.modScanControl _vScanControl = (Model.Helper.modScanControl)Serialization.Server.Deserialize(vScanControl);
                return bllSaveScannedDocuments.SetClientSignature(_vScanControl);
            }
        }
        #endregion

        #region ReScan Signature Details
        /// <summary>
        /// Details for rescanning one client, keyed by a serialized client identifier.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error in Client Scanned signture Detail")]
        public Model.Settings.modZipClass getReScanClientDetails(byte[] vClientID)
        {
            using (bllBoSignatureScan scanbo = new bllBoSignatureScan(CurrentUser))
            {
                string _vClientID = (string)Serialization.Server.Deserialize(vClientID);
                return scanbo.getReScanClientDetails(_vClientID);
            }
        }
        #endregion

        #region Document Received


        /// <summary>
        /// Documents received for one account and one selected holder, both serialized strings.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error While getting Charges Master")]
        public Model.Settings.modZipClass getDocumentReceived(byte[] vBoid, byte[] vSelectedHolder)
        {
            using (bllDocumentReceived bllDocumentReceived = new bllDocumentReceived(CurrentUser))
            {
                string _BOID = (string)Serialization.Server.Deserialize(vBoid);
                string _SelectedHolder = (string)Serialization.Server.Deserialize(vSelectedHolder);
                return bllDocumentReceived.getDocumentReceived(_BOID, _SelectedHolder);
            }
        }

        /// <summary>
        /// Saves a modDocumentReceived and returns the outcome text.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error While saving Charges Master")]
        public string setDocumentReceived(byte[] vDocumentReceived)
        {
            using (bllDocumentReceived bllDocumentReceived = new bllDocumentReceived(CurrentUser))
            {
                Model.Masters.SetupAccounts.BoAccounts.modDocumentReceived _DocumentReceived = (Model.Masters.SetupAccounts.BoAccounts.modDocumentReceived)Serialization.Server.Deserialize(vDocumentReceived);
                return bllDocumentReceived.setDocumentReceived(_DocumentReceived);
            }
        }
        #endregion

        #region VerifyRejectInstruction
        /// <summary>
        /// The instruction filter is serialized, while entryMethod is a plain int; both go to
        /// GetVerifyInstruction.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error While getting Verify Instruction")]
        public Model.Settings.modZipClass GetVerify(byte[] modVerifyInstruction, int entryMethod)
        {
            using (bllVerifyInstruction bllVerifyInstruction = new bllVerifyInstruction(CurrentUser))
            {
                Model.Transactions.modVerifyInstruction _modVerifyInstruction = (Model.Transactions.modVerifyInstruction)Serialization.Server.Deserialize(modVerifyInstruction);

                return bllVerifyInstruction.GetVerifyInstruction(_modVerifyInstruction, entryMethod);
            }
        }

        /// <summary>
        /// Same inputs as GetVerify, routed to bllRejectInstruction instead.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error While getting Reject Instruction")]
        public Model.Settings.modZipClass GetReject(byte[] modVerifyInstruction, int entryMethod)
        {
            using (bllRejectInstruction bllRejectInstruction = new bllRejectInstruction(CurrentUser))
            {
                Model.Transactions.modVerifyInstruction _modVerifyInstruction = (Model.Transactions.modVerifyInstruction)Serialization.Server.Deserialize(modVerifyInstruction);

                return bllRejectInstruction.GetRejectInstruction(_modVerifyInstruction, entryMethod);
            }
        }

        /// <summary>
        /// Verification outcome text for one serialized modVerifyInstruction.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error while getting Verify Instruction")]
        public string GetVInstructionResult(byte[] modVerifyInstruction)
        {
            using (bllVerifyInstruction bllVerifyInstruction = new bllVerifyInstruction(CurrentUser))
            {
                Model.Transactions.modVerifyInstruction _modVerifyInstruction = (Model.Transactions.modVerifyInstruction)Serialization.Server.Deserialize(modVerifyInstruction);
                return bllVerifyInstruction.GetVInstructionResult(_modVerifyInstruction);
            }
        }

        /// <summary>
        /// Rejection outcome text, with the same input type as the verify result above.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error while getting Reject Instruction")]
        public string GetRejInstructionResult(byte[] modVerifyInstruction)
        {
            using (bllRejectInstruction bllRejectInstruction = new bllRejectInstruction(CurrentUser))
            {
                Model.Transactions.modVerifyInstruction _modVerifyInstruction = (Model.Transactions.modVerifyInstruction)Serialization.Server.Deserialize(modVerifyInstruction);
                return bllRejectInstruction.GetRejInstructionResult(_modVerifyInstruction);
            }
        }

        /// <summary>
        /// Holding for one account and one ISIN, both serialized strings, read through the
        /// verify-instruction bll.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error while getting Verify Instruction")]
        public Model.Settings.modZipClass GetHolding(byte[] ClientBOID, byte[] isincode)
        {
            using (bllVerifyInstruction bllVerifyInstruction = new bllVerifyInstruction(CurrentUser))
            {
                string _ClientBOID= (string)Serialization.Server.Deserialize(ClientBOID);
                string _isincode= (string)Serialization.Server.Deserialize(isincode);
                return bllVerifyInstruction.GetHoldingDetails(_ClientBOID, _isincode);
            }
        }
        #endregion

        #region UnverifyReverifyInstruction
        /// <summary>
        /// Unverify candidates for a serialized modVerifyInstruction, read through
        /// bllUnVerifyTransaction.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting UnVerify Instruction")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public Model.Settings.modZipClass GetUnVerify(byte[] modVerifyInstruction)
        {
            using (bllUnVerifyTransaction unVerifyTransaction = new bllUnVerifyTransaction(CurrentUser))
            {
                Model.Transactions.modVerifyInstruction _modVerifyInstruction = (Model.Transactions.modVerifyInstruction)Serialization.Server.Deserialize(modVerifyInstruction);
                return unVerifyTransaction.GetUnVerifyInstruction(_modVerifyInstruction);
            }
        }

        /// <summary>
        /// Calls UnVInstructionResult, whose name differs from this operation's, and returns its
        /// text.
        /// </summary>
        [Model.Settings.ErrorHelper("Error while getting Unverify Result")]
        [OperationContract]
        [FaultContract(typeof(Model.modException))]
        public string GetUnVInstructionResult(byte[] modVerifyInstruction)
        {
            using (bllUnVerifyTransaction unVerifyTransaction = new bllUnVerifyTransaction(CurrentUser))
            {
                Model.Transactions.modVerifyInstruction _modVerifyInstruction = (Model.Transactions.modVerifyInstruction)Serialization.Server.Deserialize(modVerifyInstruction);
                return unVerifyTransaction.UnVInstructionResult(_modVerifyInstruction);
            }
        }

        /// <summary>
        /// Reverify candidates for the same instruction filter type.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while getting ReVerify Instruction")]
        public Model.Settings.modZipClass GetReVerify(byte[] modVerifyInstruction)
        {
            using (bllReVerifyInstruction reVerifyInstruction = new bllReVerifyInstruction(CurrentUser))
            {
                Model.Transactions.modVerifyInstruction _modVerifyInstruction = (Model.Transactions.modVerifyInstruction)Serialization.Server.Deserialize(modVerifyInstruction);

                return reVerifyInstruction.GetReVerifyInstruction(_modVerifyInstruction);
            }
        }

        /// <summary>
        /// Calls GetReInstructionResult and returns its text.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error while getting ReVerify Result")]
        public string GetReVInstructionResult(byte[] modVerifyInstruction)
        {
            using (bllReVerifyInstruction reVerifyInstruction = new bllReVerifyInstruction(CurrentUser))
            {
                Model.Transactions.modVerifyInstruction _modVerifyInstruction = (Model.Transactions.modVerifyInstruction)Serialization.Server.Deserialize(modVerifyInstruction);
                return reVerifyInstruction.GetReInstructionResult(_modVerifyInstruction);
            }
        }
        #endregion

        #region Gridlayout Configuration
        /// <summary>
        /// The layout key is a serialized string. The bll object receives CurrentUser twice: in its
        /// constructor and as an argument to GetUserAllLayoutConfig.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error While Getting User Layout Configrations")]
        public Model.Settings.modZipClass GetUserDefaultLayoutConfig(byte[] vKey)
        {
            using (GridControlLayoutBLL gridControlLayoutBLL = new GridControlLayoutBLL(CurrentUser))
            {
                string _vKey = (string)Serialization.Server.Deserialize(vKey);
                return gridControlLayoutBLL.GetUserAllLayoutConfig(_vKey, CurrentUser);
            }
        }

        /// <summary>
        /// The second argument, vUact, is deserialized to text and passed with the layout to
        /// OperateLayoutConfig, which acts on it.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error While Updating User Layout Configrations")]
        public string UpdateUserLayoutConfig(byte[] vGridControlLayout,byte[] vUact)
        {
            using (GridControlLayoutBLL gridControlLayoutBLL = new GridControlLayoutBLL(CurrentUser))
            {
                Model.GridControlLayoutSC _GridControlLayout = (Model.GridControlLayoutSC)Serialization.Server.Deserialize(vGridControlLayout);
                string _Uact = (string)Serialization.Server.Deserialize(vUact);
                return gridControlLayoutBLL.OperateLayoutConfig(_GridControlLayout, _Uact, CurrentUser);
            }
        }

        /// <summary>
        /// Returns raw bytes instead of a package, so the caller decodes them itself.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error While Getting User Layout Configrations")]
        public byte[] GetUserLayoutConfig(byte[] vGridControlLayout)
        {
            using (GridControlLayoutBLL gridControlLayoutBLL = new GridControlLayoutBLL(CurrentUser))
            {
                Model.GridControlLayoutSC _GridControlLayout = (Model.GridControlLayoutSC)Serialization.Server.Deserialize(vGridControlLayout);
                return gridControlLayoutBLL.GetUserLayoutConfig(_GridControlLayout, CurrentUser);
            }
        }
        /// <summary>
        /// Raw bytes for the default layout of one key, as returned by LoadDefaultLayout.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error While Getting User Default Configrations")]
        public byte[] LoadDefaultLayout(byte[] vKey)
        {
            using (GridControlLayoutBLL gridControlLayoutBLL = new GridControlLayoutBLL(CurrentUser))
            {
                string _Key = (string)Serialization.Server.Deserialize(vKey);
                return gridControlLayoutBLL.LoadDefaultLayout(_Key, CurrentUser);
            }
        }

        /// <summary>
        /// Returns nothing. Clears the default layouts for one key and the current user.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error While Clearing User Configrations")]
        public void ClearAllDefaultLayoutConfig(byte[] vKey)
        {
            using (GridControlLayoutBLL gridControlLayoutBLL = new GridControlLayoutBLL(CurrentUser))
            {
                string _Key = (string)Serialization.Server.Deserialize(vKey);
                gridControlLayoutBLL.ClearAllDefaultLayoutConfig(_Key, CurrentUser);
            }
        }
        #endregion

        #region FunctionReference
        /// <summary>
        /// PAN card matches for a PAN number and an account identifier, both serialized strings.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error while getting Client Pancard List")]
        public Model.Settings.modZipClass FillClientPan(byte[] vPanCardNumber,byte[] BOID)
        {
            using (bllHelper bllHelper = new bllHelper(CurrentUser))
            {
                string _vPanCard= (string)Serialization.Server.Deserialize(vPanCardNumber);
                string _BOID= (string)Serialization.Server.Deserialize(BOID);
                return bllHelper.FillClientPanCard(_vPanCard, _BOID);
            }
        }
        #endregion

        #region Session Validation

        /// <summary>
        /// Returns role data for one option name as a package. This method makes no access decision
        /// itself.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("Error while getting User Roles.")]
        public Model.Settings.modZipClass CheckRoleOfUser(byte[] vOptionName)
        {
            using (bllHelper bllHelper = new bllHelper(CurrentUser))
            {
                string _OptionName = (string)Serialization.Server.Deserialize(vOptionName);
                return bllHelper.CheckRoleOfUser(_OptionName);
            }
        }
        #endregion
        #region Private

        /// <summary>
        /// Mails the most recent daily error file once. It searches backwards from the login date
        /// for an existing Error/&lt;date&gt;.txt and compares that path with the one stored in
        /// Error/ErrMailLog.txt. Only when they differ does it send the file and record the new
        /// path.
        /// </summary>
        private void SendErrorMailToSupport()
        {
            // This file holds the full path of the last error file mailed, so later calls do not
            // resend it.
            string errMailLog = AppDomain.CurrentDomain.BaseDirectory + @"Error/ErrMailLog.txt";
            DateTime dt = CurrentUser.LoginTime;
            string lstError = string.Empty;
            string latestError = string.Empty;
            // Steps back one day at a time from the login date. It stops at the first existing
            // file, after ten days, or when the day of the month reaches 1, whichever comes first.
            // A login on day 15 checks days 14 down to 5. A login on day 3 checks days 2 and 1. A
            // login on day 1 checks none, so no file is found.
            for (int i = 1, dbDay = dt.Day; dbDay > 1; dbDay--)
            {
                if (i > 10)
                {
                    break;
                }
                // latestError keeps the last path built even when that file does not exist, which
                // is why existence is tested again below.
                dt = dt.AddDays(-1);
                // The file name is the date formatted as dd-MMM-yyyy, so the month part is an
                // abbreviated name in the server's current culture.
                latestError = AppDomain.CurrentDomain.BaseDirectory + @"Error/" + dt.ToString("dd-MMM-yyyy") + @".txt";
                if (File.Exists(latestError))
                {
                    break;
                }
                i++;
            }

            if (File.Exists(errMailLog))
                lstError = File.ReadAllText(errMailLog);

            // Equal paths mean this file was already mailed. Returning here skips the SMTP setup
            // entirely.
            if (lstError == latestError)
                return;

            if (File.Exists(latestError))
            {
                SmtpClient oSmtpClient = new SmtpClient();
                // SmtpClient's parameterless constructor takes its host from the application's
                // mail configuration. With no host configured, the method returns without sending
                // or recording anything.
                if (string.IsNullOrWhiteSpace(oSmtpClient.Host))
                    return;

                Model.Helper.modEmailSender _oEmailSender = new Model.Helper.modEmailSender();
                // Recipients come from the SupportList and ProgrammersList settings, and the
                // client name in the body from ClientName.
                _oEmailSender.CTO = Convert.ToString(ConfigurationManager.AppSettings["SupportList"]);
                _oEmailSender.CCC = Convert.ToString(ConfigurationManager.AppSettings["ProgrammersList"]);
                _oEmailSender.CSUBJECT = "SELVOTEC Error File";
                _oEmailSender.CMESSAGE = "To All,<br><br>";
                _oEmailSender.CMESSAGE += "Please find Attached Error File of " + Convert.ToString(ConfigurationManager.AppSettings["ClientName"]) + ".<br>";
                _oEmailSender.CMESSAGE += Environment.NewLine;
                _oEmailSender.CMESSAGE += "Thanks & Regards<br><br>";
                _oEmailSender.CMESSAGE += " <br>";
                _oEmailSender.CMESSAGE += "Support Team.";
                // Attaches the error file by its path.
                _oEmailSender.CATTACHEMENT = latestError;
                bllSendMail oMail = new bllSendMail(CurrentUser);
                // Once this call returns, the next line records latestError, so the next call's
                // comparison matches and skips the mail.
                oMail.setSendMailAsync(_oEmailSender);
                File.WriteAllText(errMailLog, latestError);
            }
        }
        #endregion Private

        #region ClientMail
        /// <summary>
        /// Email address for one account identifier, returned as a plain string.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while getting Email ID")]
        public string getemaiID(byte[] vBOID)
        {
            using (bllStaticData bllStaticData = new bllStaticData(CurrentUser))
            {
                string _BOID = (string)Serialization.Server.Deserialize(vBOID);
                return bllStaticData.getEmailID(_BOID);
            }
        }
        #endregion
        /// <summary>
        /// Records a menu hit from a level name, a menu name and a login name, all serialized
        /// strings supplied by the client. The login name is not taken from CurrentUser.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("Error while saving Daily hit reports")]
        public void InsertDailyHits(byte[] vcLevelName,byte[] vcMenuName,byte[] vcLoginName)
        {
            using (bllDailyHitReports bllDailyHitReports = new bllDailyHitReports(CurrentUser))
            {
                string _cLevelName = (string)Serialization.Server.Deserialize(vcLevelName);
                string _cMenuName = (string)Serialization.Server.Deserialize(vcMenuName);
                string _cLoginName = (string)Serialization.Server.Deserialize(vcLoginName);
                bllDailyHitReports.InsertDailyHits(_cLevelName, _cMenuName, _cLoginName);
            }
        }

        #region Master List
        /// <summary>
        /// The capacity argument is a serialized string, passed to bllImportFiles.gettetingRecords.
        /// </summary>
        [FaultContract(typeof(Model.modException)),
        OperationContract,
        Model.Settings.ErrorHelper("dasdadsadasdsa")]
        public Model.Settings.modZipClass gettetingRecords(byte[] capacity)
        {
            using (bllImportFiles bll = new bllImportFiles(CurrentUser))
            {
                string _capacity = (string)Serialization.Server.Deserialize(capacity);

                return bll.gettetingRecords(_capacity);
            }
        }
        #endregion

        #region SlipBook
        /// <summary>
        /// Same input as gettetingRecords, routed to gettetingRecords1.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Model.modException)),
        Model.Settings.ErrorHelper("dasdadsadasdsa")]
        public Model.Settings.modZipClass gettetingRecords1(byte[]  capacity)
        {
            using (bllImportFiles bll = new bllImportFiles(CurrentUser))
            {

                 string _capacity = (string)Serialization.Server.Deserialize(capacity);

              return bll.gettetingRecords1(_capacity);
            }
        }

        #endregion x SlipBook
        private static Random RandomNumber = new Random();
        /// <summary>
        /// Read by getSinatureDetail. It starts false on every per-call instance.
        /// </summary>
        bool _IsShowBranchSignature = false;
        string p_ErrorMesg = string.Empty;
        /// <summary>
        /// Backing field for CurrentUser. It stays null until the constructor assigns the user.
        /// </summary>
        private Model.User.modUsers oCurrentUser = null;

    }
}

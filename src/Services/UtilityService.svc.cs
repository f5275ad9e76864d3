/*
 * Runs per-call WCF operations for company setup, user rights, imports, audit trails, charges and
 * messaging, and hands each one to a single business-layer object built around the calling user.
 * The constructor runs once per request. It loads the user, stores it in bllHelper._User and sets
 * DataString on it from configuration, so every operation starts with a prepared user. Many
 * operations receive byte arrays that Serialization.Server.Deserialize turns back into objects,
 * checked by a cast. The rest take typed parameters that WCF decodes itself. Results from the
 * business layer are returned to the client unchanged.
 */
using BusinessLogicLayer;
using BusinessLogicLayer.Utility;
using BusinessLogicLayer.Utility.Addon;
using BusinessLogicLayer.Utility.Audit_Trails;
using BusinessLogicLayer.Utility.Ld_Demat;
using Model;
using Model.Settings;
using Model.Transactions;
using Model.User;
using Model.Utility;
using Model.Utility.Addon;
using Model.Utility.AuditTrail;
using Serialization;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Activation;

namespace CYLEDOR.Web.Services
{
    /// <summary>
    /// With PerCall, WCF builds a new instance and reruns the constructor for every incoming
    /// message, so no field here carries over between calls. Allowed compatibility lets the service
    /// run whether or not the host turns on ASP.NET compatibility mode. The empty contract
    /// namespace is the XML namespace that client proxies were generated against, so changing it
    /// would change every operation's message shape.
    /// </summary>
    [SilverlightFaultBehavior]
    [ServiceContract(Namespace = "")]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class UtilityService
    {
        /// <summary>
        /// Holds the calling user for this one request. Some operations read this field directly
        /// and others read the _CurrentUser property. Both give the same object once construction
        /// has finished, because the constructor's last step reads through the throwing getter and
        /// would have aborted the request if the user were null.
        /// </summary>
        private modUsers CurrentUser = null;

        /// <summary>
        /// Wraps the field so that a missing user fails loudly at first read instead of reaching a
        /// business object as null. The setter does no check, so the null check happens only when
        /// the value is read.
        /// </summary>
        private modUsers _CurrentUser
        {
            get
            {
                // The constructor reads this getter, so a null user throws here during
                // construction and no operation body ever runs for that request.
                if (CurrentUser == null) throw new Exception("No User Tokens");
                return CurrentUser;
            }
            set
            {
                // Accepts null without complaint; the only place the value is validated is the
                // getter above.
                CurrentUser = value;
            }
        }

        /// <summary>
        /// Prepares the request's user in a fixed order: fetch it, store it in bllHelper._User,
        /// then set its DataString. The fetch must come first because both later steps use the
        /// object it returns, and the last step is also what confirms the user exists.
        /// </summary>
        public UtilityService()
        {
            // Assigned through the property setter, which does not test for null, so a missing
            // user is not detected on this line.
            _CurrentUser = AppUser.GetUserObj();
            // Set through the type name bllHelper, so this member is static and shared by all
            // instances and all concurrent requests; each new request overwrites it with its own
            // user. The field is read here, so the value is stored before the null check on the
            // next step runs.
            bllHelper._User = CurrentUser;
            // Reading _CurrentUser here is the first point where a null user makes the call throw.
            // DataString is taken from the DataString entry in the application's configuration and
            // is read again for every request, because a new instance is built per call.
            _CurrentUser.DataString = Convert.ToString(ConfigurationManager.AppSettings["DataString"]);
        }

        #region company setup
        /// <summary>
        /// Takes no input; the list depends only on the current user the business object is built
        /// with.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Company list")]
        public modZipClass getCompanyList()
        {
            // A return inside a using block still disposes the object after the return value has
            // been computed, so the modZipClass is complete before bllCreateCompany is disposed.
            using (bllCreateCompany _bllCreateCompany = new bllCreateCompany(_CurrentUser))
            {
                return _bllCreateCompany.getCompanyList();
            }
        }

        /// <summary>
        /// The company arrives as a byte array rather than a typed parameter, so WCF only moves
        /// bytes and this method rebuilds the object itself.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while inserting company records")]
        public string InsertCompany(byte[] company)
        {
            using (bllCreateCompany _bllCreateCompany = new bllCreateCompany(_CurrentUser))
            {
                // The explicit cast throws InvalidCastException if the payload holds any other
                // type. A mismatched client therefore fails here, before InsertCompany runs.
                modCreateCompany _modCompany = (modCreateCompany)Serialization.Server.Deserialize(company);
                return _bllCreateCompany.InsertCompany(_modCompany);
            }
        }
        #endregion

        #region Financial setup
        /// <summary>
        /// The financial-year list is built from the user alone; there are no parameters to
        /// validate.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting financial list")]
        public modZipClass getFinancialList()
        {
            using (bllCreateFinancialYear _bllCreateFinancialYear = new bllCreateFinancialYear(_CurrentUser))
            {
                return _bllCreateFinancialYear.getFinancialList();
            }
        }

        /// <summary>
        /// Follows the same path as InsertCompany: deserialize, cast strictly, insert, and return
        /// the business layer's string.
        /// </summary>
        [FaultContract(typeof(modException))]
        [OperationContract]
        [ErrorHelper("Error while Inserting Financial year")]
        public string InsertFinancialYear(byte[] FinancialYear)
        {
            using (bllCreateFinancialYear _bllCreateFinancialYear = new bllCreateFinancialYear(_CurrentUser))
            {
                // Like the other explicit casts, this rejects a payload of any other type with an
                // exception, so InsertFinancialYear never receives a wrong type.
                modCreateFinancialYear _financial
                    = (modCreateFinancialYear)Serialization.Server.Deserialize(FinancialYear);
                return _bllCreateFinancialYear.InsertFinancialYear(_financial);
            }
        }
        #endregion

        #region company Parameter

        /// <summary>
        /// Reads the stored parameter set inside a using block, so the business object is disposed
        /// once the result has been produced.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting company parameter records")]
        public modZipClass getCompanyParameter()
        {
            using (bllCompanyParameter _bllCompanyParameter = new bllCompanyParameter(_CurrentUser))
            {
                return _bllCompanyParameter.getCompanyParameter();
            }
        }

        /// <summary>
        /// The operation is named Update, but its error text says inserting; both words describe
        /// the same call to UpdateCompanyParameter.
        /// </summary>
        [ErrorHelper("Error while Inserting company parameter")]
        [OperationContract]
        [FaultContract(typeof(modException))]
        public string UpdateCompanyParameter(byte[] companyParameter)
        {
            using (bllCompanyParameter _bllCompanyParameter = new bllCompanyParameter(_CurrentUser))
            {
                // The payload must be exactly a modCompanyParameter; a different type fails the
                // cast before any update is attempted.
                modCompanyParameter _modCompanyParameter
                   = (modCompanyParameter)Serialization.Server.Deserialize(companyParameter);
                return _bllCompanyParameter.UpdateCompanyParameter(_modCompanyParameter);
            }
        }
        #endregion

        #region report setup

        /// <summary>
        /// Takes no arguments and returns whatever notes bllReportNotes reads for the current user.
        /// </summary>
        [ErrorHelper("Error while getting report notes")]
        [OperationContract]
        [FaultContract(typeof(modException))]
        public modZipClass getReportsNotes()
        {
            using (bllReportNotes _bllReportNotes = new bllReportNotes(_CurrentUser))
            {
                return _bllReportNotes.getReportsNotes();
            }
        }

        /// <summary>
        /// Sends the whole set of notes in one payload, so all the notes reach the business layer
        /// together in a single call.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while updating report notes")]
        public string UpdateReportNotes(byte[] ReportNotes)
        {
            using (bllReportNotes _bllReportNotes = new bllReportNotes(_CurrentUser))
            {
                // The cast requires the payload to be a List<modReportNotes>. An array or another
                // collection of the same items fails the cast even though it holds the same data.
                List<modReportNotes> _modReportNotes = (List<modReportNotes>)Serialization.Server.Deserialize(ReportNotes);
                return _bllReportNotes.UpdateReportNotes(_modReportNotes);
            }
        }
        #endregion

        #region Change Password

        /// <summary>
        /// The operation is void, so the client gets no result. A successful change is seen only as
        /// the call finishing without an exception.
        /// </summary>
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while updating report notes")]
        [OperationContract]
        public void ChangePassword(byte[] password)
        {
            using (bllChangePassword mobjbllChangePassword = new bllChangePassword(_CurrentUser))
            {
                // The new password travels as a serialized string, and the cast rejects anything
                // else before the business layer is called.
                string _password = (string)Serialization.Server.Deserialize(password);
                mobjbllChangePassword.ChangePassword(_password);
            }
        }
        #endregion

        #region License

        /// <summary>
        /// Mixes two encodings. The identifier is deserialized into a string, but the license blob
        /// is passed on as raw bytes that this layer never inspects. The int result comes straight
        /// from UpdateLicense.
        /// </summary>
        [OperationContract]
        [ErrorHelper("Error while updating License")]
        [FaultContract(typeof(modException))]
        public int UpdateLicense(byte[] vDPID, byte[] licBLOB)
        {
            using (bllLicenseApp mbllLicenseApp = new bllLicenseApp(_CurrentUser))
            {
                string _vDPID = (string)Serialization.Server.Deserialize(vDPID);
                // licBLOB is handed over as received, so its format is entirely up to
                // bllLicenseApp.
                return mbllLicenseApp.UpdateLicense(_vDPID, licBLOB);
            }
        }
        #endregion

        #region User and Menu Rights Allocation

        #region Create Users

        /// <summary>
        /// Loads the initial data for the create-user screen, using the user name sent in
        /// serialized form.
        /// </summary>
        [OperationContract]
        [ErrorHelper("Error while getting records")]
        [FaultContract(typeof(modException))]
        public modZipClass getRecordsOnLoaded(byte[] vUser)
        {
            using (bllCreateUser mbllCreateUser = new bllCreateUser(_CurrentUser))
            {
                string _vUser = (string)Serialization.Server.Deserialize(vUser);
                return mbllCreateUser.getRecordsOnLoaded(_vUser);
            }
        }

        /// <summary>
        /// The error text mentions the menu list, but this calls getUserRecords for the named user.
        /// </summary>
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting menu List")]
        [OperationContract]
        public modZipClass getUserRecords(byte[] userName)
        {
            using (bllCreateUser mbllCreateUser = new bllCreateUser(_CurrentUser))
            {
                string _username = (string)Serialization.Server.Deserialize(userName);
                return mbllCreateUser.getUserRecords(_username);
            }
        }

        /// <summary>
        /// Saves a user and that user's menu rights in one call, so both payloads must arrive
        /// together.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Insert/Update user")]
        public string InsertUpdateUser(byte[] modCreateUser, byte[] modMenu)
        {
            using (bllCreateUser mbllCreateUser = new bllCreateUser(_CurrentUser))
            {
                // Uses as instead of a cast. A payload of another type gives null rather than an
                // exception, so InsertUpdateUser can receive null here.
                modCreateUser _modCreateUser
                = Serialization.Server.Deserialize(modCreateUser) as modCreateUser;

                // The menu is also converted with as, so either argument can reach the business
                // layer as null without this method throwing.
                modMenu _modMenu
                    = Serialization.Server.Deserialize(modMenu) as modMenu;

                return mbllCreateUser.InsertUpdateUser(_modCreateUser, _modMenu);
            }
        }

        /// <summary>
        /// Uses the same business object as InsertUpdateUser but sends only the menu. Here the
        /// conversion is a strict cast, so a wrong payload throws instead of becoming null.
        /// </summary>
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Insert/Update user")]
        [OperationContract]
        public string InsertUpdateMenu(byte[] vmodMenu)
        {
            using (bllCreateUser mbllCreateUser = new bllCreateUser(_CurrentUser))
            {
                modMenu _modMenu
                   = (modMenu)Serialization.Server.Deserialize(vmodMenu);

                return mbllCreateUser.InsertUpdateMenu(_modMenu);
            }
        }

        /// <summary>
        /// The default value of IsForProfile helps only C# code that calls this method directly.
        /// Over WCF the flag is read from the message, and a missing value arrives as false.
        /// </summary>
        [OperationContract]
        [ErrorHelper("Error while Insert/Update user")]
        [FaultContract(typeof(modException))]
        public modZipClass getMenubyUser(byte[] userName, bool IsForProfile = false)
        {
            using (bllCreateUser mbllCreateUser = new bllCreateUser(_CurrentUser))
            {
                string _username = (string)Serialization.Server.Deserialize(userName);
                return mbllCreateUser.getMenubyUser(_username, IsForProfile);
            }
        }

        /// <summary>
        /// Takes no input and lists users through bllCreateUser, inside a using block like its
        /// neighbours.
        /// </summary>
        [FaultContract(typeof(modException))]
        [OperationContract]
        [ErrorHelper("Error getting User Records")]
        public modZipClass getUser()
        {
            using (bllCreateUser mbllCreateUser = new bllCreateUser(_CurrentUser))
            {
                return mbllCreateUser.getUser();
            }
        }
        #endregion

        #region User or Menu Rights Allocation Multi Cast

        /// <summary>
        /// The multi-cast version of getRecordsOnLoaded, backed by bllMultiCastMenu. The two names
        /// must stay different because operation names within one WCF contract must be unique.
        /// </summary>
        [FaultContract(typeof(modException))]
        [OperationContract]
        [ErrorHelper("Error while getting records")]
        public modZipClass getRecordsOnLoad(byte[] vUser)
        {
            using (bllMultiCastMenu mbllMultiCastMenu = new bllMultiCastMenu(_CurrentUser))
            {
                string _vUser = (string)Serialization.Server.Deserialize(vUser);
                return mbllMultiCastMenu.getRecordsOnLoad(_vUser);
            }
        }

        /// <summary>
        /// Differs from getUserRecords only by its final letter and its business class, so renaming
        /// either one changes the contract the client calls.
        /// </summary>
        [FaultContract(typeof(modException))]
        [OperationContract]
        [ErrorHelper("Error while getting menu List")]
        public modZipClass getUserRecord(byte[] userName)
        {
            using (bllMultiCastMenu mbllMultiCastMenu = new bllMultiCastMenu(_CurrentUser))
            {
                string _username = (string)Serialization.Server.Deserialize(userName);
                return mbllMultiCastMenu.getUserRecord(_username);
            }
        }

        /// <summary>
        /// Mirrors InsertUpdateUser, but the first payload is a modMultiCastMenu rather than a
        /// modCreateUser.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Insert/Update user")]
        public string InsertUpdateUserDetails(byte[] modCreateUser, byte[] modMenu)
        {
            using (bllMultiCastMenu mbllMultiCastMenu = new bllMultiCastMenu(_CurrentUser))
            {
                // Converted with as, so a wrong payload type reaches InsertUpdateUserDetails as
                // null instead of throwing here.
                modMultiCastMenu _modCreateUser
                = Serialization.Server.Deserialize(modCreateUser) as modMultiCastMenu;

                modMenu _modMenu
                    = Serialization.Server.Deserialize(modMenu) as modMenu;

                return mbllMultiCastMenu.InsertUpdateUserDetails(_modCreateUser, _modMenu);
            }
        }

        /// <summary>
        /// Sends only the menu. The strict cast throws on any payload that is not a modMenu.
        /// </summary>
        [ErrorHelper("Error while Insert/Update user")]
        [FaultContract(typeof(modException))]
        [OperationContract]
        public string InsertUpdateMenuDetails(byte[] vmodMenu)
        {
            using (bllMultiCastMenu mbllMultiCastMenu = new bllMultiCastMenu(_CurrentUser))
            {
                modMenu _modMenu
                   = (modMenu)Serialization.Server.Deserialize(vmodMenu);

                return mbllMultiCastMenu.InsertUpdateMenuDetails(_modMenu);
            }
        }

        /// <summary>
        /// As in getMenubyUser, the default of IsForProfile matters only to direct C# callers; WCF
        /// clients always supply the value.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Insert/Update user")]
        public modZipClass getMenuByUserDetails(byte[] userName, bool IsForProfile = false)
        {
            using (bllMultiCastMenu mbllMultiCastMenu = new bllMultiCastMenu(_CurrentUser))
            {
                string _username = (string)Serialization.Server.Deserialize(userName);
                return mbllMultiCastMenu.getMenuByUserDetails(_username, IsForProfile);
            }
        }

        /// <summary>
        /// Lists every user detail record for the multi-cast screen and takes no input.
        /// </summary>
        [OperationContract]
        [ErrorHelper("Error getting User Records")]
        [FaultContract(typeof(modException))]
        public modZipClass getAllUserDetail()
        {
            using (bllMultiCastMenu mbllMultiCastMenu = new bllMultiCastMenu(_CurrentUser))
            {
                return mbllMultiCastMenu.getAllUserDetail();
            }
        }
        #endregion

        #endregion

        #region Setup quick launch
        /// <summary>
        /// Replaces the quick-launch set with the list the client sends, deserialized as a
        /// List&lt;modMenu&gt;.
        /// </summary>
        [ErrorHelper("Error while updating Quick Launch")]
        [OperationContract]
        [FaultContract(typeof(modException))]
        public string UpdateQuickLaunchOption(byte[] mQuickLaunchlist)
        {
            // Passes the field CurrentUser rather than the checked property. The two are the same
            // object, because construction would have failed if the user were null.
            using (bllSetupQuickLaunch _bllSetupQuickLaunch = new bllSetupQuickLaunch(CurrentUser))
            {
                List<modMenu> _mQuickLaunchlist
                    = (List<modMenu>)Serialization.Server.Deserialize(mQuickLaunchlist);

                return _bllSetupQuickLaunch.UpdateQuickLaunchOption(_mQuickLaunchlist);
            }
        }
        #endregion

        #region Profile Setup

        /// <summary>
        /// Reads the profile settings without any input, creating the business object from the
        /// field CurrentUser.
        /// </summary>
        [ErrorHelper("Error while getting Profile Setup details")]
        [FaultContract(typeof(modException))]
        [OperationContract]
        public modZipClass getProfileSetup()
        {
            using (bllProfileSetup _bllProfileSetup = new bllProfileSetup(CurrentUser))
            {
                return _bllProfileSetup.getProfileSetup();
            }
        }

        /// <summary>
        /// Saves a profile sent as one serialized modProfileSetup; any other payload type fails the
        /// cast.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Saving Profile Setup details")]
        public string SaveProfileSetup(byte[] vmodProfileSetup)
        {
            using (bllProfileSetup _bllProfileSetup = new bllProfileSetup(CurrentUser))
            {
                modProfileSetup _modProfileSetup
                    = (modProfileSetup)Serialization.Server.Deserialize(vmodProfileSetup);

                return _bllProfileSetup.SaveProfileSetup(_modProfileSetup);
            }
        }
        #endregion

        #region User Branch Security

        /// <summary>
        /// Lists users together with their branch assignments, with no input from the client.
        /// </summary>
        [FaultContract(typeof(modException))]
        [OperationContract]
        [ErrorHelper("Error while getting User Branch Security details")]
        public modZipClass getAllBranchUserDetail()
        {
            using (bllUserBranchSecurity mbllUserBranchSecurity = new bllUserBranchSecurity(CurrentUser))
            {
                return mbllUserBranchSecurity.getAllBranchUserDetail();
            }
        }

        /// <summary>
        /// Takes a serialized user name and returns only the branches assigned to that user.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Assigned Branch of User")]
        public modZipClass getAssignedBranch(byte[] vUserName)
        {
            using (bllUserBranchSecurity mbllUserBranchSecurity = new bllUserBranchSecurity(CurrentUser))
            {
                string _vUserName = (string)Serialization.Server.Deserialize(vUserName);
                return mbllUserBranchSecurity.getAssignedBranch(_vUserName);
            }
        }

        /// <summary>
        /// The whole security record arrives in one payload and is saved by a single business call.
        /// </summary>
        [FaultContract(typeof(modException))]
        [OperationContract]
        [ErrorHelper("Error while Saving User Branch Security details")]
        public string SaveUserBranchSecurity(byte[] vmodUserBranchSecurity)
        {
            using (bllUserBranchSecurity mbllUserBranchSecurity = new bllUserBranchSecurity(CurrentUser))
            {
                modUserBranchSecurity _modUserBranchSecurity
                    = (modUserBranchSecurity)Serialization.Server.Deserialize(vmodUserBranchSecurity);

                return mbllUserBranchSecurity.SaveUserBranchSecurity(_modUserBranchSecurity);
            }
        }
        #endregion

        #region BranchFamily Change

        /// <summary>
        /// Only BOID arrives serialized; package and the two dates are ordinary WCF parameters. The
        /// dates are passed on exactly as received, with no check here on their order.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Records")]
        public modZipClass getBranchFamilyChange(Model.Package package, DateTime vStartDate,
            DateTime vEndDate, byte[] BOID)
        {
            using (bllBranchFamilyChange mbllBranchFamilyChange = new bllBranchFamilyChange(CurrentUser))
            {
                // A BOID payload that does not deserialize to a string throws here, before
                // getRecords runs.
                string _BOID = (string)Serialization.Server.Deserialize(BOID);
                return mbllBranchFamilyChange.getRecords(package, vStartDate, vEndDate, _BOID);
            }
        }

        /// <summary>
        /// Takes two separate payloads, each deserialized to a string. Both casts must succeed
        /// before SetBranchFamily runs.
        /// </summary>
        [ErrorHelper("Error while updating Branch Family Change Records")]
        [OperationContract]
        [FaultContract(typeof(modException))]
        public modZipClass SetBranchFamily(byte[] cFileName, byte[] cAction)
        {
            using (bllBranchFamilyChange mbllBranchFamilyChange = new bllBranchFamilyChange(CurrentUser))
            {
                string _cFileName = (string)Serialization.Server.Deserialize(cFileName);
                string _cAction = (string)Serialization.Server.Deserialize(cAction);
                // The file name and the action are passed in that order, matching the order of the
                // parameters.
                return mbllBranchFamilyChange.SetBranchFamily(_cFileName, _cAction);
            }
        }
        #endregion

        #region ReInitialize Batch Number
        /// <summary>
        /// Every argument is a plain WCF value, so nothing is deserialized here; the instruction
        /// type and date go straight to getBatchNo.
        /// </summary>
        [FaultContract(typeof(modException))]
        [OperationContract]
        [ErrorHelper("Error while getting Batch No.s")]
        public modZipClass getBatchNo(int vInstructionType, DateTime ExecutionDate)
        {
            using (bllReInitializeBatchNumber mbllReInitializeBatchNumber = new bllReInitializeBatchNumber(CurrentUser))
            {
                return mbllReInitializeBatchNumber.getBatchNo(vInstructionType, ExecutionDate);
            }
        }

        /// <summary>
        /// Narrows the lookup to a single batch, using the batch number picked from the getBatchNo
        /// result.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting details")]
        public modZipClass getInstructionDetail(int vInstructionType, DateTime ExecutionDate, int Batchno)
        {
            using (bllReInitializeBatchNumber mbllReInitializeBatchNumber = new bllReInitializeBatchNumber(CurrentUser))
            {
                return mbllReInitializeBatchNumber.getInstructionDetail(vInstructionType, ExecutionDate, Batchno);
            }
        }

        /// <summary>
        /// Passes the same three values used for lookup to SaveBatchReInitial and returns its
        /// string.
        /// </summary>
        [FaultContract(typeof(modException))]
        [OperationContract]
        [ErrorHelper("Error while Saving Batch Reinitialize")]
        public string SaveBatchReInitial(int vInstructionType, DateTime ExecutionDate,
            int Batchno)
        {
            using (bllReInitializeBatchNumber mbllReInitializeBatchNumber = new bllReInitializeBatchNumber(CurrentUser))
            {
                return mbllReInitializeBatchNumber.SaveBatchReInitial(vInstructionType, ExecutionDate, Batchno);
            }
        }
        #endregion

        #region Export Closing Balance To New Year

        /// <summary>
        /// Takes no input. The operation name differs from the business method it calls,
        /// getbllExportClosingDetails, and clients see only the operation name.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Getting Closing Balance Details")]
        public modZipClass getExportDetails()
        {
            using (bllExportClosingBalToNewYear mbllExportClosingBalToNewYear = new bllExportClosingBalToNewYear(CurrentUser))
            {
                return mbllExportClosingBalToNewYear.getbllExportClosingDetails();
            }
        }

        /// <summary>
        /// The new year travels as a serialized string and is passed unchanged to
        /// getAllAccountDetails.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Getting Client Details")]
        public modZipClass getClientDetails(byte[] NewYear)
        {
            using (bllExportClosingBalToNewYear mbllExportClosingBalToNewYear = new bllExportClosingBalToNewYear(CurrentUser))
            {
                // A payload that does not hold a string fails this cast, so the year is never
                // passed on in another type.
                string _NewYear=(string)Serialization.Server.Deserialize(NewYear);
                return mbllExportClosingBalToNewYear.getAllAccountDetails(_NewYear);
            }
        }

        /// <summary>
        /// The whole export request arrives as one modExportClientDetails. saveClosingBal's string
        /// result is returned unchanged.
        /// </summary>
        [FaultContract(typeof(modException))]
        [OperationContract]
        [ErrorHelper("Error while Saving Closing Balance Details To new Year.")]
        public string saveExportClosingBal(byte[] vmodExportClient)
        {
            using (bllExportClosingBalToNewYear mbllExportClosingBalToNewYear = new bllExportClosingBalToNewYear(CurrentUser))
            {
                modExportClientDetails _modExportClientDetails
                    = (modExportClientDetails)Serialization.Server.Deserialize(vmodExportClient);
                return mbllExportClosingBalToNewYear.saveClosingBal(_modExportClientDetails);
            }
        }
        #endregion

        #region LockUnlock

        /// <summary>
        /// Saves the lock or unlock settings sent in one serialized modLockUnlockDataFiles.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Saving Lock Unlock Data Files")]
        public string saveLockUnlockData(byte[] vmodLockUnlock)
        {
            using (bllLockUnlockDataFiles mbllLockUnlockDataFiles = new bllLockUnlockDataFiles(CurrentUser))
            {
                modLockUnlockDataFiles _modLockUnlockDataFiles
                    = (modLockUnlockDataFiles)Serialization.Server.Deserialize(vmodLockUnlock);
                return mbllLockUnlockDataFiles.saveLockUnlockDataFiles(_modLockUnlockDataFiles);
            }
        }

        /// <summary>
        /// Takes no input and returns the dates that bllLockUnlockDataFiles.getdates reads.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Lock Unlock Dates")]
        public modZipClass getLockUnlockDates()
        {
            using (bllLockUnlockDataFiles mbllLockUnlockDataFiles = new bllLockUnlockDataFiles(CurrentUser))
            {
                return mbllLockUnlockDataFiles.getdates();
            }
        }
        #endregion

        #region Bill Deletion
        /// <summary>
        /// To Get Bill Date.
        /// </summary>
        /// <returns>Return Bill Date.</returns>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Fetching Bill Date")]
        public modZipClass getBillDate()
        {
            // Uses the checked property, so this block of bill deletion operations reads the user
            // through the null-checking getter.
            using (bllBillDeletion mbllBillDeletion = new bllBillDeletion(_CurrentUser))
            {
                return mbllBillDeletion.getBillDate();
            }
        }

        /// <summary>
        /// To Get Transaction Date.
        /// </summary>
        /// <returns>Return Transaction Date.</returns>
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Fetching Transaction Date")]
        [OperationContract]
        public modZipClass getTransDate(byte[] vmodBillDeletion)
        {
            // Every operation in this group takes the same modBillDeletion payload type, so one
            // client-side object can drive all the steps.
            using (bllBillDeletion mbllBillDeletion = new bllBillDeletion(_CurrentUser))
            {
                modBillDeletion _modBillDeletion = (modBillDeletion)Serialization.Server.Deserialize(vmodBillDeletion);
                return mbllBillDeletion.getTransDate(_modBillDeletion);
            }
        }

        /// <summary>
        /// To Get Bill No
        /// </summary>
        /// <param name="vmodBillDeletion">Bill Deletion Parameter.</param>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Fetching Bill No")]
        public void getBillNo(byte[] vmodBillDeletion)
        {
            // Returns nothing to the client. Whatever getBillNo produces stays on the server, and
            // the deserialized object is dropped when the call ends.
            using (bllBillDeletion mbllBillDeletion = new bllBillDeletion(_CurrentUser))
            {
                modBillDeletion _modBillDeletion = (modBillDeletion)Serialization.Server.Deserialize(vmodBillDeletion);
                mbllBillDeletion.getBillNo(_modBillDeletion);
            }
        }

        /// <summary>
        /// To Get Client BOID.
        /// </summary>
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Fetching Client ID")]
        [OperationContract]
        public void getClientBOID(byte[] vmodBillDeletion)
        {
            // Also void, so the client only learns whether getClientBOID threw. No data comes
            // back.
            using (bllBillDeletion mbllBillDeletion = new bllBillDeletion(_CurrentUser))
            {
                modBillDeletion _modBillDeletion = (modBillDeletion)Serialization.Server.Deserialize(vmodBillDeletion);
                mbllBillDeletion.getClientBOID(_modBillDeletion);
            }
        }

        /// <summary>
        /// The operation is named getBillClientDetails but calls getClientDetails, so the name the
        /// client sees differs from the business method's name.
        /// </summary>
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Fetching Bill Deletion Details")]
        [OperationContract]
        public modZipClass getBillClientDetails(byte[] vmodBillDeletion)
        {
            using (bllBillDeletion mbllBillDeletion = new bllBillDeletion(_CurrentUser))
            {
                modBillDeletion _modBillDeletion = (modBillDeletion)Serialization.Server.Deserialize(vmodBillDeletion);
                return mbllBillDeletion.getClientDetails(_modBillDeletion);
            }
        }

        /// <summary>
        /// Sends the same payload shape as the lookups and returns the string result of
        /// SetBillProcedure.
        /// </summary>
        [FaultContract(typeof(modException))]
        [OperationContract]
        [ErrorHelper("Error while Saving Bill Deletion Details")]
        public string SetBillProcedure(byte[] vmodBillDeletion)
        {
            using (bllBillDeletion mbllBillDeletion = new bllBillDeletion(_CurrentUser))
            {
                modBillDeletion _modBillDeletion = (modBillDeletion)Serialization.Server.Deserialize(vmodBillDeletion);
                return mbllBillDeletion.SetBillProcedure(_modBillDeletion);
            }
        }
        #endregion

        #region Change Execution Date
        /// <summary>
        /// The parameter type is ChangeExecutionDateparam, and the payload must be exactly that
        /// type for the cast to succeed.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Fetching Change Execution Date Details")]
        public modZipClass getChangeExecutionDate(byte[] vmodChangeExecutionDate)
        {
            using (bllChangeExecutionDate mbllChangeExecutionDate = new bllChangeExecutionDate(_CurrentUser))
            {
                ChangeExecutionDateparam _modChangeExecutionDate = (ChangeExecutionDateparam)Serialization.Server.Deserialize(vmodChangeExecutionDate);
                return mbllChangeExecutionDate.getChangeExecutionDate(_modChangeExecutionDate);
            }
        }

        /// <summary>
        /// Runs the change with the same parameter type used for the lookup, so one client object
        /// serves both calls.
        /// </summary>
        [FaultContract(typeof(modException))]
        [OperationContract]
        [ErrorHelper("Error while Fetching Change Execution Date Details")]
        public string SetProcedure(byte[] vmodChangeExecutionDate)
        {
            using (bllChangeExecutionDate mbllChangeExecutionDate = new bllChangeExecutionDate(_CurrentUser))
            {
                ChangeExecutionDateparam _modChangeExecutionDate = (ChangeExecutionDateparam)Serialization.Server.Deserialize(vmodChangeExecutionDate);
                return mbllChangeExecutionDate.SetProcedure(_modChangeExecutionDate);
            }
        }
        #endregion

        #region Omit Client
        /// <summary>
        /// Uses the field CurrentUser and a strict cast of the OmitClientParam payload.
        /// </summary>
        [FaultContract(typeof(modException))]
        [OperationContract]
        [ErrorHelper("Error While Getting Omit Client Details")]
        public modZipClass getOmitClient(byte[] _OmitClientParam)
        {
            using (bllOmitClient mbllOmitClient = new bllOmitClient(CurrentUser))
            {
                OmitClientParam _param = (OmitClientParam)Serialization.Server.Deserialize(_OmitClientParam);
                return mbllOmitClient.getOmitClient(_param);
            }
        }
        /// <summary>
        /// The error text says saving, but this only reads client names through getClientName.
        /// </summary>
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Saving Change Omit Client Details")]
        [OperationContract]
        public modZipClass getClientName(byte[] _OmitClientParam)
        {
            using (bllOmitClient mbllOmitClient = new bllOmitClient(CurrentUser))
            {
                OmitClientParam _param = (OmitClientParam)Serialization.Server.Deserialize(_OmitClientParam);
                return mbllOmitClient.getClientName(_param);
            }
        }

        /// <summary>
        /// Sends the same OmitClientParam shape as the two lookups and returns setOmitClient's
        /// string.
        /// </summary>
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Saving Change Omit Client Details")]
        [OperationContract]
        public string setOmitClient(byte[] _OmitClientParam)
        {
            using (bllOmitClient mbllOmitClient = new bllOmitClient(CurrentUser))
            {
                OmitClientParam _param = (OmitClientParam)Serialization.Server.Deserialize(_OmitClientParam);
                return mbllOmitClient.setOmitClient(_param);
            }
        }
        #endregion

        #region Unmark Financial Transfer Flag

        /// <summary>
        /// Names the parameter type in full as Model.Utility.Addon.UnmarkFinTransferFlagParam; that
        /// namespace is also imported at the top of the file.
        /// </summary>
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Fetching Unmark Financial Transfer Flag Details")]
        [OperationContract]
        public modZipClass getUnmarkFinTransferFlag(byte[] vUnmarkFinTransferFlagParam)
        {
            using (bllUnmarkFinTransferFlag mbllUnmarkFinTransferFlag = new bllUnmarkFinTransferFlag(_CurrentUser))
            {
                Model.Utility.Addon.UnmarkFinTransferFlagParam _modUnmarkFinTransferFlag = (Model.Utility.Addon.UnmarkFinTransferFlagParam)Serialization.Server.Deserialize(vUnmarkFinTransferFlagParam);
                return mbllUnmarkFinTransferFlag.getUnmarkFinTransferFlag(_modUnmarkFinTransferFlag);
            }
        }

        /// <summary>
        /// Uses the same parameter type as the lookup, and the strict cast rejects any other
        /// payload before setUnmarkFinTransferFlag runs.
        /// </summary>
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Saving Unmark Financial Transfer Flag Details")]
        [OperationContract]
        public string setUnmarkFinTransferFlag(byte[] vUnmarkFinTransferFlagParam)
        {
            using (bllUnmarkFinTransferFlag mbllUnmarkFinTransferFlag = new bllUnmarkFinTransferFlag(_CurrentUser))
            {
                Model.Utility.Addon.UnmarkFinTransferFlagParam _modUnmarkFinTransferFlag = (Model.Utility.Addon.UnmarkFinTransferFlagParam)Serialization.Server.Deserialize(vUnmarkFinTransferFlagParam);
                return mbllUnmarkFinTransferFlag.setUnmarkFinTransferFlag(_modUnmarkFinTransferFlag);
            }
        }
        #endregion

        #region Import Debit Credit Note

        /// <summary>
        /// The CB series value is a serialized string, passed to getCBSeries through the checked
        /// property.
        /// </summary>
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Fetching Debit Credit Note CB Series Details")]
        [OperationContract]
        public modZipClass getCBSeries(byte[] vCBSeries)
        {
            using (bllImportDrCrNote mbllImportDrCrNote = new bllImportDrCrNote(_CurrentUser))
            {
                string _CBSeries = (string)Serialization.Server.Deserialize(vCBSeries);
                return mbllImportDrCrNote.getCBSeries(_CBSeries);
            }
        }

        /// <summary>
        /// Uses the field CurrentUser. Either form gives the same user after construction.
        /// </summary>
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Deleting Imported Debit Credit Note Details")]
        [OperationContract]
        public string setImportDrCrNote(byte[] vImportDrCrNoteParam)
        {
            using (bllImportDrCrNote mbllImportDrCrNote = new bllImportDrCrNote(CurrentUser))
            {
                Model.Utility.Addon.ImportDrCrNoteParam _modImportDrCrNoteParam = (Model.Utility.Addon.ImportDrCrNoteParam)Serialization.Server.Deserialize(vImportDrCrNoteParam);
                return mbllImportDrCrNote.setImportDrCrNote(_modImportDrCrNoteParam);
            }
        }

        /// <summary>
        /// out vError becomes part of the WCF reply and is sent back next to the modZipClass. C#
        /// requires setBulkJVImport to assign it before this method can return normally.
        /// </summary>
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Saving Imported Journal Voucher Details")]
        [OperationContract]
        public modZipClass setBulkJVImport(byte[] vImportDrCrNoteParam, out string vError)
        {
            using (bllImportDrCrNote mbllImportDrCrNote = new bllImportDrCrNote(CurrentUser))
            {
                Model.Utility.Addon.ImportDrCrNoteParam _modImportDrCrNoteParam = (Model.Utility.Addon.ImportDrCrNoteParam)Serialization.Server.Deserialize(vImportDrCrNoteParam);
                return mbllImportDrCrNote.setBulkJVImport(_modImportDrCrNoteParam, out vError);
            }
        }

        /// <summary>
        /// Reuses ImportDrCrNoteParam for the bulk delete, so the same client object shape works
        /// for import and delete.
        /// </summary>
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Deleting Imported Journal Voucher Details")]
        [OperationContract]
        public string setBulkJVDelete(byte[] vImportDrCrNoteParam)
        {
            using (bllImportDrCrNote mbllImportDrCrNote = new bllImportDrCrNote(CurrentUser))
            {
                Model.Utility.Addon.ImportDrCrNoteParam _modImportDrCrNoteParam = (Model.Utility.Addon.ImportDrCrNoteParam)Serialization.Server.Deserialize(vImportDrCrNoteParam);
                return mbllImportDrCrNote.setBulkJVDelete(_modImportDrCrNoteParam);
            }
        }
        #endregion

        #region Delete Imported Instructions

        /// <summary>
        /// Returns the batch numbers that the client then uses to narrow
        /// getDeleteImportedInstructions.
        /// </summary>
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Fetching Imported Instructions Batch No. Details")]
        [OperationContract]
        public modZipClass getImportedInstructionsBatchNo(byte[] vDeleteImportedInstructionsParam)
        {
            using (bllDeleteImportedInstructions mbllDeleteImportedInstructions = new bllDeleteImportedInstructions(_CurrentUser))
            {
                DeleteImportedInstructionsParam _param = (DeleteImportedInstructionsParam)Serialization.Server.Deserialize(vDeleteImportedInstructionsParam);
                return mbllDeleteImportedInstructions.getImportedInstructionsBatchNo(_param);
            }
        }

        /// <summary>
        /// The same DeleteImportedInstructionsParam payload serves the lookup and the delete that
        /// follows.
        /// </summary>
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Fetching Imported Instructions Details")]
        [OperationContract]
        public modZipClass getDeleteImportedInstructions(byte[] vDeleteImportedInstructionsParam)
        {
            using (bllDeleteImportedInstructions mbllDeleteImportedInstructions = new bllDeleteImportedInstructions(_CurrentUser))
            {
                DeleteImportedInstructionsParam _param = (DeleteImportedInstructionsParam)Serialization.Server.Deserialize(vDeleteImportedInstructionsParam);
                return mbllDeleteImportedInstructions.getDeleteImportedInstructions(_param);
            }
        }

        /// <summary>
        /// Uses the field CurrentUser, unlike its two neighbours, which use the property. After
        /// construction both give the same user.
        /// </summary>
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Deleting Imported Instructions Details")]
        [OperationContract]
        public string setDeleteImportedInstructions(byte[] vDeleteImportedInstructionsParam)
        {
            using (bllDeleteImportedInstructions mbllDeleteImportedInstructions = new bllDeleteImportedInstructions(CurrentUser))
            {
                DeleteImportedInstructionsParam _param = (DeleteImportedInstructionsParam)Serialization.Server.Deserialize(vDeleteImportedInstructionsParam);
                return mbllDeleteImportedInstructions.setDeleteImportedInstructions(_param);
            }
        }
        #endregion

        #region Bulk Cash Bank Entry Delete

        /// <summary>
        /// The import request arrives as one serialized modBulkCashBankImportParam and is cast
        /// strictly.
        /// </summary>
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Bulk Importing Cash / Bank Details")]
        [OperationContract]
        public string setBulkCashBankImport(byte[] mmod)
        {
            using (bllBulkCashBankImport mbllBulkCashBankImport = new bllBulkCashBankImport(CurrentUser))
            {
                modBulkCashBankImportParam _mmod = (modBulkCashBankImportParam)Serialization.Server.Deserialize(mmod);
                return mbllBulkCashBankImport.setBulkCashBankImport(_mmod);
            }
        }

        /// <summary>
        /// Deletes entries described by one modBulkCashBankEntriesDelete payload and returns
        /// DeleteCashBankEntries' string.
        /// </summary>
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While deleting Cash Bank Entries")]
        [OperationContract]
        public string deleteCashBankEntries(byte[] vmodBulkCashBankEntriesDelete)
        {
            using (bllBulkCashBankEntriesDelete _bulkCashBankEntriesDelete = new bllBulkCashBankEntriesDelete(CurrentUser))
            {
                modBulkCashBankEntriesDelete _modBulkCashBankEntriesDelete
                    = (modBulkCashBankEntriesDelete)Serialization.Server.Deserialize(vmodBulkCashBankEntriesDelete);
                return _bulkCashBankEntriesDelete.DeleteCashBankEntries(_modBulkCashBankEntriesDelete);
            }
        }
        #endregion
        #region Client Account Verification

        /// <summary>
        /// From here on, most operations take typed parameters that WCF deserializes itself. They
        /// also create the business object without a using block, so no disposal happens in this
        /// method.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Fetching LD Firm Details")]
        public modZipClass getLDFirmList(string cLDConnectString)
        {
            // cLDConnectString comes from the client and is passed on unchanged; this layer does
            // not look at it.
            bllClientAccountVerification _bllcliAccVerification = new bllClientAccountVerification(_CurrentUser);
            return _bllcliAccVerification.getLDFirmList(cLDConnectString);
        }

        /// <summary>
        /// The parameter object is already typed, so no cast can fail here. Any check on its
        /// contents happens in the business layer.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Fetching Client Account Verification Details")]
        public modZipClass getClientAccountVerification(ClientAccountVerificationParam vClientAccountVerificationParam)
        {
            bllClientAccountVerification _bllcliAccVerification = new bllClientAccountVerification(_CurrentUser);
            return _bllcliAccVerification.getClientAccountVerification(vClientAccountVerificationParam);
        }

        /// <summary>
        /// Uses the field CurrentUser and the same parameter type as the fetch.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Saving Client Account Verification Details")]
        public string setClientAccountVerification(ClientAccountVerificationParam vClientAccountVerificationParam)
        {
            bllClientAccountVerification _bllcliAccVerification = new bllClientAccountVerification(CurrentUser);
            return _bllcliAccVerification.setClientAccountVerification(vClientAccountVerificationParam);
        }
        #endregion

        #region Change Fees Description

        /// <summary>
        /// Reads the current fee descriptions without any input.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Getting Fees Description.")]
        public modZipClass getFeesDescriptionDetails()
        {
            bllChangeFeesDescription mbllChangeFees = new bllChangeFeesDescription(CurrentUser);
            return mbllChangeFees.bllGetFeesDescription();
        }

        /// <summary>
        /// Only a file name crosses the wire. What the file holds is read and handled by
        /// bllSaveDescription.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Saving Fees Description.")]
        public string SaveFeesDescription(string FileName)
        {
            bllChangeFeesDescription mbllChangeFees = new bllChangeFeesDescription(CurrentUser);
            return mbllChangeFees.bllSaveDescription(FileName);
        }
        #endregion
        #region Interest Calculation

        /// <summary>
        /// Takes no input and returns the result of getJournalVoucher.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Voucher Details.")]
        public modZipClass getVoucherDetails()
        {
            bllInterestCalculationJV mbllInterestCalculationJV = new bllInterestCalculationJV(CurrentUser);
            return mbllInterestCalculationJV.getJournalVoucher();
        }

        /// <summary>
        /// Returns a modZipClass rather than a status string, so the client receives data back from
        /// saveIntrest.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Saving Interest Calculation Details.")]
        public modZipClass saveInterestCalculation(modInterestCalculationJV modInterest)
        {
            bllInterestCalculationJV mbllInterestCalculationJV = new bllInterestCalculationJV(CurrentUser);
            return mbllInterestCalculationJV.saveIntrest(modInterest);
        }
        #endregion

        #region Print Label

        /// <summary>
        /// Reads label data for the parameters the client sends in serialized form.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Label Details.")]
        public modZipClass getPrintLabelDetails(byte[] modParam)
        {
            // Unlike the other operations, this deserializes before creating the business object.
            // Because it uses as, a wrong payload type becomes null and is passed into
            // getPrintLabelDetails.
            modPrintLabelParam _param = Serialization.Server.Deserialize(modParam) as Model.Utility.Addon.modPrintLabelParam;
            bllPrintLabel mbllPrintLabel = new bllPrintLabel(CurrentUser);
            return mbllPrintLabel.getPrintLabelDetails(_param);
        }
        #endregion

        #region PAN CROSS VERIFICATION

        /// <summary>
        /// All six values are typed WCF parameters and are passed to getDetails in the same order.
        /// datetype is a free string chosen by the client.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Cross Verification Details.")]
        public modZipClass getPanPOAVerificationDetails(string datetype, DateTime vFromDate, DateTime vToDate, string LDFirmNumber, ReportName reportName, string cLDConnectString)
        {
            bllPanPOACrossVerification mbllPanPOACrossVerification = new bllPanPOACrossVerification(CurrentUser);
            return mbllPanPOACrossVerification.getDetails(datetype, vFromDate, vToDate, LDFirmNumber, reportName, cLDConnectString);
        }

        /// <summary>
        /// Sends the firm number and a file name. The file's contents are handled entirely by
        /// savePOADetails.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Saving POA Details.")]
        public string SavePOADetail(string ldFirmNumber, string FileName)
        {
            bllPanPOACrossVerification mbllPanPOACrossVerification = new bllPanPOACrossVerification(CurrentUser);
            return mbllPanPOACrossVerification.savePOADetails(ldFirmNumber, FileName);
        }
        #endregion
        #region LD DEMAT UPDATE

        /// <summary>
        /// Takes the typed LdDematUpdateparam directly, so no byte-array conversion happens.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Fetching Ld Demat Update Details")]
        public modZipClass getLdDematUpdate(Model.Utility.Ld_Demat.LdDematUpdateparam vLdDematUpdateparam)
        {
            bllLdDematUpdate mbllLdDematUpdate = new bllLdDematUpdate(CurrentUser);
            return mbllLdDematUpdate.getLdDematUpdate(vLdDematUpdateparam);
        }

        /// <summary>
        /// Uses the same parameter type as the fetch and returns SetLDDematProcedure's string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Saving Ld Demat Update Details")]
        public string SetLDDematProcedure(Model.Utility.Ld_Demat.LdDematUpdateparam vLdDematUpdateparam)
        {
            bllLdDematUpdate mbllLdDematUpdate = new bllLdDematUpdate(CurrentUser);
            return mbllLdDematUpdate.SetLDDematProcedure(vLdDematUpdateparam);
        }
        #endregion
        #region LD DEMAT DELETE

        /// <summary>
        /// The delete screen reuses LdDematUpdateparam and the same bllLdDematUpdate class, calling
        /// its delete-specific methods.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Fetching Ld Demat Delete Details")]
        public modZipClass getLdDematDelete(Model.Utility.Ld_Demat.LdDematUpdateparam vLdDematUpdateparam)
        {
            bllLdDematUpdate mbllLdDematUpdate = new bllLdDematUpdate(CurrentUser);
            return mbllLdDematUpdate.getLdDematDelete(vLdDematUpdateparam);
        }

        /// <summary>
        /// Its error text says update, but this runs SetLDDematDeleteProcedure.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Saving Ld Demat Update Details")]
        public string SetLDDematDeleteProcedure(Model.Utility.Ld_Demat.LdDematUpdateparam vLdDematUpdateparam)
        {
            bllLdDematUpdate mbllLdDematUpdate = new bllLdDematUpdate(CurrentUser);
            return mbllLdDematUpdate.SetLDDematDeleteProcedure(vLdDematUpdateparam);
        }
        #endregion
        #region LD RESTRICT INWARDS

        /// <summary>
        /// The connection string comes from the client and is passed on unchanged to
        /// getOutwardDetails.
        /// </summary>
        [OperationContract]
        [ErrorHelper("Error while fetching Outwards Details.")]
        [FaultContract(typeof(modException))]
        public modZipClass getOutwardsDetails(string LDConnectionString)
        {
            bllLDRestrictOutwardDetails mbllLDRestrictOutwardDetails = new bllLDRestrictOutwardDetails(CurrentUser);
            return mbllLDRestrictOutwardDetails.getOutwardDetails(LDConnectionString);
        }

        /// <summary>
        /// Only a file name is sent; SaveOutwardDetails handles what it refers to.
        /// </summary>
        [ErrorHelper("Error while saving outwards Details.")]
        [FaultContract(typeof(modException))]
        [OperationContract]
        public string SaveOutwardDetails(string Filename)
        {
            bllLDRestrictOutwardDetails mbllLDRestrictOutwardDetails = new bllLDRestrictOutwardDetails(CurrentUser);
            return mbllLDRestrictOutwardDetails.SaveOutwardDetails(Filename);
        }
        #endregion

        #region Financial Transfer To LD

        /// <summary>
        /// LDString comes from the caller and is forwarded to getJVDetails as given.
        /// </summary>
        [ErrorHelper("Error While getting Details.")]
        [FaultContract(typeof(modException))]
        [OperationContract]
        public modZipClass getJVDetails(string LDString)
        {
            bllFinancialTransferToLD mbllFinancialTransferToLD = new bllFinancialTransferToLD(CurrentUser);
            return mbllFinancialTransferToLD.getJVDetails(LDString);
        }

        /// <summary>
        /// Takes the typed transfer model and returns saveFinancialDetails' string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while saving Finacial Tranfer Details to LD.")]
        public string SaveFinancialTransferDetailsToLD(modFinancialTransferToLD vmodParam)
        {
            bllFinancialTransferToLD mbllFinancialTransferToLD = new bllFinancialTransferToLD(CurrentUser);
            return mbllFinancialTransferToLD.saveFinancialDetails(vmodParam);
        }

        /// <summary>
        /// Returns a modFinancialTransferToLD model directly rather than a modZipClass, so the
        /// client receives the object itself.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Account Details.")]
        public modFinancialTransferToLD getAccountDetails(string vAccountCode)
        {
            bllFinancialTransferToLD mbllFinancialTransferToLD = new bllFinancialTransferToLD(CurrentUser);
            return mbllFinancialTransferToLD.getAccountCode(vAccountCode);
        }

        /// <summary>
        /// Looks up an LD account by code and firm number, passed in that order to
        /// getLDAccountCodeDetails.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting LD Account Details.")]
        public modFinancialTransferToLD getLDAccountDetails(string vLDCODE, string vLDFirmNumber)
        {
            bllFinancialTransferToLD mbllFinancialTransferToLD = new bllFinancialTransferToLD(CurrentUser);
            return mbllFinancialTransferToLD.getLDAccountCodeDetails(vLDCODE, vLDFirmNumber);
        }

        /// <summary>
        /// Uses the checked property, unlike the rest of this group, which uses the field; the user
        /// is the same either way.
        /// </summary>
        [OperationContract]
        [ErrorHelper("Error while getting Account Status Of Financial Transfer to LD")]
        [FaultContract(typeof(modException))]
        public modZipClass getAccountStatus()
        {
            bllFinancialTransferToLD mbllFinancialTransferToLD = new bllFinancialTransferToLD(_CurrentUser);
            return mbllFinancialTransferToLD.getAccountStatus();
        }
        #endregion
        #region Daily Hit Details

        /// <summary>
        /// count is an out parameter, so WCF sends it back in the reply together with the returned
        /// data, once gethitDetails has assigned it.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Daily Hit Details.")]
        public modZipClass getDailyHitDetails(modDailyHitReportParam vmodparam, out string count)
        {
            bllDailyHitReports mbllDailyHitReport = new bllDailyHitReports(CurrentUser);
            return mbllDailyHitReport.gethitDetails(vmodparam, out count);
        }

        /// <summary>
        /// The transaction date is the only input and is passed on as received.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Menu Selection and Operartor Details.")]
        public modZipClass getData(DateTime TransDate)
        {
            bllDailyHitReports mbllDailyHitReport = new bllDailyHitReports(CurrentUser);
            return mbllDailyHitReport.getData(TransDate);
        }
        #endregion
        #region User Right Changes Audit Trails

        /// <summary>
        /// Lists users for the rights-change audit, with no input.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting User Records")]
        public modZipClass getAllUsers()
        {
            bllUserRightChanges _bllUserRightChanges=new bllUserRightChanges(CurrentUser);
            return _bllUserRightChanges.getAllUsers();
        }

        /// <summary>
        /// EntireUser is passed as a separate flag next to the filter model.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while fetching User Rights Details")]
        public modZipClass getUserRightsChangesDetails(modUserRightChanges vmodUserRightChanges, bool EntireUser)
        {
            bllUserRightChanges _bllUserRightChanges=new bllUserRightChanges(CurrentUser);
            return _bllUserRightChanges.getUserRightsChangesDetails(vmodUserRightChanges, EntireUser);
        }
        #endregion
        #region Client Summary Report

        /// <summary>
        /// Reads client information using the typed summary parameters.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Client Details")]
        public modZipClass getClientInfo(modSummaryReportparam vmodSummaryReportparam)
        {
            bllSummaryReport _bllSummaryReport=new bllSummaryReport(CurrentUser);
            return _bllSummaryReport.getClientInfo(vmodSummaryReportparam);
        }

        /// <summary>
        /// All four values are plain strings passed on in the same order. ModifiedDate stays a
        /// string here and is never parsed as a DateTime.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Client Row Details")]
        public modZipClass getRowDetails(string ClientCode, string ModifiedDate, string TableName, string Columns)
        {
            bllSummaryReport _bllSummaryReport = new bllSummaryReport(CurrentUser);
            return _bllSummaryReport.getRowDetails(ClientCode,ModifiedDate,TableName,Columns);
        }
        #endregion
        #region Client Audit Trail

        /// <summary>
        /// Reads the list of audit reason descriptions, with no input.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Client Audit Trail Reason Description")]
        public modZipClass getReason()
        {
            bllClientAuditTrail _bllClientAuditTrail=new bllClientAuditTrail(CurrentUser);
            return _bllClientAuditTrail.getReason();
        }

        /// <summary>
        /// The typed audit model is passed unchanged to getClientAudit.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Client Audit Trail")]
        public modZipClass getClientAudit(modClientAuditTrail vmod)
        {
            bllClientAuditTrail _bllClientAuditTrail=new bllClientAuditTrail(CurrentUser);
            return _bllClientAuditTrail.getClientAudit(vmod);
        }
        #endregion
        #region Detail Report

        /// <summary>
        /// Uses bllDetailReport with the typed report parameters.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Detail Report Details")]
        public modZipClass getDetailReportDetails(modDetailReportparam vmodDetailReportparam)
        {
            bllDetailReport _bllDetailReport=new bllDetailReport(CurrentUser);
            return _bllDetailReport.getDetailReportDetails(vmodDetailReportparam);
        }

        /// <summary>
        /// Creates bllDetailReportZoom, a different class from the one its sibling uses, even
        /// though the local variable has the same name.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Detail Report Zoom Details")]
        public modZipClass getDetailReportZoomDetails(string _cboOption, modDetailReport _currentrow)
        {
            bllDetailReportZoom _bllDetailReport = new bllDetailReportZoom(CurrentUser);
            return _bllDetailReport.getDetailReportZoomDetails(_cboOption,_currentrow);
        }
        #endregion
        #region Fees Master Details

        /// <summary>
        /// The operation name is spelled getFessMainDetails and must keep that spelling for
        /// clients, because the business method it calls uses the same spelling.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Fees Main Code Details")]
        public modZipClass getFessMainDetails()
        {
            bllChargesMasterAuditReport _bllChargesMasterAuditReport=new bllChargesMasterAuditReport(CurrentUser);
            return _bllChargesMasterAuditReport.getFessMainDetails();
        }

        /// <summary>
        /// The date range is sent as two DateTime values next to the model, in the order fromDate
        /// then toDate.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Fees Code Details")]
        public modZipClass getFessRefreshDetails(modChargesMasterAuditReport vmodChargesMaster, DateTime fromDate, DateTime toDate)
        {
            bllChargesMasterAuditReport _bllChargesMasterAuditReport=new bllChargesMasterAuditReport(CurrentUser);
            return _bllChargesMasterAuditReport.getFessRefreshDetails(vmodChargesMaster,fromDate,toDate);
        }

        /// <summary>
        /// ModDate is passed as a string and FeesCode as an int, matching what getFeesRowDetails
        /// expects.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Fees Code Details")]
        public modZipClass getFeesRowDetails(string feesMainCode,int FeesCode,string ModDate)
        {
            bllChargesMasterAuditReport _bllChargesMasterAuditReport=new bllChargesMasterAuditReport(CurrentUser);
            return _bllChargesMasterAuditReport.getFeesRowDetails(feesMainCode,FeesCode,ModDate);
        }
        #endregion
        #region Specific Dp/Client Charges

        /// <summary>
        /// Reads the DP or client charges with no input, through the checked property.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Specific Dp/Client Charges details")]
        public modZipClass GetSpecificDpClientCharges()
        {
            bllSpecificDpClientCharges mbllSpecificDpClientCharges = new bllSpecificDpClientCharges(_CurrentUser);
            return mbllSpecificDpClientCharges.GetSpecificDpClientCharges();
        }

        /// <summary>
        /// Returns a modZipClass rather than a string, so saving also sends data back to the
        /// client.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while setting Specific Dp/Client Charges details")]
        public modZipClass SetSpecificDpClientCharges(modSpecificDpClientCharges vSpecificDpClientCharges)
        {
            bllSpecificDpClientCharges mbllSpecificDpClientCharges = new bllSpecificDpClientCharges(_CurrentUser);
            return mbllSpecificDpClientCharges.SetSpecificDpClientCharges(vSpecificDpClientCharges);
        }
        #endregion
        #region Client Specific Charges
        /// <summary>
        /// Reads client-specific charges with no input.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Client Specific Charges details")]
        public modZipClass GetClientSpecificCharges()
        {
            bllClientSpecificCharges mbllClientSpecificCharges = new bllClientSpecificCharges(_CurrentUser);
            return mbllClientSpecificCharges.GetClientSpecificCharges();
        }

        /// <summary>
        /// Saves the typed charges model and returns the business layer's modZipClass.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while setting Client Specific Charges details")]
        public modZipClass SetClientSpecificCharges(modClientSpecificCharges _modClientSpecificCharges)
        {
            bllClientSpecificCharges mbllClientSpecificCharges = new bllClientSpecificCharges(_CurrentUser);
            return mbllClientSpecificCharges.SetClientSpecificCharges(_modClientSpecificCharges);
        }
        /// <summary>
        /// Lists fee main codes through the same business class as the charges above.
        /// </summary>
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Fees Main Code details")]
        [OperationContract]
        public modZipClass getFeesMainCode()
        {
            bllClientSpecificCharges mbllClientSpecificCharges = new bllClientSpecificCharges(_CurrentUser);
            return mbllClientSpecificCharges.getFeesMainCode();
        }

        /// <summary>
        /// Model.modException is the same type as modException through the Model import; only the
        /// spelling differs from the other fault contracts.
        /// </summary>
        [FaultContract(typeof(Model.modException))]
        [ErrorHelper("Error while getting Fees Code details")]
        [OperationContract]
        public modZipClass getFeesCode()
        {
            bllClientSpecificCharges mbllClientSpecificCharges = new bllClientSpecificCharges(_CurrentUser);
            return mbllClientSpecificCharges.getFeesCode();
        }
        #endregion

        #region Client Specific POA Verification

        /// <summary>
        /// The parameter type is typed, so WCF rebuilds it and no cast is needed.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Fetching Client Account Verification Details")]
        public modZipClass getClientSpicePOAVerification(ClientSpicePOAVerificationParam vClientSpicePOAVerificationParam)
        {
            bllClientSpicePOAVerification mbllClientSpicePOAVerification = new bllClientSpicePOAVerification(_CurrentUser);
            return mbllClientSpicePOAVerification.getClientSpicePOAVerification(vClientSpicePOAVerificationParam);
        }

        /// <summary>
        /// Takes the whole list as a typed parameter. Its error text repeats the fetch message even
        /// though this saves.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Fetching Client Account Verification Details")]
        public string setClientSpicePOAVerification(List<modClientSpicePOAVerification> lstClientSpicePOAVerification)
        {
            bllClientSpicePOAVerification mbllClientSpicePOAVerification = new bllClientSpicePOAVerification(_CurrentUser);
            return mbllClientSpicePOAVerification.setClientSpicePOAVerification(lstClientSpicePOAVerification);
        }
        #endregion

        #region Send Email
        /// <summary>
        /// All three lookups in this group share the modSendEmailInst parameter, so one client
        /// object can drive them in sequence.
        /// </summary>
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Instruction Mode details")]
        [OperationContract]
        public modZipClass getInstMode(modSendEmailInst mmod)
        {
            bllSendEmail mbllSendEmail = new bllSendEmail(_CurrentUser);
            return mbllSendEmail.getInstMode(mmod);
        }

        /// <summary>
        /// Reads batch numbers for the filters given in the same modSendEmailInst.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Batch Number details")]
        public modZipClass getBatchNumber(modSendEmailInst mmod)
        {
            bllSendEmail mbllSendEmail = new bllSendEmail(_CurrentUser);
            return mbllSendEmail.getBatchNumber(mmod);
        }

        /// <summary>
        /// Reads client e-mail details using the same parameter object as the two lookups above.
        /// </summary>
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Client Email Address details")]
        [OperationContract]
        public modZipClass getClientMailDetails(modSendEmailInst mmod)
        {
            bllSendEmail mbllSendEmail = new bllSendEmail(_CurrentUser);
            return mbllSendEmail.getClientMailDetails(mmod);
        }

        /// <summary>
        /// The subject uses its own model type, modSendEmailSub, rather than the lookup parameter.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Saving Client Email Subject details")]
        public string UpdateEmailSubject(modSendEmailSub mmod)
        {
            bllSendEmail mbllSendEmail = new bllSendEmail(_CurrentUser);
            return mbllSendEmail.UpdateEmailSubject(mmod);
        }

        /// <summary>
        /// FileType is an int passed alongside the list of statuses; this layer does not interpret
        /// its value.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while Saving Client Email Status details")]
        public string UpdateEmailStatus(List<modSendEmail> mmod, int FileType)
        {
            bllSendEmail mbllSendEmail = new bllSendEmail(_CurrentUser);
            return mbllSendEmail.UpdateEmailStatus(mmod, FileType);
        }
        #endregion

        #region Send SMS
        /// <summary>
        /// Reads SMS details for the typed parameter set.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Client SMS details")]
        public modZipClass getClientSMSDetails(modSendSMSparam vmodSendSMSparam)
        {
            bllSendSMS mbllSendSMS = new bllSendSMS(_CurrentUser);
            return mbllSendSMS.getClientSMSDetails(vmodSendSMSparam);
        }

        /// <summary>
        /// Takes a file name and an int selector, both passed on unchanged to SaveSMSDetails.
        /// </summary>
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while saving Client SMS details")]
        [OperationContract]
        public string SaveSMSDetails(string savefile, int smsprovider)
        {
            bllSendSMS mbllSendSMS = new bllSendSMS(_CurrentUser);
            return mbllSendSMS.SaveSMSDetails(savefile, smsprovider);
        }
        #endregion

        #region UserRightsDetails
        /// <summary>
        /// Both operations in this group share UserRightsDetailsParam, so the list and the detail
        /// view can use the same filters.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting User List")]
        public modZipClass getUserList(UserRightsDetailsParam mUserRightsDetailsParam)
        {
            bllUserRightsDetails mbllUserRightsDetails = new bllUserRightsDetails(_CurrentUser);
            return mbllUserRightsDetails.getUserList(mUserRightsDetailsParam);
        }

        /// <summary>
        /// Returns rights details for the same kind of parameter that getUserList accepts.
        /// </summary>
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting User Rights Details")]
        [OperationContract]
        public modZipClass getUserRightsDetails(UserRightsDetailsParam mUserRightsDetailsParam)
        {
            bllUserRightsDetails mbllUserRightsDetails = new bllUserRightsDetails(_CurrentUser);
            return mbllUserRightsDetails.getUserRightsDetails(mUserRightsDetailsParam);
        }
        #endregion

        #region Firm Level Security

        /// <summary>
        /// The user name arrives serialized, and the business object is disposed through a using
        /// block.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Firm Level Security details")]
        public modZipClass getUserOnLoad(byte[] vUser)
        {
            using (bllFirmLevelSecurity mbllFirmLevelSecurity = new bllFirmLevelSecurity(_CurrentUser))
            {
                string _vUser = (string)Serialization.Server.Deserialize(vUser);
                return mbllFirmLevelSecurity.getUserOnLoad(_vUser);
            }
        }

        /// <summary>
        /// Same input and disposal as getUserOnLoad, but calls getUserDetails instead.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Firm Level Security details")]
        public modZipClass getUserDetails(byte[] vUser)
        {
            using (bllFirmLevelSecurity mbllFirmLevelSecurity = new bllFirmLevelSecurity(_CurrentUser))
            {
                string _vUser = (string)Serialization.Server.Deserialize(vUser);
                return mbllFirmLevelSecurity.getUserDetails(_vUser);
            }
        }

        /// <summary>
        /// The list is the first parameter but is deserialized second. The two payloads do not
        /// depend on each other, so the order does not change the result.
        /// </summary>
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while setting Firm Level Security details")]
        [OperationContract]
        public string UpdateFirmSec(byte[] vList,byte[] vuser)
        {
            using (bllFirmLevelSecurity mbllFirmLevelSecurity = new bllFirmLevelSecurity(_CurrentUser))
            {
                // A user payload that is not a string throws here, before the list is even
                // deserialized.
                string _vuser = (string)Serialization.Server.Deserialize(vuser);
                List<modFirmLevelSecurity> _mList = (List<modFirmLevelSecurity>)Serialization.Server.Deserialize(vList);
                // Passes the list first and the user second, matching the order UpdateFirmSec
                // expects.
                return mbllFirmLevelSecurity.UpdateFirmSec(_mList,_vuser);
            }
        }
        #endregion

        #region Branch Code Mismatch

        /// <summary>
        /// Lists the mismatches with no input, inside a using block.
        /// </summary>
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Branch Code Mismatch details")]
        [OperationContract]
        public modZipClass getBranchCodeMismatchDetails()
        {
            using (bllBranchCodeMismatch mbllBranchCodeMismatch = new bllBranchCodeMismatch(_CurrentUser))
            {
                return mbllBranchCodeMismatch.getBranchCodeMismatchDetails();
            }
        }

        /// <summary>
        /// The rows to correct arrive serialized, and the returned modZipClass comes straight from
        /// RectifyBranchCodeMismatch.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Rectify Branch Code Mismatch")]
        public modZipClass RectifyBranchCodeMismatch(byte[] mlist)
        {
            using (bllBranchCodeMismatch mbllBranchCodeMismatch = new bllBranchCodeMismatch(_CurrentUser))
            {
                // var still holds a List<modBranchCodeMismatch>; the cast fixes the type and
                // throws on any other payload.
                var list = (List<modBranchCodeMismatch>)Serialization.Server.Deserialize(mlist);
                return mbllBranchCodeMismatch.RectifyBranchCodeMismatch(list);
            }
        }
        #endregion

        #region Cas Month
        /// <summary>
        /// The typed combo parameter is passed unchanged to getCASMonth.
        /// </summary>
        [FaultContract(typeof(modException))]
        [OperationContract]
        [ErrorHelper("Error while getting CAS Entry Details ")]
        public modZipClass getCASMonth(modCASMonthComboParam vParam)
        {
            bllCASMonth mbllCASMonth = new bllCASMonth(_CurrentUser);
            return mbllCASMonth.getCASMonth(vParam);
        }
        #endregion

        #region Import Client AMC

        /// <summary>
        /// Despite the parameter name vlist, this receives a single modImportClientAMCRecord and
        /// passes it to SaveAMCRecord.
        /// </summary>
        [ErrorHelper("Error While Importing AMC Records")]
        [FaultContract(typeof(modException))]
        [OperationContract]
        public modZipClass SaveAMCRecord(modImportClientAMCRecord vlist)
        {
            bllImportClientAMCRecord mbllImportClientAMCRecord = new bllImportClientAMCRecord(CurrentUser);
            return mbllImportClientAMCRecord.SaveAMCRecord(vlist);
        }
        #endregion

        #region CCM Client Modification Template

        /// <summary>
        /// Passes a single modCCMClientModTransmitDetails to GetCCMMasterDetails through the field
        /// CurrentUser.
        /// </summary>
        [ErrorHelper("Error While getting CCM Client Modification Transmit Details")]
        [FaultContract(typeof(modException))]
        [OperationContract]
        public modZipClass GetCCMMasterDetails(modCCMClientModTransmitDetails vlist)
        {
            bllCCMClientModTransmitDetails mbllCCMClientModTransmitDetails = new bllCCMClientModTransmitDetails(CurrentUser);
            return mbllCCMClientModTransmitDetails.GetCCMMasterDetails(vlist);
        }
        #endregion

        #region SELVOTEC API Setting

        /// <summary>
        /// Reads the stored API settings with no input.
        /// </summary>
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting SELVOTEC API Setting details")]
        [OperationContract]
        public modZipClass getSelvotecApiDetails()
        {
            bllSELVOTECApiSettings mbllSELVOTECApiSettings = new bllSELVOTECApiSettings(_CurrentUser);
            return mbllSELVOTECApiSettings.getSelvotecApiDetails();
        }

        /// <summary>
        /// Saves the typed settings model and returns the business layer's string unchanged.
        /// </summary>
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while setting SELVOTEC API Setting details")]
        [OperationContract]
        public string SaveSELVOTECApiSetting(modSELVOTECApiSettings vmod)
        {
            bllSELVOTECApiSettings mbllSELVOTECApiSettings = new bllSELVOTECApiSettings(_CurrentUser);
            return mbllSELVOTECApiSettings.SaveSELVOTECApiSetting(vmod);
        }
        #endregion
    }
}

/*
 * Exposes a WCF report service. Most operations receive their criteria as serialized byte arrays,
 * turn them back into typed parameter objects, and pass them to a matching business-logic object
 * built for the current user, returning that object's result. The service is per-call, so the
 * constructor runs before every operation. It loads the user, publishes it to bllHelper._User,
 * copies the DataString app setting onto it, and checks the x-api-key header against the user's
 * login name. A failed check stops the request before any report code runs. Most operations return
 * a modZipClass; the save, out-file export and mail operations return strings, and mail sending
 * turns exceptions into a returned message.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Configuration;
using CYLEDOR.Totkens;

using BusinessLogicLayer;
using BusinessLogicLayer.MISReports;
using BusinessLogicLayer.MISReports.ClientStatus;
using BusinessLogicLayer.MainReports.Letters;
using BusinessLogicLayer.MISReports.Register;
using BusinessLogicLayer.Files;

using BusinessLogicLayer.MISReports.JM;

using Model;
using Model.MISReports;
using Model.Settings;
using Model.MISReports.ClientStatus;
using Model.MainReports;
using Model.User;
using Model.MISReports.Register;
using Model.Files;
using Model.Helper;
using Model.Transactions;

using System.Net.Configuration;
using System.Web.Configuration;
using System.Configuration;
using Model.MISReports.JM;

namespace CYLEDOR.Web.Services
{
    /// <summary>
    /// With InstanceContextMode.PerCall, WCF builds a new instance for every operation, so the user
    /// lookup and token check in the constructor repeat on each request. No field value carries
    /// over from one call to the next. AspNetCompatibility is only Allowed here, not Required,
    /// which matters for SendMail's use of HttpContext.
    /// </summary>
    [ServiceContract(Namespace = "")]
    [AspNetCompatibilityRequirementsAttribute(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [SilverlightFaultBehavior]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class MISReportService
    {
        /// <summary>
        /// Guarded accessor for the user field: the getter throws a plain Exception with "No User
        /// Tokens" when the field is null, while the setter stores whatever it is given without
        /// checking. Reading through this property is how the constructor rejects a request that
        /// has no user.
        /// </summary>
        private modUsers _CurrentUser
        {
            get
            {
                if (CurrentUser == null) throw new Exception("No User Tokens");
                return CurrentUser;
            }
            set { CurrentUser = value; }
        }

        /// <summary>
        /// Backing field for the request's user. Most operations read it directly rather than
        /// through the guarded property. That is sound only because the constructor has already
        /// read it through the getter, so it is non-null whenever an operation body runs.
        /// </summary>
        modUsers CurrentUser = null;

        /// <summary>
        /// Runs once per request, in a fixed order: resolve the user, share it with the business
        /// layer, attach the DataString setting, then check the token. An exception at any step
        /// aborts construction, so the requested operation never executes.
        /// </summary>
        public MISReportService()
        {
            // Goes through the setter, which does no null check. A null user is caught two
            // statements later, when the getter is first read.
            _CurrentUser = AppUser.GetUserObj();
            // bllHelper._User is reached through the type name, so it is a static member shared by
            // every instance. Each request overwrites it with its own user. This line reads the
            // field directly, so a null user is stored here before the null check fires.
            BusinessLogicLayer.bllHelper._User = CurrentUser;

            // First read through the guarded getter, so a null result from GetUserObj surfaces
            // here as "No User Tokens". The DataString value is taken from the appSettings section
            // on every request and written onto the user object.
            _CurrentUser.DataString = Convert.ToString(ConfigurationManager.AppSettings["DataString"]);

            // Takes the raw HTTP request properties of the incoming message, so the header can be
            // read regardless of the operation being called.
            System.ServiceModel.Channels.HttpRequestMessageProperty request = (System.ServiceModel.Channels.HttpRequestMessageProperty)System.ServiceModel.OperationContext.Current.IncomingMessageProperties["httpRequest"];

            // WebHeaderCollection returns null for a header that was not sent, so a request
            // without x-api-key passes null to the validator.
            string strToken = request.Headers["x-api-key"];

            // The token check passes only when ValidateToken's result equals the user's LoginName.
            // Any other result throws a CustomException typed SessionExpired, which ends
            // construction so no report data is produced for that request.
            if (TokenManager.ValidateToken(strToken) != CurrentUser.LoginName) throw new CustomException("Session expired. please try again", "Session expired. please try again", ExceptionType.SessionExpired);
        }
        #region Client Leavel MIS Part
        /// <summary>
        /// Shows the pattern most operations here follow: deserialize the byte array, cast it to
        /// the expected parameter type and call one business method. The explicit cast throws
        /// InvalidCastException if the bytes hold a different type, so client and server must agree
        /// on the parameter class for each operation.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Records")]
        public modZipClass getClientOpenClose(byte[] vClientOpenClose)
        {
            // A return inside a using block evaluates the result first and disposes the business
            // object afterwards, so the returned modZipClass is complete before Dispose runs.
            using (bllClientOpenClose obj = new bllClientOpenClose(CurrentUser))
            {
                ClientOpenCloseParam vModel = (ClientOpenCloseParam)Serialization.Server.Deserialize(vClientOpenClose);
                return obj.getClientOpenClose(vModel);
            }
        }
        #endregion

        #region Client Status MIS Part

        /// <summary>
        /// Uses the same modClientAccountStatus criteria type as the zoom operation below. A client
        /// can therefore send one serialized criteria object to both the summary and the
        /// drill-down.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Records")]
        public modZipClass getClientAccountStatus(byte[] vClientAccountStatus)
        {
            // Each operation builds its own business object from CurrentUser; no business object
            // is kept on the service between operations.
            using (bllClientAccountStatus obj = new bllClientAccountStatus(CurrentUser))
            {
                modClientAccountStatus vModel = (modClientAccountStatus)Serialization.Server.Deserialize(vClientAccountStatus);
                return obj.getClientAccountStatus(vModel);
            }
        }

        /// <summary>
        /// Takes no input at all. What the report returns depends only on the user passed to the
        /// business object's constructor.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Client Billing Frequency Details")]
        public modZipClass getClientBillingFrequencyDetails()
        {
            // The same business class also serves getBillingFrequencyClientDetails below. Here its
            // parameterless method is called, and the instance is disposed when the using block
            // ends.
            using (bllClientBillingFrequencyDetails obj = new bllClientBillingFrequencyDetails(CurrentUser))
            {
                return obj.getClientBillingFrequencyDetails();
            }
        }

        /// <summary>
        /// No criteria are sent; the business object is built for the current user and its single
        /// method result is returned as-is.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Client Fees Code Error Details")]
        public modZipClass getClientFeesCodeErrorDetails()
        {
            using (bllClientFeesCodeErrorDetails obj = new bllClientFeesCodeErrorDetails(CurrentUser))
            {
                return obj.getClientFeesCodeErrorDetails();
            }
        }

        /// <summary>
        /// Client-level view for one billing frequency. The bytes must hold a
        /// modClientBillingFrequency, and the call reuses the business class of the parameterless
        /// frequency summary.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Client Wise Billing Frequency Details")]
        public modZipClass getBillingFrequencyClientDetails(byte[] BillingFrequency)
        {
            using (bllClientBillingFrequencyDetails obj = new bllClientBillingFrequencyDetails(CurrentUser))
            {
                modClientBillingFrequency vModel = (modClientBillingFrequency)Serialization.Server.Deserialize(BillingFrequency);
                return obj.getBillingFrequencyClientDetails(vModel);
            }
        }

        /// <summary>
        /// Drill-down companion of getClientAccountStatus. It deserializes the same criteria type
        /// and calls the zoom method on a fresh business instance, because per-call instancing
        /// shares nothing with the earlier summary call.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Zoom Records")]
        public modZipClass getClientAccountStatusZoom(byte[] vClientAccountStatus)
        {
            using (bllClientAccountStatus obj = new bllClientAccountStatus(CurrentUser))
            {
                modClientAccountStatus vModel = (modClientAccountStatus)Serialization.Server.Deserialize(vClientAccountStatus);
                return obj.getClientAccountStatusZoom(vModel);
            }
        }


        #endregion

        #region DormantAccount MIS Part
        /// <summary>
        /// The bytes must deserialize to a DormantAccountParam. The report built from it is
        /// returned unchanged.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Records")]
        public modZipClass getDormantAccount(byte[] vDormantAccount)
        {
            using (bllDormantAccount obj = new bllDormantAccount(CurrentUser))
            {
                DormantAccountParam vModel = (DormantAccountParam)Serialization.Server.Deserialize(vDormantAccount);
                return obj.getDormantAccount(vModel);
            }
        }


        #endregion

        #region Client Open Close
        /// <summary>
        /// The parameter type is ClientAcOpenDetilsParam, spelled exactly so; any other serialized
        /// type fails at the cast.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Records")]
        public modZipClass getClientAcOpenDetails(byte[] vClientAcOpenDetils)
        {
            using (bllClientAcOpenDetails obj = new bllClientAcOpenDetails(CurrentUser))
            {
                ClientAcOpenDetilsParam vModel = (ClientAcOpenDetilsParam)Serialization.Server.Deserialize(vClientAcOpenDetils);
                return obj.getClientAcOpenDetails(vModel);
            }
        }
        #endregion

        #region Transaction Breakup

        /// <summary>
        /// The criteria must be a TransactionBreakupParam; the zoom operation below expects the
        /// same type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Transaction Breakup")]
        public modZipClass getTransactionBreakup(byte[] vTransactionBreakupParam)
        {
            using (bllTransactionBreakup obj = new bllTransactionBreakup(CurrentUser))
            {
                TransactionBreakupParam vModel = (TransactionBreakupParam)Serialization.Server.Deserialize(vTransactionBreakupParam);
                return obj.getTransactionBreakup(vModel);
            }
        }
        /// <summary>
        /// Only the criteria travel as serialized bytes. NFEESCODE arrives as a plain double and is
        /// handed to the business method unchanged, together with the deserialized criteria.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Transaction Breakup Zoom")]
        public modZipClass getTransactionBreakupZoom(byte[] vTransactionBreakupParam, double NFEESCODE)
        {
            using (bllTransactionBreakup obj = new bllTransactionBreakup(CurrentUser))
            {
                TransactionBreakupParam vModel = (TransactionBreakupParam)Serialization.Server.Deserialize(vTransactionBreakupParam);
                return obj.getTransactionBreakupZoom(vModel, NFEESCODE);
            }
        }

          /// <summary>
          /// Unlike the two breakup operations above, this one expects a modTransactionBreakup
          /// rather than a TransactionBreakupParam, even though it uses the same business class.
          /// </summary>
          [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Client Wise Bill Summary Zoom")]
          public modZipClass getClientWiseBillSummary(byte[] vmodTransactionBreakup)
        {
            using (bllTransactionBreakup obj = new bllTransactionBreakup(CurrentUser))
            {
                modTransactionBreakup vModel = (modTransactionBreakup)Serialization.Server.Deserialize(vmodTransactionBreakup);
                return obj.getClientWiseBillSummary(vModel);
            }
        }

        #endregion

        #region Transaction Valuation

        /// <summary>
        /// Deserializes a TransactionValuationParam and returns the valuation result built by the
        /// business object for the current user.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Transaction Valuation")]
        public modZipClass getTransactionValuation(byte[] vTranValuationParam)
        {
            using (bllTransactionValuation obj = new bllTransactionValuation(CurrentUser))
            {
                TransactionValuationParam vModel = (TransactionValuationParam)Serialization.Server.Deserialize(vTranValuationParam);
                return obj.getTransactionValuation(vModel);
            }
        }


        #endregion
        #region Over Due MIS 

        /// <summary>
        /// The local variable reuses the type name modOverDueCriteria. Inside this block the name
        /// refers to the local, which is then passed to the business call.
        /// </summary>
        [ErrorHelper("Error while getting Over Due")]
        [OperationContract]
        [FaultContract(typeof(modException))]
        public modZipClass getOverDueReport(byte[] _modOverDueCriteria)
        {
            using (bllOverDue obj = new bllOverDue(CurrentUser))
            {
                modOverDueCriteria modOverDueCriteria = (modOverDueCriteria)Serialization.Server.Deserialize(_modOverDueCriteria);
                return obj.getOverDueReport(modOverDueCriteria);
            }
        }
        #endregion

        #region Sub Broker MIS Part

        /// <summary>
        /// Deserializes the tracker criteria; the two zoom operations below use this same criteria
        /// type or parts of it.
        /// </summary>
        [OperationContract]
        [ErrorHelper("Error while getting Sub Broker Tracker")]
        [FaultContract(typeof(modException))]
        public modZipClass getSubBrokerTracker(byte[] _modSubBrokerTrackerCriteria)
        {
            using (bllSubBrokerTracker obj = new bllSubBrokerTracker(CurrentUser))
            {
                modSubBrokerTrackerCriteria modSubBrokerTrackerCriteria = (modSubBrokerTrackerCriteria)Serialization.Server.Deserialize(_modSubBrokerTrackerCriteria);
                return obj.getSubBrokerTracker(modSubBrokerTrackerCriteria);
            }
        }

        /// <summary>
        /// Takes two independently serialized arguments, a client ID and the tracker criteria. Each
        /// is deserialized on its own, so they may come from separate serialization calls on the
        /// client.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Sub Broker Tracker Zoom")]
        public modZipClass getSubBrokerTrackerZoom(byte[] _ClientID, byte[] _modSubBrokerTrackerCriteria)
        {
            using (bllSubBrokerTracker obj = new bllSubBrokerTracker(CurrentUser))
            {
                // Casting to string lets a null deserialized value through as null. Any non-string
                // object throws InvalidCastException here.
                string vClientID = (string)Serialization.Server.Deserialize(_ClientID);

                modSubBrokerTrackerCriteria modSubBrokerTrackerCriteria = (modSubBrokerTrackerCriteria)Serialization.Server.Deserialize(_modSubBrokerTrackerCriteria);
                return obj.getSubBrokerTrackerZoom(vClientID, modSubBrokerTrackerCriteria);
            }
        }

        /// <summary>
        /// Mixes transport forms: the dates arrive as plain DateTime values, while the client ID,
        /// counter ID and debit/credit marker each arrive as separately serialized strings.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Sub Broker Tracker Inner Zoom")]

        public modZipClass getSubBrokerTrackerInnerZoom(byte[] _ClientID, DateTime _FromDate, DateTime _ToDate, byte[] _CounterID, byte[] _DrCr)
        {
            using (bllSubBrokerTracker obj = new bllSubBrokerTracker(CurrentUser))
            {

                string vClientID = (string)Serialization.Server.Deserialize(_ClientID);
                string vCounterID = (string)Serialization.Server.Deserialize(_CounterID);
                // The DrCr string is passed on without any check here, so the business method sees
                // exactly what the client serialized.
                string DrCr = (string)Serialization.Server.Deserialize(_DrCr);
                return obj.getSubBrokerTrackerInnerZoom(vClientID, _FromDate, _ToDate, vCounterID, DrCr);
            }
        }
        #endregion

        #region Debitor Aging MIS Part
        /// <summary>
        /// Deserializes a modDebitorsAgeingParam and returns the client-wise ageing data.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Debitor Ageing ClientWise")]
        public modZipClass getDebitorAgeingClientWise(byte[] vParam)
        {
            using (bllDebitorsAgeing obj = new bllDebitorsAgeing(CurrentUser))
            {
                modDebitorsAgeingParam modDebitorParam = (modDebitorsAgeingParam)Serialization.Server.Deserialize(vParam);

                return obj.getDebitorAgeingClientWise(modDebitorParam);
            }
        }


        /// <summary>
        /// Shares its parameter type with getDebitorAgeingClientWise, so the same criteria object
        /// can drive both fetch and save. The string returned by the business method goes back to
        /// the caller unchanged.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Saving Debitor Ageing ClientWise")]
        public string SaveDebitorsAgeingClientWise(byte[] vParam)
        {
            using (bllDebitorsAgeing obj = new bllDebitorsAgeing(CurrentUser))
            {
                modDebitorsAgeingParam modDebitorParam = (modDebitorsAgeingParam)Serialization.Server.Deserialize(vParam);
                return obj.SaveDebitorsAgeingClientWise(modDebitorParam);
            }
        }



        /// <summary>
        /// Uses a separate business class and parameter type, modClientAgeingForThreeYears, from
        /// the other ageing operations in this region.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Debitor Client Ageing For Three Year")]
        public modZipClass getClientAgeingForThreeYears(byte[] vParam)
        {
            using (bllClientAgeingForThreeYears obj = new bllClientAgeingForThreeYears(CurrentUser))
            {
                modClientAgeingForThreeYears _modClientAgeing = (modClientAgeingForThreeYears)Serialization.Server.Deserialize(vParam);

                return obj.getClientAgeingForThreeYears(_modClientAgeing);
            }
        }
        #endregion

        #region Exceptional Report MIS Part

        /// <summary>
        /// The deserialized criteria are stored under a name suffixed with 1 only to avoid clashing
        /// with the byte-array parameter of the same name.
        /// </summary>
        [OperationContract]
        [ErrorHelper("Error while getting Exceptional Report")]
        [FaultContract(typeof(modException))]
        public modZipClass getExceptionalReport(byte[] _modExceptionalCriteria)
        {
            using (bllExceptionalReport obj = new bllExceptionalReport(CurrentUser))
            {
                modExceptionalCriteria _modExceptionalCriteria1 = (modExceptionalCriteria)Serialization.Server.Deserialize(_modExceptionalCriteria);
                return obj.getExceptionalReport(_modExceptionalCriteria1);
            }
        }
        #endregion

        #region Register
        /// <summary>
        /// Forwards to the business method named getdata; the bytes must hold a DematRegisterparam.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while fetching Demat Register Details")]
        public modZipClass getDematRegister(byte[] vDematRegisterparam)
        {
            using (bllDematRegister obj = new bllDematRegister(CurrentUser))
            {
                DematRegisterparam vDematRegisterParam = (DematRegisterparam)Serialization.Server.Deserialize(vDematRegisterparam);
                return obj.getdata(vDematRegisterParam);
            }
        }

       /// <summary>
       /// Builds the business object from the guarded _CurrentUser property instead of the field.
       /// After the constructor both give the same object, so the choice does not change the
       /// result.
       /// </summary>
       [ErrorHelper("Error while getting Charges Details")]
        [OperationContract]
        [FaultContract(typeof(modException))]
        public modZipClass getAccountOpening(byte[] vParam)
        {
            using (bllAccountOpening obj = new bllAccountOpening(_CurrentUser))
            {
                modAccountOpeningChargesParam modParam = (modAccountOpeningChargesParam)Serialization.Server.Deserialize(vParam);

                return obj.getAccountOpening(modParam);
            }
        }

        /// <summary>
        /// Also uses the guarded property. The bytes must hold an InwardOutwardregParam.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while fetching Inward/outward Documents Details")]
        public modZipClass getInwardOutwardreg(byte[] vInwardOutwardregParam)
        {
            using (bllInwardOutwardreg obj = new bllInwardOutwardreg(_CurrentUser))
            {
                InwardOutwardregParam vInwardOutwardreg = (InwardOutwardregParam)Serialization.Server.Deserialize(vInwardOutwardregParam);
                return obj.getInwardOutwardreg(vInwardOutwardreg);
            }
        }

        /// <summary>
        /// Deserializes the implementation-report parameter and returns the business object's
        /// result for it.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting SELVOTEC Implementation Data")]
        public modZipClass getSELVOTECImplementation(byte[] vmodSELVOTECImplementationParam)
        {
            using (bllSELVOTECImplementation obj = new bllSELVOTECImplementation(CurrentUser))
            {
                modSELVOTECImplementationParam modSELVOTECImplementationParam = (modSELVOTECImplementationParam)Serialization.Server.Deserialize(vmodSELVOTECImplementationParam);
                return obj.getSELVOTECImplementation(modSELVOTECImplementationParam);
            }
        }

        /// <summary>
        /// Deserializes before any business object exists, then builds bllPOARegister inline
        /// without a using block and returns its result directly.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while fetching POARegister Details")]
        public modZipClass getPOARegisterDetails(byte[] modPOARegisterParam)
        {
            modPOARegisterReportParam vmodPOARegisterReportParam = (modPOARegisterReportParam)Serialization.Server.Deserialize(modPOARegisterParam);
            return new bllPOARegister(CurrentUser).getPOARegisterDetails(vmodPOARegisterReportParam);
        }

         /// <summary>
         /// Reads the user through the guarded property; the criteria must be a
         /// modRematRegisterParam.
         /// </summary>
         [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while fetching Demat Register Details")]
        public modZipClass getRematRegisterDetails(byte[] vmodRematRegisterParam)
        {
            using (bllRematRegister obj = new bllRematRegister(_CurrentUser))
            {
                modRematRegisterParam _modRematRegisterParam = (modRematRegisterParam)Serialization.Server.Deserialize(vmodRematRegisterParam);
                return obj.getRematRegisterDetails(_modRematRegisterParam);
            }
        }

        /// <summary>
        /// The criteria must deserialize to a modInwardInstructionParam, whose result is returned
        /// as produced.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while fetching Inward Instruction Details")]
        public modZipClass getInwardReportDetails(byte[] vmodInwardInstructionParam)
        {
            using (bllInwardReportDetails obj = new bllInwardReportDetails(CurrentUser))
            {
                modInwardInstructionParam modInstruction = (modInwardInstructionParam)Serialization.Server.Deserialize(vmodInwardInstructionParam);

                return obj.getInwardReportDetails(modInstruction);
            }
        }

        /// <summary>
        /// Deserializes a modClientUCCRegisterParam and returns the register data for it.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while fetching Client UCC Register Details")]
        public modZipClass getClientUCCRegister(byte[] vmodParam)
        {
            using (bllClientUCCRegister obj = new bllClientUCCRegister(CurrentUser))
            {
                modClientUCCRegisterParam _modClientUCCRegisterParam = (modClientUCCRegisterParam)Serialization.Server.Deserialize(vmodParam);
                return obj.getClientUCCRegister(_modClientUCCRegisterParam);
            }
        }


        /// <summary>
        /// The business class is bllExOffMarketTransferBeneficiaryReg and the parameter type is
        /// modOffMarketBenRptParam; both are needed for the cast and call to succeed.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while fetching Off Market Transfer Beneficiary Register Report Details")]
        public modZipClass getOffMarketTransBeneReg(byte[] vmodParam)
        {
            using (bllExOffMarketTransferBeneficiaryReg obj = new bllExOffMarketTransferBeneficiaryReg(CurrentUser))
            {
                modOffMarketBenRptParam modparam = (modOffMarketBenRptParam)Serialization.Server.Deserialize(vmodParam);
                return obj.getOffMarketTransBeneReg(modparam);
            }
        }

        /// <summary>
        /// Deserializes a modExDematRematDocStatusParam and returns the document status register.
        /// </summary>
        [ErrorHelper("Error while fetching Demat/Remat Documents Status Register Report Details")]
        [OperationContract]
        [FaultContract(typeof(modException))]
        public modZipClass getDematRematDocRegRpt(byte[] vmodParam)
        {
            using (bllExDematRematDoc obj = new bllExDematRematDoc(CurrentUser))
            {
                modExDematRematDocStatusParam modparam = (modExDematRematDocStatusParam)Serialization.Server.Deserialize(vmodParam);
                return obj.getDematRematDocRegRpt(modparam);
            }
        }

        /// <summary>
        /// Parameterless lookup on the same business class that getSendingDetails uses. A client
        /// can fetch the file types first and then ask for details.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while fetching SMS File Type Details")]
        public modZipClass getFileType()
        {
            using (bllSendingDetails obj = new bllSendingDetails(CurrentUser))
            {
                return obj.getFileType();
            }
        }

        /// <summary>
        /// The criteria must be a modMISSendingDetails object, passed straight to the business
        /// call.
        /// </summary>
        [ErrorHelper("Error while fetching SMS Sending Details")]
        [OperationContract]
        [FaultContract(typeof(modException))]
        public modZipClass getSendingDetails(byte[] vmodParam)
        {
            using (bllSendingDetails obj = new bllSendingDetails(CurrentUser))
            {
                modMISSendingDetails modparam = (modMISSendingDetails)Serialization.Server.Deserialize(vmodParam);
                return obj.getSendingDetails(modparam);
            }
        }

        /// <summary>
        /// Deserializes a modHighValueTxnCriteria and returns the high-value transaction report.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting High Value Transaction")]
        public modZipClass getHighValueTxnReport(byte[] _modHighValueTxnCriteria)
        {
            using (bllHighValueTransaction obj = new bllHighValueTransaction(CurrentUser))
            {
                modHighValueTxnCriteria _modHighValueTxnCriteria1 = (modHighValueTxnCriteria)Serialization.Server.Deserialize(_modHighValueTxnCriteria);
                return obj.getHighValueTxnReport(_modHighValueTxnCriteria1);
            }
        }


        #endregion

        # region Client Wise Holding Pattern
        /// <summary>
        /// The bytes must hold a modClientWiseHoldingPattern; getHoldingType below shares the
        /// business class.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Data")]
        public modZipClass getClientWiseHoldingPattern(byte[] _Param)
        {
            using (bllClientWiseHoldingPattern obj = new bllClientWiseHoldingPattern(CurrentUser))
            {
                modClientWiseHoldingPattern _modClientWiseHoldingPattern = (modClientWiseHoldingPattern)Serialization.Server.Deserialize(_Param);

                return obj.getClientWiseHoldingPattern(_modClientWiseHoldingPattern);
            }
        }

        /// <summary>
        /// Takes no input; returns the holding types known to the business object for the current
        /// user.
        /// </summary>
        [ErrorHelper("Error while getting Holding Type")]
        [OperationContract]
        [FaultContract(typeof(modException))]
        public modZipClass getHoldingType()
        {
            using (bllClientWiseHoldingPattern obj = new bllClientWiseHoldingPattern(CurrentUser))
            {
                return obj.getHoldingType();
            }
        }
        #endregion

        #region Margin Pledge Instruction Report

        /// <summary>
        /// Deserializes a modMarginPledgeRptParam for the margin pledge instruction report.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Margin Pledge Instruction Report")]
        public modZipClass getMarginPledgeRpt(byte[] mmod)
        {
            using (bllMarginPledgeInstReport obj = new bllMarginPledgeInstReport(CurrentUser))
            {
                modMarginPledgeRptParam vparam = (modMarginPledgeRptParam)Serialization.Server.Deserialize(mmod);
                return obj.getMarginPledgeRpt(vparam);
            }
        }
        #endregion

 /// <summary>
 /// Sits outside any region but uses the same business class as the margin pledge instruction
 /// report. The ID arrives as a plain int, so no deserialization step is needed.
 /// </summary>
 [ErrorHelper("Error while getting Unique ID Details")]
        [OperationContract]
        [FaultContract(typeof(modException))]
        public modZipClass getUniqueTransIDDetails(int uniqID)
        {
            using (bllMarginPledgeInstReport obj = new bllMarginPledgeInstReport(CurrentUser))
            {
                return obj.getUniqueTransIDDetails(uniqID);
            }
        }

        #region Margin Pledge Holding Report

        /// <summary>
        /// The criteria must be a modMarginHoldingParam; getClientDetails below reuses this
        /// business class.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Margin Pledge Holding Report")]
        public modZipClass getMarginPledgeHoldingDetails(byte[] mmod)
        {
            using (bllMarginPledgeHolding obj = new bllMarginPledgeHolding(CurrentUser))
            {
                modMarginHoldingParam vparam = (modMarginHoldingParam)Serialization.Server.Deserialize(mmod);
                return obj.getMarginPledgeHoldingDetails(vparam);
            }
        }
        #endregion

        #region Margin Pledge Client Details

        /// <summary>
        /// The single argument is a serialized string, not a criteria object. A null value passes
        /// the cast and reaches the business method unchanged.
        /// </summary>
        [ErrorHelper("Error while getting Margin Pledge Holding Client Details")]
        [OperationContract]
        [FaultContract(typeof(modException))]
        public modZipClass getClientDetails(byte[] mmod)
        {
            using (bllMarginPledgeHolding obj = new bllMarginPledgeHolding(CurrentUser))
            {
                string vparam = (string)Serialization.Server.Deserialize(mmod);
                return obj.getClientDetails(vparam);
            }
        }

        #endregion

        #region Ledger Register MIS Part

        /// <summary>
        /// Whatever the parameter is called, the bytes must hold a LedgerRegisterParam, or the cast
        /// fails.
        /// </summary>
        [ErrorHelper("Error While getting Ledger Register")]
        [OperationContract]
        [FaultContract(typeof(modException))]
        public modZipClass getLedgerRegister(byte[] vTranValuationParam)
        {
            using (bllLedgerRegister obj = new bllLedgerRegister(CurrentUser))
            {
                LedgerRegisterParam vModel = (LedgerRegisterParam)Serialization.Server.Deserialize(vTranValuationParam);
                return obj.getLedgerRegister(vModel);
            }
        }


        #endregion

        #region Client Charges Bifurcation

        /// <summary>
        /// The parameter name matches the one in the valuation operation, but the bytes must hold a
        /// ClientChargesBifurcationParam.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Client Charges Bifurcation")]
        public modZipClass getClientChargesBifurcation(byte[] vTranValuationParam)
        {
            using (bllClientChargesBifurcation obj = new bllClientChargesBifurcation(CurrentUser))
            {
                ClientChargesBifurcationParam vModel = (ClientChargesBifurcationParam)Serialization.Server.Deserialize(vTranValuationParam);
                return obj.getClientChargesBifurcation(vModel);
            }
        }


        #endregion

        #region Maker Checker Report

        /// <summary>
        /// Deserializes a modMakerChekerReportParam and returns the maker/checker report details.
        /// </summary>
        [ErrorHelper("Error while getting Data")]
        [OperationContract]
        [FaultContract(typeof(modException))]
        public modZipClass getMakerChekerReportDetails(byte[] vParam)
        {
            using (bllMakerChekerInstruction obj = new bllMakerChekerInstruction(CurrentUser))
            {
                modMakerChekerReportParam modParam = (modMakerChekerReportParam)Serialization.Server.Deserialize(vParam);

                return obj.getMakerChekerReportDetails(modParam);
            }
        }



        #endregion

        #region Service Tax Register

        /// <summary>
        /// Dates and the IsFile flag arrive as plain values. Only the summary/detail selector is
        /// serialized, and all four are forwarded in the same order.
        /// </summary>
        [OperationContract]
        [ErrorHelper("Error While getting Service Tax Register")]
        [FaultContract(typeof(modException))]
        public modZipClass getServiceTaxRegister(DateTime vFromDate, DateTime vToDate, byte[] vIsSummaryDetailRegister,Boolean IsFile)
        {
            using (bllServiceTaxRegister obj = new bllServiceTaxRegister(CurrentUser))
            {
                // The selector is deserialized as a string and is not checked here; the business
                // method decides what values it accepts.
                string vIsSummaryDetailRegister1 = (string)Serialization.Server.Deserialize(vIsSummaryDetailRegister);
                return obj.getServiceTaxRegister(vFromDate, vToDate, vIsSummaryDetailRegister1,IsFile);
            }
        }
        #endregion

        #region DP Performance Report
        /// <summary>
        /// Deserializes the performance criteria; the zoom below expects the same type, so the
        /// client can reuse one object for both calls.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Data")]
        public modZipClass getDPPerReport(byte[] _modDPPerformanceCriteria)
        {
            using (bllDPPerformance obj = new bllDPPerformance(CurrentUser))
            {
                 modDPPerformanceCriteria _modDPPerformanceCriteria1 = (modDPPerformanceCriteria)Serialization.Server.Deserialize(_modDPPerformanceCriteria);
                return obj.getDPPerReport(_modDPPerformanceCriteria1);
            }
        }
        /// <summary>
        /// Drill-down on a new business instance. Any context the summary call built is gone, so
        /// the criteria must carry everything the zoom needs.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Zoom Data")]
        public modZipClass getDPPerformanceZoom(byte[] _modDPPerformanceCriteria)
        {
            using (bllDPPerformance obj = new bllDPPerformance(CurrentUser))
            {
                modDPPerformanceCriteria _modDPPerformanceCriteria1 = (modDPPerformanceCriteria)Serialization.Server.Deserialize(_modDPPerformanceCriteria);
                return obj.getDPPerformanceZoom(_modDPPerformanceCriteria1);
            }
        }

        #endregion

        #region DP Income Report

        /// <summary>
        /// Deserializes a modDPIncomeReportCriteria and returns the income report.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Data")]
        public modZipClass getDPIncomeReport(byte[] _modDPIncomeReportCriteria)
        {
            using (bllDPIncomeReport obj = new bllDPIncomeReport(CurrentUser))
            {
                modDPIncomeReportCriteria _modDPIncomeReportCriteria1 = (modDPIncomeReportCriteria)Serialization.Server.Deserialize(_modDPIncomeReportCriteria);
                return obj.getDPIncomeReport(_modDPIncomeReportCriteria1);
            }
        }


        #endregion

        #region Networth Calculator

        /// <summary>
        /// The criteria must deserialize to a NetworthCalculatorparam, spelled exactly so.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while fetching Networth Calculator Details")]
        public modZipClass getNetworthCalculator(byte[] vNetworthCalculatorparam)
        {
            using (bllNetworthCalculator obj = new bllNetworthCalculator(CurrentUser))
            {
                NetworthCalculatorparam vNetworthCalculatorParam = (NetworthCalculatorparam)Serialization.Server.Deserialize(vNetworthCalculatorparam);
                return obj.getNetworthCalculator(vNetworthCalculatorParam);
            }
        }

        #endregion

        #region Import Instructions

        /// <summary>
        /// The service method is getDigitalInstructionDetails, but it calls the business method
        /// getDigitalInstructionImportDetails with a modDigitalInstructionsImportDetails object.
        /// </summary>
        [ErrorHelper("Error while fetching Digital Instructions Import Details")]
        [OperationContract]
        [FaultContract(typeof(modException))]
        public modZipClass getDigitalInstructionDetails(byte[] modDigitalInstructions)
        {
            using (bllDigitalInstructionsImportDetails obj = new bllDigitalInstructionsImportDetails(CurrentUser))
            {
                modDigitalInstructionsImportDetails modimportInstructions = (modDigitalInstructionsImportDetails)Serialization.Server.Deserialize(modDigitalInstructions);
                return obj.getDigitalInstructionImportDetails(modimportInstructions);
            }
        }


        #endregion

        #region Bill Analysis Report Details

        /// <summary>
        /// Deserializes the bill analysis criteria for the summary; the zoom below needs these
        /// criteria plus one selected row.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Data")]
        public modZipClass getBillAnalysis(byte[] _modBillAnalysisCriteria)
        {
            using (bllBillAnalysis obj = new bllBillAnalysis(CurrentUser))
            {
                modBillAnalysisCriteria _modBillAnalysisCriteria1 = (modBillAnalysisCriteria)Serialization.Server.Deserialize(_modBillAnalysisCriteria);
                return obj.getBillAnalysis(_modBillAnalysisCriteria1);
            }
        }
        /// <summary>
        /// Takes two serialized objects: a modBillAnalysis row picked from the summary and the
        /// original criteria. Both are deserialized independently and passed together.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting Data")]
        public modZipClass getBillAnalysisZoom(byte[] _modBillAnalysis, byte[] _modBillAnalysisCriteria)
        {
            using (bllBillAnalysis obj = new bllBillAnalysis(CurrentUser))
            {
                modBillAnalysis _modBillAnalysis1 = (modBillAnalysis)Serialization.Server.Deserialize(_modBillAnalysis);
                modBillAnalysisCriteria _modBillAnalysisCriteria1 = (modBillAnalysisCriteria)Serialization.Server.Deserialize(_modBillAnalysisCriteria);
                return obj.getBillAnalysisZoom(_modBillAnalysis1, _modBillAnalysisCriteria1);
            }
        }
        #endregion

        #region Freeze Unfreeze Instruction Report

        /// <summary>
        /// The criteria must be a modFrezUnFrzeInstRptParam, spelled exactly so.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while getting MIS Freeze Unfreeze Instruction Details")]
        public modZipClass getFrUFInstDetails(byte[] mmod)
        {
            using (bllFreezeUnFreezeInstRpt obj = new bllFreezeUnFreezeInstRpt(CurrentUser))
            {
                modFrezUnFrzeInstRptParam vparam = (modFrezUnFrzeInstRptParam)Serialization.Server.Deserialize(mmod);
                return obj.getFrUFInstDetails(vparam);
            }
        }





        /// <summary>
        /// Placed in the freeze/unfreeze region, but it uses its own business class and expects a
        /// modFileImportExportReport object.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While getting Record")]
        public modZipClass getFileImportExportReportDetails(byte[] vParam)
        {
            using (bllFileImportExportReport obj = new bllFileImportExportReport(CurrentUser))
            {
                modFileImportExportReport modParam = (modFileImportExportReport)Serialization.Server.Deserialize(vParam);

                return obj.getFileImportExportReportDetails(modParam);
            }
        }
      
       
        #endregion

        #region Pledge Report

        /// <summary>
        /// Forwards to the business method getPledgeData; the bytes must hold a modpledgeReport.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error while fetching Pledge Report Details")]
        public modZipClass getPledgeReport(byte[] vpledgeReport)
        {
            using (bllPledgeReport obj = new bllPledgeReport(CurrentUser))
            {
                modpledgeReport pledgeReport=(modpledgeReport)Serialization.Server.Deserialize(vpledgeReport); 
                return obj.getPledgeData(pledgeReport);
            }
        }

        #endregion
        #region  Imported Import Instructions

        /// <summary>
        /// Deserializes a modImportedInstructionsDetails object and returns the imported
        /// instruction details.
        /// </summary>
        [ErrorHelper("Error while fetching Imported Instructions Details")]
        [OperationContract]
        [FaultContract(typeof(modException))]
        public modZipClass getImportedDetails(byte[] _modImportedDetails)
        {
            using (bllImportedInstructionsDetails obj = new bllImportedInstructionsDetails(CurrentUser))
            {
                modImportedInstructionsDetails modimportInstructions = (modImportedInstructionsDetails)Serialization.Server.Deserialize(_modImportedDetails);
                return obj.getImportedInstructionsDetails(modimportInstructions);
            }
        }


        #endregion

        #region Demat Ageing Analysis
        /// <summary>
        /// Calls the business method getDematDetails with a modDematAgeingAnalysisParam.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Fetching Demat Ageing Analysis Details")]
        public modZipClass getDematAgeingAnalysisDetails(byte[] vdematAgeingAnalysis)
        {
            using (bllDematAgeingAnalysis obj = new bllDematAgeingAnalysis(CurrentUser))
            {
                modDematAgeingAnalysisParam vDematAgeingParam = (modDematAgeingAnalysisParam)Serialization.Server.Deserialize(vdematAgeingAnalysis);
                return obj.getDematDetails(vDematAgeingParam);
            }
        }
        #endregion

        #region Dormant Account Report

        /// <summary>
        /// The flag arrives as a plain bool and goes through unchanged. Only the report parameters
        /// are serialized, as a DormantAccountParamReport.
        /// </summary>
        [ErrorHelper("Error While Fetching Dormant Account Report")]
        [OperationContract]
        [FaultContract(typeof(modException))]
        public modZipClass getDormantAccountReport(byte[] vDormantAccountParam,bool flag)
        {
            using (bllDormantAccountReport obj = new bllDormantAccountReport(CurrentUser))
            {
                DormantAccountParamReport _vDormantAccountParam = (DormantAccountParamReport)Serialization.Server.Deserialize(vDormantAccountParam);
                return obj.getDormantAccountReport(_vDormantAccountParam, flag);
            }
        }
        #endregion

        #region Active InActive ISIN Holder Details

        /// <summary>
        /// The parameter type is modActiceInactiveISINHolder, spelled exactly so; the cast fails
        /// for any other type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Fetching Active InActive ISIN Holder Details")]
        public modZipClass getActiveInActiveISINHolderDetails(byte[] vmodActiceInactiveISINHolder)
        {
            using (bllActiveInactiveISINHolder obj = new bllActiveInactiveISINHolder(CurrentUser))
            {
                modActiceInactiveISINHolder vmodActiveInActiveISINHolderParam = (modActiceInactiveISINHolder)Serialization.Server.Deserialize(vmodActiceInactiveISINHolder);
                return obj.getActiveInActiveISINHolderDetails(vmodActiveInActiveISINHolderParam);
            }
        }

        #endregion

        #region Remat Ageing Analysis

        /// <summary>
        /// Calls getRematDetails with the deserialized modRematAgeingAnalysisParam.
        /// </summary>
        [ErrorHelper("Error While Fetching Remat Ageing Analysis Details")]
        [OperationContract]
        [FaultContract(typeof(modException))]
        public modZipClass getRematAgeingAnalysisDetails(byte[] vRematAgeingAnalysis)
        {
            using (bllRematAgeingAnalysis obj = new bllRematAgeingAnalysis(CurrentUser))
            {
                modRematAgeingAnalysisParam vRematAgeingParam = (modRematAgeingAnalysisParam)Serialization.Server.Deserialize(vRematAgeingAnalysis);
                return obj.getRematDetails(vRematAgeingParam);

            }
        }

        #endregion

        #region Un-Used Slip

        /// <summary>
        /// Takes two serialized values: a ReportBase carrying the client code range, and a format
        /// string. The format string becomes the first argument of the business call.
        /// </summary>
        [ErrorHelper("Error While Fetching Un-Used Slip Details")]
        [OperationContract]
        [FaultContract(typeof(modException))]
        public modZipClass getUnUsedSlip(byte[] vUnUsedSlipParam, byte[] DISFormat)
        {
            using (bllDisIssuance obj = new bllDisIssuance(CurrentUser))
            {
                ReportBase vUnUsedSlipParam1 = (ReportBase)Serialization.Server.Deserialize(vUnUsedSlipParam);
                string DISFormat1 = (string)Serialization.Server.Deserialize(DISFormat);
                // Uses only FromClientCode and ToClientCode from the deserialized ReportBase. The
                // last three arguments are always null from this operation, whatever else the
                // ReportBase carries.
                return obj.getUnUsedSlip(DISFormat1,vUnUsedSlipParam1.FromClientCode,vUnUsedSlipParam1.ToClientCode,null,null,null);
            }
        }

        #endregion

        #region Export Instruction Summary

        /// <summary>
        /// The date range arrives as plain DateTime values, so there is no deserialization step.
        /// </summary>
        [ErrorHelper("Error While Fetching Export Instruction Summary Details")]
        [OperationContract]
        [FaultContract(typeof(modException))]
        public modZipClass getExportInstructionSummary(DateTime vFromDate,DateTime vToDate)
        {
            using (bllExportInstructionSummary obj = new bllExportInstructionSummary(CurrentUser))
            {
                return obj.getExportInstructionSummary(vFromDate, vToDate);
            }

        }

        #endregion

        #region Auto Export Status

        /// <summary>
        /// Same shape as the export summary: two plain dates forwarded to the business object.
        /// </summary>
        [ErrorHelper("Error While Fetching Auto Export Status Details")]
        [OperationContract]
        [FaultContract(typeof(modException))]
        public modZipClass getAutoExportStatus(DateTime vFromDate,DateTime vToDate)
        {
            using (bllAutoExportStatus obj = new bllAutoExportStatus(CurrentUser))
            {
                return obj.getAutoExportStatus(vFromDate, vToDate);
            }

        }

        #endregion

        #region Send Mail Process

         /// <summary>
         /// Unlike the other operations, this one catches every exception thrown inside its try
         /// block and returns the exception's message as its result. The caller therefore gets
         /// text, not a fault, when sending fails.
         /// </summary>
         [ErrorHelper("Error While Sending Mail")]
        [OperationContract]
        [FaultContract(typeof(modException))]
        public string SendMail(byte[] vEmailSenderParam)
        {
            // Every path below assigns this variable before the return: the async result, the
            // fixed success text, or the caught message.
            string vReturnMessage = string.Empty;
            try
            {
                // HttpContext.Current exists only when the host runs WCF with ASP.NET
                // compatibility enabled; the class attribute merely allows it. Without it this
                // line throws, and the catch returns the message.
                Configuration config = WebConfigurationManager.OpenWebConfiguration(System.Web.HttpContext.Current.Request.ApplicationPath);
                // Finds the SMTP settings by position: the first section of the first group under
                // system.net. If the configuration lists its groups or sections in another order,
                // the cast to SmtpSection throws and the error text is returned.
                SmtpSection settings = (SmtpSection)config.GetSectionGroup("system.net").SectionGroups[0].Sections[0];

                modEmailSender vModEmailSender = (modEmailSender)Serialization.Server.Deserialize(vEmailSenderParam);
                // Host and port always come from the server's configuration and overwrite any
                // values the client put in the serialized request.
                vModEmailSender.CHOST = settings.Network.Host;
                vModEmailSender.NPORT = settings.Network.Port;

                // A null, empty or whitespace host stops the send here. The thrown message "Host
                // is not defined properly." becomes the returned string through the catch.
                if (string.IsNullOrWhiteSpace(vModEmailSender.CHOST)) throw new Exception("Host is not defined properly.");
                // The mail business object is created without a using block. It is used for
                // exactly one of the two send paths below.
                bllSendMail objBllSendMail = new bllSendMail(CurrentUser);
                // Only a true value takes the async path; any other value sends synchronously.
                if (vModEmailSender.SENDMAILASYNC == true)
                {
                    // In the async path, the returned text is whatever setSendMailAsync reports,
                    // not the fixed success message.
                    vReturnMessage = objBllSendMail.setSendMailAsync(vModEmailSender);
                }
                else
                {
                    // The success message is set only after setSendMail returns without throwing;
                    // a failure skips straight to the catch.
                    objBllSendMail.setSendMail(vModEmailSender);
                    vReturnMessage = "Message:Mail send successfully.";
                }

            }
            catch (Exception ex)
            {
                // The caller sees only the exception's Message text; the full exception goes to
                // the error log below.
                vReturnMessage = ex.Message;
                // Logs under the user's login name through the guarded property. The constructor
                // has already proved the user non-null, so this read does not throw.
                CYLEDOR.Web.Error.SELVOTECException.WriteErrorLog(ex, _CurrentUser.LoginName);
            }
            return vReturnMessage;
        }

        #endregion

        #region BSDA Report

        /// <summary>
        /// Calls GetBSDAReportDetails with the deserialized BSDAReportParam and returns its result.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Getting BSDA Details")]
        public modZipClass GetBSDAValuationReportDetails(byte[] vBSDAReportParam)
        {
            using (bllBSDAReport obj = new bllBSDAReport(CurrentUser))
            {

                BSDAReportParam vBSDAReport = (BSDAReportParam)Serialization.Server.Deserialize(vBSDAReportParam);
                return obj.GetBSDAReportDetails(vBSDAReport);


            }
        }

        #endregion

        #region DIS Inventory Register

        /// <summary>
        /// Takes no criteria; the register returned depends only on the current user.
        /// </summary>
        [ErrorHelper("Error While Getting Dis Inventory Register")]
        [OperationContract]
        [FaultContract(typeof(modException))]
        public modZipClass getDISinventoryReg()
        {
            using (bllDISInventoryRegister obj = new bllDISInventoryRegister(CurrentUser))
            {

                return obj.getDISinventoryReg();
            }
        }

        #endregion

        #region Client Minor to Major

        /// <summary>
        /// Deserializes a modClientMinorToMajorparam and returns the matching client details.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Getting Details")]
        public modZipClass getClientMinorToMajorDetails(byte[] vmodClientMinorToMajorparam)
        {
            using (bllClientMinorToMajor obj = new bllClientMinorToMajor(CurrentUser))
            {
                modClientMinorToMajorparam vmodClientMinorToMajorParam = (modClientMinorToMajorparam)Serialization.Server.Deserialize(vmodClientMinorToMajorparam);
                return obj.getClientMinorToMajorDetails(vmodClientMinorToMajorParam);

            }
        }

        #endregion
    
        #region Nominee Minor to Major
        /// <summary>
        /// Uses bllClientNomineeMinortoMajor with a modClientNomineeMinorToMajorparam; both
        /// spellings must match for the cast and call.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Getting Nominee Minor to Major Details")]
        public modZipClass getClientNomineeMinorToMajorDetails(byte[] vmodClientNomMinorToMajorparam)
        {
            using (bllClientNomineeMinortoMajor obj = new bllClientNomineeMinortoMajor(CurrentUser))
            {
                modClientNomineeMinorToMajorparam vmodClientNomMinorToMajorParam = (modClientNomineeMinorToMajorparam)Serialization.Server.Deserialize(vmodClientNomMinorToMajorparam);
                return obj.getClientNomineeMinorToMajorDetails(vmodClientNomMinorToMajorParam);

            }
        }
        #endregion


        #region Client Duplication Values

        /// <summary>
        /// The three duplication operations share one criteria type and one business class, each
        /// calling a different business method. One serialized modClientDuplicationValues object
        /// can drive all three.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Getting Nominee Minor to Major Details")]
        public modZipClass getClientDuplicationValuesDetails(byte[] vmodClientDuplicationValues)
        {
            using (bllClientDuplicationValues obj = new bllClientDuplicationValues(CurrentUser))
            {
                modClientDuplicationValues vmodClientDuplicationValuesParam = (modClientDuplicationValues)Serialization.Server.Deserialize(vmodClientDuplicationValues);
                return obj.getClientDuplicationValuesDetails(vmodClientDuplicationValuesParam);

            }
        }


        /// <summary>
        /// Same input as the values check above, but forwards to getClientDuplicationEmailDetails.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Getting Nominee Minor to Major Details")]
        public modZipClass getClientDuplicateEmailDetails(byte[] vmodClientDuplicationValues)
        {
            using (bllClientDuplicationValues obj = new bllClientDuplicationValues(CurrentUser))
            {
                modClientDuplicationValues vmodClientDuplicationValuesParam = (modClientDuplicationValues)Serialization.Server.Deserialize(vmodClientDuplicationValues);
                return obj.getClientDuplicationEmailDetails(vmodClientDuplicationValuesParam);

            }
        }

        /// <summary>
        /// Same input again, forwarded to getClientDuplicationPanNoDetails.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Getting Nominee Minor to Major Details")]
        public modZipClass getClientDuplicationPanNoDetails(byte[] vmodClientDuplicationValues)
        {
            using (bllClientDuplicationValues obj = new bllClientDuplicationValues(CurrentUser))
            {
                modClientDuplicationValues vmodClientDuplicationValuesParam = (modClientDuplicationValues)Serialization.Server.Deserialize(vmodClientDuplicationValues);
                return obj.getClientDuplicationPanNoDetails(vmodClientDuplicationValuesParam);

            }
        }

        #endregion
        #region PMLAReport

        /// <summary>
        /// Deserializes a modPMLAIncomeValueTranParam and returns the business object's report for
        /// it.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Getting Details")]
        public modZipClass getPMLAReport(byte[] vmodPMLAIncomeValueTranParam)
        {
            using (bllPMLAReport obj = new bllPMLAReport(CurrentUser))
            {
                modPMLAIncomeValueTranParam vVmodPMLAIncomeValueTrans = (modPMLAIncomeValueTranParam)Serialization.Server.Deserialize(vmodPMLAIncomeValueTranParam);
                return obj.getPMLAReport(vVmodPMLAIncomeValueTrans);
            }
        }
        #endregion

        #region AUM Report

        /// <summary>
        /// The criteria must be a modAUMReportPara; the result is returned as produced.
        /// </summary>
        [ErrorHelper("Error While Fetching AUM Report Details")]
        [OperationContract]
        [FaultContract(typeof(modException))]
        public modZipClass getAUMReport(byte[] vmodAUMReportPara)
        {
            using (bllAUMReport obj = new bllAUMReport(CurrentUser))
            {
                modAUMReportPara vVmodAUMReportPara = (modAUMReportPara)Serialization.Server.Deserialize(vmodAUMReportPara);
                return obj.getAUMReport(vVmodAUMReportPara);

            }
        }
        #endregion

        #region Zentech Exports

        /// <summary>
        /// Deserializes the export parameter object and returns the business object's export data.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Fetching Zentech Export Details")]
        public modZipClass getZentechExports(byte[] vmodZentechExportsPara)
        {
            using (bllZentechExports obj = new bllZentechExports(CurrentUser))
            {
                modZentechExportsPara vVmodZentechExportsPara = (modZentechExportsPara)Serialization.Server.Deserialize(vmodZentechExportsPara);
                return obj.getZentechExports(vVmodZentechExportsPara);
            }
        }
        #endregion

        #region NRi Transactions Buy Sell Statistics 

        /// <summary>
        /// Unlike most operations, this method name has no get prefix. It deserializes its
        /// statistics parameter and returns the business result.
        /// </summary>
        [ErrorHelper("Error While Fetching NRI Transactions Buy Sell Statistics")]
        [OperationContract]
        [FaultContract(typeof(modException))]
        public modZipClass NRITransactionsBuySellStatistics(byte[] vmodNRITransactionsBuySellStatisticsParam)
        {
            using (bllNRITransactionsBuySellStatistics obj = new bllNRITransactionsBuySellStatistics(CurrentUser))
            {
                modNRITransactionsBuySellStatisticsParam vModNRITransactionsBuySellStatisticsParam = (modNRITransactionsBuySellStatisticsParam)Serialization.Server.Deserialize(vmodNRITransactionsBuySellStatisticsParam);
                return obj.NRITransactionsBuySellStatistics(vModNRITransactionsBuySellStatisticsParam);
            }
        }
        #endregion 
        #region Pledge Inst Out file DDL Batch no

        /// <summary>
        /// The service signature takes the date first and the file type second, but the business
        /// method receives them the other way round, as fileType then trandate.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Fetching Batch no of Pledge Inst Out File")]
        public modZipClass getimpbatchno(DateTime trandate, int fileType)
        {
            using (bllGeneratePledgeInstructionsOutFile obj = new bllGeneratePledgeInstructionsOutFile(CurrentUser))
            {
                return obj.getimpbatchno(fileType, trandate);
            }
        }

        /// <summary>
        /// Returns a string rather than a modZipClass. The deserialized
        /// modGeneratePledgeInstructionsOutFile is passed on, and the business method's string
        /// result is returned unchanged.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(modException))]
        [ErrorHelper("Error While Fetching Batch no of Pledge Inst Out File")]
        public string getexportoutfiledata(byte[] mmod)
        {
            using (bllGeneratePledgeInstructionsOutFile obj = new bllGeneratePledgeInstructionsOutFile(CurrentUser))
            {
                modGeneratePledgeInstructionsOutFile vparam = (modGeneratePledgeInstructionsOutFile)Serialization.Server.Deserialize(mmod);
                return obj.getexportoutfiledata(vparam);
            }
        }
        #endregion
    }
}
